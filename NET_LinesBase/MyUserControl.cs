/*
 * Implements a spectral-line database editor as a WinForms user control. It lists the lines of the
 * element the host currently has selected, filters them by a wavelength mask and quick-search
 * choices, shows chosen line values as grid columns, and edits lines through a MiddleMan object
 * that carries this control's reads and writes to the host. Host notifications arrive through
 * ATOM_Event and drive the same refresh chain as the Load handler: a file change reloads the
 * element list, an element change rebuilds the grid, and a line change moves the grid cursor. A
 * preview step matches detected peaks to lines; its results can be written back as intensity
 * values, and a separate tool clears one value over a wavelength range. Changes the control makes
 * to its own controls set a Tag or a suspend counter, so their change handlers don't send the
 * change back to the host.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using AtomNET;

namespace NET_LinesBase
{
    public partial class MyUserControl : UserControl
    {
        /// <summary>
        /// Element list that fills comboBoxElements in the same order, so a combo index maps
        /// straight to an element. OnMNDFileChanged loads it, and OnCurrentSelectedElementChanged
        /// needs it loaded before it runs.
        /// </summary>
        private TElementCollection m_PeriodicTable;
        /// <summary>
        /// True only while OnCurrentMNDLineChanged calls gridLines_SelectionChanged itself, which
        /// marks that call as a host-driven line change.
        /// </summary>
        private bool m_bCurrentLineChanged_By_Atom;
        private bool m_bValuesCellChanged;
        private bool m_bLinesCellChanged;
        private bool m_bEditEnabled;
        /// <summary>
        /// Set once a non-empty filter has been applied; UpdateLinesGrid_Do applies the mask and
        /// quick-search filters only while this is true.
        /// </summary>
        private bool m_bMaskIsActive;
        /// <summary>
        /// Incremented once per row that UpdateLinesGrid_Do fills, then shown by UpdateLinesGrid as
        /// the result count.
        /// </summary>
        private int m_nSearchResults;
        /// <summary>
        /// Properties of type Value, in host order. comboBoxToMND_IntName and comboBoxTools_ZeroInt
        /// list them in this same order, and comboBoxQS_Values lists them after one leading item,
        /// so the indexes of those combos address this collection directly or with an offset of
        /// one.
        /// </summary>
        private TLinePropertyCollection m_LineProperty_Values;
        private TLinePropertyCollection m_LineProperty_Flags;
        /// <summary>
        /// Parallel to m_LineProperty_Values. Says whether each value gets a grid column when the
        /// options form is absent or doesn't list that value.
        /// </summary>
        private Collection<bool> m_LineProperty_Values_Show;
        /// <summary>
        /// Flags offered in comboBoxQS_Flags, offset by one for its leading item. The flags with
        /// short names "1" and "2" are left out here, though m_LineProperty_Flags keeps them.
        /// </summary>
        private TLinePropertyCollection m_QS_LineProperty_Flags;
        /// <summary>
        /// While null, column visibility comes from m_LineProperty_Values_Show; once set, its
        /// checkedListBox_Int is read instead.
        /// </summary>
        public OptionsForm m_pOptionsForm;
        /// <summary>
        /// Maps a position in the options form's intensity list to an index into
        /// m_LineProperty_Values. Options_UpdatePreviewFunction searches it to find which check box
        /// governs each value.
        /// </summary>
        private Collection<int> m_Options_ListBox_Int_Indexes;
        /// <summary>
        /// Set when the user edits a flag check box in gridFlags, just before the edit is
        /// committed.
        /// </summary>
        private bool m_bUserChanged_gridFlags;
        /// <summary>
        /// Nesting counter: selection-change handling counts as suspended while it is above zero,
        /// so paired Suspend/Resume calls can nest.
        /// </summary>
        protected int m_iSuspendGridLinesSelectionChanged;
        /// <summary>
        /// Host element number currently shown. Zero or less means no element, and the line-related
        /// methods then clear the grid or return early.
        /// </summary>
        public int m_iSelectedElement;
        /// <summary>
        /// Lines of the selected element as last fetched by UpdateLinesGrid_Do. It is null when no
        /// element is selected or the host returned none, and each grid row's Tag holds an index
        /// into it.
        /// </summary>
        public TLineCollection m_Lines;
        /// <summary>
        /// Parallel to m_Lines, one entry per line, holding the peak matched by CalculatePreview
        /// and a row color. It stays null until a preview is computed, and is reset whenever lines
        /// are refetched or the host's intensity name changes.
        /// </summary>
        public Collection<TPreview> m_Preview;
        /// <summary>
        /// Multiplier applied to peak intensities before they are stored as line values. It starts
        /// at 10, and OnScaleChanged keeps it within (0, 10000].
        /// </summary>
        public double m_fIntensityScale;
        public string sExePath;
        public MiddleMan m_pMiddleMan;
        public bool m_bFormLoaded;
        public readonly Config m_pConfig;
        private NumberFormatInfo m_NumberProvider;

        public MyUserControl()
        {
            InitializeComponent();

            // The executable's folder is passed to Config below. A null or empty result falls back
            // to the working directory ".", so Config receives a non-empty path.
            sExePath = GetExecutablePath();
            if (sExePath == null || sExePath.Length == 0)
            {
                sExePath = ".";
            }
            
            m_Lines = null;
            m_Preview = null;
            m_Options_ListBox_Int_Indexes = new Collection<int>();
            m_bMaskIsActive = false;
            m_bCurrentLineChanged_By_Atom = false;

            // linewidths
            gridValues.Rows.Clear();
            gridFlags.Rows.Clear();

            // Create Values
            m_LineProperty_Values = new TLinePropertyCollection();
            m_LineProperty_Values_Show = new Collection<bool>();

            // Create Flags и Q.S. Flags
            m_LineProperty_Flags = new TLinePropertyCollection();
            m_QS_LineProperty_Flags = new TLinePropertyCollection();

            m_PeriodicTable = null;
            m_iSuspendGridLinesSelectionChanged = 0;
            m_iSelectedElement = 0;
            m_bUserChanged_gridFlags = false;
            m_bValuesCellChanged = false;
            m_bLinesCellChanged = false;

            m_bFormLoaded = false;

            m_pOptionsForm = null;
            m_fIntensityScale = 10.0;

            // The host queries and updates made by this control go through this MiddleMan
            // instance.
            m_pMiddleMan = new MiddleMan();

            m_NumberProvider = new NumberFormatInfo();
            m_NumberProvider.NumberDecimalSeparator = ".";

            // m_bEditEnabled — must be after all Done
            m_bEditEnabled = false;
            // Config is built from the resolved path. OnChangeEditEnabled then applies the
            // view-only state; it touches gridLines.Columns[0], so the designer's columns must
            // already exist at this point.
            m_pConfig = new Config(sExePath);
            OnChangeEditEnabled();
        }

        // ATOM EXPORT

        #region Члены ATOM
        #region Члены Message
        public void ATOM_OnDestroy()
        {
            // Clears the host's current peak by passing null.
            m_pMiddleMan.MND_SetCurrentPeak(null);
        }
        #endregion
        public void ATOM_PluginUnload()
        {
        }
        /// <summary>
        /// Receives host notifications by message code and returns true for every code. Only a few
        /// codes act: after-show refreshes the file, the element (forced) and the line; a selection
        /// change refreshes the element and the line; an intensity-name change drops the preview;
        /// an equipment change rereads the current intensity name; and AME_PARAM_MND_COUNT may
        /// write through pv.
        /// </summary>
        public unsafe bool ATOM_Event(uint code, IntPtr pv)
        {
            Atom64MsgCode e = (Atom64MsgCode)code;

            switch (e)
            {
                case Atom64MsgCode.AME_AFTER_SHOW:
                    OnMNDFileChanged();
                    // Forced, so the grid is rebuilt even when the element number is unchanged,
                    // because the file behind it may have changed.
                    OnCurrentSelectedElementChanged(true);
                    OnCurrentMNDLineChanged();
                    break;
                case Atom64MsgCode.AME_BEFORE_SHOW:
                    break;
                case Atom64MsgCode.AME_SELMOLE_CHANGED:
                    // Not forced: the grid is rebuilt only when the host's element number differs
                    // from m_iSelectedElement.
                    OnCurrentSelectedElementChanged(false);
                    OnCurrentMNDLineChanged();
                    break;
                case Atom64MsgCode.AME_QLINES_LINE_CHANGED:
                    break;
                case Atom64MsgCode.AME_HIDE:
                    break;
                case Atom64MsgCode.AME_SOLUTION_CHANGED:
                    break;
                case Atom64MsgCode.AME_SCAN_SELECTION_CHANGED:
                    break;
                case Atom64MsgCode.AME_SCAN_ENABLE_CHANGED:
                    break;
                case Atom64MsgCode.AME_SAMPLE_CHANGED:
                    break;
                case Atom64MsgCode.AME_ADD_LINE_TO_MND:
                    break;
                case Atom64MsgCode.AME_SETT_CHANGED:
                    break;
                case Atom64MsgCode.AME_CHECK_SPECTR:
                    break;
                case Atom64MsgCode.AME_QANALISIS_STARTED:
                    break;
                case Atom64MsgCode.AME_QANALISIS_FINISHED:
                    break;
                case Atom64MsgCode.AME_DESTROY_MSG:
                    break;
                case Atom64MsgCode.AME_STUFF_INSTRUMENT_MSG:
                    break;
                case Atom64MsgCode.AME_MND_MANAGER_CLOSING:
                    break;
                case Atom64MsgCode.AME_BROADENICINTENS_CHANGED:
                    break;
                case Atom64MsgCode.AME_MND2SESSION_READY:
                    break;
                case Atom64MsgCode.AME_SAMPLE_DELETED:
                    break;
                case Atom64MsgCode.AME_SAMPLE_EDIT_CHANGED:
                    break;
                case Atom64MsgCode.AME_MND_MANAGER_OPENED:
                    break;
                case Atom64MsgCode.AME_ANALYSIS_STARTED:
                    break;
                case Atom64MsgCode.AME_ANALYSIS_FINISHED:
                    break;
                case Atom64MsgCode.AME_SOLUTION_DELETED:
                    break;
                case Atom64MsgCode.AME_SOLUTION_EDIT_CHANGED:
                    break;
                case Atom64MsgCode.AME_STUFF_AFTER_ANALYSIS:
                    break;
                case Atom64MsgCode.AME_MND_LINES_CHANGED:
                    break;
                case Atom64MsgCode.AME_PEAK_INFO_CHANGED:
                    break;
                case Atom64MsgCode.AME_INIT_SPE:
                    break;
                case Atom64MsgCode.AME_DELETE_SPE:
                    break;
                case Atom64MsgCode.AME_REFRESH_GRAPH:
                    break;
                case Atom64MsgCode.AME_SELECT_GRAPH:
                    break;
                case Atom64MsgCode.AME_STUFF_BEFORE_ANALYSIS:
                    break;
                case Atom64MsgCode.AME_STUFF_UPDATE_SPECTRE:
                    break;
                case Atom64MsgCode.AME_PARAM_MND_COUNT:
                    // When ATOM_FormClosing returns false and pv is not null, the int that pv
                    // points to is set to 0. With a null pointer nothing is written.
                    if (ATOM_FormClosing() == false)
                    {
                        if (pv.ToPointer() != null)
                        {
                            *((int*)(pv.ToPointer())) = 0;
                        }
                    }
                    break;
                case Atom64MsgCode.AME_QUERY_TODO_AFTER_ANALYSIS:
                    break;
                case Atom64MsgCode.AME_PERIODIC_TABLE_CHANGED:
                    break;
                case Atom64MsgCode.AME_CURRENT_PEAK_CHANGED:
                    break;
                case Atom64MsgCode.AME_GRAPH_MOUSE_SELECT:
                    break;
                case Atom64MsgCode.AME_GRAPH_ZOOM_CHANGED:
                    break;
                case Atom64MsgCode.AME_GRAPH_SELECT_CLEARED:
                    break;
                case Atom64MsgCode.AME_SPECTRAL_LINES_EDIT_CHANGED:
                    break;
                case Atom64MsgCode.AME_ELEMENTS_EDIT_CHANGED:
                    break;
                case Atom64MsgCode.AME_ELEMENTS_LIB_EDIT_CHANGED:
                    break;
                case Atom64MsgCode.AME_ELEMENTS_GROUP_EDIT_CHANGED:
                    break;
                case Atom64MsgCode.AME_GRAPH_GET_CURRENT_MAX_WL:
                    break;
                case Atom64MsgCode.AME_GRAPH_GET_CURRENT_MIN_WL:
                    break;
                case Atom64MsgCode.AME_NEW_SPECTRE_REQUEST:
                    break;
                case Atom64MsgCode.AME_LOGIC_SPECTRE_VIEW_CHANGED:
                    break;
                case Atom64MsgCode.AME_GRAPH_SELECTION_KNOWN:
                    break;
                case Atom64MsgCode.AME_UPDATE_INDICATORS:
                    break;
                case Atom64MsgCode.AME_TEST_MSG:
                    break;
                case Atom64MsgCode.AME_SPE_MND_BOUNDS_ARE_KNOWN:
                    break;
                case Atom64MsgCode.AME_ELEMENTS_VISIBILITY_EDIT_CHANGED:
                    break;
                case Atom64MsgCode.AME_ELS_MND_CHANGED_AFTER_ANALYSIS:
                    break;
                case Atom64MsgCode.AME_MND_INTENSE_NAME_CHANGED:
                    // The preview was matched using the old intensity name, so it is discarded and
                    // the preview column is redrawn from the empty state.
                    m_Preview = null;
                    UpdatePreviewInGrid();
                    break;
                case Atom64MsgCode.AME_AFTER_ANALYSIS:
                    break;
                case Atom64MsgCode.AME_EQUIPMENT_CHANGED:
                    UpdateCurrentIntensityName_FromAtom();
                    break;

            }
            return true;
        }
        #endregion // ATOM

        /// <summary>
        /// Runs the same chain as the host's after-show notification, plus the initial column and
        /// button setup. OnMNDFileChanged comes first because OnCurrentSelectedElementChanged reads
        /// m_PeriodicTable. The element update runs with selection handling suspended, and
        /// gridLines_SelectionChanged is then called once by hand. OnLinesParamsChanged fills the
        /// value list that Options_UpdatePreviewFunction turns into columns.
        /// </summary>
        private void MyUserControl_Load(object sender, EventArgs e)
        {
            OnMNDFileChanged();
            SuspendGridLines_SelectionChanged();
            OnCurrentSelectedElementChanged(false);
            ResumeGridLines_SelectionChanged();
            OnCurrentMNDLineChanged();
            OnLinesParamsChanged();
            Options_UpdatePreviewFunction();
            gridLines_SelectionChanged(sender, e);
            UpdateCurrentIntensityName_FromAtom();
            CheckIfToolZeroRange_IsAllowed();
            CheckIfAddToMND_IsAllowed();
        }


        // ********** ********** ********** ********** ********** ********** ********** ********** 
        // ********** ********** ********** ********** ********** ********** ********** ********** 
        #region Update Grid

        public void UpdateLinesGrid()
        {
            labelNothingFound.Visible = false;

            // Reset here because UpdateLinesGrid_Do only increments it.
            m_nSearchResults = 0;
            labelMaskResultsCount.Visible = false;
            labelMaskResultsCount.Text = string.Empty;
            UpdateLinesGrid_Do();

            labelMaskResultsCount.Visible = true;
            // Shows the number of rows filled, followed by a unit suffix; zero also reveals the
            // nothing-found label.
            labelMaskResultsCount.Text = Convert.ToString(m_nSearchResults) + " шт";
            if (m_nSearchResults == 0)
            {
                labelNothingFound.Visible = true;
            }
            // Rows are rebuilt in place, which doesn't reapply the grid's sort, so an active sort
            // column is sorted again in its current direction.
            if (gridLines.SortedColumn != null)
            {
                ListSortDirection Direction;
                if (gridLines.SortOrder == SortOrder.Ascending)
                {
                    Direction = ListSortDirection.Ascending;
                }
                else
                {
                    Direction = ListSortDirection.Descending;
                }
                gridLines.Sort(gridLines.SortedColumn, Direction);
            }
        }

        protected void SuspendGridLines_SelectionChanged()
        {
            // Each call must be matched by ResumeGridLines_SelectionChanged.
            ++m_iSuspendGridLinesSelectionChanged;
        }

        protected void ResumeGridLines_SelectionChanged()
        {
            // Clamped at zero, so an unmatched Resume cannot push the counter negative; otherwise
            // a later Suspend would leave handling active.
            --m_iSuspendGridLinesSelectionChanged;
            if (m_iSuspendGridLinesSelectionChanged < 0)
            {
                m_iSuspendGridLinesSelectionChanged = 0;
            }
        }

        protected bool IsSuspendedGridLines_SelectionChanged()
        {
            // True while at least one Suspend call is still unmatched.
            return (m_iSuspendGridLinesSelectionChanged > 0);
        }

        /// <summary>
        /// Looks up the host's current intensity name among the value short names with an exact,
        /// case-sensitive compare. No match, or an empty name, leaves NewIndex at -1, which clears
        /// the combo selection.
        /// </summary>
        public void UpdateCurrentIntensityName_FromAtom()
        {
            int i;
            string Name = m_pMiddleMan.MND_GetCurrentIntensityName();

            int NewIndex = -1;
            if (!string.IsNullOrEmpty(Name))
            {
                for (i = 0; i < m_LineProperty_Values.Count; ++i)
                {
                    if (string.Compare(Name, m_LineProperty_Values[i].ShortName) == 0)
                    {
                        NewIndex = i;
                        break;
                    }
                }
            }
            // Tag is set around the assignment, so comboBoxToMND_IntName_SelectedIndexChanged
            // doesn't push the same name back to the host.
            comboBoxToMND_IntName.Tag = 1;
            comboBoxToMND_IntName.SelectedIndex = NewIndex;
            comboBoxToMND_IntName.Tag = null;
        }

        public void UpdateCurrentIntensityName_ToAtom()
        {
            // The combo index addresses m_LineProperty_Values directly because their orders match.
            // Nothing is sent while no item is selected.
            int Index = comboBoxToMND_IntName.SelectedIndex;
            if (Index >= 0)
            {
                m_pMiddleMan.MND_SetCurrentIntensityName(m_LineProperty_Values[Index].ShortName);
                RefreshGraph();
            }
        }

        /// <summary>
        /// Refetches the selected element's lines, filters them, resizes the grid to the hits, tags
        /// each row with its line index, and fills the columns.
        /// </summary>
        public void UpdateLinesGrid_Do()
        {
            int i;
            Collection<int> iFound = null;
            m_Lines = null;
            string mask;

            // Preview entries are parallel to the old m_Lines, so they are dropped whenever the
            // lines are refetched.
            m_Preview = null;

            if (m_iSelectedElement <= 0)
            {
                gridLines.Rows.Clear();
            }
            else
            {
                bool isReadOnly = false;
                bool emptyExceptWavelength = false;
                m_Lines = m_pMiddleMan.MND_GetLinesCollection(m_iSelectedElement, emptyExceptWavelength, isReadOnly);
                if (m_Lines == null)
                {
                    gridLines.Rows.Clear();
                }
                else
                {
                    iFound = new Collection<int>();

                    // Filter
                    for (i = 0; i < m_Lines.Count; ++i)
                    {
                        // Filters apply only in mask mode; otherwise every line passes. The
                        // wavelength text must start with the mask either as typed or with commas
                        // turned to dots, so the mask "253,6" matches "253.65".
                        if (m_bMaskIsActive)
                        {
                            mask = textBoxMask.Text.Trim();
                            if (mask.Length > 0)
                            {
                                if (!(m_Lines[i].WavelengthString.StartsWith(mask) ||  // comparing with WavelengthString
                                    m_Lines[i].WavelengthString.StartsWith(mask.Replace(',', '.')))) continue;
                            }
                            // Item 0 means any order. Otherwise the selected index itself is
                            // compared with the ionization degree, so item 1 must stand for degree
                            // 1, item 2 for degree 2, and so on.
                            if (comboBoxQS_Order.SelectedIndex > 0)
                            {
                                // hack!
                                if (m_Lines[i].IonizationDegree != comboBoxQS_Order.SelectedIndex) continue;
                            }
                            // Minus one skips the leading any item, so selected index 3 tests
                            // m_LineProperty_Values[2]. A line passes if it has that value at all.
                            if (comboBoxQS_Values.SelectedIndex > 0)
                            {
                                if (!m_Lines[i].HasValue(m_LineProperty_Values[comboBoxQS_Values.SelectedIndex-1].ShortName)) continue;
                            }
                            // Same offset of one, into m_QS_LineProperty_Flags. A line passes only
                            // when that flag bit is set.
                            if (comboBoxQS_Flags.SelectedIndex > 0)
                            {
                                if (!m_Lines[i].GetBit(m_QS_LineProperty_Flags[comboBoxQS_Flags.SelectedIndex - 1].ShortName)) continue;
                            }
                        }

                        iFound.Add(i);
                    }

                    // Fill
                    gridLines.ScrollBars = ScrollBars.None;

                    // Selection handling is suspended and the current cell cleared, so removing
                    // and refilling rows doesn't run selection logic against stale rows.
                    SuspendGridLines_SelectionChanged();
                    gridLines.ClearSelection();
                    gridLines.CurrentCell = null;
                    // Rows are reused, and only the difference is added, or removed from the end.
                    // Example: 10 existing rows and 7 hits give more = -3, so the last three rows
                    // are removed.
                    int more = iFound.Count - gridLines.Rows.Count;
                    if (more > 0)
                    {
                        gridLines.Rows.Add(more);
                    }
                    else
                    {
                        for (i = 0; i < -more; ++i)
                        {
                            gridLines.Rows.RemoveAt(gridLines.Rows.Count - 1);
                        }
                    }

                    if (iFound.Count > 0)
                    {
                        for (i = 0; i < iFound.Count; ++i)
                        {
                            // i is a row in lines grid
                            // key of the line is int iFound[i]
                            gridLines.Rows[i].Tag = iFound[i];
                            // m_nSearchResults ends equal to iFound.Count.
                            ++m_nSearchResults;
                        }
                    }

                    // Runs once every row has its Tag: wavelength, the shown values, flags, then
                    // the preview column, which is empty here because m_Preview was just reset.
                    UpdateWavelengthInGrid();
                    UpdateIntensitiesInGrid();
                    UpdateFlagsInGrid();
                    UpdatePreviewInGrid();

                    // The first row becomes current while handling is still suspended, so this
                    // move doesn't trigger selection logic.
                    if (gridLines.Rows.Count > 0 && gridLines.Rows[0].Cells.Count > 0)
                    {
                        gridLines.CurrentCell = gridLines.Rows[0].Cells[0];
                    }
                    else
                    {
                        gridLines.CurrentCell = null;
                    }
                    ResumeGridLines_SelectionChanged();

                    gridLines.ScrollBars = ScrollBars.Both;
                }
            }
        }

        /// <summary>
        /// Maps a value index to its grid column. Columns 0 to 2 are fixed, and shown values follow
        /// from column 3 in value order. Example: four values shown as [yes, no, yes, yes] give
        /// index 2 → column 4 and index 3 → column 5, while the hidden index 1 → -1. The result is
        /// also -1 when m_Lines is null.
        /// </summary>
        protected int Stuff_GetColumnFromIndex(int index)
        {
            int row, col;
            if (m_Lines == null)
            {
                return -1;
            }

            col = 3;
            for (row = 0; row < m_LineProperty_Values.Count; ++row)
            {
                bool b_show;

                if (m_pOptionsForm != null)
                {
                    // Visibility comes from the options form's check boxes when the form exists,
                    // otherwise from m_LineProperty_Values_Show.
                    b_show = (m_pOptionsForm.checkedListBox_Int.GetItemCheckState(row) == CheckState.Checked);
                }
                else
                {
                    b_show = m_LineProperty_Values_Show[row];
                }
                if (b_show)
                {
                    if (index == row) return col;
                    ++col;
                }
            }

            return -1;
        }

        /// <summary>
        /// Inverse of Stuff_GetColumnFromIndex with the same visibility source. In the same
        /// example, column 5 → index 3, and column 2 or any column past the shown ones → -1.
        /// </summary>
        protected int Stuff_GetIndexFromColumn(int col)
        {
            int index, col_now;
            if (m_Lines == null)
            {
                return -1;
            }

            col_now = 3;
            for (index = 0; index < m_LineProperty_Values.Count; ++index)
            {
                bool b_show;

                if (m_pOptionsForm != null)
                {
                    b_show = (m_pOptionsForm.checkedListBox_Int.GetItemCheckState(index) == CheckState.Checked);
                }
                else
                {
                    b_show = m_LineProperty_Values_Show[index];
                }
                if (b_show)
                {
                    if (col == col_now) return index;
                    ++col_now;
                }
            }

            return -1;
        }
        #endregion // Update Grid

        // ********** ********** ********** ********** ********** ********** ********** ********** 
        // ********** ********** ********** ********** ********** ********** ********** ********** 
        #region property called functions

        public void OnLinesParamsChanged()
        {
            int i;
            TLinePropertyCollection pCollection = null;

            // Every list is rebuilt from scratch. Each quick-search combo gets a leading any item,
            // so its real entries start at index 1.
            comboBoxQS_Values.Items.Clear();
            comboBoxQS_Flags.Items.Clear();
            comboBoxQS_Values.Items.Add("(не важно)");
            comboBoxQS_Flags.Items.Add("(не важно)");

            comboBoxToMND_IntName.Items.Clear();
            comboBoxTools_ZeroInt.Items.Clear();

            m_LineProperty_Values.Clear();
            m_LineProperty_Flags.Clear();
            m_LineProperty_Values_Show.Clear();
            m_QS_LineProperty_Flags.Clear();

            // Properties are split by type into Value and Flag lists; properties of any other type
            // are skipped.
            pCollection = m_pMiddleMan.MND_GetLinePropertyCollection();

            for (i = 0; i < pCollection.Count; ++i)
            {
                if (pCollection[i].Type == TLineProperty.TLineProperty_Type.Value)
                {
                    // The Show list, the value list and the two plain combos grow together, which
                    // keeps their indexes aligned.
                    m_LineProperty_Values.Add(pCollection[i]);
                    m_LineProperty_Values_Show.Add(false);
                    comboBoxQS_Values.Items.Add("("+pCollection[i].ShortName+") "+pCollection[i].FullName);
                    comboBoxToMND_IntName.Items.Add(pCollection[i].FullName);
                    comboBoxTools_ZeroInt.Items.Add(pCollection[i].FullName);
                }
                if (pCollection[i].Type == TLineProperty.TLineProperty_Type.Flag)
                {
                    // Every flag goes to m_LineProperty_Flags and to gridFlags. The two flags with
                    // short names "1" and "2" are kept only out of the quick-search list.
                    m_LineProperty_Flags.Add(pCollection[i]);

                    // hack!
                    if (pCollection[i].ShortName == "1" || pCollection[i].ShortName == "2") continue;

                    m_QS_LineProperty_Flags.Add(pCollection[i]);
                    comboBoxQS_Flags.Items.Add("("+pCollection[i].ShortName + ") " + pCollection[i].FullName);
                }
            }

            // By default only the first value gets a column. Options_LoadFromConfig runs after the
            // lists are complete.
            if (m_LineProperty_Values_Show.Count > 0)
            {
                m_LineProperty_Values_Show[0] = true;
            }
            Options_LoadFromConfig();

            // gridFlags gets one row per flag, in m_LineProperty_Flags order, with the full name
            // in the first cell and the check box cleared.
            gridFlags.Rows.Clear();
            for (i = 0; i < m_LineProperty_Flags.Count; ++i)
            {
                int iRow = gridFlags.Rows.Add();
                gridFlags.Rows[iRow].Cells[0].Value = m_LineProperty_Flags[i].FullName;
                gridFlags.Rows[iRow].Cells["dataGridViewCheckBoxColumn_Flags"].Value = false;
            }
        }
        #endregion // property called functions
        // ********** ********** ********** ********** ********** ********** ********** ********** 
        // ********** ********** ********** ********** ********** ********** ********** ********** 

        #region control called functions
        private void textBoxMask_TextChanged(object sender, EventArgs e)
        {
            // Clearing the text while no filter is active returns to normal mode without waiting.
            // Any other change ticks the mask check box and restarts timerMaskApply from zero, so
            // quick successive edits keep postponing the timer.
            timerMaskApply.Stop();
            if (textBoxMask.Text.Trim().Length == 0 && m_bMaskIsActive == false)
            {
                FromMaskModeToNormal();
                return;
            }
            checkBoxUseMask.Checked = true;

            timerMaskApply.Stop();
            timerMaskApply.Start();
        }

        /// <summary>
        /// Empty means no text after trimming and every quick-search combo on its any item or on no
        /// item.
        /// </summary>
        private bool IsMaskEmpty()
        {
            if (textBoxMask.Text.Trim().Length != 0) return false;
            if (comboBoxQS_Order.SelectedIndex > 0) return false;
            if (comboBoxQS_Values.SelectedIndex > 0) return false;
            if (comboBoxQS_Flags.SelectedIndex > 0) return false;
            return true;
        }

        /// <summary>
        /// Unticks the mask check box. The grid is rebuilt only if a filter was actually applied,
        /// so leaving an inactive mask does no refetch.
        /// </summary>
        private void FromMaskModeToNormal()
        {
            timerMaskApply.Stop();
            checkBoxUseMask.Checked = false;
            if (m_bMaskIsActive == true)
            {
                labelNothingFound.Visible = false;
                m_bMaskIsActive = false;
                UpdateLinesGrid();
            }
        }

        /// <summary>
        /// Ticks the check box, but turns filtering on and rebuilds the grid only when at least one
        /// criterion is set.
        /// </summary>
        private void SetMaskMode()
        {
            timerMaskApply.Stop();
            checkBoxUseMask.Checked = true;
            if (IsMaskEmpty()) return;
            m_bMaskIsActive = true;
            UpdateLinesGrid();
        }

        /// <summary>
        /// Returns true, after switching to normal mode, when no criterion is set.
        /// </summary>
        private bool CheckIsMaskEmptyThenToNormal()
        {
            if (IsMaskEmpty())
            {
                FromMaskModeToNormal();
                return true;
            }
            return false;
        }

        private void comboBoxElements_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Tag is set while the control changes the selection itself, so only user choices
            // reach the host.
            if (comboBoxElements.Tag != null) return;

            int index = comboBoxElements.SelectedIndex;
            if (index < 0 || index >= m_PeriodicTable.Count) return;

            // The element's number, not its list position, is sent to the host.
            m_pMiddleMan.ELEM_SetCurrentSelectedElement(m_PeriodicTable[index].Number);
        }

        /// <summary>
        /// Rebuilds the value columns. Every column from 3 onward except Column_Preview is removed,
        /// then values are walked from last to first and each shown one is inserted at position 3,
        /// so they end up in ascending value order ahead of the remaining columns. Each new
        /// column's Name is its value index as text, and it is editable only in edit mode.
        /// </summary>
        public void Options_UpdatePreviewFunction()
        {
            int i;

            DataGridViewTextBoxColumn c_Intensity = null;

            // Очистка
            for (i = gridLines.Columns.Count - 1; i >= 3; --i)
            {
                if (gridLines.Columns[i].Name != "Column_Preview")
                {
                    gridLines.Columns.RemoveAt(i);
                }
            }

            // Пробежка по индексу интенсивностей
            for (i = m_LineProperty_Values.Count - 1; i >= 0; --i)
            {
                int opt_index = -1;
                int t;
                bool show = false;
                bool isShow_Default = true;

                // Visibility from the options form is looked up through
                // m_Options_ListBox_Int_Indexes: the list position holding value index i names the
                // check box to read. A value missing from that list, or any value when the form is
                // absent, uses m_LineProperty_Values_Show.
                if (m_pOptionsForm != null)
                {
                    for (t = 0; t < m_Options_ListBox_Int_Indexes.Count; ++t)
                    {
                        if (m_Options_ListBox_Int_Indexes[t] == i)
                        {
                            opt_index = t;
                            break;
                        }
                    }
                    if (opt_index != -1)
                    {
                        isShow_Default = false;
                        show = (m_pOptionsForm.checkedListBox_Int.GetItemCheckState(opt_index) == CheckState.Checked);
                    }
                }
                if (isShow_Default)
                {
                    show = m_LineProperty_Values_Show[i];
                }

                if (show)
                {
                    // Create a new column
                    c_Intensity = new DataGridViewTextBoxColumn();
                    c_Intensity.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    c_Intensity.HeaderText = m_LineProperty_Values[i].FullName;
                    c_Intensity.Name = Convert.ToString(i);
                    c_Intensity.SortMode = DataGridViewColumnSortMode.Automatic;
                    c_Intensity.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    c_Intensity.ReadOnly = !(m_bEditEnabled);

                    // Add it to the grid
                    gridLines.Columns.Insert(3, c_Intensity);
                }
            }
            // The new columns start empty, so the values are filled in again.
            UpdateIntensitiesInGrid();
        }

        /// <summary>
        /// Returns the full name for a value's short name, or null when none matches.
        /// </summary>
        public string ConvertValue_ID2Name(string id)
        {
            int i;
            for (i = 0; i < m_LineProperty_Values.Count; ++i)
            {
                if (id == m_LineProperty_Values[i].ShortName)
                {
                    return m_LineProperty_Values[i].FullName;
                }
            }
            return null;
        }

        /// <summary>
        /// Applies m_bEditEnabled to the UI. Edit mode shows the line manipulation panel and makes
        /// the wavelength box, value and flag cells, column 0, and every grid column from 3 except
        /// Column_Preview writable; view mode does the reverse. The button's tooltip, image and
        /// color follow the mode. Columns created later by Options_UpdatePreviewFunction take their
        /// read-only state from the same field.
        /// </summary>
        private void OnChangeEditEnabled()
        {
            int i;
            if (m_bEditEnabled == false)
            {
                // Кнопка редактирования таблицы
                MainToolTip.SetToolTip(this.buttonEditMode, "Разрешить редактировать базу");

                panelLinesManipulation.Visible = false;
                textBoxLineWavelength.ReadOnly = true;
                dataGridViewTextBoxColumn_Values.ReadOnly = true;
                dataGridViewCheckBoxColumn_Flags.ReadOnly = true;

                for (i = 3; i < gridLines.Columns.Count; ++i)
                {
                    // Для плагинных показа Интенсивностей
                    if (gridLines.Columns[i].Name == "Column_Preview") continue;

                    gridLines.Columns[i].ReadOnly = true;
                }

                // wavelenght in grid
                gridLines.Columns[0].ReadOnly = true;

                this.buttonEditMode.ImageKey = "edit1";

                this.buttonEditMode.BackColor = System.Drawing.SystemColors.Control;
            }
            else
            {
                // Кнопка редактирования таблицы
                MainToolTip.SetToolTip(this.buttonEditMode, "Запретить редактировать базу");

                panelLinesManipulation.Visible = true;
                textBoxLineWavelength.ReadOnly = false;
                dataGridViewTextBoxColumn_Values.ReadOnly = false;
                dataGridViewCheckBoxColumn_Flags.ReadOnly = false;

                for (i = 3; i < gridLines.Columns.Count; ++i)
                {
                    // Для плагинных показа Интенсивностей
                    if (gridLines.Columns[i].Name == "Column_Preview") continue;

                    gridLines.Columns[i].ReadOnly = false;
                }

                // wavelenght in grid
                gridLines.Columns[0].ReadOnly = false;

                this.buttonEditMode.ImageKey = "edit0";

                this.buttonEditMode.BackColor = System.Drawing.Color.Red;
            }
        }

        private void gridFlags_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Check box edits are committed as soon as the cell turns dirty, so the new value is
            // stored without leaving the cell. The field records that the change came from the
            // user.
            if (gridFlags.IsCurrentCellDirty)
            {
                m_bUserChanged_gridFlags = true;
                gridFlags.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Only turns commas into dots; null or empty text is returned as is.
        /// </summary>
        public string ToDoubleString(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            return s.Replace(',', '.');
        }

        /// <summary>
        /// Formats a value for display. At magnitude 100 or more it rounds to a whole number: 150.6
        /// → "151", -150.6 → "-151". Below 0.1 it gives "0" without a sign. Otherwise it writes one
        /// decimal from the rounded whole part and the rounded tenths digit: 12.34 → "12" and 123 %
        /// 10 = 3, giving "12.3"; 9.97 → "10" and 100 % 10 = 0, giving "10.0". NaN gives an empty
        /// string.
        /// </summary>
        public string Intensity_DoubleToString(double val)
        {
            if (double.IsNaN(val))
            {
                return string.Empty;
            }

            string symbol = null;
            string strEndResult = null;

            if (val < 0.0)
            {
                symbol = "-";
            }
            else
            {
                symbol = "";
            }

            double a = Math.Abs(val);

            if (a >= 100.0)
            {
                strEndResult = symbol + Convert.ToString((long)(a + 0.5));
            }
            else
            {
                if (a < 0.1)
                {
                    return "0";
                }
                else
                {
                    strEndResult = symbol + Convert.ToString((long)(a + 0.05)) +
                        "." + Convert.ToString((long)(a * 10 + 0.5) % 10);
                }
            }
            return strEndResult;
        }

        /// <summary>
        /// Numeric counterpart used before storing a value. Magnitudes of 100 or more round to a
        /// whole number, magnitudes below 0.1 become 0, and the rest round to one decimal.
        /// Examples: 34.56 → Floor(346.1) / 10 = 34.6; -12.34 → Floor(-122.9) = -123, / 10 = -12.3.
        /// NaN stays NaN.
        /// </summary>
        public double Intensity_DoubleToDouble(double val)
        {
            if (double.IsNaN(val))
            {
                return double.NaN;
            }

            double a = Math.Abs(val);

            if (a >= 100.0)
            {
                return Math.Floor(val + 0.5);
            }
            else
            {
                if (a < 0.1)
                {
                    return 0.0;
                }
                else
                {
                    return (Math.Floor(val * 10 + 0.5) / 10.0);
                }
            }
        }
        #endregion // control called functions



        private void buttonPreview_Click(object sender, EventArgs e)
        {
            // After the preview is computed, the column and host graph are redrawn. The add button
            // is rechecked because m_Preview may now be set.
            CalculatePreview();
            UpdatePreviewInGrid();
            RefreshGraph();
            CheckIfAddToMND_IsAllowed();
        }

        // find line index (in m_Lines), the greatest such that line.WL < v, or -1
        protected int _findNearestLineOnLeft(double v)
        {
            // Binary search that requires m_Lines sorted by ascending WL. indBegin stays below v
            // and indEnd at or above v until the two are adjacent. Example: WL 100, 200, 300, 400
            // with v = 250: mid 1 (200 < 250) moves begin to 1, mid 2 (300 ≥ 250) moves end to 2,
            // then mid 1 equals begin and 1 is returned.
            int indBegin, indMid, indEnd;

            if (m_Lines.Count == 0)
            {
                return -1;
            }

            int nearest = -1;

            indBegin = 0;                 
            indEnd = m_Lines.Count - 1; 

            // The first line is already at or past v, so no line lies to the left.
            if (m_Lines[indBegin].WL >= v)
            {
                return -1;
            }

            // The last line is at or below v, so the last index is returned without searching.
            if (m_Lines[indEnd].WL <= v)
            {
                return indEnd;
            }

            do
            {
                indMid = (indEnd + indBegin) / 2;

                if (indMid == indBegin)
                {
                    nearest = indBegin;
                    break;
                }

                if (m_Lines[indMid].WL < v)
                {
                    indBegin = indMid;
                }
                else
                {
                    indEnd = indMid;
                }
            }
            while (true);

            return nearest;
        }

        /// <summary>
        /// Builds m_Preview by matching each detected peak to at most one line of the selected
        /// element, then colors rows by whether the line lies in the current spectrum. The method
        /// returns with m_Preview left null when there is no element, no lines, no current
        /// intensity name, no peak set or no spectrum.
        /// </summary>
        public void CalculatePreview()
        {
            int i, n, k;
            Collection<int> iInZone;

            string strI;
            TPeakSet pPeakSet = null;
            TSPE_Net pSpe = null;

            iInZone = null;
            m_Preview = null;

            if (m_iSelectedElement <= 0)
            {
                // None
                return;
            }
            else
            {
                if (m_Lines == null) return;

                strI = m_pMiddleMan.MND_GetCurrentIntensityName();
                if (strI == null) return;

                pPeakSet = m_pMiddleMan.MND_FindPeaks();
                if (pPeakSet == null) return;

                pSpe = m_pMiddleMan.SPE_Get_CurrentSpectrum();
                if (pSpe == null) return;
            }

            // Очищаем "Распознаные линии"
            m_Preview = new Collection<TPreview>();
            // One empty entry per line, so preview indexes match m_Lines.
            for (i = 0; i < m_Lines.Count; ++i)
            {
                m_Preview.Add(new TPreview());
            }

            iInZone = new Collection<int>();

            // Распознавание пиков
            for (i = 0; i < pPeakSet.Count; ++i)
            {
                if (pPeakSet[i] == null || pPeakSet[i].Peak == null) continue;

                double wl, zone;
                int nearestLeft;

                wl = pPeakSet[i].Wavelength;
                zone = pPeakSet[i].Zone;

                iInZone.Clear();
                // Scanning starts at the last line left of the peak window's start, or at 0 when
                // none is left of it. It moves right until a line passes wl + zone.
                nearestLeft = _findNearestLineOnLeft(wl - zone);
                if (nearestLeft == -1) nearestLeft = 0; // every line is right of the zone's start

                for (n = nearestLeft; n < m_Lines.Count; ++n)
                {
                    double curWL;
                    curWL = m_Lines[n].WL;

                    if (wl + zone < curWL) break;

                    // Also skips the start line itself, which lies left of the window.
                    if (Math.Abs(wl - curWL) > zone) continue;

                    // A line keeps the first peak that claims it; later peaks over the same line
                    // pass it by.
                    if (m_Preview[n].Peak != null) // already filled
                    {
                        continue;
                    }

                    // Lines outside the current spectrum's range are never matched.
                    if (!(pSpe.CheckIfContainsWL(curWL)))
                    {
                        // line does not fit in spectrum
                        continue;
                    }

                    // Линия попадает в распознанный пик
                    iInZone.Add(n);
                }

                if (iInZone.Count == 0) continue;

                // Overlap resolution: select max intensity for specified by param strI
                int iLineNow = -1;
                double fIntensityNow = -1.0;
                for (k = 0; k < iInZone.Count; ++k)
                {
                    double fVal = m_Lines[iInZone[k]].GetValue(strI);
                    if (!double.IsNaN(fVal) && fVal > fIntensityNow)
                    {
                        fIntensityNow = fVal;
                        iLineNow = iInZone[k];
                    }
                }

                // if nothing found try DistanceToLine!
                if (iLineNow == -1)
                {
                    // When no candidate has that value, the line nearest the peak in wavelength
                    // wins. On equal distance the earlier, shorter-wavelength line stays, because
                    // the compare is strict.
                    double fLen = -1;
                    for (k = 0; k < iInZone.Count; ++k)
                    {
                        double len = Math.Abs(wl - m_Lines[iInZone[k]].WL);
                        if (fLen < 0 || fLen > len)
                        {
                            iLineNow = iInZone[k];
                            fLen = len;
                        }
                    }
                }
                if (iLineNow >= 0)
                {
                    m_Preview[iLineNow].Peak = pPeakSet[i].Peak;
                }
            }

            // Заполнение цвета для строк в гриде
            for (i = 0; i < m_Lines.Count; ++i)
            {
                // Lines inside the spectrum get the grid's default background; the others get
                // light gray.
                double wl = m_Lines[i].WL;

                if (pSpe.CheckIfContainsWL(wl))
                {
                    m_Preview[i].BackColor = gridLines.DefaultCellStyle.BackColor;
                }
                else
                {
                    m_Preview[i].BackColor = System.Drawing.Color.LightGray;
                }
            }

            // Destroy is called once the coloring pass no longer needs the spectrum.
            pSpe.Destroy();
            pSpe = null;
        }

        private void textBoxMND_Int_Scale_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits the scale the same way as leaving the box.
            if (e.KeyChar == '\r')
            {
                textBoxMND_Int_Scale_Leave(sender, null);
            }
        }

        private void textBoxMND_Int_Scale_Leave(object sender, EventArgs e)
        {
            // Tag marks text not yet applied and is set by TextChanged, so leaving without an edit
            // does nothing. It is cleared before applying, so each edit is applied once.
            if (textBoxMND_Int_Scale.Tag == null) return;

            textBoxMND_Int_Scale.Tag = null;
            OnScaleChanged();
        }

        protected void OnScaleChanged()
        {
            // Text that doesn't convert falls to -1 and, like zero or negatives, restores the
            // current scale, which stays unchanged. Above 10000 both text and scale are clamped to
            // 10000. Example: "0" reverts to "10" at the default, and "25000" becomes 10000. The
            // preview column and graph are then redrawn.
            double newScale = ToDoubleDef(textBoxMND_Int_Scale.Text, -1);

            if (newScale <= 0)
            {
                textBoxMND_Int_Scale.Text = Convert.ToString(m_fIntensityScale);
            }
            else if (newScale > 10000)
            {
                textBoxMND_Int_Scale.Text = "10000";
                m_fIntensityScale = 10000;
            }
            else
            {
                m_fIntensityScale = newScale;
            }

            UpdatePreviewInGrid();
            RefreshGraph();
        }

        private void textBoxMND_Int_Scale_TextChanged(object sender, EventArgs e)
        {
            textBoxMND_Int_Scale.Tag = true;
        }

        #region gridSort functions
        private void gridLines_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Value and preview columns (index 3 and up) compare their cells numerically through
            // CompareStringsWithDoubles, and equal values fall back to comparing wavelengths.
            if (e.Column.Index >= 3)  // intensivities
            {
                // check string with "number possibility"
                int res = CompareStringsWithDoubles((string)e.CellValue1, (string)e.CellValue2);

                // if results are the same -> if result is zero then compare by wavelength
                if (res == 0)
                {
                    // DataGridView reverses each result when sorting descending, so the tie-break
                    // is negated first. Equal values thus stay in ascending wavelength in either
                    // direction, while the values themselves follow the sort order.
                    res = CompareStringsWithDoubles(
                        (string)gridLines.Rows[e.RowIndex1].Cells["LinesColumnWavelength"].Value,
                        (string)gridLines.Rows[e.RowIndex2].Cells["LinesColumnWavelength"].Value);

                    // solution for Descending mode
                    if (gridLines.SortOrder == SortOrder.Descending) res = -res;
                }
                e.SortResult = res;
                e.Handled = true;
            }
            // The wavelength column is compared numerically, so "99.5" comes before "100.2",
            // unlike plain text order.
            if (e.Column.Name == "LinesColumnWavelength")  // wavelength
            {
                // check string with "number possibility"
                e.SortResult = CompareStringsWithDoubles((string)e.CellValue1, (string)e.CellValue2);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Orders null or empty first, then text that isn't a number, then numbers by value; two
        /// non-numbers compare as strings. Example order: "", "n/a", "2", "10".
        /// </summary>
        public int CompareStringsWithDoubles(string s1, string s2)
        {
            double dVal1, dVal2;

            if (string.IsNullOrEmpty(s1))
            {
                return (string.IsNullOrEmpty(s2) ? (0) : (-1));
            }
            if (string.IsNullOrEmpty(s2))
            {
                return 1;
            }

            dVal1 = ToDoubleDef(s1, double.NaN);
            dVal2 = ToDoubleDef(s2, double.NaN);

            if (double.IsNaN(dVal1))
            {
                if (double.IsNaN(dVal2)) return string.Compare(s1, s2);
                return -1;
            }

            if (double.IsNaN(dVal2)) return 1;

            if (dVal1 < dVal2) return -1;
            if (dVal1 > dVal2) return 1;

            return 0;
        }

        // returns positive if text value was really been changed
        public unsafe bool Stuff_DoesStringWithDoubleChanged(string old_s, string s, bool positive_only, bool* Cancel)
        {
            // Validates the new text s and reports whether it differs from old_s. Non-numeric
            // text, or a negative number when positive_only is set, shows a message, sets *Cancel
            // to true and returns false. Cancel is written only in those cases, so it must point
            // to valid memory that the caller has initialized. Example: old "1.5" and new "1.50"
            // return true, because text rather than value is compared.
            string errMsg;

            if (!string.IsNullOrEmpty(s))
            {
                // Проверка на вшивость
                errMsg = string.Empty;
                if (!positive_only)
                {
                    errMsg = "Это величина должна быть действительной";
                }
                else
                {
                    errMsg = "Это величина должна быть действительной и неотрицательной.";
                }

                double val = ToDoubleDef(s, double.NaN);
                if (double.IsNaN(val))
                {
                    MessageBox.Show(
                        errMsg,
                        "Неверное значение",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

                    *Cancel = true;
                    return false;
                }
                if (positive_only && val < 0)
                {
                    MessageBox.Show(
                                            errMsg,
                                            "Неверное значение",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);

                    *Cancel = true;
                    return false;
                }

                // a check for a change
                if (0 != string.Compare(old_s, s, false))
                {
                    return true;
                }
            }
            else
            {
                // May be a new string? with ""
                if (old_s != null && old_s.Length > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Normalizes number text: commas become dots, outer spaces are trimmed, and a leading dot
        /// gets a zero. Example: " ,5" → " .5" → ".5" → "0.5". Null or empty text is returned
        /// unchanged.
        /// </summary>
        public string Stuff_FormatStringWithDouble(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            string newS = s.Replace(',', '.');

            newS = newS.Trim();
            if (newS[0] == '.')
            {
                newS = "0" + newS;
            }

            return newS;
        }

        #endregion // gridSort functions

        private void buttonElement_Click(object sender, EventArgs e)
        {
            // Opens the host's element dialog, preselected on the current element, and makes
            // whatever it returns the current element.
            m_pMiddleMan.ELEM_SetCurrentSelectedElement(m_pMiddleMan.ELEM_UserSelectElement_Dialog(m_pMiddleMan.ELEM_GetCurrentSelectedElement()));
        }

        /// <summary>
        /// Shows the file name, with the full path as tooltip, or a placeholder with no tooltip
        /// when there is no path. It then reloads m_PeriodicTable and refills comboBoxElements from
        /// element short names in the same order.
        /// </summary>
        public void OnMNDFileChanged()
        {
            int i;
            string s, sName;

            s = m_pMiddleMan.MND_GetFilePath();

            if (string.IsNullOrEmpty(s))
            {
                sName = "не указана";
                MainToolTip.SetToolTip(labelMNDFileName, null);
            }
            else
            {
                sName = System.IO.Path.GetFileName(s);
                MainToolTip.SetToolTip(labelMNDFileName, s);
            }

            labelMNDFileName.Text = sName;


            // Обновление ПС
            m_PeriodicTable = m_pMiddleMan.ELEM_GetAllElements();
            comboBoxElements.Items.Clear();
            for (i = 0; i < m_PeriodicTable.Count; ++i)
            {
                comboBoxElements.Items.Add(m_PeriodicTable[i].ShortName);
            }
        }

        /// <summary>
        /// Moves the grid cursor to the host's current line. Stuff_GetIndexFromWL gives the row for
        /// that line's wavelength; a negative result means no row and nothing happens. Nothing is
        /// done either when that row is already current.
        /// </summary>
        public void OnCurrentMNDLineChanged()
        {
            int wl_index;
            TLine pLine = null;

            if (m_iSelectedElement <= 0)
            {
                // Nothing
                return;
            }
            else
            {
                if (m_Lines == null) return;
                
                pLine = m_pMiddleMan.ELEM_GetCurrentLine();
                if (pLine != null)
                {
                    wl_index = Stuff_GetIndexFromWL(pLine.WL);

                    if (wl_index < 0)
                    {
                        // Not Found
                        return;
                    }

                    if ((gridLines.CurrentRow == null) || (wl_index != gridLines.CurrentRow.Index))
                    {
                        // The cursor moves with selection handling suspended.
                        // gridLines_SelectionChanged is then called directly, once, with
                        // m_bCurrentLineChanged_By_Atom true only for that call.
                        SuspendGridLines_SelectionChanged();
                        if (gridLines.Rows[wl_index].Cells.Count > 0)
                        {
                            gridLines.CurrentCell = gridLines.Rows[wl_index].Cells[0];
                        }
                        ResumeGridLines_SelectionChanged();

                        // Заполнить грид значениями с тек. линии/элемента
                        m_bCurrentLineChanged_By_Atom = true;
                        gridLines_SelectionChanged(null, null);
                        m_bCurrentLineChanged_By_Atom = false;
                    }
                }
            }
        }

        public void OnCurrentSelectedElementChanged(bool force_update)
        {
            int iSelelement = m_pMiddleMan.ELEM_GetCurrentSelectedElement();

            // Without force_update, an unchanged element number leaves everything as is, including
            // the button states.
            if (!force_update && iSelelement == m_iSelectedElement) return;

            m_iSelectedElement = iSelelement;
            // Update
            if (m_iSelectedElement > 0)
            {
                // Tag keeps comboBoxElements_SelectedIndexChanged from sending the element back to
                // the host.
                comboBoxElements.Tag = 1;
                comboBoxElements.SelectedIndex = m_PeriodicTable.FindIndexFromNumber(m_iSelectedElement);
                comboBoxElements.Tag = null;
                buttonElement.Text = m_PeriodicTable.FindFromNumber(m_iSelectedElement).ShortName;

                UpdateLinesGrid();
            }
            else
            {
                // Set without Tag: index -1 fails the handler's range check, so nothing reaches
                // the host. UpdateLinesGrid_Do then just clears the rows.
                comboBoxElements.SelectedIndex = -1;
                this.buttonElement.Text = "";
                UpdateLinesGrid();
            }

            CheckIfToolZeroRange_IsAllowed();
            CheckIfAddToMND_IsAllowed();
        }
        #region Zeroes
        private void checkBoxTools_ZeroAll_CheckedChanged(object sender, EventArgs e)
        {
            // With all ticked, the whole wavelength range is used, so both bound boxes are
            // disabled.
            if (checkBoxTools_ZeroAll.Checked)
            {
                textBoxTools_ZeroFrom.Enabled = false;
                textBoxTools_ZeroTo.Enabled = false;
            }
            else
            {
                textBoxTools_ZeroFrom.Enabled = true;
                textBoxTools_ZeroTo.Enabled = true;
            }

            CheckIfToolZeroRange_IsAllowed();
        }

        /// <summary>
        /// Clears the selected value from lines whose wavelength lies in the inclusive range [From,
        /// To], after the user confirms. A bound that is blank or not a number, or both bounds when
        /// all is ticked, becomes NaN and leaves that side open; the confirmation shows such a side
        /// as ±∞. Example: From 200 with To empty clears every line with WL ≥ 200.
        /// </summary>
        private void buttonTools_ZeroRange_Click(object sender, EventArgs e)
        {
            int i;
            double ZeroFrom, ZeroTo;
            string From, To;
            string sID = null;

            if (m_iSelectedElement <= 0)
            {
                return;
            }

            // int
            if (comboBoxTools_ZeroInt.SelectedIndex < 0) return;

            sID = m_LineProperty_Values[comboBoxTools_ZeroInt.SelectedIndex].ShortName;

            // wl
            ZeroFrom = double.NaN;
            ZeroTo = double.NaN;
            if (!checkBoxTools_ZeroAll.Checked)
            {
                ZeroFrom = ToDoubleDef(textBoxTools_ZeroFrom.Text, double.NaN);
                ZeroTo = ToDoubleDef(textBoxTools_ZeroTo.Text, double.NaN);
            }

            // Do it...
            if (m_Lines == null) return;

            if (double.IsNaN(ZeroTo))
            {
                To = "+∞";
            }
            else
            {
                To = textBoxTools_ZeroTo.Text;
            }

            if (double.IsNaN(ZeroFrom))
            {
                From = "-∞";
            }
            else
            {
                From = textBoxTools_ZeroFrom.Text;
            }

            if (MessageBox.Show(
                "Вы действительно хотите удалить (обнулить) интенсивности\n" +
                "для «" + m_LineProperty_Values[comboBoxTools_ZeroInt.SelectedIndex].FullName + 
                "» в диапазоне [" + From + "; " + To + "] нм. ?",
                "Обнуление интенсивности",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) != DialogResult.OK) return;

            // Убирание линий
            for (i = 0; i < m_Lines.Count; ++i)
            {
                // Lines exactly on ZeroFrom or ZeroTo are cleared too.
                if (!double.IsNaN(ZeroFrom)&& ZeroFrom > m_Lines[i].WL) continue;
                if (!double.IsNaN(ZeroTo) && ZeroTo < m_Lines[i].WL) continue;

                // Each changed line is written back to the host and the file marked modified; the
                // grid's value columns are refreshed once after the loop.
                m_Lines[i].RemoveValue(sID);
                m_pMiddleMan.MND_SetLineProperties(m_iSelectedElement, m_Lines[i]);
                m_pMiddleMan.MND_SetModified();
            }
            UpdateIntensitiesInGrid();

        }

        private void textBoxTools_ZeroFrom_TextChanged(object sender, EventArgs e)
        {
            // Tag protocol for both bound boxes: null is valid, 1 is not a number (the box turns
            // red at once), and 2 is a wrong bound order, painted only when focus leaves.
            if (string.IsNullOrEmpty(textBoxTools_ZeroFrom.Text) == false)
            {
                double valFrom = ToDoubleDef(textBoxTools_ZeroFrom.Text, double.NaN);
                if (double.IsNaN(valFrom))
                {
                    textBoxTools_ZeroFrom.BackColor = System.Drawing.Color.Red;
                    textBoxTools_ZeroFrom.Tag = 1;
                    MainToolTip.SetToolTip(textBoxTools_ZeroFrom, "Длина волны должна быть действительным неотрицательным числом");
                    CheckIfToolZeroRange_IsAllowed();
                    return;
                }
                double valTo = ToDoubleDef(textBoxTools_ZeroTo.Text, double.NaN);
                // From must be strictly below To, so equal bounds count as a bad range: From 300
                // with To 300 gives Tag 2.
                if (!double.IsNaN(valTo) && valTo <= valFrom)
                {
                    // bad diapason
                    textBoxTools_ZeroFrom.Tag = 2;
                    CheckIfToolZeroRange_IsAllowed();
                    return;
                }
            }
            textBoxTools_ZeroFrom.BackColor = System.Drawing.SystemColors.Window;
            // A valid From clears To's mark only when it was a range error, because fixing From
            // can resolve that but not a parse error in To.
            if ((textBoxTools_ZeroTo.Tag == null) ||
                ((int)textBoxTools_ZeroTo.Tag == 2)) // bad diapason
            {
                textBoxTools_ZeroTo.BackColor = System.Drawing.SystemColors.Window;
                textBoxTools_ZeroTo.Tag = null;
            }
            textBoxTools_ZeroFrom.Tag = null;
            MainToolTip.SetToolTip(textBoxTools_ZeroFrom, string.Empty);
            CheckIfToolZeroRange_IsAllowed();
        }

        /// <summary>
        /// Mirrors the From handler with the roles of the two boxes swapped.
        /// </summary>
        private void textBoxTools_ZeroTo_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxTools_ZeroTo.Text) == false)
            {
                double valTo = ToDoubleDef(textBoxTools_ZeroTo.Text, double.NaN);
                if (double.IsNaN(valTo))
                {
                    textBoxTools_ZeroTo.BackColor = System.Drawing.Color.Red;
                    textBoxTools_ZeroTo.Tag = 1;
                    MainToolTip.SetToolTip(textBoxTools_ZeroTo, "Длина волны должна быть действительным неотрицательным числом");
                    CheckIfToolZeroRange_IsAllowed();
                    return;
                }
                double valFrom = ToDoubleDef(textBoxTools_ZeroFrom.Text, double.NaN);
                if (!double.IsNaN(valFrom) && valTo <= valFrom)
                {
                    // bad diapason
                    textBoxTools_ZeroTo.Tag = 2;
                    CheckIfToolZeroRange_IsAllowed();
                    return;
                }
            }
            textBoxTools_ZeroTo.BackColor = System.Drawing.SystemColors.Window;
            if ((textBoxTools_ZeroFrom.Tag == null) ||
                ((int)textBoxTools_ZeroFrom.Tag == 2)) // bad diapason
            {
                textBoxTools_ZeroFrom.BackColor = System.Drawing.SystemColors.Window;
                textBoxTools_ZeroFrom.Tag = null;
            }
            textBoxTools_ZeroTo.Tag = null;
            MainToolTip.SetToolTip(textBoxTools_ZeroTo, string.Empty);
            CheckIfToolZeroRange_IsAllowed();
        }

        private void textBoxTools_ZeroTo_Leave(object sender, EventArgs e)
        {
            // Range errors are shown on leaving: both boxes turn red and get a tooltip about bound
            // order.
            if (textBoxTools_ZeroTo.Tag != null &&
                (int)(textBoxTools_ZeroTo.Tag) == 2) // bad diapason
            {
                textBoxTools_ZeroFrom.BackColor = System.Drawing.Color.Red;
                textBoxTools_ZeroTo.BackColor = System.Drawing.Color.Red;

                MainToolTip.SetToolTip(textBoxTools_ZeroTo, "Нижняя граница диапазон должна быть меньше верхней");
                MainToolTip.SetToolTip(textBoxTools_ZeroFrom, "Нижняя граница диапазон должна быть меньше верхней");
            }
        }

        private void textBoxTools_ZeroFrom_Leave(object sender, EventArgs e)
        {
            if (textBoxTools_ZeroFrom.Tag != null &&
                (int)(textBoxTools_ZeroFrom.Tag) == 2) // bad diapason
            {
                textBoxTools_ZeroFrom.BackColor = System.Drawing.Color.Red;
                textBoxTools_ZeroTo.BackColor = System.Drawing.Color.Red;

                MainToolTip.SetToolTip(textBoxTools_ZeroTo, "Нижняя граница диапазон должна быть меньше верхней");
                MainToolTip.SetToolTip(textBoxTools_ZeroFrom, "Нижняя граница диапазон должна быть меньше верхней");
            }
        }

        /// <summary>
        /// The button is enabled when a value is chosen and, unless all is ticked, neither bound
        /// box carries an error mark.
        /// </summary>
        public void CheckIfToolZeroRange_IsAllowed()
        {
            bool CanBeAllowed = true;
            if (!checkBoxTools_ZeroAll.Checked)
            {
                if (textBoxTools_ZeroFrom.Tag != null || textBoxTools_ZeroTo.Tag != null)
                {
                    CanBeAllowed = false;
                }
            }

            if (comboBoxTools_ZeroInt.SelectedIndex < 0)
            {
                CanBeAllowed = false;
            }

            if (CanBeAllowed)
            {
                buttonTools_ZeroRange.Enabled = true;
            }
            else
            {
                buttonTools_ZeroRange.Enabled = false;
            }
        }

        private void comboBoxTools_ZeroInt_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckIfToolZeroRange_IsAllowed();
        }
        
        #endregion // Zeroes

        private void comboBoxToMND_IntName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The button state is rechecked on every change, but the host is updated only for user
            // changes, when Tag is null.
            CheckIfAddToMND_IsAllowed();

            if (comboBoxToMND_IntName.Tag == null)
            {
                UpdateCurrentIntensityName_ToAtom();
            }
        }

        public void RefreshGraph()
        {
            // Asks the host to redraw its graph, with no payload.
            m_pMiddleMan.MAIN_SendMessage((uint)Atom64MsgCode.AME_REFRESH_GRAPH, System.IntPtr.Zero);
        }

        public void CheckIfAddToMND_IsAllowed()
        {
            // Requires an element, lines, a computed preview and a target name. m_Preview is reset
            // on every line refetch, so when this check runs after a rebuild the button stays
            // disabled until the preview is computed again.
            bool CanBeAllowed = true;

            if (m_iSelectedElement <= 0
                || m_Lines == null || m_Preview == null
                || comboBoxToMND_IntName.SelectedIndex < 0)
            {
                CanBeAllowed = false;
            }

            if (CanBeAllowed)
            {
                buttonAddToMND.Enabled = true;
            }
            else
            {
                buttonAddToMND.Enabled = false;
            }
        }

        /// <summary>
        /// Writes matched peak intensities into the selected value of every line that has a preview
        /// match. Each intensity is multiplied by m_fIntensityScale and rounded by
        /// Intensity_DoubleToDouble: a peak of 3.456 at scale 10 gives 34.56, stored as 34.6. Every
        /// changed line is written back and the file marked modified.
        /// </summary>
        private void buttonAddToMND_Click(object sender, EventArgs e)
        {
            int i;
            string sName = null;
            double val;
            bool checkOnlyZeroes;

            if (m_iSelectedElement <= 0)
            {
                return;
            }
            else
            {
                // index correct?
                if (comboBoxToMND_IntName.SelectedIndex < 0) return;

                if (m_Lines == null || m_Preview == null) return;

                sName = m_LineProperty_Values[comboBoxToMND_IntName.SelectedIndex].ShortName;

                checkOnlyZeroes = checkBoxAddToMND_OnlyForZeroes.Checked;
                for (i = 0; i < m_Lines.Count; ++i)
                {
                    if (m_Lines[i] == null) continue;

                    // With only-for-zeroes ticked, lines that already hold a non-zero value are
                    // kept, and missing (NaN) or zero values are filled.
                    if (checkOnlyZeroes)
                    {
                        val = m_Lines[i].GetValue(sName);
                        if (!double.IsNaN(val) && val != 0.0) continue;
                    }

                    // Relies on m_Preview being parallel to m_Lines.
                    if (m_Preview[i].Peak == null) continue;

                    val = Intensity_DoubleToDouble(m_Preview[i].Peak.Intensity * m_fIntensityScale);
                    
                    m_Lines[i].SetValue(sName, val);
                    m_pMiddleMan.MND_SetLineProperties(m_iSelectedElement, m_Lines[i]);
                    m_pMiddleMan.MND_SetModified();
                }
                UpdateIntensitiesInGrid();
            }
        }

        #region textBoxAddNewLine

        private void textBoxAddNewLine_TextChanged(object sender, EventArgs e)
        {
            // Check Wavelength

            double wl = ToDoubleDef(textBoxAddNewLine.Text, -1);
            // Text that doesn't convert defaults to -1, so it, zero and negatives all mark the box
            // invalid with Tag 1. Leave and the add button refuse to act while Tag is set.
            if (wl <= 0.0)
            {
                textBoxAddNewLine.BackColor = System.Drawing.Color.Red;
                textBoxAddNewLine.Tag = 1;
                MainToolTip.SetToolTip(textBoxAddNewLine, "Длина волны должна быть действительным неотрицательным числом");
            }
            else
            {
                textBoxAddNewLine.BackColor = System.Drawing.SystemColors.Window;
                textBoxAddNewLine.Tag = null;
                MainToolTip.SetToolTip(textBoxAddNewLine, string.Empty);
            }
        }

        private void textBoxAddNewLine_Leave(object sender, EventArgs e)
        {
            // Converts commas to dots and truncates, without rounding, to five decimals, with a
            // warning. Example: "123.4567891" has its dot at 3 and 7 decimals, so Substring(0, 9)
            // gives "123.45678". Writing the text back raises TextChanged again.
            int dotDec;
            int decCount;
            string strWL = null;


            if (textBoxAddNewLine.Tag != null) return;

            strWL = ToDoubleString(textBoxAddNewLine.Text);

            dotDec = strWL.LastIndexOf('.');
            decCount = 0;
            if (dotDec >= 0)
            {
                decCount = strWL.Length - dotDec - 1;
                if (decCount > 5)
                {
                    MessageBox.Show(
                        "Вы указали длину волны с точностью больше пяти знаков после запятой. " +
                        "Поскольку программа использует ограничение по точности для различающихся линий, " +
                        "то указанное значение " + strWL + " было усечено до " + strWL.Substring(0, dotDec + 6) + ".",
                        "Ввод длины волны",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    strWL = strWL.Substring(0, dotDec + 6);
                }
            }

            textBoxAddNewLine.Text = strWL;
        }

        private void textBoxAddNewLine_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter behaves like leaving the box.
            if (e.KeyChar == '\r')
            {
                // simulate leave event
                textBoxAddNewLine_Leave(sender, null);
            }
        }

        /// <summary>
        /// Adds a line to the selected element. Invalid text or a wavelength that MND_GetLine
        /// already finds is refused with a message. The decimal count of the text goes to the host,
        /// so "250.10" passes 2 and trailing zeros count.
        /// </summary>
        private void buttonLineAdd_Click(object sender, EventArgs e)
        {
            int rowNum, decCount, dotDec;

            double wl;
            string strWL = null;

            if (m_iSelectedElement <= 0)
            {
                return;
            }

            if (m_Lines == null)
            {
                return;
            }

            if (textBoxAddNewLine.Tag != null)
            {
                MessageBox.Show("Это величина должна быть действительной и неотрицательной.",
                                "Неверное значение",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return;
            }

            wl = ToDoubleDef(textBoxAddNewLine.Text, 0.0);

            if (m_pMiddleMan.MND_GetLine(m_iSelectedElement, wl) != null)
            {
                MessageBox.Show(
                    "Такая длина волны уже есть у данного элемента.\n" +
                    "Нельзя добавлять две линии с однинаковой длиной волны",
                    "Неверное значение",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return;
            }

            // Добавление линии в грид

            rowNum = gridLines.Rows.Add(1);

            strWL = ToDoubleString(textBoxAddNewLine.Text);


            dotDec = strWL.LastIndexOf('.');
            decCount = 0;
            if (dotDec >= 0)
            {
                decCount = strWL.Length - dotDec - 1;
            }

            // The row added just above is absorbed when UpdateLinesGrid resizes the grid to the
            // refetched lines, which also resets m_Preview.
            m_pMiddleMan.MND_AddLine(m_iSelectedElement, wl, decCount);
            m_pMiddleMan.MND_SetModified();
            UpdateLinesGrid();

            // найдем длину волны в гриде
            rowNum = Stuff_GetIndexFromWL(wl);
            // A negative row means the new line isn't in the grid, which is then left where it is.
            // Otherwise the grid scrolls to the new line, makes it current, and calls the
            // selection handler directly.
            if (rowNum >= 0)
            {
                gridLines.FirstDisplayedScrollingRowIndex = rowNum;
                // если есть возможность, сделать выделение и выбор в гриде по этой строчке
                if (gridLines.Rows.Count > rowNum && gridLines.Rows[rowNum].Cells.Count > 0)
                {
                    gridLines.CurrentCell = gridLines.Rows[rowNum].Cells[0];
                    // заполнить грид значениями с этой линии
                    gridLines_SelectionChanged(null, null);
                }
            }
        }
        #endregion // textBoxAddNewLine


    }
}
