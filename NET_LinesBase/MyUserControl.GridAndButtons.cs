/*
 * Keeps the lines grid, its side panel and the control's buttons in step with the element's
 * spectral lines, where each grid row's Tag holds the index of its line in m_Lines and m_Preview.
 * Edits made in either grid or in the wavelength box are written to the TLine first, then passed
 * on through m_pMiddleMan.MND_SetLineProperties and MND_SetModified. The cell edit handlers work
 * in pairs: CellValidating sets m_bValuesCellChanged or m_bLinesCellChanged, and the CellEndEdit
 * that follows clears that flag and applies the edit. A wavelength change rebuilds the grid, so
 * the edited line's row is found again by its wavelength and made current while the selection
 * event is suspended. The buttons save the database, ask about unsaved changes before closing, and
 * choose the intensity columns to show, while the mask handlers turn filtering on and off.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using AtomNET;

namespace NET_LinesBase
{
    public partial class MyUserControl
    {
        #region Stuff

        public static string GetExecutablePath()
        {
            // Application.ExecutablePath includes the file name, so only its directory is
            // returned.
            return Path.GetDirectoryName(Application.ExecutablePath);
        }

        // "253.65" as well as "253,65"; def when s is no number
        public double ToDoubleDef(string s, double def)
        {
            double val;
            if (string.IsNullOrEmpty(s))
            {
                return def;
            }
            if (!double.TryParse(ToDoubleString(s).Trim(), NumberStyles.Float, m_NumberProvider, out val))
            {
                return def;
            }
            return val;
        }

        // the row of the grid that shows the line with this wavelength, or -1
        public int Stuff_GetIndexFromWL(double wl)
        {
            int i;
            if (m_Lines == null)
            {
                return -1;
            }
            // A linear scan that returns the first matching row; rows without a Tag are skipped,
            // and the tolerance lets 253.650004 match 253.65.
            for (i = 0; i < gridLines.Rows.Count; ++i)
            {
                if (gridLines.Rows[i].Tag == null) continue;
                if (Math.Abs(m_Lines[(int)gridLines.Rows[i].Tag].WL - wl) < 0.5e-5) return i;
            }
            return -1;
        }

        // the line of the grid's current row, or -1
        protected int Stuff_GetCurrentLineKey()
        {
            // CurrentRow is null when the grid is empty or nothing is selected, so every case
            // without a line gives -1.
            if (m_Lines == null || gridLines.CurrentRow == null || gridLines.CurrentRow.Tag == null)
            {
                return -1;
            }
            return (int)gridLines.CurrentRow.Tag;
        }

        #endregion // Stuff

        #region Update Grid columns

        public void UpdateWavelengthInGrid()
        {
            int i, deg;
            TLine line;
            // rows as high as the wavelength's own (larger) font needs
            int height = LinesColumnWavelength.DefaultCellStyle.Font.Height + 6;
            for (i = 0; i < gridLines.Rows.Count; ++i)
            {
                // Unlike Stuff_GetIndexFromWL, this expects m_Lines to be set and every row to
                // carry a Tag.
                line = m_Lines[(int)gridLines.Rows[i].Tag];
                if (gridLines.Rows[i].Height < height) gridLines.Rows[i].Height = height;
                gridLines.Rows[i].Cells["LinesColumnWavelength"].Value = line.WavelengthString;
                // the ion degree in roman numbers, as the Q.S. list names them
                deg = line.IonizationDegree;
                // Degrees outside 1..Items.Count-1 fall back to plain digits; for example, degree
                // 0 shows "0", while degree 2 shows Items[2] when the list has at least three
                // items.
                gridLines.Rows[i].Cells["ColumnOrder"].Value = (deg > 0 && deg < comboBoxQS_Order.Items.Count)
                    ? comboBoxQS_Order.Items[deg].ToString() : Convert.ToString(deg);
            }
        }

        public void UpdateIntensitiesInGrid()
        {
            int i, col, index;
            if (m_Lines != null)
            {
                // Columns from index 3 on are checked; those that Stuff_GetIndexFromColumn maps to
                // a negative index are not value columns and are skipped.
                for (col = 3; col < gridLines.Columns.Count; ++col)
                {
                    index = Stuff_GetIndexFromColumn(col);
                    if (index < 0) continue;
                    for (i = 0; i < gridLines.Rows.Count; ++i)
                    {
                        gridLines.Rows[i].Cells[col].Value = Intensity_DoubleToString(
                            m_Lines[(int)gridLines.Rows[i].Tag].GetValue(m_LineProperty_Values[index].ShortName));
                    }
                }
            }
            // This runs even when m_Lines is null, so the side panel always shows the current
            // values or hides itself.
            FillLineProperties();
        }

        public void UpdateFlagsInGrid()
        {
            int i, f;
            string s;
            TLine line;
            for (i = 0; i < gridLines.Rows.Count; ++i)
            {
                line = m_Lines[(int)gridLines.Rows[i].Tag];
                // The flags that are set are joined in the order of m_LineProperty_Flags, so a
                // line with A and C set shows "A,C", and a line with none shows an empty cell.
                s = string.Empty;
                for (f = 0; f < m_LineProperty_Flags.Count; ++f)
                {
                    if (line.GetBit(m_LineProperty_Flags[f].ShortName))
                    {
                        s += (s.Length > 0 ? "," : "") + m_LineProperty_Flags[f].ShortName;
                    }
                }
                gridLines.Rows[i].Cells["ColumnFlags"].Value = s;
            }
        }

        // The column "Column_Preview" (intensity of the line's peak in the spectrum, times the scale)
        // while there is a preview; rows of lines outside the spectrum greyed
        public void UpdatePreviewInGrid()
        {
            int i, col;
            TPreview preview;

            // Without a preview, the column is removed and each row's colour is reset to Empty, so
            // rows fall back to the grid's default style.
            if (m_Preview == null)
            {
                if (gridLines.Columns.Contains("Column_Preview"))
                {
                    gridLines.Columns.Remove("Column_Preview");
                }
                for (i = 0; i < gridLines.Rows.Count; ++i)
                {
                    gridLines.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
                }
                CheckIfAddToMND_IsAllowed();
                return;
            }

            // The column is created only once and then reused on later calls.
            if (!gridLines.Columns.Contains("Column_Preview"))
            {
                DataGridViewTextBoxColumn c_Preview = new DataGridViewTextBoxColumn();
                c_Preview.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                c_Preview.HeaderText = "Из спектра";
                c_Preview.Name = "Column_Preview";
                c_Preview.SortMode = DataGridViewColumnSortMode.Automatic;
                c_Preview.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                c_Preview.ReadOnly = true;
                gridLines.Columns.Add(c_Preview);
            }
            // The column is looked up by name, because its position depends on how many value
            // columns come before it.
            col = gridLines.Columns["Column_Preview"].Index;

            for (i = 0; i < gridLines.Rows.Count; ++i)
            {
                // m_Preview is indexed by the same key as m_Lines.
                preview = m_Preview[(int)gridLines.Rows[i].Tag];
                // For example, a peak intensity of 1200 with a scale of 0.5 shows
                // Intensity_DoubleToString(600), and a line with no peak shows an empty cell.
                gridLines.Rows[i].Cells[col].Value = (preview.Peak == null) ? string.Empty
                    : Intensity_DoubleToString(preview.Peak.Intensity * m_fIntensityScale);
                gridLines.Rows[i].DefaultCellStyle.BackColor = preview.BackColor;
            }
        }

        #endregion // Update Grid columns

        #region Line side panel

        private void gridLines_SelectionChanged(object sender, EventArgs e)
        {
            // Selection changes are suspended while Stuff_ChangeWavelength moves the current cell
            // itself, so that move does not come back through here.
            if (IsSuspendedGridLines_SelectionChanged()) return;

            FillLineProperties();

            int key = Stuff_GetCurrentLineKey();
            // While m_bCurrentLineChanged_By_Atom is set, the panel is still refreshed, but the
            // line and peak are not passed to m_pMiddleMan.
            if (key >= 0 && !m_bCurrentLineChanged_By_Atom)
            {
                m_pMiddleMan.ELEM_SetCurrentLine(m_iSelectedElement, m_Lines[key]);
                // With no preview, the current peak is set to null.
                m_pMiddleMan.MND_SetCurrentPeak(m_Preview == null ? null : m_Preview[key].Peak);
            }
        }

        // The side panel: wavelength, values and flags of the current line
        protected void FillLineProperties()
        {
            int i, key;
            double val;
            TLine line;

            key = Stuff_GetCurrentLineKey();
            if (key < 0)
            {
                panelProperties.Visible = false;
                panelInfoLabel.Visible = true;
                return;
            }
            line = m_Lines[key];

            textBoxLineWavelength.Tag = 1;
            // The comparison is by exact numeric value, so typed text such as "253,65" that parses
            // to line.WL is left as it is.
            if (ToDoubleDef(textBoxLineWavelength.Text, -1) != line.WL)   // not while it is being typed
            {
                textBoxLineWavelength.Text = line.WavelengthString;
            }
            // This clears the red error colour that TextChanged may have set.
            textBoxLineWavelength.BackColor = System.Drawing.SystemColors.Window;
            textBoxLineWavelength.Tag = null;

            // Rows are rebuilt only when their count differs, so row i always stands for
            // m_LineProperty_Values[i].
            if (gridValues.Rows.Count != m_LineProperty_Values.Count)
            {
                gridValues.Rows.Clear();
                for (i = 0; i < m_LineProperty_Values.Count; ++i)
                {
                    gridValues.Rows.Add();
                }
            }
            for (i = 0; i < m_LineProperty_Values.Count; ++i)
            {
                val = line.GetValue(m_LineProperty_Values[i].ShortName);
                gridValues.Rows[i].Cells[0].Value = m_LineProperty_Values[i].FullName;
                // NaN means the line has no such value, so the cell is left empty.
                gridValues.Rows[i].Cells[1].Value = double.IsNaN(val) ? string.Empty : val.ToString(m_NumberProvider);
            }

            // The flags grid's rows are not created here, so the loop stops at the smaller of the
            // two counts.
            for (i = 0; i < m_LineProperty_Flags.Count && i < gridFlags.Rows.Count; ++i)
            {
                gridFlags.Rows[i].Cells["dataGridViewCheckBoxColumn_Flags"].Value = line.GetBit(m_LineProperty_Flags[i].ShortName);
            }

            panelProperties.Visible = true;
            panelInfoLabel.Visible = false;
        }

        private unsafe void gridValues_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Cancel is passed by pointer so Stuff_DoesStringWithDoubleChanged can reject the
            // text; its result is kept in m_bValuesCellChanged for gridValues_CellEndEdit.
            bool Cancel = false;
            if (e.ColumnIndex != 1) return;
            m_bValuesCellChanged = Stuff_DoesStringWithDoubleChanged(
                Convert.ToString(gridValues.Rows[e.RowIndex].Cells[1].Value), Convert.ToString(e.FormattedValue), false, &Cancel);
            e.Cancel = Cancel;
        }

        private void gridValues_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int key, col;
            string s;

            // The flag is used once, so an edit that changed nothing writes nothing.
            if (!m_bValuesCellChanged) return;
            m_bValuesCellChanged = false;

            key = Stuff_GetCurrentLineKey();
            // Rows past the list of value properties are ignored.
            if (key < 0 || e.RowIndex >= m_LineProperty_Values.Count) return;

            s = Stuff_FormatStringWithDouble(Convert.ToString(gridValues.Rows[e.RowIndex].Cells[1].Value));
            Stuff_SetLineValue(key, e.RowIndex, s);

            gridValues.Rows[e.RowIndex].Cells[1].Value = s;
            // When the value has a column in the lines grid, that column's cell in the current row
            // is updated to the stored value.
            col = Stuff_GetColumnFromIndex(e.RowIndex);
            if (col >= 0)
            {
                gridLines.CurrentRow.Cells[col].Value = Intensity_DoubleToString(m_Lines[key].GetValue(m_LineProperty_Values[e.RowIndex].ShortName));
            }
        }

        // value index of the line: s, or none when s is empty
        protected void Stuff_SetLineValue(int key, int index, string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                m_Lines[key].RemoveValue(m_LineProperty_Values[index].ShortName);
            }
            else
            {
                m_Lines[key].SetValue(m_LineProperty_Values[index].ShortName, ToDoubleDef(s, double.NaN));
            }
            m_pMiddleMan.MND_SetLineProperties(m_iSelectedElement, m_Lines[key]);
            m_pMiddleMan.MND_SetModified();
        }

        private void gridFlags_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int key;

            // a user's check: marked dirty first, or (Mono) committed from the edit when the cell is left
            if (!m_bUserChanged_gridFlags && !gridFlags.IsCurrentCellInEditMode) return;
            m_bUserChanged_gridFlags = false;

            key = Stuff_GetCurrentLineKey();
            if (key < 0 || e.RowIndex < 0 || e.RowIndex >= m_LineProperty_Flags.Count) return;

            // Convert.ToBoolean turns a null cell value into false.
            m_Lines[key].SetBit(m_LineProperty_Flags[e.RowIndex].ShortName,
                Convert.ToBoolean(gridFlags.Rows[e.RowIndex].Cells["dataGridViewCheckBoxColumn_Flags"].Value));
            m_pMiddleMan.MND_SetLineProperties(m_iSelectedElement, m_Lines[key]);
            m_pMiddleMan.MND_SetModified();
            // Rebuilds the flags text of every row, not only the current one.
            UpdateFlagsInGrid();
        }

        private void textBoxLineWavelength_TextChanged(object sender, EventArgs e)
        {
            int key;
            string error;

            // Read-only text, or text set while Tag is marked, is not applied.
            if (textBoxLineWavelength.Tag != null || textBoxLineWavelength.ReadOnly) return;

            key = Stuff_GetCurrentLineKey();
            if (key < 0) return;

            // Each keystroke tries to apply the text; a rejected value leaves the line unchanged
            // and shows the reason in red and in the tooltip.
            error = Stuff_ChangeWavelength(key, textBoxLineWavelength.Text);
            textBoxLineWavelength.BackColor = (error == null) ? System.Drawing.SystemColors.Window : System.Drawing.Color.Red;
            MainToolTip.SetToolTip(textBoxLineWavelength, error ?? string.Empty);
        }

        // Gives the line the wavelength typed and shows the lines anew (sorted), the line current;
        // the reason why not, or null
        protected string Stuff_ChangeWavelength(int key, string text)
        {
            int row;
            double wl = ToDoubleDef(text, -1);
            TLine same;

            if (wl <= 0.0)
            {
                return "Длина волны должна быть действительным неотрицательным числом";
            }
            same = m_pMiddleMan.MND_GetLine(m_iSelectedElement, wl);
            if (same != null)
            {
                // A match with the edited line's own wavelength returns null and changes nothing,
                // so retyping "253.650" for a line at 253.65 is accepted.
                return (Math.Abs(same.WL - m_Lines[key].WL) < 0.5e-5) ? null : "Такая длина волны уже есть у данного элемента";
            }

            // The wavelength is stored as the formatted text, not as the parsed double.
            m_Lines[key].SetWavelength(Stuff_FormatStringWithDouble(text));
            m_pMiddleMan.MND_SetLineProperties(m_iSelectedElement, m_Lines[key]);
            m_pMiddleMan.MND_SetModified();

            // UpdateLinesGrid rebuilds the rows, so the old row index no longer holds; the row is
            // found again by wavelength.
            UpdateLinesGrid();
            row = Stuff_GetIndexFromWL(wl);
            if (row >= 0)
            {
                // The current cell is set while selection events are suspended; the current line
                // and the panel are then updated explicitly on the lines that follow.
                SuspendGridLines_SelectionChanged();
                gridLines.CurrentCell = gridLines.Rows[row].Cells[0];
                ResumeGridLines_SelectionChanged();
                m_pMiddleMan.ELEM_SetCurrentLine(m_iSelectedElement, m_Lines[(int)gridLines.Rows[row].Tag]);
                FillLineProperties();
            }
            return null;
        }

        private unsafe void gridLines_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            bool Cancel = false;
            // Only the wavelength column and the value columns are checked; for column 0 the third
            // argument is true.
            if (e.ColumnIndex != 0 && Stuff_GetIndexFromColumn(e.ColumnIndex) < 0) return;
            m_bLinesCellChanged = Stuff_DoesStringWithDoubleChanged(
                Convert.ToString(gridLines.Rows[e.RowIndex].Cells[e.ColumnIndex].Value), Convert.ToString(e.FormattedValue),
                e.ColumnIndex == 0, &Cancel);
            e.Cancel = Cancel;
        }

        private void gridLines_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int key, index;
            string s, error;

            if (!m_bLinesCellChanged) return;
            m_bLinesCellChanged = false;

            // The key and the formatted string are taken now and captured by the delayed call
            // below.
            key = (int)gridLines.Rows[e.RowIndex].Tag;
            s = Stuff_FormatStringWithDouble(Convert.ToString(gridLines.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            if (e.ColumnIndex == 0)
            {
                // the grid is filled anew after the edit has ended
                BeginInvoke(new MethodInvoker(() =>
                {
                    error = Stuff_ChangeWavelength(key, s);
                    if (error != null)
                    {
                        MessageBox.Show(error, "Неверное значение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // On error, the wavelength cells are rewritten from the lines, which
                        // replaces the rejected text.
                        UpdateWavelengthInGrid();
                    }
                    FillLineProperties();
                }));
                return;
            }

            index = Stuff_GetIndexFromColumn(e.ColumnIndex);
            Stuff_SetLineValue(key, index, s);
            // The cell is rewritten from the stored value, so text that failed to parse shows as
            // whatever Intensity_DoubleToString makes of NaN.
            gridLines.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Intensity_DoubleToString(m_Lines[key].GetValue(m_LineProperty_Values[index].ShortName));
            FillLineProperties();
        }

        #endregion // Line side panel

        #region Buttons

        private void buttonEditMode_Click(object sender, EventArgs e)
        {
            // Toggles the edit mode; OnChangeEditEnabled applies the new state.
            m_bEditEnabled = !m_bEditEnabled;
            OnChangeEditEnabled();
        }

        private void buttonLineRemove_Click(object sender, EventArgs e)
        {
            int key = Stuff_GetCurrentLineKey();
            // Nothing is removed unless both an element (m_iSelectedElement above 0) and a current
            // line are present, and the user confirms.
            if (m_iSelectedElement <= 0 || key < 0) return;

            if (MessageBox.Show(
                "Вы действительно хотите удалить линию " + m_Lines[key].WavelengthString + " нм?",
                "Удаление линии",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) != DialogResult.OK) return;

            m_pMiddleMan.MND_RemoveLine(m_iSelectedElement, m_Lines[key]);
            m_pMiddleMan.MND_SetModified();
            // The grid is rebuilt, since the removed line's row and the indices kept in the row
            // Tags may change.
            UpdateLinesGrid();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveMND();
        }

        // Saves the database to its file (asks for one when it has none); false when not saved
        public bool SaveMND()
        {
            string s = m_pMiddleMan.MND_GetFilePath();
            // When the database has no file yet, a cancelled dialog returns false without saving.
            if (string.IsNullOrEmpty(s))
            {
                if (saveFileDialog_MND.ShowDialog(this) != DialogResult.OK) return false;
                s = saveFileDialog_MND.FileName;
            }
            try
            {
                m_pMiddleMan.MND_SaveFile(s);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                MessageBox.Show("Не удалось сохранить базу в файл\n" + s + "\n" + ex.Message,
                    "Сохранение", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The label shows the file name, and its tooltip shows the full path.
            labelMNDFileName.Text = Path.GetFileName(s);
            MainToolTip.SetToolTip(labelMNDFileName, s);
            return true;
        }

        // The host's question before it closes: false keeps it open
        public bool ATOM_FormClosing()
        {
            // An unmodified database lets the host close without asking.
            if (!m_pMiddleMan.MND_IsModified()) return true;

            switch (MessageBox.Show(
                "База спектральных линий изменена.\nСохранить изменения?",
                "База спектральных линий",
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    // Yes closes only if the save succeeds, so a cancelled file dialog or a failed
                    // write keeps the host open.
                    return SaveMND();
                case DialogResult.No:
                    return true;
                // Cancel, or closing the message box, keeps the host open.
                default:
                    return false;
            }
        }

        // The options dialog: the intensity columns to show, shown at once; kept in the settings
        private void buttonOptions_Click(object sender, EventArgs e)
        {
            int i;

            m_pOptionsForm = new OptionsForm(Options_UpdatePreviewFunction);
            // m_Options_ListBox_Int_Indexes maps each list item position to its index in
            // m_LineProperty_Values; here the two are the same.
            m_Options_ListBox_Int_Indexes.Clear();
            for (i = 0; i < m_LineProperty_Values.Count; ++i)
            {
                m_pOptionsForm.checkedListBox_Int.Items.Add(m_LineProperty_Values[i].FullName, m_LineProperty_Values_Show[i]);
                m_Options_ListBox_Int_Indexes.Add(i);
            }

            m_pOptionsForm.ShowDialog(this);

            // The checks are read back whatever button closed the dialog, since the ShowDialog
            // result is not examined.
            List<string> visible = new List<string>();
            for (i = 0; i < m_Options_ListBox_Int_Indexes.Count; ++i)
            {
                int index = m_Options_ListBox_Int_Indexes[i];
                m_LineProperty_Values_Show[index] = m_pOptionsForm.checkedListBox_Int.GetItemChecked(i);
                if (m_LineProperty_Values_Show[index]) visible.Add(m_LineProperty_Values[index].ShortName);
            }
            // The form is disposed and the field cleared before Options_UpdatePreviewFunction runs
            // once more.
            m_pOptionsForm.Dispose();
            m_pOptionsForm = null;
            Options_UpdatePreviewFunction();

            // The settings store the short names of the shown values.
            m_pConfig.VisibleIntensities = visible.ToArray();
            m_pConfig.Save();
        }

        // The intensity columns the settings name (when they name any)
        protected void Options_LoadFromConfig()
        {
            int i;
            // A null list leaves the current choices as they are; an empty list hides every value,
            // because IndexOf returns -1 for each name.
            if (m_pConfig.VisibleIntensities == null) return;
            for (i = 0; i < m_LineProperty_Values.Count; ++i)
            {
                m_LineProperty_Values_Show[i] = Array.IndexOf(m_pConfig.VisibleIntensities, m_LineProperty_Values[i].ShortName) >= 0;
            }
        }

        #endregion // Buttons

        #region Mask

        private void timerMaskApply_Tick(object sender, EventArgs e)
        {
            // Stopping on the first tick makes the timer fire only once per start.
            timerMaskApply.Stop();
            // When CheckIsMaskEmptyThenToNormal returns true, SetMaskMode is skipped; the combo
            // box handlers below follow the same rule.
            if (CheckIsMaskEmptyThenToNormal()) return;
            SetMaskMode();
        }

        // The check box heads the filter's group: checked, the group opens on its fields and filters
        private void checkBoxUseMask_Click(object sender, EventArgs e)
        {
            // When checked, the panel reaches 6 pixels below comboBoxQS_Flags, and otherwise only
            // to the check box's bottom, plus the group's Top and 2 more; for example, Top 10 and
            // a combo bottom of 120 give a height of 138.
            panelMask.Height = groupBox1.Top + (checkBoxUseMask.Checked ? comboBoxQS_Flags.Bottom + 6 : checkBoxUseMask.Bottom) + 2;
            if (checkBoxUseMask.Checked)
            {
                SetMaskMode();
            }
            else
            {
                FromMaskModeToNormal();
            }
        }

        private void comboBoxQS_Order_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckIsMaskEmptyThenToNormal()) return;
            SetMaskMode();
        }

        private void comboBoxQS_Values_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckIsMaskEmptyThenToNormal()) return;
            SetMaskMode();
        }

        private void comboBoxQS_Flags_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckIsMaskEmptyThenToNormal()) return;
            SetMaskMode();
        }

        #endregion // Mask
    }
}
