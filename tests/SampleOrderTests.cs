using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AtomNET;
using AtomSampleOrder;
using Xunit;

namespace AtomSuite.Tests
{
    // The host's document is process-wide: tests that load one run one after the other
    [CollectionDefinition("HostDocument", DisableParallelization = true)]
    public class HostDocumentCollection
    {
    }

    [Collection("HostDocument")]
    public class SampleOrderTests : IDisposable
    {
        // St (reference sample, all 3 measured), P1 (1 of 3 measured), P2 (nothing measured)
        private const string Doc = @"<document parallelsInAutomationMode='0' currentProbe='2'>
  <probe id='1' name='St' oc='true'>
    <parallel id='11' name='1'><spectrum><frame>1 2 3</frame></spectrum></parallel>
    <parallel id='12' name='2'><spectrum><frame>1 2 3</frame></spectrum></parallel>
    <parallel id='13' name='3'><spectrum><frame>1 2 3</frame></spectrum></parallel>
  </probe>
  <probe id='2' name='P1'>
    <parallel id='21' name='1'><spectrum><frame>1 2 3</frame></spectrum></parallel>
    <parallel id='22' name='2' /><parallel id='23' name='3' />
  </probe>
  <probe id='3' name='P2'><parallel id='31' name='1' /></probe>
</document>";

        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "sampleorder-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly Form m_Form = new Form();

        internal static void LoadDocument(string xml)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, xml);
            HostDocument.Load(file);
            File.Delete(file);
        }

        public SampleOrderTests()
        {
            Directory.CreateDirectory(m_Dir);
            LoadDocument(Doc);
        }

        public void Dispose()
        {
            m_Form.Dispose();
            Directory.Delete(m_Dir, true);
        }

        private MyUserControl Show()
        {
            var control = new MyUserControl { m_pMiddleMan = new MiddleMan(), sExePath = m_Dir, Dock = DockStyle.Fill };
            m_Form.Controls.Clear();
            m_Form.Controls.Add(control);
            m_Form.Show();
            return control;
        }

        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        private static void Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        [Fact]
        public void TheListShowsEachProbeWithItsParallelsStateAndTheCurrentOne()
        {
            MyUserControl c = Show();
            DataGridView grid = Field<DataGridView>(c, "dataGridViewList");
            ImageList icons = Field<ImageList>(c, "imageListIcon16");

            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal(new object[] { "St", "P1", "P2" }, new[] { grid.Rows[0].Cells[1].Value, grid.Rows[1].Cells[1].Value, grid.Rows[2].Cells[1].Value });
            Assert.Equal("3", grid.Rows[0].Cells[2].Value);           // all measured: no max shown
            Assert.Equal("1 / 3", grid.Rows[1].Cells[2].Value);
            Assert.Equal("0 / 1", grid.Rows[2].Cells[2].Value);
            Func<object, long> mark = image =>      // the placeholders differ by colour
            {
                long sum = 0;
                for (int x = 0; x < 16; x++)
                    for (int y = 0; y < 16; y++) sum += ((Bitmap)image).GetPixel(x, y).ToArgb();
                return sum;
            };
            Assert.Equal(mark(icons.Images["specimen"]), mark(grid.Rows[0].Cells[0].Value));
            Assert.Equal(mark(icons.Images["probe"]), mark(grid.Rows[1].Cells[0].Value));
            Assert.NotEqual(mark(icons.Images["probe"]), mark(icons.Images["specimen"]));

            Assert.Equal(c.m_Options.m_ColorBackFinished, grid.Rows[0].Cells[1].Style.BackColor);
            Assert.Equal(c.m_Options.m_ColorBackSelected, grid.Rows[1].Cells[1].Style.BackColor);   // current probe
            Assert.Equal(c.m_Options.m_ColorBackClear, grid.Rows[2].Cells[1].Style.BackColor);
        }

        [Fact]
        public void ClickingARowMakesItsProbeCurrentAndRecolours()
        {
            MyUserControl c = Show();
            DataGridView grid = Field<DataGridView>(c, "dataGridViewList");

            Call(c, "dataGridViewList_CellClick", grid, new DataGridViewCellEventArgs(1, 2));

            Assert.Equal(3, HostDocument.CurrentProbeID);
            Assert.True(c.m_bRefillOnProbeChanged);
            Assert.Equal(c.m_Options.m_ColorBackSelected, grid.Rows[2].Cells[0].Style.BackColor);
            Assert.Equal(c.m_Options.m_ColorBackPartly, grid.Rows[1].Cells[0].Style.BackColor);
        }

        [Fact]
        public void TheCurrentProbeIsCentredAndStaysSoOnResize()
        {
            var doc = new System.Text.StringBuilder("<document currentProbe='20'>");
            for (int i = 1; i <= 60; i++) doc.Append("<probe id='" + i + "' name='P" + i + "' />");
            LoadDocument(doc.Append("</document>").ToString());
            m_Form.ClientSize = new Size(400, 250);
            MyUserControl c = Show();
            DataGridView grid = Field<DataGridView>(c, "dataGridViewList");
            Func<int> centred = () => 19 - (grid.ClientSize.Height / grid.RowTemplate.Height - 1) / 2;
            int before = centred();
            Assert.Equal(before, grid.FirstDisplayedScrollingRowIndex);

            m_Form.ClientSize = new Size(400, 700);
            Assert.NotEqual(before, centred());
            Assert.Equal(centred(), grid.FirstDisplayedScrollingRowIndex);

            // loaded before the host hands it its middleman: it resizes with an empty list
            c = new MyUserControl { m_pMiddleMan = null, sExePath = m_Dir, Dock = DockStyle.Fill };
            m_Form.Controls.Clear();
            m_Form.Controls.Add(c);
            m_Form.ClientSize = new Size(400, 250);
            Assert.True(c.m_bFormLoaded);
            Assert.Equal(0, Field<DataGridView>(c, "dataGridViewList").Rows.Count);
        }

        [Fact]
        public void TheAutomationCountIsTheMaxOverTheScheduledParallels()
        {
            MyUserControl c = Show();
            int max = -1;
            HostDocument.ParallelsInAutomationMode = 4;
            Assert.Equal(1, c.GetStateOfParallel(1, ref max));   // 3 of 4 measured: partly
            Assert.Equal(4, max);
        }

        // Runs the options dialog, doing what `user` does in it once it shows
        private static void RunOptions(MyUserControl c, Action<OptionsFormAccess> user)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                if (c.m_pOptionsForm == null || !c.m_pOptionsForm.Visible) return;
                timer.Stop();
                user(new OptionsFormAccess(c.m_pOptionsForm));
            };
            timer.Start();
            Call(c, "buttonOptions_Click", c, EventArgs.Empty);
            timer.Dispose();
        }

        internal sealed class OptionsFormAccess
        {
            public readonly AtomMediaVisualizer.OptionsForm Form;
            public OptionsFormAccess(AtomMediaVisualizer.OptionsForm form) { Form = form; }
            public void Click(string button) => Field<Button>(Form, button).PerformClick();
        }

        [Fact]
        public void OptionsChosenWithOkAreSavedAndLoadedByTheNextControl()
        {
            HostDocument.SetCurrentProbe(1);
            MyUserControl c = Show();
            Color previewed = Color.Empty;
            RunOptions(c, f =>
            {
                f.Form.m_ColorBackPartly = Color.Red;
                f.Form.SyncOptions();
                previewed = Field<DataGridView>(c, "dataGridViewList").Rows[1].Cells[0].Style.BackColor;
                f.Click("buttonOK");
            });

            Assert.Null(c.m_pOptionsForm);
            Assert.True(File.Exists(m_Dir + "ini/SampleOrder_options.xml"));
            Assert.Equal(Color.Red.ToArgb(), c.m_Options.m_ColorBackPartly.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), previewed.ToArgb());

            MyUserControl next = Show();
            Assert.Equal(Color.Red.ToArgb(), next.m_Options.m_ColorBackPartly.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), Field<DataGridView>(next, "dataGridViewList").Rows[1].Cells[0].Style.BackColor.ToArgb());
        }

        [Fact]
        public void ResetShowsTheDefaultsAndCancelKeepsTheColoursBefore()
        {
            MyUserControl c = Show();
            c.m_Options.m_ColorBackClear = Color.Green;
            Color inForm = Color.Empty;
            RunOptions(c, f =>
            {
                f.Click("buttonReset");
                inForm = f.Form.m_ColorBackClear;
                f.Click("buttonCancel");
            });

            Assert.Equal(Color.White.ToArgb(), inForm.ToArgb());
            Assert.Equal(Color.Green.ToArgb(), c.m_Options.m_ColorBackClear.ToArgb());
            Assert.False(File.Exists(m_Dir + "ini/SampleOrder_options.xml"));
        }
    }
}
