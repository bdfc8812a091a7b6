/*
 * Drives the lines database user control through its real UI inside a shown form. Each test gets
 * its own temp copy of the sample .mnd, loaded with LinesDocument.Load, plus the sample spectrum
 * document, and a control built by NewControl. Private controls and handlers are reached by
 * reflection through Field, Call and Click, so renaming a designer field breaks the tests at run
 * time, not at compile time. Grid contents are read as strings from gridLines, and Cell and
 * SelectLine find rows by their wavelength text. Modal message boxes are answered by OnDialog's
 * timer. Dispose unhooks the message relay and deletes the temp and options files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AtomNET;
using NET_LinesBase;
using Xunit;

namespace AtomSuite.Tests
{
    // The lines database control on a copy of examples/AtomHost/samples/lines.mnd and the document
    // lines_spectrum.xml, set up as AtomHost's `linesbase` command does it: shown in a form, the host's
    // messages handed on to ATOM_Event. Fe (26) is current.
    public class LinesBaseTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file, which the constructor overwrites with the sample,
        /// so each test edits and saves its own copy.
        /// </summary>
        private readonly string file = Path.GetTempFileName();
        /// <summary>
        /// The saved options live beside the executable. They are deleted before and after each
        /// test so that a column choice kept by the options test does not change the columns other
        /// tests see.
        /// </summary>
        private readonly string options = Path.Combine(MyUserControl.GetExecutablePath(), "ini", "LinesBase_options.xml");
        private readonly MyUserControl control;
        private readonly Form form = new Form();
        /// <summary>
        /// The delegate is kept so that Dispose can remove the same instance; removing a new lambda
        /// would leave the subscription in place.
        /// </summary>
        private readonly Action<uint, IntPtr> onMessage;

        public LinesBaseTests()
        {
            File.Delete(options);
            File.Copy(SamplePath("lines.mnd"), file, true);
            LinesDocument.Load(file);
            HostDocument.Load(SamplePath("lines_spectrum.xml"));
            control = NewControl();
            // The relay passes LinesDocument's messages on to ATOM_Event, which is how host
            // echoes, such as the element change after picking from the combo, reach the control.
            onMessage = (code, pv) => control.ATOM_Event(code, pv);
            LinesDocument.Message += onMessage;
            // Sent once after subscribing; the tests expect the grid to be filled afterwards, with
            // 14 Fe rows.
            control.ATOM_Event((uint)Atom64MsgCode.AME_AFTER_SHOW, IntPtr.Zero);
        }

        public void Dispose()
        {
            // LinesDocument.Message is static, so a handler left subscribed would call into a
            // disposed control during later tests.
            LinesDocument.Message -= onMessage;
            form.Dispose();
            File.Delete(file);
            File.Delete(options);
        }

        /// <summary>
        /// Clears the form first, so a second call replaces the control on screen; the control
        /// field still refers to the first one. Show followed by DoEvents lets handle creation and
        /// load events run before any assertion.
        /// </summary>
        private MyUserControl NewControl()
        {
            var c = new MyUserControl { sExePath = AppDomain.CurrentDomain.BaseDirectory };
            form.Controls.Clear();
            form.ClientSize = new Size(760, 600);
            form.Controls.Add(c);
            form.Show();
            Application.DoEvents();
            return c;
        }

        /// <summary>
        /// CallerFilePath fills in this source file's path at compile time, so the samples are
        /// found relative to the source tree rather than the output folder.
        /// </summary>
        private static string SamplePath(string name, [CallerFilePath] string source = "")
            => Path.Combine(Path.GetDirectoryName(source), "..", "examples", "AtomHost", "samples", name);

        /// <summary>
        /// Reads a private instance field by name from c, or from the test's control when c is
        /// null; a wrong name makes GetField return null and the call fail with
        /// NullReferenceException.
        /// </summary>
        private T Field<T>(string name, MyUserControl c = null)
            => (T)typeof(MyUserControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c ?? control);

        /// <summary>
        /// Invokes a private handler with a null sender and EventArgs.Empty, so it only suits
        /// handlers with the (object, EventArgs) shape.
        /// </summary>
        private void Call(string name)
            => typeof(MyUserControl).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { null, EventArgs.Empty });

        private void Click(string button) => Field<Button>(button).PerformClick();

        private DataGridView Grid => Field<DataGridView>("gridLines");

        private string[] Column(string name, MyUserControl c = null)
        {
            DataGridView grid = Field<DataGridView>("gridLines", c);
            // Convert.ToString turns a null cell into "", which is why empty cells are compared
            // against "".
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[name].Value)).ToArray();
        }

        /// <summary>
        /// Finds the row by its wavelength text, then reads the named column; a wavelength not
        /// shown gives index -1 and an exception.
        /// </summary>
        private string Cell(string wl, string column) => Column(column)[Array.IndexOf(Column("LinesColumnWavelength"), wl)];

        private void SelectLine(string wl)
        {
            int row = Array.IndexOf(Column("LinesColumnWavelength"), wl);
            // Moving the current cell changes the selection; DoEvents lets the selection handlers
            // fill the side panel.
            Grid.CurrentCell = Grid.Rows[row].Cells[0];
            Application.DoEvents();
        }

        /// <summary>
        /// Reads the document, not the grid. Matching within 1e-6 tolerates doubles parsed from
        /// text; it returns null when the line is absent and throws if two lines match.
        /// </summary>
        private static TLine Line(int element, double wl) => LinesDocument.LinesOf(element, false).SingleOrDefault(l => Math.Abs(l.WL - wl) < 1e-6);

        // Does what the dialog the action opens needs (a message box: closes it with the reply)
        private void OnDialog(Action<Form> answer, Action action)
        {
            // A WinForms timer ticks on the UI thread. The modal dialog that action opens runs its
            // own message loop, so the ticks and answer happen inside it. If no dialog opens,
            // action simply returns.
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
                {
                    // The timer stops before answering, so a tick raised during answer's own
                    // DoEvents cannot handle the same box twice.
                    timer.Stop();
                    answer(box);
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            // Lets handlers queued by the reply run before the caller asserts.
            Application.DoEvents();
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it, and the ShowDialog that opened it
        /// returns that value.
        /// </summary>
        private void Reply(DialogResult reply, Action action) => OnDialog(box => box.DialogResult = reply, action);

        [Fact]
        public void PickElementByComboAndByDialogShowsItsLines()
        {
            Assert.Equal(14, Grid.Rows.Count);

            ComboBox combo = Field<ComboBox>("comboBoxElements");
            combo.SelectedItem = "Cu";      // echoed by the host
            Assert.Equal(29, LinesDocument.CurrentElement);
            Assert.Equal("Cu", combo.Text);
            Assert.Equal("Cu", Field<Button>("buttonElement").Text);
            // Cu's six lines, in ascending wavelength order.
            Assert.Equal(new[] { "224.7002", "324.7540", "327.3957", "510.5541", "521.8202", "578.2132" }, Column("LinesColumnWavelength"));

            // The element dialog's first child holds one button per symbol; clicking Ni makes 28
            // current and refills the grid with its 4 lines.
            OnDialog(box => box.Controls[0].Controls.Cast<Button>().Single(b => b.Text == "Ni").PerformClick(),
                () => Click("buttonElement"));
            Assert.Equal(28, LinesDocument.CurrentElement);
            Assert.Equal("Ni", Field<Button>("buttonElement").Text);
            Assert.Equal(4, Grid.Rows.Count);
            Assert.Equal("Ni", combo.Text);
            combo.SelectedItem = "Cr";
            Assert.Equal(24, LinesDocument.CurrentElement);
            Assert.Equal("Cr", Field<Button>("buttonElement").Text);
        }

        // Mono's grid sorts without raising SortCompare: the grid is asked as .NET's sort asks it (the sign)
        private int SortCompare(int column, string wl1, string wl2)
        {
            // Builds the arguments a sort would pass for the two rows and raises OnSortCompare by
            // reflection. 99 marks a comparison the control left unhandled, so the assertion fails
            // visibly instead of reading 0.
            int r1 = Array.IndexOf(Column("LinesColumnWavelength"), wl1), r2 = Array.IndexOf(Column("LinesColumnWavelength"), wl2);
            var e = new DataGridViewSortCompareEventArgs(Grid.Columns[column], Grid[column, r1].Value, Grid[column, r2].Value, r1, r2);
            typeof(DataGridView).GetMethod("OnSortCompare", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid, new object[] { e });
            return e.Handled ? Math.Sign(e.SortResult) : 99;
        }

        [Fact]
        public void SortComparesIntensitiesAsNumbersThenByWavelength()
        {
            // Compared as text, "400" would sort after "1000"; the handler compares the numbers
            // and returns -1.
            Assert.Equal(-1, SortCompare(3, "404.5813", "302.0639"));          // 400 < 1000
            Assert.Equal(-1, SortCompare(3, "302.0639", "344.0606"));          // both 1000: by wavelength
            // On the wavelength column, 259.9396 against 259.8370 gives 1.
            Assert.Equal(1, SortCompare(0, "259.9396", "259.8370"));

            Grid.Sort(Grid.Columns[3], System.ComponentModel.ListSortDirection.Descending);
            Assert.Equal(1, SortCompare(3, "302.0639", "344.0606"));           // the sort turns it: ties stay ascending

            control.UpdateLinesGrid();                                          // a refresh keeps the user's order
            Assert.Equal(SortOrder.Descending, Grid.SortOrder);
        }

        [Fact]
        public void FilterByMaskIonDegreeValueAndFlag()
        {
            // Raises the check box's click as a user click would, so the control's own click
            // handler runs; calling it a second time closes the filter again.
            Action clickUseMask = () => typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Field<CheckBox>("checkBoxUseMask"), new object[] { EventArgs.Empty });
            clickUseMask();                                                   // the filter's group opens on its fields
            Assert.True(Field<GroupBox>("groupBox1").Height > Field<ComboBox>("comboBoxQS_Flags").Bottom);
            Field<TextBox>("textBoxMask").Text = "25";
            // The mask is normally applied by a timer; calling its tick handler applies it at
            // once. The mask 25 leaves these three Fe lines.
            Call("timerMaskApply_Tick");
            Assert.Equal(new[] { "252.2849", "259.8370", "259.9396" }, Column("LinesColumnWavelength"));

            Field<ComboBox>("comboBoxQS_Order").SelectedIndex = 2;           // II
            Assert.Equal(new[] { "259.8370", "259.9396" }, Column("LinesColumnWavelength"));

            Field<TextBox>("textBoxMask").Text = "";
            Field<ComboBox>("comboBoxQS_Order").SelectedIndex = 0;
            Field<ComboBox>("comboBoxQS_Flags").SelectedIndex = 2;           // (p): flags 1 and 2 are not offered
            Assert.Equal(new[] { "259.9396", "358.1193" }, Column("LinesColumnWavelength"));

            Field<ComboBox>("comboBoxQS_Flags").SelectedIndex = 0;
            Field<ComboBox>("comboBoxElements").SelectedItem = "Cu";        // three lines have no spark intensity
            Field<ComboBox>("comboBoxQS_Values").SelectedIndex = 2;          // (S)
            Assert.Equal(new[] { "224.7002", "324.7540", "327.3957" }, Column("LinesColumnWavelength"));
            // The count label begins with the number of lines left, here 3.
            Assert.StartsWith("3", Field<Label>("labelMaskResultsCount").Text);

            clickUseMask();
            Assert.Equal(6, Grid.Rows.Count);
            // Closing the filter shrinks the group so that the mask box falls outside it.
            Assert.True(Field<GroupBox>("groupBox1").Height < Field<TextBox>("textBoxMask").Top);
        }

        [Fact]
        public void SelectingALineFillsTheSidePanelAndTellsTheHost()
        {
            SelectLine("302.0639");
            Assert.True(Field<Panel>("panelProperties").Visible);
            Assert.Equal("302.0639", Field<TextBox>("textBoxLineWavelength").Text);
            DataGridView values = Field<DataGridView>("gridValues"), flags = Field<DataGridView>("gridFlags");
            // One row per intensity, holding text; the third is empty because this line has no
            // value for it.
            Assert.Equal(new[] { "1000", "600", "" }, values.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value).ToArray());
            // One bool per flag, five rows.
            Assert.Equal(new object[] { false, true, true, false, false }, flags.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value).ToArray());
            // The host reads the current line through MiddleMan, and it follows the grid
            // selection.
            Assert.Equal(302.0639, new MiddleMan().ELEM_GetCurrentLine().WL);
        }

        [Fact]
        public void EditModeOpensAndClosesEditing()
        {
            Click("buttonEditMode");
            Assert.True(Field<Panel>("panelLinesManipulation").Visible);
            // Edit mode unlocks the wavelength and intensity columns and the wavelength box; the
            // second click locks them again.
            Assert.False(Grid.Columns[0].ReadOnly || Grid.Columns[3].ReadOnly || Field<TextBox>("textBoxLineWavelength").ReadOnly);
            Click("buttonEditMode");
            Assert.False(Field<Panel>("panelLinesManipulation").Visible);
            Assert.True(Grid.Columns[0].ReadOnly && Grid.Columns[3].ReadOnly && Field<TextBox>("textBoxLineWavelength").ReadOnly);
        }

        [Fact]
        public void AddLineOnceAndRemoveIt()
        {
            Click("buttonEditMode");
            // Typed with a comma, it is stored as 300.125, as WavelengthString and the selected
            // new row show.
            Field<TextBox>("textBoxAddNewLine").Text = "300,125";
            Click("buttonLineAdd");
            Assert.Equal("300.125", Line(26, 300.125).WavelengthString);
            Assert.Equal("300.125", Convert.ToString(Grid.CurrentRow.Cells[0].Value));
            Assert.Equal(15, Grid.Rows.Count);
            Assert.True(LinesDocument.Modified);

            Reply(DialogResult.OK, () => Click("buttonLineAdd"));           // the same wavelength again
            Assert.Equal(15, Grid.Rows.Count);

            SelectLine("300.125");
            // Cancel in the confirmation keeps the line; OK removes it and the grid drops back to
            // 14 rows.
            Reply(DialogResult.Cancel, () => Click("buttonLineRemove"));
            Assert.NotNull(Line(26, 300.125));
            Reply(DialogResult.OK, () => Click("buttonLineRemove"));
            Assert.Null(Line(26, 300.125));
            Assert.Equal(14, Grid.Rows.Count);
        }

        [Fact]
        public void EditValueFlagAndWavelength()
        {
            Click("buttonEditMode");
            SelectLine("344.0606");

            DataGridView values = Field<DataGridView>("gridValues");
            values.CurrentCell = values.Rows[0].Cells[1];
            values.BeginEdit(true);
            values.EditingControl.Text = "1234,5";
            values.EndEdit();
            Assert.Equal(1234.5, Line(26, 344.0606).GetValue("I"));
            Assert.Equal("1235", Cell("344.0606", "0"));

            DataGridView flags = Field<DataGridView>("gridFlags");
            flags.CurrentCell = flags.Rows[4].Cells[1];                       // b
            flags.BeginEdit(true);
            ((DataGridViewCheckBoxCell)flags.CurrentCell).EditingCellFormattedValue = true;    // as a click does
            ((DataGridViewCheckBoxCell)flags.CurrentCell).EditingCellValueChanged = true;
            // Marks the check box cell dirty so that EndEdit commits it and the line's b bit is
            // set.
            flags.NotifyCurrentCellDirty(true);
            flags.EndEdit();
            Assert.True(Line(26, 344.0606).GetBit("b"));
            // The flags column lists the set flags joined by commas: r was already set and b is
            // added.
            Assert.Equal("r,b", Cell("344.0606", "ColumnFlags"));

            TextBox wl = Field<TextBox>("textBoxLineWavelength");
            wl.Text = "358.1193";                                              // another line's: refused
            Assert.Equal(Color.Red, wl.BackColor);
            Assert.NotNull(Line(26, 344.0606));
            // A free wavelength moves the line: the old one is gone, the new one keeps its values
            // and takes its sorted place between 358.1193 and 371.9935.
            wl.Text = "360.5";
            Assert.Null(Line(26, 344.0606));
            Assert.Equal(1234.5, Line(26, 360.5).GetValue("I"));
            Assert.Equal(new[] { "358.1193", "360.5", "371.9935" }, Column("LinesColumnWavelength").Skip(7).Take(3).ToArray());
            Assert.Equal("360.5", Convert.ToString(Grid.CurrentRow.Cells[0].Value));
        }

        [Fact]
        public void ZeroIntensitiesOverAWavelengthRange()
        {
            // Tab 1 holds the tools used here, the zeroing range and the spectrum preview.
            Field<TabControl>("tabControlMain").SelectedIndex = 1;
            Field<ComboBox>("comboBoxTools_ZeroInt").SelectedIndex = 0;        // I
            Field<CheckBox>("checkBoxTools_ZeroAll").Checked = false;
            Field<TextBox>("textBoxTools_ZeroFrom").Text = "300";
            Field<TextBox>("textBoxTools_ZeroTo").Text = "360";
            // The range action asks for confirmation, and OK lets it run.
            Reply(DialogResult.OK, () => Click("buttonTools_ZeroRange"));

            // All three Fe lines between 300 and 360 lose I, while S is kept; 371.9935 lies
            // outside the range and keeps 1000, and the grid cell becomes empty.
            Assert.Equal(new[] { false, false, false }, new[] { 302.0639, 344.0606, 358.1193 }.Select(w => Line(26, w).HasValue("I")).ToArray());
            Assert.Equal(600, Line(26, 302.0639).GetValue("S"));
            Assert.Equal(1000, Line(26, 371.9935).GetValue("I"));
            Assert.Equal("", Cell("302.0639", "0"));
        }

        [Fact]
        public void IntensitiesFromTheSpectrumPreviewThenWriteToTheMnd()
        {
            Field<TabControl>("tabControlMain").SelectedIndex = 1;
            Field<ComboBox>("comboBoxToMND_IntName").SelectedIndex = 2;        // Ispe
            Assert.Equal("Ispe", LinesDocument.CurrentIntensityName);
            Click("buttonPreview");

            // a peak of about 50 + 1000 / 5 at 302.0639, times the scale 10; 248.3 is outside the spectrum
            Assert.InRange(double.Parse(Cell("302.0639", "Column_Preview")), 2300, 2600);
            Assert.Equal("", Cell("248.3271", "Column_Preview"));
            // A row without a preview value is grayed, and row 0 is expected to be one of them.
            Assert.Equal(Color.LightGray, Grid.Rows[0].DefaultCellStyle.BackColor);

            TextBox scale = Field<TextBox>("textBoxMND_Int_Scale");
            scale.Text = "2";
            // The Leave handler applies the new scale: 2 instead of 10 divides the earlier
            // 2300–2600 by 5, giving 460–520.
            Call("textBoxMND_Int_Scale_Leave");
            string shown = Cell("302.0639", "Column_Preview");
            Assert.InRange(double.Parse(shown), 460, 520);

            // Writes each shown preview into Ispe; a line with no preview gets no value.
            Click("buttonAddToMND");
            Assert.Equal(double.Parse(shown), Line(26, 302.0639).GetValue("Ispe"));
            Assert.Equal(double.Parse(Cell("404.5813", "Column_Preview")), Line(26, 404.5813).GetValue("Ispe"));
            Assert.False(Line(26, 248.3271).HasValue("Ispe"));
            Assert.True(LinesDocument.Modified);
        }

        [Fact]
        public void APeakGoesToTheLineWithTheGreaterCurrentIntensityElseTheNearest()
        {
            var host = new MiddleMan();
            host.MND_AddLine(26, 302.09, 2);
            TLine near = host.MND_GetLine(26, 302.09);
            near.SetValue("I", 5000);
            host.MND_SetLineProperties(26, near);
            host.MND_AddLine(26, 344.04, 2);
            // Refreshes the control's line list after the document changed outside it.
            control.OnCurrentSelectedElementChanged(true);

            control.CalculatePreview();                                           // current intensity: I
            Assert.Null(control.m_Preview[Array.FindIndex(control.m_Lines.ToArray(), l => l.WL == 302.0639)].Peak);
            Assert.NotNull(control.m_Preview[Array.FindIndex(control.m_Lines.ToArray(), l => l.WL == 302.09)].Peak);

            host.MND_SetCurrentIntensityName("Ispe");                           // no line has it: the nearest wins
            control.CalculatePreview();
            Assert.InRange(control.m_Preview[Array.FindIndex(control.m_Lines.ToArray(), l => l.WL == 302.0639)].Peak.Intensity, 230, 260);
            Assert.NotNull(control.m_Preview[Array.FindIndex(control.m_Lines.ToArray(), l => l.WL == 344.0606)].Peak);
            Assert.Null(control.m_Preview[Array.FindIndex(control.m_Lines.ToArray(), l => l.WL == 344.04)].Peak);

            host.MND_AddLine(30, 302.0639, 4);                                  // the element's first line
            host.ELEM_SetCurrentSelectedElement(30);
            control.CalculatePreview();
            // Element 30 has only this line, so the first preview entry holds the peak.
            Assert.NotNull(control.m_Preview[0].Peak);
        }

        [Fact]
        public void OptionsChooseTheVisibleIntensityColumnsAndKeepThem()
        {
            // Set inside the dialog, to prove the column appears while the dialog is still open,
            // before it is accepted.
            bool shownAtOnce = false;
            OnDialog(box =>
            {
                ((OptionsForm)box).checkedListBox_Int.SetItemChecked(1, true);    // S
                Application.DoEvents();
                shownAtOnce = Grid.Columns.Cast<DataGridViewColumn>().Any(c => c.HeaderText == "Интенсивность (искра)");
                // Accepting closes the dialog and keeps the choice.
                box.AcceptButton.PerformClick();
            }, () => Click("buttonOptions"));
            Assert.True(shownAtOnce);

            // Column "1" now shows the S value 600.
            Assert.Equal("600", Cell("302.0639", "1"));
            // The control drops its reference to the options form once the form closes.
            Assert.Null(control.m_pOptionsForm);
            MyUserControl next = NewControl();                                   // the choice is kept in the settings
            Assert.Equal(new[] { "Интенсивность (дуга)", "Интенсивность (искра)" },
                Field<DataGridView>("gridLines", next).Columns.Cast<DataGridViewColumn>().Skip(3).Select(c => c.HeaderText).ToArray());
        }

        [Fact]
        public void SaveWritesTheMndFile()
        {
            Click("buttonEditMode");
            Field<TextBox>("textBoxAddNewLine").Text = "301.5";
            Click("buttonLineAdd");
            Click("buttonSave");
            Assert.False(LinesDocument.Modified);

            LinesDocument.Load(file);
            Assert.NotNull(Line(26, 301.5));
            // The sample's 36 lines plus the one added here.
            Assert.Equal(36 + 1, LinesDocument.Elements.Values.Sum(l => l.Count));
            // The Cu line reads back with flag p and I 5000, and the save keeps its four-decimal
            // text.
            Assert.True(Line(29, 324.754).GetBit("p") && Line(29, 324.754).GetValue("I") == 5000);
            Assert.Equal("324.7540", Line(29, 324.754).WavelengthString);
        }

        [Theory]
        [InlineData(DialogResult.Cancel, 0, false)]
        [InlineData(DialogResult.No, 1, false)]
        [InlineData(DialogResult.Yes, 1, true)]
        public unsafe void CloseAsksAboutUnsavedChanges(DialogResult reply, int answer, bool saved)
        {
            // AME_PARAM_MND_COUNT passes a pointer to an int that the control sets to 1 when
            // closing may go on. The stack address stays valid because ATOM_Event runs
            // synchronously.
            int mayClose = 1;
            control.ATOM_Event((uint)Atom64MsgCode.AME_PARAM_MND_COUNT, (IntPtr)(&mayClose));
            Assert.Equal(1, mayClose);

            Click("buttonEditMode");
            Field<TextBox>("textBoxAddNewLine").Text = "301.5";
            Click("buttonLineAdd");
            IntPtr pv = (IntPtr)(&mayClose);
            // With an unsaved line, the control asks: Cancel sets 0 and does not save, No sets 1
            // and does not save, Yes saves and sets 1.
            Reply(reply, () => control.ATOM_Event((uint)Atom64MsgCode.AME_PARAM_MND_COUNT, pv));

            Assert.Equal(answer, mayClose);
            Assert.Equal(saved, File.ReadAllText(file).Contains("301.5"));
        }
    }
}
