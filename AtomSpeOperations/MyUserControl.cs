/*
 * A WinForms control that lets the user pick one or two parallels listed under probes, apply an
 * arithmetic operation or a constant to them, and store the result as a new spectrum under a
 * chosen probe. It also runs a triangular filter or a kinetic average subtraction over selected or
 * all parallels. Host events arrive through ATOM_Event and rebuild the combo lists and the
 * selection summary. Each combo box is filled in step with an ID collection, so a selected index
 * maps back to a data item ID. While auto-naming is on, the result name is generated, and a
 * suspend flag stops those writes from counting as manual edits.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using AtomNET;

namespace AtomSpeOperations
{
    public partial class MyUserControl : System.Windows.Forms.UserControl
    {
        public string sExePath;
        /// <summary>
        /// Gateway for all table and spectrum access in this control; created in the constructor
        /// and used by every lookup below.
        /// </summary>
        public MiddleMan m_pMiddleMan;
        /// <summary>
        /// Set to true once the Load handler has run.
        /// </summary>
        public bool m_bFormLoaded;

        /// <summary>
        /// Parallel IDs in the same order as the items of comboBoxSpe1 and comboBoxSpe2. Both boxes
        /// get identical item lists, so either box's SelectedIndex indexes this collection; it must
        /// be cleared and refilled together with the boxes.
        /// </summary>
        protected Collection<int> m_comboBoxListID;
        /// <summary>
        /// Probe IDs in the same order as the items of comboBoxResProbe, indexed by its
        /// SelectedIndex.
        /// </summary>
        protected Collection<int> m_comboBoxProbesID;

        /// <summary>
        /// True only while code writes textBoxResName itself, so textBoxResName_TextChanged does
        /// not treat that write as a manual edit and switch auto-naming off.
        /// </summary>
        protected bool m_bSuspendTextBoxResName_TextChanged;


        public MyUserControl()
        {
            InitializeComponent();

            // The ID collections are created before any handler can map a combo index through
            // them.
            m_comboBoxListID = new Collection<int>();
            m_comboBoxProbesID = new Collection<int>();
            m_bSuspendTextBoxResName_TextChanged = false;
            m_bFormLoaded = false;

            m_pMiddleMan = new MiddleMan();
        }

        public void ATOM_OnDestroy()
        {
        }

        public void ATOM_PluginUnload()
        {
        }

        /// <summary>
        /// Two independent switches run in turn, so one code can trigger both: 24 and 68 rebuild
        /// the lists and the auto name, then refresh the selection grid. Code 24 with a zero
        /// pointer is ignored by both. The method always returns true.
        /// </summary>
        public bool ATOM_Event(uint code, IntPtr pv)
        {
            switch (code)
            {
                case 24:
                case 29:
                case 47:
                case 57:
                case 68:
                case 73:
                    // Example: code 24 with pv == IntPtr.Zero breaks here and again in the second
                    // switch, so nothing is refreshed.
                    if (code == 24 && pv == IntPtr.Zero)
                        break;
                    UpdateParallelsList();
                    SetParallelAutoName();
                    break;

                // Code 25 empties the lists without reloading them, then refreshes the selection
                // grid.
                case 25:
                    ClearAllChoices();
                    UpdateSelectedItemsList();
                    break;
            }

            switch (code)
            {
                case 24:
                case 68:
                case 72:
                    if (code == 24 && pv == IntPtr.Zero)
                        break;
                    UpdateSelectedItemsList();
                    break;
            }
            return true;
        }

        public bool ATOM_FormClosing()
        {
            return true;
        }

        private void MyUserControl_Load(object sender, EventArgs e)
        {
            m_bFormLoaded = true;
            // Setting index 0 raises comboBoxOperation_SelectedIndexChanged when the index
            // actually changes, which sets the Add image and panels before the lists are loaded.
            comboBoxOperation.SelectedIndex = 0;
            pictureBoxEquals.Image = imageListMath.Images["equals"];
            // The lists are filled before the button check, so the check sees the restored
            // selections.
            UpdateParallelsList();
            UpdateIfEvaluateIsAllowed();
            UpdateSelectedItemsList();
        }

        private bool CheckIfEvaluateIsAllowed()
        {
            // Evaluate needs an operation, a first spectrum, a second one for the binary
            // operations, a target probe and a non-empty name.
            if (comboBoxOperation.SelectedIndex == -1
                    || comboBoxSpe1.SelectedIndex == -1)
                return false;
            if (!IsUsingOneSpe() && comboBoxSpe2.SelectedIndex == -1)
                return false;
            if (comboBoxResProbe.SelectedIndex == -1
                    || string.IsNullOrEmpty(textBoxResName.Text))
                return false;
            // Log (index 6) with base 1 is refused, since a logarithm to base 1 is undefined.
            // Single.Epsilon is the smallest positive float, so in practice only a base exactly
            // equal to 1 fails: |1.0 - 1| = 0 < Epsilon.
            if (comboBoxOperation.SelectedIndex == 6
                    && Math.Abs(Decimal.ToDouble(numericUpDownLogBase.Value) - 1) < Single.Epsilon)
                return false;
            return true;
        }

        private void UpdateIfEvaluateIsAllowed()
        {
            buttonEvaluate.Enabled = CheckIfEvaluateIsAllowed();
        }


        public void SetSpectrumFromCurrentItem(ComboBox box)
        {
            // The table's current item is found in m_comboBoxListID. Both spectrum boxes share
            // that list, so the found index is valid for whichever box is passed. If the current
            // item is not a listed parallel, such as a probe, the box keeps its selection.
            Int32 id = m_pMiddleMan.TABLE_DataItem_Get_CurrentSelectedID();
            if (id == -1) return;

            for (int i = 0; i < m_comboBoxListID.Count; ++i)
                if (m_comboBoxListID[i] == id)
                {
                    box.SelectedIndex = i;
                    break;
                }
        }

        //до обновления списков
        public void ClearAllChoices()
        {
            // Both ID collections are cleared together with their boxes to keep index and ID
            // aligned; all three boxes end up with no selection.
            m_comboBoxListID.Clear();
            m_comboBoxProbesID.Clear();

            comboBoxSpe1.Items.Clear();
            comboBoxSpe2.Items.Clear();
            comboBoxResProbe.Items.Clear();

            if (checkBoxAutoName.Checked)
            {
                // The name is blanked only under auto-naming, and with the suspend flag set so the
                // check box stays on.
                m_bSuspendTextBoxResName_TextChanged = true;
                textBoxResName.Text = "";
                m_bSuspendTextBoxResName_TextChanged = false;
            }
        }

        //загружает дерево на спектры
        public Boolean UpdateParallelsList()
        {
            // The two spectrum boxes are handled as one array, because they always receive the
            // same items.
            ComboBox[] boxes = { comboBoxSpe1, comboBoxSpe2 };

            //Запоминаем выделения - они могут стать устаревшими
            int[] curid = { boxes[0].SelectedIndex == -1 ? -1 : m_comboBoxListID[boxes[0].SelectedIndex],
                            boxes[1].SelectedIndex == -1 ? -1 : m_comboBoxListID[boxes[1].SelectedIndex] };
            // Selections are remembered as IDs, not indices, so they survive reordering and drop
            // out only if the item no longer exists.
            int curprobeid = comboBoxResProbe.SelectedIndex == -1 ? -1 : m_comboBoxProbesID[comboBoxResProbe.SelectedIndex];

            // Clearing must come after reading the selections, because that reading maps indices
            // through these same ID collections.
            m_comboBoxListID.Clear();
            for (int i = 0; i < boxes.Length; ++i)
                boxes[i].Items.Clear(); //их будем сбрасывать

            m_comboBoxProbesID.Clear();
            comboBoxResProbe.Items.Clear();

            //Взяли все пробы
            TProbeCollection proben = m_pMiddleMan.DATAITEM_Get_ProbeCollection((uint)TDataItemType.Probe);
            // A null collection returns false and leaves the lists empty; a later null returns
            // with them partly filled.
            if (proben == null) return false;
            for (int p = 0; p < proben.Count; ++p)
            {
                comboBoxResProbe.Items.Add(proben[p].Name);
                m_comboBoxProbesID.Add(proben[p].ID);

                // Setting SelectedIndex here raises that box's change handler while the lists are
                // still being filled.
                if (curprobeid == proben[p].ID)
                    comboBoxResProbe.SelectedIndex = comboBoxResProbe.Items.Count - 1;

                //Теперь параллельные 

                TProbeCollection probeParallels = m_pMiddleMan.DATAITEM_GetParallelsOfProbeID(proben[p].ID);
                if (probeParallels == null) return false;
                for (int par = 0; par < probeParallels.Count; ++par)
                {
                    // Each parallel is added once to the ID collection and once to each box, which
                    // keeps all three indices aligned.
                    m_comboBoxListID.Add(probeParallels[par].ID);

                    for (int j = 0; j < boxes.Length; ++j)
                    {
                        // Item text is "probe : parallel", e.g. "P1 : A".
                        boxes[j].Items.Add(proben[p].Name + " : " + probeParallels[par].Name);
                        if (curid[j] == probeParallels[par].ID)
                            boxes[j].SelectedIndex = boxes[j].Items.Count - 1;
                    }
                }
            }

            // Under auto-naming the name is blanked after the rebuild; ATOM_Event calls
            // SetParallelAutoName next to regenerate it.
            if (checkBoxAutoName.Checked)
            {
                m_bSuspendTextBoxResName_TextChanged = true;
                textBoxResName.Text = "";
                m_bSuspendTextBoxResName_TextChanged = false;
            }
            return true;
        }

        //Переименовывает результат в соответствии с выбранными настройками и комбобоксами
        public void SetParallelAutoName()
        {
            if (!checkBoxAutoName.Checked) return;

            m_bSuspendTextBoxResName_TextChanged = true;
            // The name is blanked first, so each early return below leaves it empty, which keeps
            // Evaluate disabled.
            textBoxResName.Text = "";
            m_bSuspendTextBoxResName_TextChanged = false;


            string str1 = string.Empty, str2 = string.Empty;

            int probeid = comboBoxResProbe.SelectedIndex == -1 ? -1 : m_comboBoxProbesID[comboBoxResProbe.SelectedIndex];

            int dataid1;
            TProbe p1 = null, p1parent = null;
            dataid1 = comboBoxSpe1.SelectedIndex == -1 ? -1 : m_comboBoxListID[comboBoxSpe1.SelectedIndex];
            if (dataid1 == -1) return;
            p1 = m_pMiddleMan.DATAITEM_GetProbeByID(dataid1);
            p1parent = m_pMiddleMan.DATAITEM_GetProbeByID(p1.ParentID);

            // The parent probe name is prefixed unless the parallel already belongs to the result
            // probe. Example: parallel "A" under "P1" with result probe "P2" gives "P1_A"; with
            // result probe "P1" it gives "A".
            if (probeid == -1 || probeid != p1.ParentID)
                str1 = p1parent.Name + "_";
            str1 += p1.Name;

            // Constant operations name the result from the first spectrum and the constant, e.g.
            // "P1_A" with coefficient 2 gives "{P1_A * 2}" and log base 10 gives "{Log_[10]
            // (P1_A)}".
            if (IsUsingOneSpe())
            {
                double val = 0.0;
                
                if (comboBoxOperation.SelectedIndex == 5) //Multiply const
                {
                    val = Convert.ToDouble(numericUpDownCoeff.Value);
                    // double.ToString uses the current culture, so the decimal separator in the
                    // name follows the system settings.
                    str2 = val.ToString();
                }
                else
                    if (comboBoxOperation.SelectedIndex == 4) //Add const
                {
                    val = Convert.ToDouble(numericUpDownAddConst.Value);
                    str2 = val.ToString();
                }
                else
                    if (comboBoxOperation.SelectedIndex == 6) //Log const
                {
                    val = Convert.ToDouble(numericUpDownLogBase.Value);
                    str2 = val.ToString();
                }
                    
                m_bSuspendTextBoxResName_TextChanged = true;
                
                string result = "{";
                if (comboBoxOperation.SelectedIndex == 5)
                    result += str1 + " * " + str2;
                else
                    if (comboBoxOperation.SelectedIndex == 4)
                        result += str1 + " + " + str2;
                    else
                        if (comboBoxOperation.SelectedIndex == 6)
                            result += "Log_[" + str2 + "] (" + str1 + ")";
                result += "}";
                textBoxResName.Text = result;

                m_bSuspendTextBoxResName_TextChanged = false;
                
            }
            else
            {
                //разбираем второй спектр
                int dataid2 = comboBoxSpe2.SelectedIndex == -1 ? -1 : m_comboBoxListID[comboBoxSpe2.SelectedIndex];
                // With no second spectrum chosen, the name stays empty.
                if (dataid2 == -1) return;

                TProbe p2 = m_pMiddleMan.DATAITEM_GetProbeByID(dataid2);
                TProbe p2parent = m_pMiddleMan.DATAITEM_GetProbeByID(p2.ParentID);

                // Same prefix rule as for the first spectrum, applied to the second spectrum's
                // parent.
                if (probeid == -1 || probeid != p2.ParentID)
                    str2 = p2parent.Name + "_";
                str2 += p2.Name;

                m_bSuspendTextBoxResName_TextChanged = true;
                // Example: "P1_A" minus "B" from the result probe gives "{P1_A - B}".
                if (comboBoxOperation.SelectedIndex == 0)
                    textBoxResName.Text = "{" + str1 + " + " + str2 + "}";
                else
                    if (comboBoxOperation.SelectedIndex == 1)
                        textBoxResName.Text = "{" + str1 + " - " + str2 + "}";
                    else
                        if (comboBoxOperation.SelectedIndex == 2)
                            textBoxResName.Text = "{" + str1 + " * " + str2 + "}";
                        else
                            if (comboBoxOperation.SelectedIndex == 3)
                                textBoxResName.Text = "{" + str1 + " / " + str2 + "}";
                m_bSuspendTextBoxResName_TextChanged = false;
            }
        }

        private void comboBoxOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indices 0 to 3 show the second spectrum panel; 4 to 6 hide it and show only the
            // panel for their own constant.
            switch (comboBoxOperation.SelectedIndex)
            {
                case 0: //Add
                    pictureBoxOperation.Image = imageListMath.Images["plus"];
                    tableLayoutPanelSpe2.Visible = true;
                    tableLayoutPanelCoeff.Visible = false;
                    tableLayoutPanelAddConst.Visible = false;
                    tableLayoutPanelLogBase.Visible = false;
                    break;

                case 1: //Subtract
                    pictureBoxOperation.Image = imageListMath.Images["minus"];
                    tableLayoutPanelSpe2.Visible = true;
                    tableLayoutPanelCoeff.Visible = false;
                    tableLayoutPanelAddConst.Visible = false;
                    tableLayoutPanelLogBase.Visible = false;
                    break;

                case 2: //Multiply
                    pictureBoxOperation.Image = imageListMath.Images["multiply"];
                    tableLayoutPanelSpe2.Visible = true;
                    tableLayoutPanelCoeff.Visible = false;
                    tableLayoutPanelAddConst.Visible = false;
                    tableLayoutPanelLogBase.Visible = false;
                    break;

                case 3:	//Divide
                    pictureBoxOperation.Image = imageListMath.Images["divide"];
                    tableLayoutPanelSpe2.Visible = true;
                    tableLayoutPanelCoeff.Visible = false;
                    tableLayoutPanelAddConst.Visible = false;
                    tableLayoutPanelLogBase.Visible = false;
                    break;

                case 4: //Add Const
                    pictureBoxOperation.Image = imageListMath.Images["plus"];
                    tableLayoutPanelSpe2.Visible = false;
                    tableLayoutPanelCoeff.Visible = false;
                    tableLayoutPanelAddConst.Visible = true;
                    tableLayoutPanelLogBase.Visible = false;
                    break;

                case 5: //Multiply Const
                    pictureBoxOperation.Image = imageListMath.Images["multiply"];
                    tableLayoutPanelSpe2.Visible = false;
                    tableLayoutPanelCoeff.Visible = true;
                    tableLayoutPanelAddConst.Visible = false;
                    tableLayoutPanelLogBase.Visible = false;
                    break;

                case 6: //Log base
                    pictureBoxOperation.Image = imageListMath.Images["log"];
                    tableLayoutPanelSpe2.Visible = false;
                    tableLayoutPanelCoeff.Visible = false;
                    tableLayoutPanelAddConst.Visible = false;
                    tableLayoutPanelLogBase.Visible = true;
                    break;
            }

            // The name is rebuilt before the check, so the check sees the new name.
            SetParallelAutoName();
            UpdateIfEvaluateIsAllowed();
        }

        private void pictureBoxOperation_Click(object sender, EventArgs e)
        {
            // Each click moves to the next operation and wraps from the last back to 0; setting
            // SelectedIndex raises the handler above.
            comboBoxOperation.SelectedIndex = (comboBoxOperation.SelectedIndex + 1) % comboBoxOperation.Items.Count;
        }

        private Boolean IsUsingOneSpe()
        {
            // Indices 4, 5 and 6 are the constant operations, which use only the first spectrum.
            if (comboBoxOperation.SelectedIndex == 5 || comboBoxOperation.SelectedIndex == 4 || comboBoxOperation.SelectedIndex == 6)
                return true;
            else
                return false;
        }

        private void buttonEvaluate_Click(object sender, EventArgs e)
        {
            // The checks repeat those of CheckIfEvaluateIsAllowed, apart from the name and log
            // base, and return quietly on failure.
            if (comboBoxSpe1.SelectedIndex == -1) return;
            if (comboBoxSpe2.SelectedIndex == -1 && !IsUsingOneSpe()) return;

            int probeid = comboBoxResProbe.SelectedIndex == -1 ? -1 : m_comboBoxProbesID[comboBoxResProbe.SelectedIndex];
            if (probeid == -1) return;
            Int32 op = comboBoxOperation.SelectedIndex;

            int dataid1 = comboBoxSpe1.SelectedIndex == -1 ? -1 : m_comboBoxListID[comboBoxSpe1.SelectedIndex];
            // Every spectrum handle taken from MiddleMan is released with Destroy, both on each
            // early exit and at the end.
            TSPE_Net pSPE1 = m_pMiddleMan.SPE_Get_FromTable(dataid1, -1);
            if (!pSPE1.IsInit() || pSPE1.NumSPE <= 0)
            {
                pSPE1.Destroy();
                return;
            }
            // The operation runs on a copy, so the first spectrum's stored data is not changed;
            // the copy becomes the result.
            TSPE_Net pSPE = m_pMiddleMan.SPE_CopySpectrum(pSPE1);
            if (pSPE == null)
            {
                pSPE1.Destroy();
                return;
            }
            
            if (!pSPE.IsInit() || pSPE.NumSPE <= 0)
            {
                pSPE1.Destroy();
                pSPE.Destroy();
                return;
            }

            int dataid2 = -1;
            TSPE_Net pSPE2 = null;
            double valueForConstOperation = 0.0;
            // The constant comes from whichever numeric box belongs to the current operation.
            if (IsUsingOneSpe()) 
            {
                if (op == 5) //Multiply
                    valueForConstOperation = Decimal.ToDouble(numericUpDownCoeff.Value);
                else
                    if (op == 4) //Add
                        valueForConstOperation = Decimal.ToDouble(numericUpDownAddConst.Value);
                    else if (op == 6) //LogToBase
                        valueForConstOperation = Decimal.ToDouble(numericUpDownLogBase.Value);
            }
            else
            {
                dataid2 = comboBoxSpe2.SelectedIndex == -1 ? -1 : m_comboBoxListID[comboBoxSpe2.SelectedIndex];
                pSPE2 = m_pMiddleMan.SPE_Get_FromTable(dataid2, -1);
                if (!pSPE2.IsInit() || pSPE2.NumSPE <= 0)
                {
                    pSPE1.Destroy();
                    pSPE.Destroy();
                    pSPE2.Destroy();
                    return;
                }
            }

            // The binary operations take pSPE2, and the constant operations take the value read
            // above.
            if (op == 0) //Add
                pSPE.Operation_Add(pSPE2);
            else if (op == 1) //Subtract
                pSPE.Operation_Subtract(pSPE2);
            else if (op == 2) //Multiply
                pSPE.Operation_Multiply(pSPE2);
            else if (op == 3) //Divide
                pSPE.Operation_Divide(pSPE2);

            else if (op == 5) //Multiply
                pSPE.Operation_MultiplyByValue(valueForConstOperation);
            else if (op == 4) //Add
                pSPE.Operation_AddValue(valueForConstOperation);
            else if (op == 6) //LogToBase
                pSPE.Operation_LogToBase(valueForConstOperation);

            // The result is added under the chosen probe with the current name text, and the new
            // item's ID is returned.
            int newID = m_pMiddleMan.TABLE_AddSpectrumToTable(pSPE, probeid, textBoxResName.Text);
            
            pSPE1.Destroy(); pSPE1 = null;
            pSPE.Destroy(); pSPE = null;
            // pSPE2 was fetched only for the binary operations, so it is released only in that
            // case.
            if (!IsUsingOneSpe())
            {
                pSPE2.Destroy(); pSPE2 = null;
            }
            // The new item is selected in the table after all handles are released.
            m_pMiddleMan.TABLE_Set_CurrentSelectedItemID(newID);
        }

        private void buttonSetSpe1_Click(object sender, EventArgs e)
        {
            SetSpectrumFromCurrentItem(comboBoxSpe1);
        }

        private void buttonSetSpe2_Click(object sender, EventArgs e)
        {
            SetSpectrumFromCurrentItem(comboBoxSpe2);
        }

        private void buttonSetSpeResult_Click(object sender, EventArgs e)
        {
            // The table's current probe ID is mapped to its index in comboBoxResProbe; unknown IDs
            // leave the selection unchanged.
            Int32 probeid = m_pMiddleMan.TABLE_Get_CurrentProbeID();
            if (probeid == -1) return;

            for (int i = 0; i < m_comboBoxProbesID.Count; ++i)
                if (m_comboBoxProbesID[i] == probeid)
                {
                    comboBoxResProbe.SelectedIndex = i;
                    break;
                }
        }

        private void comboBoxSpe1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every input that feeds the name or the check runs both, name first, so the check
            // sees the regenerated name.
            SetParallelAutoName();
            UpdateIfEvaluateIsAllowed();
        }

        private void comboBoxSpe2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetParallelAutoName();
            UpdateIfEvaluateIsAllowed();
        }

        private void comboBoxResProbe_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetParallelAutoName();
            UpdateIfEvaluateIsAllowed();
        }

        private void numericUpDownCoeff_ValueChanged(object sender, EventArgs e)
        {
            SetParallelAutoName();
            UpdateIfEvaluateIsAllowed();
        }

        private void numericUpDownAddConst_ValueChanged(object sender, EventArgs e)
        {
            SetParallelAutoName();
            UpdateIfEvaluateIsAllowed();
        }

        private void numericUpDownLogBase_ValueChanged(object sender, EventArgs e)
        {            
            SetParallelAutoName();
            UpdateIfEvaluateIsAllowed();
        }

        private void textBoxResName_TextChanged(object sender, EventArgs e)
        {
            // Writes made by this control are ignored here.
            if (m_bSuspendTextBoxResName_TextChanged) return;
            // Auto-naming stays off until the check box is ticked again.
            checkBoxAutoName.Checked = false; //Вручную написали имя
            UpdateIfEvaluateIsAllowed();
        }

        private void checkBoxAutoName_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking does nothing else; the current name is kept.
            if (checkBoxAutoName.Checked)
            {
                SetParallelAutoName();
                UpdateIfEvaluateIsAllowed();
            }
        }

        //Фильтрует одну параллельную треуг. фильтром
        public void FilterParallel(Int32 id, Int32 parent_id, bool make_a_copy)
        {
            // Either the parallel is filtered in place and the filters are saved to its data item,
            // or a copy is filtered and added under parent_id as a new item named from the
            // original plus a fixed suffix.
            string ncopy = m_pMiddleMan.TABLE_DataItem_Get_Name(id, -1);
            TSPE_Net pProorig = m_pMiddleMan.SPE_Get_FromTable(id, -1);
            if (!pProorig.IsInit() || pProorig.NumSPE <= 0)
            {
                pProorig.Destroy();
                return;
            }
            TSPE_Net pProcopy = null;
            if (make_a_copy)
            {
                pProcopy = m_pMiddleMan.SPE_CopySpectrum(pProorig);
                if (pProcopy == null)
                {
                    pProorig.Destroy();
                    return;
                }
                // Each early exit releases only the handles obtained so far.
                if (!pProcopy.IsInit() || pProcopy.NumSPE <= 0)
                {
                    pProorig.Destroy();
                    pProcopy.Destroy();
                    return;
                }
            }
            else
                pProcopy = pProorig;

            pProcopy.Filter_SPE_TriangularFilter();

            // The kinetic triangular filter is added only when its check box is ticked.
            if (checkBoxKineticFilter.Checked)
                pProcopy.Filter_Kinetics_TriangularFilter();

            
            Int32 result_id = id;
            if (make_a_copy)
            {
                // A null or empty name still gets the suffix.
                string ncp = string.IsNullOrEmpty(ncopy) ? string.Empty : ncopy;
                ncopy = ncp + "_тр.фильтр";

                result_id = m_pMiddleMan.TABLE_AddSpectrumToTable(pProcopy, parent_id, ncopy);
                pProcopy.Destroy(); pProcopy = null;
            }
            else
                m_pMiddleMan.DATAITEM_Save_SPE_Filters_To_DataItem(pProcopy, result_id, parent_id);

            pProorig.Destroy();
            pProorig = null;
        }

        //Определяет сколько пробирок выделено, и сколько параллельных
        public unsafe void CountSelectedParallelsAndProbes(int *parallels, int *probes, int *unfiltered, int *filtered, eFilter filter)
        {
            int id;
            *parallels = 0;
            *probes = 0;
            *unfiltered = 0;
            *filtered = 0;
            // The table's selection is walked through a first/next cursor until a negative ID
            // comes back. A top-level item (parent -1) counts as a probe, and each of its
            // parallels counts as filtered or unfiltered but not as a parallel. A selected
            // parallel counts as a parallel plus its filter state. Example: one probe with three
            // parallels, one filtered, plus one unfiltered parallel of another probe gives probes
            // 1, parallels 1, filtered 1, unfiltered 3. A parallel selected together with its
            // probe is counted by both routes.
            for (id = m_pMiddleMan.TABLE_DataItem_Get_FirstSelectedID(); id >= 0; 
                    id = m_pMiddleMan.TABLE_DataItem_Get_NextSelectedID())
            {
                int parent_id = m_pMiddleMan.DATAITEM_Get_ParentIDFromOwnID(id);
                if (parent_id == -1)
                {
                    //Это проба, проверяем параллельные
                    (*probes)++;
                    TProbeCollection probeParallels = m_pMiddleMan.DATAITEM_GetParallelsOfProbeID(id);

                    for (int i = 0; i < probeParallels.Count; ++i)
                    {
                        // A positive value from SPE_Get_Filtered counts as filtered; zero or less
                        // counts as unfiltered.
                        if (m_pMiddleMan.SPE_Get_Filtered(probeParallels[i].ID, -1, filter) > 0)
                            (*filtered)++;
                        else
                            (*unfiltered)++;
                    }

                }
                else
                {
                    if (m_pMiddleMan.SPE_Get_Filtered(id, -1, filter) > 0)
                        (*filtered)++;
                    else
                        (*unfiltered)++;

                    (*parallels)++;
                }
            }
        }

        public void SubtractAverageKineticFromParallel(Int32 id, Int32 parent_id)
        {
            // The parallel is read with its parent ID, processed, and its filters are saved back
            // to the same data item; no copy is made.
            string sDataName = m_pMiddleMan.TABLE_DataItem_Get_Name(id, parent_id);
            TSPE_Net pSPE = m_pMiddleMan.SPE_Get_FromTable(id, parent_id);
            if (!pSPE.IsInit() || pSPE.NumSPE <= 0)
            {
                pSPE.Destroy();
                return;
            }
            
            pSPE.Filter_Kinetics_SubtractAverage();
            m_pMiddleMan.DATAITEM_Save_SPE_Filters_To_DataItem(pSPE, id, parent_id);
            pSPE.Destroy();
            pSPE = null;
        }

        private void gridSelected_SelectionChanged(object sender, EventArgs e)
        {
            // The grid is for display only: any selection is cleared as soon as it appears.
            gridSelected.ClearSelection();
        }

        //Список выделенного в таблице и сводка по нему
        public unsafe void UpdateSelectedItemsList()
        {
            // One row is added per selected table item, with an icon key and a name. Top-level
            // items are "specimen" or "probe"; parallels are "filtered" or "parallel" by their
            // triangular filter state and are shown as "probe : parallel".
            gridSelected.Rows.Clear();
            for (int id = m_pMiddleMan.TABLE_DataItem_Get_FirstSelectedID(); id >= 0;
                    id = m_pMiddleMan.TABLE_DataItem_Get_NextSelectedID())
            {
                int parent_id = m_pMiddleMan.DATAITEM_Get_ParentIDFromOwnID(id);
                string key;
                string name = m_pMiddleMan.TABLE_DataItem_Get_Name(id, parent_id);
                if (parent_id == -1)
                    key = m_pMiddleMan.TABLE_IsDataItemOC(id) ? "specimen" : "probe";
                else
                {
                    key = m_pMiddleMan.SPE_Get_Filtered(id, -1, eFilter.SPE_TriangularFilter) > 0 ? "filtered" : "parallel";
                    name = m_pMiddleMan.TABLE_DataItem_Get_Name(parent_id, -1) + " : " + name;
                }
                int j = gridSelected.Rows.Add();
                gridSelected.Rows[j].Cells[0].Value = imageListItems.Images[key];
                gridSelected.Rows[j].Cells[1].Value = name;
            }

            // The counters are locals passed by address, which is why this method is marked
            // unsafe.
            int parallels, probes, unfiltered, filtered;
            CountSelectedParallelsAndProbes(&parallels, &probes, &unfiltered, &filtered, eFilter.SPE_TriangularFilter);
            // Only the triangular filter state is summarised here.
            labelSummary.Text = "Выбрано " + probes + " проб и " + parallels + " параллельных, суммарно "
                + unfiltered + " неотфильтрованных параллельных";
        }

        //Параллельные выделенного (проба - все её параллельные), ещё без фильтра filter
        private Collection<int> GetSelectedParallels(eFilter filter)
        {
            // Selected parallels are taken as they are, and selected probes are expanded into all
            // their parallels.
            Collection<int> ids = new Collection<int>();
            for (int id = m_pMiddleMan.TABLE_DataItem_Get_FirstSelectedID(); id >= 0;
                    id = m_pMiddleMan.TABLE_DataItem_Get_NextSelectedID())
            {
                if (m_pMiddleMan.DATAITEM_Get_ParentIDFromOwnID(id) != -1)
                    ids.Add(id);
                else
                    foreach (TProbe p in m_pMiddleMan.DATAITEM_GetParallelsOfProbeID(id))
                        ids.Add(p.ID);
            }
            return GetUnfiltered(ids, filter);
        }

        //Параллельные всего файла, ещё без фильтра filter
        private Collection<int> GetAllParallels(eFilter filter)
        {
            Collection<int> ids = new Collection<int>();
            // The file's parallels are taken through the collection request for the Parallel item
            // type.
            foreach (TProbe p in m_pMiddleMan.DATAITEM_Get_ProbeCollection((uint)TDataItemType.Parallel))
                ids.Add(p.ID);
            return GetUnfiltered(ids, filter);
        }

        private Collection<int> GetUnfiltered(Collection<int> ids, eFilter filter)
        {
            // Duplicates are dropped, e.g. a parallel selected both directly and through its
            // probe, and only items with no positive filter count for filter are kept. First-seen
            // order is preserved; Contains is a linear search.
            Collection<int> res = new Collection<int>();
            foreach (int id in ids)
                if (!res.Contains(id) && m_pMiddleMan.SPE_Get_Filtered(id, -1, filter) <= 0)
                    res.Add(id);
            return res;
        }

        private void buttonFilter_Click(object sender, EventArgs e)
        {
            // Parallels that already have the triangular filter are skipped; each remaining one
            // gets its parent looked up, because FilterParallel places a copy or saves in place
            // under that parent.
            foreach (int id in GetSelectedParallels(eFilter.SPE_TriangularFilter))
                FilterParallel(id, m_pMiddleMan.DATAITEM_Get_ParentIDFromOwnID(id), checkBoxMakeACopy.Checked);
        }

        private void buttonFilterAllFile_Click(object sender, EventArgs e)
        {
            foreach (int id in GetAllParallels(eFilter.SPE_TriangularFilter))
                FilterParallel(id, m_pMiddleMan.DATAITEM_Get_ParentIDFromOwnID(id), checkBoxMakeACopy.Checked);
        }

        private void buttonKinetic_SubtractAverage_Click(object sender, EventArgs e)
        {
            // The kinetic flag is used for selection here, so parallels that already had the
            // average subtracted are skipped.
            foreach (int id in GetSelectedParallels(eFilter.Kinetics_SubtractAverage))
                SubtractAverageKineticFromParallel(id, m_pMiddleMan.DATAITEM_Get_ParentIDFromOwnID(id));
        }

        private void buttonKinetic_SubtractAverage_AllFile_Click(object sender, EventArgs e)
        {
            foreach (int id in GetAllParallels(eFilter.Kinetics_SubtractAverage))
                SubtractAverageKineticFromParallel(id, m_pMiddleMan.DATAITEM_Get_ParentIDFromOwnID(id));
        }
    }
}
