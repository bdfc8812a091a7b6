using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AtomNET;
using AtomSpeOperations;
using Xunit;

namespace AtomSuite.Tests
{
    [Collection("HostDocument")]
    public class SpeOperationsTests : IDisposable
    {
        // A (parallels 11, 12 with two kinetic frames; 13 not measured), B (21)
        private const string Doc = @"<document currentProbe='1'>
  <probe id='1' name='A'>
    <parallel id='11' name='1'><spectrum wl0='300' step='1'><frame>2 4 8 16 32</frame><frame>4 8 16 32 64</frame></spectrum></parallel>
    <parallel id='12' name='2'><spectrum wl0='300' step='1'><frame>1 1 1 1 1</frame><frame>3 3 3 3 3</frame></spectrum></parallel>
    <parallel id='13' name='3' />
  </probe>
  <probe id='2' name='B'>
    <parallel id='21' name='1'><spectrum wl0='300' step='1'><frame>5 5 5 5 5</frame></spectrum></parallel>
  </probe>
</document>";

        private readonly Form m_Form = new Form();
        private readonly MyUserControl m_Control;
        private readonly Action<uint> m_Host;

        public SpeOperationsTests()
        {
            SampleOrderTests.LoadDocument(Doc);
            m_Control = new MyUserControl { m_pMiddleMan = new MiddleMan(), Dock = DockStyle.Fill };
            m_Form.Controls.Add(m_Control);
            m_Form.Show();
            // what the host does after a change to the table
            m_Host = code => m_Control.ATOM_Event(code, IntPtr.Zero);
            HostDocument.TableEvent += m_Host;
        }

        public void Dispose()
        {
            HostDocument.TableEvent -= m_Host;
            m_Form.Dispose();
        }

        private T Get<T>(string name) =>
            (T)typeof(MyUserControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Control);

        private void Click(string handler) =>
            typeof(MyUserControl).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Control, new object[] { m_Control, EventArgs.Empty });

        private static double[][] Values(int id) => HostDocument.Find(id).Spectrum.m_Values;

        // Combo rows: 11, 12, 13, 21 (each probe's parallels in table order)
        private void Choose(int op, int spe1, int spe2, int probe)
        {
            Get<ComboBox>("comboBoxOperation").SelectedIndex = op;
            Get<ComboBox>("comboBoxSpe1").SelectedIndex = spe1;
            Get<ComboBox>("comboBoxSpe2").SelectedIndex = spe2;
            Get<ComboBox>("comboBoxResProbe").SelectedIndex = probe;
        }

        [Theory]
        [InlineData(0, "{1 + 2}", 3, 7)]
        [InlineData(1, "{1 - 2}", 1, 1)]
        [InlineData(2, "{1 * 2}", 2, 12)]
        [InlineData(3, "{1 / 2}", 2, 4d / 3)]
        [InlineData(4, "{1 + 2.5}", 4.5, 6.5)]
        [InlineData(5, "{1 * 2.5}", 5, 10)]
        [InlineData(6, "{Log_[2] (1)}", 1, 2)]
        public void EvaluateAddsTheResultAsACurrentParallelOfTheChosenProbe(int op, string name, double first, double second)
        {
            Get<NumericUpDown>("numericUpDownAddConst").Value = 2.5m;
            Get<NumericUpDown>("numericUpDownCoeff").Value = 2.5m;
            Get<NumericUpDown>("numericUpDownLogBase").Value = 2;
            Choose(op, 0, 1, 0);
            Assert.Equal(name, Get<TextBox>("textBoxResName").Text);
            Assert.True(Get<Button>("buttonEvaluate").Enabled);

            Click("buttonEvaluate_Click");

            TProbe added = HostDocument.Items.Last(p => p.ParentID == 1);
            Assert.Equal(name, added.Name);
            Assert.Equal(added.ID, HostDocument.CurrentItemID);
            Assert.Equal(new[] { first, second }, Values(added.ID).Select(f => f[0]).ToArray(), new Tolerance());
            Assert.Equal(new double[] { 2, 4, 8, 16, 32 }, Values(11)[0]);       // the operands stay
            Assert.Equal(5, Get<ComboBox>("comboBoxSpe1").Items.Count);           // the plug-in heard of it
        }

        private sealed class Tolerance : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b) => Math.Abs(a - b) < 1e-9;
            public int GetHashCode(double d) => 0;
        }

        [Fact]
        public void AutoNameTellsTheOtherProbeAndStopsOnceTheNameIsTyped()
        {
            Choose(1, 0, 3, 0);
            Assert.Equal("{1 - B_1}", Get<TextBox>("textBoxResName").Text);

            Get<TextBox>("textBoxResName").Text = "mine";
            Assert.False(Get<CheckBox>("checkBoxAutoName").Checked);
            Get<ComboBox>("comboBoxSpe2").SelectedIndex = 1;
            Assert.Equal("mine", Get<TextBox>("textBoxResName").Text);
        }

        [Fact]
        public void FromTableButtonsTakeTheHostsCurrentItemAndProbe()
        {
            HostDocument.SetCurrentItem(21);
            Click("buttonSetSpe1_Click");
            Click("buttonSetSpe2_Click");
            Click("buttonSetSpeResult_Click");

            Assert.Equal(3, Get<ComboBox>("comboBoxSpe1").SelectedIndex);
            Assert.Equal(3, Get<ComboBox>("comboBoxSpe2").SelectedIndex);
            Assert.Equal(1, Get<ComboBox>("comboBoxResProbe").SelectedIndex);
        }

        [Fact]
        public void EvaluateIsEnabledOnlyWithEveryChoiceMadeAndABaseOtherThanOne()
        {
            Button evaluate = Get<Button>("buttonEvaluate");
            Assert.False(evaluate.Enabled);
            Choose(0, 0, -1, 0);
            Assert.False(evaluate.Enabled);                  // second spectrum missing
            Get<ComboBox>("comboBoxOperation").SelectedIndex = 4;
            Assert.True(evaluate.Enabled);                   // adding a constant needs one spectrum
            Get<ComboBox>("comboBoxOperation").SelectedIndex = 6;
            Get<NumericUpDown>("numericUpDownLogBase").Value = 1;
            Assert.False(evaluate.Enabled);
            Get<NumericUpDown>("numericUpDownLogBase").Value = 10;
            Assert.True(evaluate.Enabled);
            Get<TextBox>("textBoxResName").Text = "";
            Assert.False(evaluate.Enabled);
        }

        [Fact]
        public void FilterOnTheSelectionCountsAndFiltersItsUnfilteredParallels()
        {
            Label summary = Get<Label>("labelSummary");
            HostDocument.Select(1, 21);
            Assert.Equal(2, Get<DataGridView>("gridSelected").Rows.Count);
            Assert.Equal("Выбрано 1 проб и 1 параллельных, суммарно 4 неотфильтрованных параллельных", summary.Text);

            Get<CheckBox>("checkBoxMakeACopy").Checked = false;
            Get<CheckBox>("checkBoxKineticFilter").Checked = false;
            Click("buttonFilter_Click");

            Assert.Equal(new[] { 22d / 6, 6, 98d / 9 }, Values(11)[0].Take(3), new Tolerance());   // weights 1 2 3 2 1
            Assert.Equal(new double[] { 3, 3, 3, 3, 3 }, Values(12)[1]);                     // frames not smoothed over
            Assert.Equal(4, HostDocument.Items.Count(p => p.ParentID != -1));                 // in place: nothing added
            Assert.Equal("Выбрано 1 проб и 1 параллельных, суммарно 1 неотфильтрованных параллельных", summary.Text);   // 13: not measured
        }

        [Fact]
        public void FilterOnTheWholeFileIntoCopiesKeepsTheOriginals()
        {
            Click("buttonFilterAllFile_Click");

            TProbe[] copies = HostDocument.Items.Where(p => p.Name.EndsWith("_тр.фильтр")).ToArray();
            Assert.Equal(new[] { "1_тр.фильтр", "2_тр.фильтр" }, copies.Where(p => p.ParentID == 1).Select(p => p.Name));
            Assert.Single(copies, p => p.ParentID == 2);
            Assert.Equal(new double[] { 2, 4, 8, 16, 32 }, Values(11)[0]);
            Assert.Equal(new double[] { 1.8, 1.8, 1.8, 1.8, 1.8 }, Values(copies[1].ID)[0], new Tolerance());   // frames 1 and 3 smoothed over too
            Assert.Equal(1, new MiddleMan().SPE_Get_Filtered(copies[0].ID, -1, eFilter.SPE_TriangularFilter));
            Assert.Equal(0, new MiddleMan().SPE_Get_Filtered(11, -1, eFilter.SPE_TriangularFilter));
        }

        [Fact]
        public void KineticsSubtractAverageOnTheSelectionAndOnTheWholeFile()
        {
            HostDocument.Select(12);
            Click("buttonKinetic_SubtractAverage_Click");
            Assert.Equal(new double[] { -1, -1, -1, -1, -1 }, Values(12)[0]);
            Assert.Equal(new double[] { 2, 4, 8, 16, 32 }, Values(11)[0]);

            Click("buttonKinetic_SubtractAverage_AllFile_Click");
            Assert.Equal(new double[] { -1, -2, -4, -8, -16 }, Values(11)[0]);
            Assert.Equal(new double[] { 0, 0, 0, 0, 0 }, Values(21)[0]);
        }
    }
}
