/*
 * Shows the probes returned by a MiddleMan in a grid, with one row per probe holding an icon, the
 * name and a parallels count, colouring each row by how far its parallels are measured and marking
 * the current probe. Saved colours and font are read from an XML file under the assembly's folder
 * at Load, and then the grid is filled. The options button opens an OptionsForm whose callbacks
 * preview changes on the live grid through the from_form = true paths, which read values from the
 * open form. m_pOptionsForm is non-null only while that dialog is open, and m_bFormLoaded keeps
 * the size and click handlers idle until Load has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;
using AtomNET;
using AtomMediaVisualizer;

namespace AtomSampleOrder
{
    [ComVisible(true),
    Guid("5F24B768-C4F1-4246-BFA5-64AA089D93A4")]
    public partial class MyUserControl : UserControl
    {
        //***********************************************************************//
        //fields
        //***********************************************************************//

        public string sExePath;
        public NumberFormatInfo m_NumberProvider;
        public MiddleMan m_pMiddleMan;
        public readonly TOptions m_Options;
        public OptionsForm m_pOptionsForm;
        public bool m_bRefillOnProbeChanged;
        public bool m_bFormLoaded;
        //***********************************************************************//

        public MyUserControl()
        {
            InitializeComponent();

            // The trailing backslash lets SaveOptions and LoadOptions append "ini\\" directly.
            sExePath = System.IO.Path.GetDirectoryName(typeof(MyUserControl).Assembly.Location) + "\\";

            m_NumberProvider = new NumberFormatInfo();
            m_NumberProvider.NumberDecimalSeparator = ".";

            m_Options = new TOptions();
            // The default font is the grid's row cell style font if one is set, otherwise the
            // control's own font; LoadOptions at Load may replace it.
            m_Options.m_Font = dataGridViewList.RowsDefaultCellStyle.Font ?? this.Font;
            // All eight colours get defaults here, before the options file is read at Load.
            ResetColors();

            m_pOptionsForm = null;
            m_bRefillOnProbeChanged = false;
            m_bFormLoaded = false;

            // Every grid method returns early while this is null.
            m_pMiddleMan = new MiddleMan();
        }

        private void buttonOptions_Click(object sender, EventArgs e)
        {
            // A snapshot of all eight colours, so that Cancel can undo the Reset callback, which
            // writes straight into m_Options, including the selected pair that the form does not
            // show.
            Color[] saved = { m_Options.m_ColorBackClear, m_Options.m_ColorForeClear, m_Options.m_ColorBackPartly,
                              m_Options.m_ColorForePartly, m_Options.m_ColorBackFinished, m_Options.m_ColorForeFinished,
                              m_Options.m_ColorBackSelected, m_Options.m_ColorForeSelected };

            m_pOptionsForm = new OptionsForm();
            OptionsToForm();
            m_pOptionsForm.fontDialogMain.Font = m_Options.m_Font;
            // The form calls this preview only after its own Load has finished, and it repaints
            // the grid from the form's values.
            m_pOptionsForm.m_UpdatePreviewFunction = Options_UpdatePreviewFunction;
            // ResetColors resets m_Options; the form shows the reset colours, kept on OK only
            m_pOptionsForm.m_ResetColorsFunction = delegate { Options_ResetColors(); OptionsToForm(); };
            // Modal: this returns when the form closes. OK sets m_bApply to true; Cancel, Esc
            // (CancelButton) and the window's close box all leave it false.
            m_pOptionsForm.ShowDialog(this);

            // On OK the six edited colours and the font are copied in; the selected-row pair keeps
            // whatever value the Reset callback may have left.
            if (m_pOptionsForm.m_bApply)
            {
                m_Options.m_ColorBackClear = m_pOptionsForm.m_ColorBackClear;
                m_Options.m_ColorForeClear = m_pOptionsForm.m_ColorForeClear;
                m_Options.m_ColorBackPartly = m_pOptionsForm.m_ColorBackPartly;
                m_Options.m_ColorForePartly = m_pOptionsForm.m_ColorForePartly;
                m_Options.m_ColorBackFinished = m_pOptionsForm.m_ColorBackFinished;
                m_Options.m_ColorForeFinished = m_pOptionsForm.m_ColorForeFinished;
                m_Options.m_Font = m_pOptionsForm.fontDialogMain.Font;
                // The ini folder is created first so that SaveOptions can write into it; if the
                // folder already exists, this does nothing.
                System.IO.Directory.CreateDirectory(sExePath + "ini");
                SaveOptions();
            }
            else
            {
                // Cancel restores all eight colours. The font is never written to m_Options while
                // the dialog is open, so it needs no restore.
                m_Options.m_ColorBackClear = saved[0]; m_Options.m_ColorForeClear = saved[1];
                m_Options.m_ColorBackPartly = saved[2]; m_Options.m_ColorForePartly = saved[3];
                m_Options.m_ColorBackFinished = saved[4]; m_Options.m_ColorForeFinished = saved[5];
                m_Options.m_ColorBackSelected = saved[6]; m_Options.m_ColorForeSelected = saved[7];
            }

            // Nulling the field makes the from_form paths return early from now on, and the refill
            // that follows replaces the preview styling with m_Options.
            m_pOptionsForm.Dispose();
            m_pOptionsForm = null;
            SampleList_ReFill();
        }

        /// <summary>
        /// Copies the six colours the form can edit; the Reset callback runs this too, so the
        /// form's buttons show the reset values.
        /// </summary>
        private void OptionsToForm()
        {
            m_pOptionsForm.m_ColorBackClear = m_Options.m_ColorBackClear;
            m_pOptionsForm.m_ColorForeClear = m_Options.m_ColorForeClear;
            m_pOptionsForm.m_ColorBackPartly = m_Options.m_ColorBackPartly;
            m_pOptionsForm.m_ColorForePartly = m_Options.m_ColorForePartly;
            m_pOptionsForm.m_ColorBackFinished = m_Options.m_ColorBackFinished;
            m_pOptionsForm.m_ColorForeFinished = m_Options.m_ColorForeFinished;
        }
        //***********************************************************************//

        [ComVisible(false)]
        public bool ATOM_FormClosing()
        {
            return true;
        }
        //***********************************************************************//  
        [ComVisible(false)]
        private bool SaveOptions()
        {
            // The result is always true, whatever the save does.
            m_Options.SaveOptions(this.sExePath + "ini\\" + "SampleOrder_options.xml");
            return true;
        }
        //***********************************************************************//
        [ComVisible(false)]
        private bool LoadOptions()
        {
            m_Options.LoadOptions(sExePath + "ini\\" + "SampleOrder_options.xml");
            return true;
        }
        
		private void dataGridViewList_SelectionChanged(object sender, EventArgs e)
		{
			// Clearing every selection keeps the grid's own highlight hidden; the current probe is
			// shown instead by ReColorRow's state -1 colours.
			this.dataGridViewList.ClearSelection();
		}

		private void MyUserControl_Load(object sender, EventArgs e)
        {
            // Options are read before the first fill so that the saved font and colours apply, and
            // the flags are set only afterwards.
            LoadOptions();
            SampleList_ReFill();

            m_bFormLoaded = true;
            m_bRefillOnProbeChanged = true;
        }

        /// <summary>
        /// Rebuilds every row from the probe collection in collection order; ReColorTable and the
        /// click handler rely on row i matching probe i.
        /// </summary>
        public void SampleList_ReFill()
        {
            TProbeCollection probes = null;

            int i;
            ImageList pImageList = null;
            // from_form stays false in this method, so the font and colours always come from
            // m_Options.
            bool from_form = false;
            if (m_pMiddleMan == null)
                return;
            dataGridViewList.Rows.Clear();

            probes = m_pMiddleMan.DATAITEM_Get_ProbeCollection((uint)TDataItemType.Probe);
            // With no collection or an empty one, the grid stays empty and only the "no samples"
            // label shows.
            if ((probes == null) || (probes.Count == 0))
            {
                labelNoSamples.Visible = true;
            }
            else
            {
                labelNoSamples.Visible = false;

                int maxHeightTable;

                int current_id = m_pMiddleMan.TABLE_Get_CurrentProbeID();
                int cur_index = -1;

                // cur_index stays -1 when no probe matches the current ID, and then no scrolling
                // is done.
                for (i = 0; i < probes.Count; i++)
                {
                    if (probes[i].ID == current_id)
                    {
                        cur_index = i;
                        break;
                    }
                }

                Font pFont;
                if (from_form)
                    pFont = this.m_pOptionsForm.fontDialogMain.Font;
                else
                    pFont = this.m_Options.m_Font;
                // The row height is the font size truncated plus 16; for example, a 9.75-point
                // font gives 9 + 16 = 25.
                maxHeightTable = (int)pFont.Size + 16;
                dataGridViewList.RowTemplate.Height = maxHeightTable;

                if (from_form)
                    pFont = this.m_pOptionsForm.fontDialogMain.Font;
                else
                    pFont = this.m_Options.m_Font;
                dataGridViewList.RowsDefaultCellStyle.Font = pFont;

                for (i = 0; i < probes.Count; i++)
                {
                    int j = dataGridViewList.Rows.Add();
                    // Column 0 is the icon, 1 the name and 2 the parallels; the row's Tag holds
                    // the probe ID as an int, and ReFontTable and CellClick cast it back.
                    dataGridViewList.Rows[j].Cells[1].Value = probes[i].Name;
                    dataGridViewList.Rows[j].Tag = probes[i].ID;

                    DataGridViewImageCell PICell = (DataGridViewImageCell)dataGridViewList.Rows[j].Cells[0];
                    PICell.ValueIsIcon = false;

                    pImageList = null;
                    // The icon size follows the row height: up to 30 uses 16, up to 40 uses 32,
                    // anything taller uses 48; for example, a 24-point font gives 40 and the 32
                    // list.
                    if (maxHeightTable <= 30)
                        pImageList = imageListIcon16;
                    else if (maxHeightTable <= 40)
                        pImageList = imageListIcon32;
                    else
                        pImageList = imageListIcon48;

                    if (m_pMiddleMan.TABLE_IsDataItemOC(probes[i].ID))
                        PICell.Value = pImageList.Images["specimen"];
                    else
                        PICell.Value = pImageList.Images["probe"];
                    
                    int max = -1;
                    // Called here for max, which feeds the count text below.
                    int state = this.GetStateOfParallel(probes[i].ID, ref max);

                    int count_p = m_pMiddleMan.DATAITEM_CountParallelsOfProbeID(probes[i].ID, true, false);
                    
                    // A count of -1 leaves the cell empty; otherwise the text is the count alone,
                    // or "count / max" when max is positive, so 2 and 5 give "2 / 5".
                    if (count_p != -1)
                    {
                        string s = Convert.ToString(count_p);
                        if (max > 0)
                        {
                            s += " / " + Convert.ToString(max);
                        }
                        dataGridViewList.Rows[j].Cells[2].Value = s;
                    }

                    // The current probe gets the selected colours (state -1); every other row is
                    // coloured by its measurement state.
                    if (probes[i].ID == current_id)
                    {
                        ReColorRow(j, -1, from_form);
                    }
                    else
                    {
                        int max1 = -1;
                        int state1 = this.GetStateOfParallel(probes[i].ID, ref max1);
                        ReColorRow(j, state1, from_form);
                    }

                }

                if (cur_index != -1)
                    SetFirstDisplayedScrollingRowIndex(from_form, cur_index);

                dataGridViewList.Refresh();
            }
        }
        
        /// <summary>
        /// Returns 0 (none measured), 1 (partly) or 2 (done), and sets ret_max only when count_p is
        /// not -1. max is the automation-mode parallel count if positive, else count_s + count_p
        /// when count_s is positive, else 0. For example, params 0, count_s 3 and count_p 2 give
        /// max 5 and state 1; count_p 4 with max 0 gives state 2. When count_p is -1, the result is
        /// 0 and ret_max is left unchanged.
        /// </summary>
        public int GetStateOfParallel(int id, ref int ret_max)
        {
            int ret = 0;
            int count_s = m_pMiddleMan.DATAITEM_CountParallelsOfProbeID(id, false, true);
            int count_p = m_pMiddleMan.DATAITEM_CountParallelsOfProbeID(id, true, false);
            int params_n = -2;

            if (count_p != -1)
            {
                params_n = m_pMiddleMan.TABLE_Get_NumberOfParallelsInAutomationMode();

                int max = 0;
                if (params_n > 0)
                {
                    max = params_n;
                }
                else
                {
                    if (count_s > 0)
                    {
                        max = count_s + count_p;
                    }
                    else
                    {
                        max = 0;
                    }
                }
                ret_max = max;

                if (count_p == 0)
                {
                    ret = 0;
                }
                else if (count_p < max)
                {
                    ret = 1;
                }
                else
                {
                    ret = 2;
                }
            }

            return ret;
        }

        /// <summary>
        /// Recolours the existing rows by position without rebuilding them, so row i must still
        /// match probe i as SampleList_ReFill laid them out.
        /// </summary>
        public void ReColorTable(bool from_form)
        {
            if ((from_form == true) && (m_pOptionsForm == null))
                return;

            if (m_pMiddleMan == null)
                return;

            TProbeCollection probes = null;

            int i;
            
            probes = m_pMiddleMan.DATAITEM_Get_ProbeCollection((uint)TDataItemType.Probe);
            if ((probes == null) || (probes.Count == 0))
            {
                return;
            }
            else
            {
                int current_id = m_pMiddleMan.TABLE_Get_CurrentProbeID();
                for (i = 0; i < probes.Count; i++)
                {
                    if (probes[i].ID == current_id)
                    {
                        ReColorRow(i, -1, from_form);
                    }
                    else
                    {
                        int max1 = -1;
                        int state1 = this.GetStateOfParallel(probes[i].ID, ref max1);
                        ReColorRow(i, state1, from_form);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the font and row height to the rows already in the grid and picks icons again
        /// for the new height, using each row's int Tag as the probe ID.
        /// </summary>
        public void ReFontTable(bool from_form)
        {
            if ((from_form == true) && (m_pOptionsForm == null))
                return;

            if (m_pMiddleMan == null)
                return;

            ImageList pImageList = null;

            Font pFont;
            if (from_form == true)
                pFont = m_pOptionsForm.fontDialogMain.Font;
            else
                pFont = this.m_Options.m_Font;
            int maxHeightTable = (int)pFont.Size + 16;
            dataGridViewList.RowTemplate.Height = maxHeightTable;

            if (from_form == true)
                pFont = m_pOptionsForm.fontDialogMain.Font;
            else
                pFont = this.m_Options.m_Font;
            dataGridViewList.RowsDefaultCellStyle.Font = pFont;

            for (int i = 0; i < dataGridViewList.Rows.Count; i++)
            {
                // RowTemplate affects only rows added later, so each existing row's height is set
                // here.
                dataGridViewList.Rows[i].Height = maxHeightTable;

                DataGridViewImageCell PICell = (DataGridViewImageCell)dataGridViewList.Rows[i].Cells[0];
                PICell.ValueIsIcon = false;

                pImageList = null;
                if (maxHeightTable <= 30)
                    pImageList = imageListIcon16;
                else if (maxHeightTable <= 40)
                    pImageList = imageListIcon32;
                else
                    pImageList = imageListIcon48;

                if (m_pMiddleMan.TABLE_IsDataItemOC((int)dataGridViewList.Rows[i].Tag))
                    PICell.Value = pImageList.Images["specimen"];
                else
                    PICell.Value = pImageList.Images["probe"];
            }
        }

        /// <summary>
        /// State -1 always uses m_Options' selected colours, even in preview; 0 and 1 pick the
        /// clear and partly colours, and any other value picks the finished colours. With from_form
        /// set, the colours come from the open form's buttons.
        /// </summary>
        public void ReColorRow(int i, int state, bool from_form)
        {
            if (state == -1)
            {
                for (int j = 0; j < dataGridViewList.Rows[i].Cells.Count; j++)
                {
                    dataGridViewList.Rows[i].Cells[j].Style.BackColor = m_Options.m_ColorBackSelected;
                    dataGridViewList.Rows[i].Cells[j].Style.ForeColor = m_Options.m_ColorForeSelected;
                }
            }
            else if (state == 0)
            {
                for (int j = 0; j < dataGridViewList.Rows[i].Cells.Count; j++)
                {
                    dataGridViewList.Rows[i].Cells[j].Style.BackColor =
                        (from_form == true) ? (this.m_pOptionsForm.m_ColorBackClear) : (this.m_Options.m_ColorBackClear);
                    dataGridViewList.Rows[i].Cells[j].Style.ForeColor =
                        (from_form == true) ? (this.m_pOptionsForm.m_ColorForeClear) : (this.m_Options.m_ColorForeClear);
                }
            }
            else if (state == 1)
            {
                for (int j = 0; j < dataGridViewList.Rows[i].Cells.Count; j++)
                {
                    dataGridViewList.Rows[i].Cells[j].Style.BackColor =
                        (from_form == true) ? (this.m_pOptionsForm.m_ColorBackPartly) : (this.m_Options.m_ColorBackPartly);
                    dataGridViewList.Rows[i].Cells[j].Style.ForeColor =
                        (from_form == true) ? (this.m_pOptionsForm.m_ColorForePartly) : (this.m_Options.m_ColorForePartly);
                }
            }
            else
            {
                for (int j = 0; j < dataGridViewList.Rows[i].Cells.Count; j++)
                {
                    dataGridViewList.Rows[i].Cells[j].Style.BackColor =
                        (from_form == true) ? (this.m_pOptionsForm.m_ColorBackFinished) : (this.m_Options.m_ColorBackFinished);
                    dataGridViewList.Rows[i].Cells[j].Style.ForeColor =
                        (from_form == true) ? (this.m_pOptionsForm.m_ColorForeFinished) : (this.m_Options.m_ColorForeFinished);
                }
            }
        }

        /// <summary>
        /// Scrolls so that cur_index sits near the middle: rows that fit = client height / row
        /// height, half = (rows - 1) / 2. For example, a height of 250 with rows of 25 fits 10
        /// rows, so half is 4 and index 12 becomes first row 8. The result is clamped at 0; when
        /// less than one row fits, half is 0 because C# division truncates toward zero.
        /// </summary>
        public void SetFirstDisplayedScrollingRowIndex(bool from_form, int cur_index)
        {
            if ((from_form == true) && (m_pOptionsForm == null))
                return;

            if (m_pMiddleMan == null)
                return;

            if (cur_index < 0)
                return;

            Font pFont;
            if (from_form == true)
                pFont = m_pOptionsForm.fontDialogMain.Font;
            else
                pFont = this.m_Options.m_Font;
            int maxHeightTable = (int)pFont.Size + 16;

            Size size = dataGridViewList.ClientSize;
            int fullHeight = size.Height;
            int maxRow = fullHeight / maxHeightTable;

            int half = (maxRow - 1) / 2;
            dataGridViewList.FirstDisplayedScrollingRowIndex = Math.Max(0, cur_index - half);
        }

        public void OnCurrentProbeChange()
        {
            // A probe change outside the control rebuilds the whole grid.
            SampleList_ReFill();
        }

        private void dataGridViewList_SizeChanged(object sender, EventArgs e)
        {
            // Size events raised during construction and layout are ignored until Load has set the
            // flag.
            if (this.m_bFormLoaded == false)
                return;

            SetFirstDisplayedScrollingRowIndex(false, GetCurrentProbeIndex());
        }

        /// <summary>
        /// Writes defaults into m_Options only; the form sees them only through OptionsToForm.
        /// </summary>
        private void ResetColors()
        {
            Color c;

            c = Color.White;
            m_Options.m_ColorBackClear = c;
            c = Color.Black;
            m_Options.m_ColorForeClear = c;
            c = Color.LightBlue;
            m_Options.m_ColorBackPartly = c;
            c = Color.Black;
            m_Options.m_ColorForePartly = c;
            c = Color.FromArgb(255, 255, 128);
            m_Options.m_ColorBackFinished = c;
            c = Color.Black;
            m_Options.m_ColorForeFinished = c;
            c = SystemColors.Highlight;
            m_Options.m_ColorBackSelected = c;
            c = SystemColors.HighlightText;
            m_Options.m_ColorForeSelected = c;
        }
        
        public void Options_UpdatePreviewFunction()
        {
            // The font goes first so that the scrolling step below uses the new row height.
            ReFontTable(true);
            ReColorTable(true);
            SetFirstDisplayedScrollingRowIndex(true, GetCurrentProbeIndex());
            dataGridViewList.Refresh();
        }

        /// <summary>
        /// Returns -1 when there is no MiddleMan, no probes or no match, and
        /// SetFirstDisplayedScrollingRowIndex ignores -1.
        /// </summary>
        public int GetCurrentProbeIndex()
        {
            int i;
            TProbeCollection probes = null;
            if (m_pMiddleMan == null)
                return -1;

            probes = m_pMiddleMan.DATAITEM_Get_ProbeCollection((uint)TDataItemType.Probe);
            if ((probes == null) || (probes.Count == 0))
            {
                return -1;
            }
            else
            {
                int current_id = m_pMiddleMan.TABLE_Get_CurrentProbeID();
                int cur_index = -1;

                for (i = 0; i < probes.Count; i++)
                {
                    if (probes[i].ID == current_id)
                    {
                        cur_index = i;
                        break;
                    }
                }

                return cur_index;
            }
        }
        
        public void Options_ResetColors()
        {
            // The reset runs only while the dialog is open, which is when the form can call it.
            if (this.m_pOptionsForm != null)
            {
                ResetColors();
            }
        }

        private void dataGridViewList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.m_bFormLoaded == false)
                return;

            int index = e.RowIndex;
            // Header clicks have a row index of -1 and are ignored.
            if (index >= 0)
            {
                DataGridViewRow row = dataGridViewList.Rows[index];
                int id = (int)row.Tag;

                // The flag is cleared while the current probe is set and the table updated in
                // place, with no full refill.
                this.m_bRefillOnProbeChanged = false;
                m_pMiddleMan.TABLE_Set_CurrentProbeID(id);
                ReColorTable(false);
                SetFirstDisplayedScrollingRowIndex(false, GetCurrentProbeIndex());
                this.m_bRefillOnProbeChanged = true;
            }
        }

        private System.Windows.Forms.TableLayoutPanel MainLayoutPanel;
        private System.Windows.Forms.DataGridView dataGridViewList;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelSamples;

        private System.Windows.Forms.ImageList imageListIcon48;
        private System.Windows.Forms.ImageList imageListIcon32;
        private System.Windows.Forms.ImageList imageListIcon16;
        private System.Windows.Forms.ImageList imageListButtons;

        private System.Windows.Forms.Button buttonOptions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DataGridViewImageColumn ColumnIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSample;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParallels;

        /// <summary>
        /// Shown in place of rows when there are no probes.
        /// </summary>
        private System.Windows.Forms.Label labelNoSamples;
    }
}
