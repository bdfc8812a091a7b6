/*
 * Builds the folder and alloy tree from the parser's XML and keeps it in step with that XML. Each
 * tree node's Tag holds its own step, such as alloy[@id="12"], and GetFullXPathFromTreeNode joins
 * the steps under /catalog/alloys_list to find the XML node again. Adding, duplicating, deleting,
 * moving and dragging change the XML first and then the tree; every change goes through
 * SetFlagChangesDone, which drives the Save button and the title. Selecting a node fills the
 * detail panels from XML, and leaving an edit box writes its field back. m_bEditEnabled gates the
 * editing controls, and the host's close query goes through ATOM_FormClosing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using MSXML2;

namespace NET_AlloyBase
{
    public partial class MyUserControl : UserControl
    {
        /// <summary>
        /// The only event code that ATOM_Event reacts to; other codes fall through unchanged.
        /// </summary>
        private const uint OnCloseQuerySaveEvent = 49;

        /// <summary>
        /// These are the item types NativeHelpers.GetItemType returns. This code uses 0 for
        /// "nothing selected or neither type".
        /// </summary>
        private const int ItemTypeAlloy = 1;
        private const int ItemTypeFolder = 2;

        /// <summary>
        /// Column positions in the search grid. The error check loops from SearchColName to
        /// SearchColTo and the bound handling from SearchColFrom to SearchColTo, so the columns
        /// must stay contiguous in this order.
        /// </summary>
        private const int SearchColEnabled = 0;
        private const int SearchColName = 1;
        private const int SearchColType = 2;
        private const int SearchColFrom = 3;
        private const int SearchColTo = 4;

        public void ATOM_OnDestroy()
        {
        }

        public void ATOM_PluginUnload()
        {
        }

        /// <summary>
        /// U1 marshals the bool as a single byte for the native caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool ATOM_Event(uint code, IntPtr pv)
        {
            switch(code)
            {
                case OnCloseQuerySaveEvent:
                    // When ATOM_FormClosing refuses to close, a zero is written into the int that
                    // pv points to. A null pv is left alone.
                    if (!ATOM_FormClosing() && null != pv.ToPointer())
                    {
                        *((int*)pv.ToPointer()) = 0;
                    }
                    break;
                default:
                    break;
            }
		    // The return value is true for every code.
		    return true;
        }

        private void OnChangeEditEnabled()
        {
            // Read-only mode disables the editing buttons, hides the manipulation panels and makes
            // the text boxes and grids read-only. Unchecking the auto-add box runs its handler,
            // which also removes the grid's add row.
            if (!m_bEditEnabled)
            {
                this.buttonEditMode.Text = "Разрешить редактировать";

                this.buttonAddFolder.Enabled = false;
                this.buttonAddAlloy.Enabled = false;
                this.buttonDelete.Enabled = false;
                this.buttonMoveUp.Enabled = false;
                this.buttonMoveDown.Enabled = false;
                this.buttonRemoveElement.Enabled = false;
                this.buttonAddElement.Enabled = false;
                this.UpdatePanelsAndButtonsVisibility(false);
                this.checkBoxShowAutoAddLine.Enabled = false;
                this.checkBoxShowAutoAddLine.Checked = false;

                this.panelElementsManipulation.Visible = false;

                this.textBoxAlloyName.ReadOnly = true;
                this.textBoxAlloyReplacer.ReadOnly = true;
                this.textBoxAlloyDocument.ReadOnly = true;
                this.textBoxAlloyComment.ReadOnly = true;
                this.panelSourcesManipulation.Visible = false;

                this.textBoxFolderName.ReadOnly = true;
                this.textBoxFolderComment.ReadOnly = true;
                this.dataGridElements.ReadOnly = true;

                this.panelSourceListManipulation.Visible = false;

                // Selections are cleared, and the SelectionChanged handlers keep the source grids
                // unselected while editing is off.
                dataGridElements.ClearSelection();
                dataGridViewSourceList.ReadOnly = true;
                dataGridViewSourceList.ClearSelection();

                MainTree.LabelEdit = false;

                panelWithButtons.Height = 44;
            }
            else
            {
                this.buttonEditMode.Text = "Запретить редактировать";

                this.buttonAddFolder.Enabled = true;
                this.buttonAddAlloy.Enabled = true;
                this.buttonDelete.Enabled = true;
                this.buttonMoveUp.Enabled = true;
                this.buttonMoveDown.Enabled = true;
                this.buttonRemoveElement.Enabled = true;
                this.buttonAddElement.Enabled = true;
                // This call comes after the buttons are enabled, so Delete, Move Up and Move Down
                // get selection-dependent values again. With nothing selected, it turns them back
                // off.
                this.UpdatePanelsAndButtonsVisibility(false);
                this.checkBoxShowAutoAddLine.Enabled = true;

                this.textBoxAlloyName.ReadOnly = false;
                this.textBoxAlloyReplacer.ReadOnly = false;
                this.textBoxAlloyDocument.ReadOnly = false;
                this.textBoxAlloyComment.ReadOnly = false;
                this.panelSourcesManipulation.Visible = true;

                this.textBoxFolderName.ReadOnly = false;
                this.textBoxFolderComment.ReadOnly = false;
                this.dataGridElements.ReadOnly = false;
                this.panelElementsManipulation.Visible = true;

                this.panelSourceListManipulation.Visible = true;
                this.dataGridViewSourceList.ReadOnly = false;

                MainTree.LabelEdit = true;

                panelWithButtons.Height = 108;
            }
        }

        // Update the text of the window form
        private void UpdateFormTitle()
        {
            // The title shows the total alloy count, plus a changes marker while unsaved changes
            // exist.
            if (m_bFlagChangesDone)
            {
                this.Text = sOriginalWindowTitle + " /Сплавов:" + Convert.ToString(m_nSteelsTotal) + "/" + "   * (внесены изменения)";
            }
            else
            {
                this.Text = sOriginalWindowTitle + " /Сплавов:" + Convert.ToString(m_nSteelsTotal) + "/";
            }
        }

        private void SetFlagChangesDone(bool flag)
        {
            // The Save button is enabled exactly while unsaved changes exist.
            m_bFlagChangesDone = flag;

            if (m_bFlagChangesDone)
            {
                buttonSave.Enabled = true;
            }
            else
            {
                buttonSave.Enabled= false;
            }

            UpdateFormTitle();
        }

        private void MyUserControl_Load(object sender, EventArgs e)
        {
            // The tree is filled before m_bSetNewIDs is cleared. The constructor sets it to true,
            // so the first load gives every visited folder and alloy a fresh id. Later reloads for
            // the mask or a search keep those ids, so Tag steps stay valid.
            FillTreeFromXML();
            m_bSetNewIDs = false;
            FillSourceLists();
        }

        // Заполнить дерево сплавов данными из XML
        private void FillTreeFromXML()
        {
            // The total is reset and then recomputed from the XML after the load.
            m_nSteelsTotal = 0;
            
            // BeginUpdate and EndUpdate suppress redrawing while the tree is cleared and rebuilt.
            MainTree.BeginUpdate();
            MainTree.Nodes.Clear();
            RecursivelyLoadTree(((CParserXML)m_pParserXML).root, MainTree.Nodes, "/catalog/alloys_list");

            if (MainTree.Nodes.Count > 0)
            {
                MainTree.Nodes[0].EnsureVisible();
            }
            MainTree.EndUpdate();

            // The total counts every alloy in the XML, not just the nodes shown under a filter.
            CalculateTotalAlloysNumber();

            UpdateFormTitle();
        }

        private string GetNewNodeID()
        {
            // Each call increments the counter before reading it, so successive calls in this code
            // return different ids.
            NativeHelpers.NodeIdCounter++;
            string ID = Convert.ToString(NativeHelpers.NodeIdCounter);
            return ID;
        }

        // Сформулировать параметры для добавления сплава и добавить его
        private void AddNewAlloy()
        {
            TreeNode nodeParent = null;
            TreeNode nodeAfter = null;

            // A selected alloy puts the new alloy right after it in the same parent. A selected
            // folder puts it at the end of that folder. No selection puts it at the end of the
            // root.
            if (MainTree.SelectedNode != null)
            {
                int itemtype = NativeHelpers.GetItemType(m_pParserXML, GetFullXPathFromTreeNode(MainTree.SelectedNode));
                if (itemtype != ItemTypeFolder)
                {
                    nodeParent = MainTree.SelectedNode.Parent;
                    nodeAfter = MainTree.SelectedNode;
                }
                else
                {
                    nodeParent = MainTree.SelectedNode;
                    nodeAfter = null;
                }

                AddNewAlloy(nodeParent, nodeAfter);
            }
            else
            {
                AddNewAlloy(null, null);
            }

            // InsertNewItem leaves the new node selected, so SelectedNode is not null below and
            // label editing starts on it.
            SetFlagChangesDone(true);

            if (!MainTree.SelectedNode.IsEditing)
            {
                MainTree.SelectedNode.BeginEdit();
            }

            SetFlagChangesDone(true);
        }

        // Переименование текущего узла дерева
        private void MainTreePopUpItem_Rename_Click(object sender, EventArgs e)
        {
            if (MainTree.SelectedNode != null)
            {
                // A label edit starts only if one is not already running.
                if (!MainTree.SelectedNode.IsEditing)
                {
                    MainTree.SelectedNode.BeginEdit();
                }
            }
        }

        // Обновить время и дату последнего изменения
        // Только обновляет поля в самом pParserXML
        private void UpdateChangeDataToNow(IXMLDOMNode pNode)
        {
            // Local time is turned into whole seconds since the base date. The tick difference is
            // divided by TicksPerSecond, and integer division drops fractions, so one day and 90
            // seconds after the base gives "86490". DateFromSeconds adds the seconds back to the
            // same base, so the shown time matches the stored local time.
            DateTime nowdatetime = DateTime.Now;
            DateTime jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            long ticksFor1jan1970 = jan1st1970.Ticks;
            string nowdatetimeassec = Convert.ToString((nowdatetime.Ticks - ticksFor1jan1970) / TimeSpan.TicksPerSecond);

            // With these arguments a missing date_changed comes back as null, and the attribute is
            // then added instead of set.
            string olddate = NativeHelpers.GetNodeValue(m_pParserXML, pNode, "date_changed", false, false);
            if (olddate == null)
            {
                NativeHelpers.AddAttribute(m_pParserXML, pNode, "date_changed", nowdatetimeassec, false);
            }
            else
            {
                NativeHelpers.SetAttribute(m_pParserXML, pNode, "date_changed", nowdatetimeassec, false);
            }

            // The alloy date label shows the new time in hours:minutes:seconds day.month.year
            // format.
            labelAlloyDateChanged.Text = nowdatetime.ToString("H:mm:ss dd.MM.yyyy");
        }

        private void textBoxAlloyName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits the name at once through the Leave handler, which does not read its
            // arguments.
            if (e.KeyChar == '\r')
            {
                textBoxAlloyName_Leave(null, null);
            }
        }

        private void textBoxFolderName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                textBoxFolderName_Leave(null, null);
            }
        }

        private void checkBoxShowAutoAddLine_CheckedChanged(object sender, EventArgs e)
        {
            // The check box shows or hides the grid's row for adding elements.
            dataGridElements.AllowUserToAddRows = checkBoxShowAutoAddLine.Checked;
        }

        private void MainTree_DragOver(object sender, DragEventArgs e)
        {
            // Retrieve the client coordinates of the drop location.
            Point targetPoint = new Point(e.X, e.Y);

            // Convert the target screen coordinates to client coordinates.
            Point clientPoint = MainTree.PointToClient(targetPoint);

            // Get the node at the target location.
            TreeNode targetNode = MainTree.GetNodeAt(clientPoint);

            // Retrieve the node that was dragged.
            TreeNode dragNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;

            // The node under the cursor is selected so the drop target is highlighted.
            MainTree.SelectedNode = targetNode;

            // Empty space is a valid target; MainTree_DragDrop puts the node at the end of the
            // root.
            if (targetNode == null)
            {
                e.Effect = e.AllowedEffect;
                return;
            }

            int fulltype = NativeHelpers.GetItemType(m_pParserXML, GetFullXPathFromTreeNode(targetNode));

            // On a folder, the drop is refused when the folder is the dragged node itself or lies
            // inside it.
            if (fulltype == ItemTypeFolder)
            {
                if (targetNode != null)
                {
                    if (ContainsNode(dragNode, targetNode))
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                }
            }
            else if (fulltype == ItemTypeAlloy)
            {
                // On an alloy, the drop goes into the alloy's parent, so it is refused when that
                // parent lies inside the dragged node. Root-level alloys have no parent and are
                // allowed. Dropping an alloy on itself passes here, and MainTree_DragDrop ignores
                // it.
                TreeNode nodeParent = targetNode.Parent;
                if (nodeParent != null && ContainsNode(dragNode, nodeParent))
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
            }
            else
            {
                // Any other item type refuses the drop.
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = e.AllowedEffect;
        }

        private void MainTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Dragging starts only in edit mode with the left button, and only as a move.
            if (m_bEditEnabled && e.Button == MouseButtons.Left)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Returns true when node is container or lies anywhere below it, walking up through the
        /// parents. For example, with container F and node A in F/G: A is not F, A's parent G is
        /// not F, and the recursion on G finds its parent F and returns true.
        /// </summary>
        private bool ContainsNode(TreeNode container, TreeNode node) 
        {
            if (node.Equals(container))
            {
                return true;
            }
            else if (node.Parent == null)
            {
                return false;
            }
            else if (node.Parent.Equals(container))
            {
                return true;
            }
            else
            {
                return ContainsNode(container, node.Parent);
            }
        }

        private void MainTree_MouseDown(object sender, MouseEventArgs e)
        {
            // In edit mode a right click selects the clicked node and opens the menu with items
            // for its type. A click on empty space clears the selection and offers only create
            // items.
            if (m_bEditEnabled && e.Button == MouseButtons.Right)
            {
                TreeNode clickedNode = this.MainTree.GetNodeAt(e.X, e.Y);

                if (clickedNode == null)
                {
                    MainTree.SelectedNode = null;

                    MainTreePopUpItem_CreateAlloy.Visible = true;
                    MainTreePopUpItem_CreateFolder.Visible = true;
                    MainTreePopUpItem_Duplicate.Visible = false;
                    MainTreePopUpItem_Rename.Visible = false;
                    MainTreePopUpItem_Delete.Visible = false;

                    MainTreePopUp.Show(MainTree, e.X, e.Y);
                }
                else
                {
                    MainTree.SelectedNode = clickedNode;

                    int itemtype = NativeHelpers.GetItemType(m_pParserXML, GetFullXPathFromTreeNode(clickedNode));
                    if (itemtype == ItemTypeFolder)
                    {
                        MainTreePopUpItem_CreateAlloy.Visible = true;
                        MainTreePopUpItem_CreateFolder.Visible = true;
                        MainTreePopUpItem_Duplicate.Visible = false;
                    }
                    else
                    {
                        MainTreePopUpItem_CreateAlloy.Visible = false;
                        MainTreePopUpItem_CreateFolder.Visible = false;
                        MainTreePopUpItem_Duplicate.Visible = true;
                    }

                    MainTreePopUpItem_Rename.Visible = true;
                    MainTreePopUpItem_Delete.Visible = true;

                    MainTreePopUp.Show(MainTree, e.X, e.Y);
                }
            }

            // A left click on empty space clears the selection in any mode and switches the panels
            // to the info label.
            if (e.Button == MouseButtons.Left && MainTree.GetNodeAt(e.X, e.Y) == null)
            {
                MainTree.SelectedNode = null;
                UpdatePanelsAndButtonsVisibility(false);
            }
        }

        // Получить IXMLDOMNode, ассоциированный с узлом дерева
        private void GetNodeFromTreeNode(TreeNode treenode, out IXMLDOMNode ppNode)
        {
            ppNode = null;
            string xpath = GetFullXPathFromTreeNode(treenode);
            // The node is resolved through the XPath that joins the Tags of the tree node and its
            // ancestors.
            NativeHelpers.SelectNode(m_pParserXML, out ppNode, xpath, true);
        }

        // Узнаем полный XPath, соотв. узлу дерева MyUserControl
        private string GetFullXPathFromTreeNode(TreeNode treenode)
        {
            // A null tree node stands for the root, so callers pass null as the parent for
            // top-level items and get alloys_list.
            if (treenode == null)
            {
                return "/catalog/alloys_list";
            }

            TreeNode pitem = treenode;

            // Appending "" turns a null Tag into an empty string instead of failing.
            string fullpath = pitem.Tag + "";

            while (pitem.Parent != null)
            {
                pitem = pitem.Parent;
                // For example, an alloy tagged alloy[@id="9"] inside a folder tagged
                // folder[@id="3"] gives /catalog/alloys_list/folder[@id="3"]/alloy[@id="9"].
                fullpath = pitem.Tag + "/" + fullpath;
            }

            return ("/catalog/alloys_list/" + fullpath);
        }

        private void textBoxMask_TextChanged(object sender, EventArgs e)
        {
            string mask = textBoxMask.Text.Trim();
            // When the mask is blank and was never applied, the UI is simply reset. When it was
            // applied, control falls through so that the next timer tick sees the blank text and
            // removes the mask.
            if (mask.Length == 0)
            {
                timerMaskApply.Stop();
                if (!m_bMaskIsActive)
                {
                    checkBoxUseMask.Checked = false;
                    labelMaskResultsCount.Visible = false;
                    labelMaskResultsCount.Text = String.Empty;
                    return;
                }
            }

            checkBoxUseMask.Checked = true;
            timerMaskApply.Stop();
            // Stopping before starting restarts the interval, so the mask is applied only after
            // typing pauses.
            timerMaskApply.Start();
        }

        private void FromMaskModeOrSearchToNormal()
        {
            if (MainTree.SelectedNode != null)
            {
                // The selected node's own step is remembered. RecursivelyLoadTree stores the
                // rebuilt node with the same step in m_pTreeNodeToSelect, so the selection
                // survives the rebuild when that node is still shown.
                m_sSelectOnLoadOwnXPath = (string)MainTree.SelectedNode.Tag;
            }
            m_pTreeNodeToSelect = null;
        
            labelNothingFound.Visible = false;
            FillTreeFromXML();

            // A node hidden by the filter is not found, and nothing is selected after the rebuild.
            if (m_pTreeNodeToSelect != null)
            {
                m_pTreeNodeToSelect.Expand();
                MainTree.SelectedNode = m_pTreeNodeToSelect;
                m_pTreeNodeToSelect = null;
            }

            // The remembered step is cleared so later loads do not reselect it.
            m_sSelectOnLoadOwnXPath = String.Empty;

            UpdatePanelsAndButtonsVisibility(false);
        }

        // Обновим вид панели Подробностей
        private void UpdateDetailsView()
        {
            if (m_bShowDatails == true)
            {
                linkLabelDetails.Text = "Скрыть подробности";

                // The detail panels follow the description panels that
                // UpdatePanelsAndButtonsVisibility sets by item type. The outer panel's height
                // fits whichever panel is visible, plus 3 pixels.
                this.panelDetailsAlloy.Visible = this.panelDescAlloy.Visible;
                this.panelDetailsFolder.Visible = this.panelDescFolder.Visible;
                if (this.panelDetailsAlloy.Visible)
                {
                    this.panelDetails.Height = panelDetailsAlloy.Top + panelDetailsAlloy.Height + 3;
                }
                else if (this.panelDetailsFolder.Visible)
                {
                    this.panelDetails.Height = panelDetailsFolder.Top + panelDetailsFolder.Height + 3;
                }
                else
                {
                    this.panelDetails.Height = this.linkLabelDetails.Top + this.linkLabelDetails.Height + 3;
                }
            }
            else
            {
                linkLabelDetails.Text = "Показать подробности";

                this.panelDetailsAlloy.Visible = false;
                this.panelDetailsFolder.Visible = false;
                this.panelDetails.Height = this.linkLabelDetails.Top + this.linkLabelDetails.Height + 3;
            }
        }

        private void linkLabelDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_bShowDatails = !m_bShowDatails;
            UpdateDetailsView();
        }

        private void textBoxConditionNameContains_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter in a condition text box runs the search.
                buttonSearch_Click(sender, new EventArgs());
            }
        }

        private void textBoxConditionNameFreeFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                buttonSearch_Click(sender, new EventArgs());
            }
        }

        private void textBoxConditionDocumentContains_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                buttonSearch_Click(sender, new EventArgs());
            }
        }

        private void textBoxConditionReplacerContains_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                buttonSearch_Click(sender, new EventArgs());
            }
        }

        private void textBoxConditionCommentContains_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                buttonSearch_Click(sender, new EventArgs());
            }
        }

        private void textBoxConditionNameContains_TextChanged(object sender, EventArgs e)
        {
            // Typing text checks the condition box and clearing the text unchecks it. A condition
            // therefore follows its text unless the box is toggled by hand.
            if (textBoxConditionNameContains.Text.Length == 0)
            {
                checkBoxConditionNameContains.Checked = false;
            }
            else
            {
                if (!checkBoxConditionNameContains.Checked)
                {
                    checkBoxConditionNameContains.Checked = true;
                }
            }
        }

        private void textBoxConditionNameFreeFrom_TextChanged(object sender, EventArgs e)
        {
            if (textBoxConditionNameFreeFrom.Text.Length == 0)
            {
                checkBoxConditionNameFreeFrom.Checked = false;
            }
            else
            {
                if (!checkBoxConditionNameFreeFrom.Checked)
                {
                    checkBoxConditionNameFreeFrom.Checked = true;
                }
            }
        }

        private void textBoxConditionReplacerContains_TextChanged(object sender, EventArgs e)
        {
            if (textBoxConditionReplacerContains.Text.Length == 0)
            {
                checkBoxConditionReplacerContains.Checked = false;
            }
            else
            {
                if (!checkBoxConditionReplacerContains.Checked)
                {
                    checkBoxConditionReplacerContains.Checked = true;
                }
            }
        }

        private void textBoxConditionDocumentContains_TextChanged(object sender, EventArgs e)
        {
            if (textBoxConditionDocumentContains.Text.Length == 0)
            {
                checkBoxConditionDocumentContains.Checked = false;
            }
            else
            {
                if (!checkBoxConditionDocumentContains.Checked)
                {
                    checkBoxConditionDocumentContains.Checked = true;
                }
            }
        }


        private void comboBoxConditionSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a source checks the source condition, and clearing the choice unchecks it.
            if (comboBoxConditionSource.SelectedIndex == -1)
            {
                checkBoxConditionSource.Checked = false;
            }
            else
            {
                if (!checkBoxConditionSource.Checked)
                {
                    checkBoxConditionSource.Checked = true;
                }
            }
        }

        private void checkBoxConditionSourceOnly_CheckedChanged(object sender, EventArgs e)
        {
            // "Only this source" and "not this source" exclude each other.
            if (checkBoxConditionSourceOnly.Checked)
            {
                checkBoxConditionSourceNotThis.Checked = false;
            }
        }

        private void checkBoxConditionSourceNotThis_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxConditionSourceNotThis.Checked)
            {
                checkBoxConditionSourceOnly.Checked = false;
            }
        }

        private void checkBoxConditionSource_CheckedChanged(object sender, EventArgs e)
        {
            // With no source chosen, the last one is chosen. That raises SelectedIndexChanged,
            // which checks the box. With an empty list the index stays -1 and the box is unchecked
            // again. This also happens when the box is unchecked.
            if (comboBoxConditionSource.SelectedIndex == -1)
            {
                comboBoxConditionSource.SelectedIndex = comboBoxConditionSource.Items.Count - 1;
            }
            if (comboBoxConditionSource.SelectedIndex == -1)
            {
                checkBoxConditionSource.Checked = false;
            }

            if (checkBoxConditionSource.Checked)
            {
                // The two source sub-options are visible only while the source condition is on.
                checkBoxConditionSourceOnly.Visible = true;
                checkBoxConditionSourceNotThis.Visible = true;
            }
            else
            {
                checkBoxConditionSourceOnly.Visible = false;
                checkBoxConditionSourceNotThis.Visible = false;
            }
        }

        private void checkBoxConditionHasComment_CheckedChanged(object sender, EventArgs e)
        {
            // "Has comment" and "has no comment" exclude each other.
            if (checkBoxConditionHasComment.Checked)
            {
                checkBoxConditionHasNoComment.Checked = false;
            }
        }

        private void checkBoxConditionHasNoComment_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxConditionHasNoComment.Checked)
            {
                checkBoxConditionHasComment.Checked = false;
            }
        }

        private void textBoxConditionCommentContains_TextChanged(object sender, EventArgs e)
        {
            // Clearing the comment text unlocks both comment-presence boxes. A box that was locked
            // is unchecked first, so a "has comment" that was forced on does not stay on.
            if (textBoxConditionCommentContains.Text.Length == 0)
            {
                checkBoxConditionCommentContains.Checked = false;

                if (!checkBoxConditionHasComment.Enabled)
                {
                    checkBoxConditionHasComment.Checked = false;
                }
                checkBoxConditionHasComment.Enabled = true;

                if (!checkBoxConditionHasNoComment.Enabled)
                {
                    checkBoxConditionHasNoComment.Checked = false;
                }
                checkBoxConditionHasNoComment.Enabled = true;
            }
            else
            {
                // The first typed character forces "has comment" on and locks both presence boxes,
                // since a comment containing text must exist. Later characters find the condition
                // box already checked and change nothing.
                if (!checkBoxConditionCommentContains.Checked)
                {
                    checkBoxConditionCommentContains.Checked = true;
                    checkBoxConditionHasComment.Checked = true;
                    checkBoxConditionHasComment.Enabled = false;
                    checkBoxConditionHasNoComment.Checked = false;
                    checkBoxConditionHasNoComment.Enabled = false;
                }
            }
        }

        private void checkBoxConditionCommentContains_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box forces and locks the presence boxes the same way. Unchecking it
            // clears both and unlocks them.
            if (checkBoxConditionCommentContains.Checked)
            {
                checkBoxConditionHasComment.Checked = true;
                checkBoxConditionHasComment.Enabled = false;
                checkBoxConditionHasNoComment.Checked = false;
                checkBoxConditionHasNoComment.Enabled = false;
            }
            else
            {
                checkBoxConditionHasComment.Checked = false;
                checkBoxConditionHasComment.Enabled = true;
                checkBoxConditionHasNoComment.Checked = false;
                checkBoxConditionHasNoComment.Enabled = true;
            }
        }

        // Найти индекс item'а в DataGridViewComboBoxCell.Items для значения
        private int GetIndexFor_DataGridViewComboBoxCell(DataGridViewComboBoxCell cell)
        {
            // The cell text is compared case-sensitively with each item's text, and the first
            // match's position is returned. A null value matches nothing, so the result is -1.
            for (int i = 0; i < cell.Items.Count; i++)
            {
                if (String.Compare((string)cell.Value, (string)cell.Items[i], false) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        // Заменить в строке запятые на точки для правильной работы с числами
        public string ToDoubleString(string s)
        {
            // Null and empty strings are returned unchanged.
            if ((s == null) || (s.Length == 0))
            {
                return s;
            }

            s = s.Trim();
            // For example, " ,25 " trims to ",25", gets a leading zero to become "0,25", and
            // returns "0.25".
            if ((s[0] == '.') || (s[0] == ','))
            {
                s = "0" + s;
            }

            return s.Replace(',', '.');
        }

        private void checkBoxSearchInFound_CheckedChanged(object sender, EventArgs e)
        {
            // "Search in found" and "add to found" exclude each other.
            if (checkBoxSearchInFound.Checked)
            {
                checkBoxAddToFound.Checked = false;
            }
        }

        private void checkBoxAddToFound_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAddToFound.Checked)
            {
                checkBoxSearchInFound.Checked = false;
            }
        }

        private int GetSourceIdFromNumber(int number)
        {
            // number is a 0-based list position and XPath positions are 1-based, so number 0 reads
            // source[1]/id.
            string idText = NativeHelpers.GetNodeValue(m_pParserXML, ((CParserXML)m_pParserXML).root, 
            "/catalog/source_list/source["+ Convert.ToString(number + 1) +"]/id", true, false);
            int id = Convert.ToInt32(idText);
            return id;
        }

        // Привести концы строк к формату \r\n
        private unsafe string CorrectNewLinesInString(string text, uint* number_of_lines)
        {
            // A \n without a \r before it becomes \r\n, and an existing \r\n is kept. The line
            // count is one plus the number of \n. For example, "a\nb\r\nc" becomes "a\r\nb\r\nc"
            // with 3 lines.
            int i;

            *number_of_lines = 1;
            string newstring = String.Empty;
            
            for (i = 0; i < text.Length; i++)
            {
                char c = text[i];

                if (c == '\n')
                {
                    *number_of_lines = *number_of_lines + 1;
                    if ((i == 0) || (text[i - 1] != '\r'))
                    {
                        newstring += '\r';
                    }
                }

                newstring += text[i];
            }

            return (newstring);
        }

        /// <summary>
        /// Wraps a comment into tooltip lines of about 30 characters. Words are split at spaces and
        /// tabs, and a line break goes in before a word that would push the line past the limit.
        /// Spaces at the start of a line are dropped. For example, a 20-letter word, a space and a
        /// 15-letter word give the first word and a space, a line break, then the second word.
        /// </summary>
        private string CommentToToolTip(string orig)
        {
            int cur_line_length, i;

            // A null comment gives a null tooltip.
            if (orig == null)
            {
                return null;
            }

            int maxlength = 30;

            cur_line_length = 0;

            StringBuilder res = new StringBuilder();
            StringBuilder word = new StringBuilder();

            for (i = 0; i < orig.Length; i++)
            {
                if ((orig[i] == ' ') || (orig[i] == '\t'))
                {
                    // The test counts the pending word plus the separator that follows it, so a
                    // word that would end a line past 30 starts a new one.
                    if ((cur_line_length + word.Length + 1) > maxlength)
                    {
                        res.Append("\n");
                        cur_line_length = 0;
                    }
                    if (word.Length > 0)
                    {
                        res.Append(word);
                        cur_line_length += word.Length;
                        word.Length = 0;
                    }
                    if (cur_line_length > 0)
                    {
                        res.Append(orig[i]);
                        ++cur_line_length;
                    }
                }
                else
                {
                    word.Append(orig[i]);
                }
            }

            // The last word has no separator after it, so only its own length is tested.
            if (word.Length > 0)
            {
                if (cur_line_length + word.Length > maxlength)
                {
                    res.Append("\n");
                    cur_line_length = 0;
                }
                res.Append(word);
                cur_line_length += word.Length;
                word.Length = 0;
            }

            return res.ToString();
        }

        private void MainTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // The selected node keeps highlight colours even when the tree lacks focus. Other
            // nodes are reset to the tree's colours, and default drawing then paints them. Colours
            // are assigned only when they differ.
            if ((MainTree.SelectedNode != null) && (e.Node == MainTree.SelectedNode))
            {
                if (!(MainTree.Focused))
                {
                    if (e.Node.ForeColor != SystemColors.HighlightText)
                    {
                        e.Node.ForeColor = SystemColors.HighlightText;
                    }
                    if (e.Node.BackColor != SystemColors.Highlight)
                    {
                        e.Node.BackColor = SystemColors.Highlight;
                    }
                }
            }
            else
            {
                if (e.Node.ForeColor != MainTree.ForeColor)
                {
                    e.Node.ForeColor = MainTree.ForeColor;
                }
                if (e.Node.BackColor != MainTree.BackColor)
                {
                    e.Node.BackColor = MainTree.BackColor;
                }
            }

            e.DrawDefault = true;
        }

        private void dataGridViewSources_SelectionChanged(object sender, EventArgs e)
        {
            // While editing is off, any selection in the alloy's source grid is cleared at once.
            if (!m_bEditEnabled)
            {
                dataGridViewSources.ClearSelection();
            }
        }

        private void dataGridViewSourceList_SelectionChanged(object sender, EventArgs e)
        {
            if (!m_bEditEnabled)
            {
                dataGridViewSourceList.ClearSelection();
            }
        }

        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only in search mode: on the Properties tab with at least one real condition row, the
            // chemistry conditions table moves into the properties layout at row 3 with percent
            // sizing. Otherwise it returns to the search layout at row 12. Adding a control to
            // another container's Controls moves it there.
            if (m_bSearchIsActive)
            {
                bool bHasConditions = false;
                bool bShowOnProperties = false;

                if (tabControlMain.SelectedTab == tabPageProperties)
                {
                    bHasConditions = false;
                    // Only the first row is checked; a grid whose only row is the add row has no
                    // conditions.
                    if (dataGridSearchElements.Rows.Count >= 1)
                    {
                        if (!dataGridSearchElements.Rows[0].IsNewRow)
                        {
                            bHasConditions = true;
                        }
                    }
                    bShowOnProperties = bHasConditions;
                }

                if (bShowOnProperties)
                {
                    tableLayoutPanelProperties.Controls.Add(tableLayoutPanelSearch_Chemy, 0, 3);
                    tableLayoutPanelProperties.RowStyles[3].SizeType = SizeType.Percent;
                }
                else
                {
                    tableLayoutSearch.Controls.Add(tableLayoutPanelSearch_Chemy, 0, 12);

                    tableLayoutPanelProperties.RowStyles[3].SizeType = SizeType.AutoSize;
                }
            }
        }

        private void dataGridSearchElements_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Tag works as a re-entry guard. The cell changes made below raise CellValueChanged
            // again, and those nested calls return at once while Tag is set.
            if (dataGridSearchElements.Tag != null)
            {
                return;
            }
            if (e.RowIndex < 0
                || e.ColumnIndex < 0
                || dataGridSearchElements.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }

            // Disabled rows show their bounds struck out. Rechecking the row clears its marks,
            // because a disabled row is no longer a condition.
            if (
                e.ColumnIndex == SearchColEnabled
                && dataGridSearchElements.Rows[e.RowIndex].Cells[e.ColumnIndex] != null)
            {
                bool bEnabled = (bool)((DataGridViewCheckBoxCell)dataGridSearchElements.Rows[e.RowIndex].Cells[e.ColumnIndex]).Value;

                if (!bEnabled)
                {
                    dataGridSearchElements.Rows[e.RowIndex].Cells[SearchColFrom].Style.Font = new Font(dataGridSearchElements.DefaultCellStyle.Font, FontStyle.Strikeout);
                    dataGridSearchElements.Rows[e.RowIndex].Cells[SearchColTo].Style.Font = new Font(dataGridSearchElements.DefaultCellStyle.Font, FontStyle.Strikeout);
                }
                else
                {
                    dataGridSearchElements.Rows[e.RowIndex].Cells[SearchColFrom].Style.Font = new Font(dataGridSearchElements.DefaultCellStyle.Font, FontStyle.Regular);
                    dataGridSearchElements.Rows[e.RowIndex].Cells[SearchColTo].Style.Font = new Font(dataGridSearchElements.DefaultCellStyle.Font, FontStyle.Regular);
                }
                CheckSearchGridString(e.RowIndex);
            }

            // The guard is set before this handler changes any cells.
            dataGridSearchElements.Tag = 1;

            if (e.ColumnIndex == SearchColType)
            {
                // A new condition enables the bound columns it reads and clears the others.
                dataGridSearchElements_My_UpdateOnCondChange(e.RowIndex);
            }

            dataGridSearchElements_My_CellErrorCheck(e.RowIndex, e.ColumnIndex);
            // The guard is released so later user edits are handled again.
            dataGridSearchElements.Tag = null;
        }
        
        private void dataGridSearchElements_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // The check box and combo box columns commit on every change, so CellValueChanged
            // fires at once. The number columns commit when their edit ends.
            if (dataGridSearchElements.IsCurrentCellDirty)
            {
                if ((dataGridSearchElements.CurrentCell.ColumnIndex == SearchColEnabled) 
                    || (dataGridSearchElements.CurrentCell.ColumnIndex == SearchColName)
                    || (dataGridSearchElements.CurrentCell.ColumnIndex == SearchColType))
                {
                    dataGridSearchElements.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        private void dataGridSearchElements_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex == SearchColName) || (e.ColumnIndex == SearchColType))
            {
                // Entering the element or condition column opens its drop-down at once.
                // EditingControl is null when editing did not start.
                dataGridSearchElements.BeginEdit(true);

                DataGridViewComboBoxEditingControl ctrl = (DataGridViewComboBoxEditingControl)dataGridSearchElements.EditingControl;
                if (ctrl != null)
                {
                    ctrl.DroppedDown = true;
                }
            }
        }

        private void dataGridSearchElements_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // New condition rows start enabled.
            e.Row.Cells[SearchColEnabled].Value = true;
        }

        public MyUserControl()
        {
            InitializeComponent();

            m_NumberProvider = new System.Globalization.NumberFormatInfo();
            m_NumberProvider.NumberDecimalSeparator = ".";
            m_PeriodicTable = new AtomNET.PeriodicTable();
            sOriginalWindowTitle = "База сплавов";
            m_sSelectOnLoadOwnXPath = String.Empty;
            // The first tree load assigns fresh ids; MyUserControl_Load clears this flag
            // afterwards.
            m_bSetNewIDs = true;

            // Wrappers for ItemsToHtml: properties become a bulleted list, and designations and
            // marking become lines separated by line breaks.
            m_sPropertiesHeader = "<html><body><ul><li>";
            m_sPropertiesSeparator = "</li><li>";
            m_sPropertiesFooter = "</li></ul></body></html>";
            m_sDesignationsHeader = "<html><body>";
            m_sDesignationsSeparator = "<br>";
            m_sDesignationsFooter = "</body></html>";

            // The periodic table is indexed from 1 to Count, and both element columns get the same
            // items.
            for (int i = 1; i <= m_PeriodicTable.Count; i++)
            {
                ColumnElem.Items.Add(m_PeriodicTable[i]);
                ColumnSearchElem.Items.Add(m_PeriodicTable[i]);
            }

            // Applies the initial edit mode and starts with no unsaved changes, which disables
            // Save.
            OnChangeEditEnabled();
            SetFlagChangesDone(false);
        }

        // Заполнить дерево: folder и alloy под узлом xpath, своим XPath каждого узла в Tag
        private void RecursivelyLoadTree(IXMLDOMNode root, TreeNodeCollection nodes, string xpath)
        {
            // Only folder and alloy children are visited, in document order.
            foreach (IXMLDOMNode node in root.selectNodes(xpath + "/*[self::folder or self::alloy]"))
            {
                // A node without an id gets a new one, and an existing id is replaced only while
                // m_bSetNewIDs is set.
                string id = NativeHelpers.GetNodeValue(m_pParserXML, node, "id", false, false);
                if (id == null)
                {
                    NativeHelpers.AddAttribute(m_pParserXML, node, "id", GetNewNodeID(), false);
                }
                else if (m_bSetNewIDs)
                {
                    NativeHelpers.SetAttribute(m_pParserXML, node, "id", GetNewNodeID(), false);
                }
                // The step is built after the id is settled. For example, an alloy with id 12 gets
                // alloy[@id="12"].
                string ownxpath = node.nodeName + "[@id=\"" + NativeHelpers.GetNodeValue(m_pParserXML, node, "id", false, true) + "\"]";
                // The id is settled before the visibility test, so hidden nodes keep ids too. A
                // hidden folder's subtree is not visited.
                if (!IsItemShown(node))
                {
                    continue;
                }

                TreeNode treenode = nodes.Add(GetChildText(node, "name"));
                treenode.Tag = ownxpath;
                treenode.ImageIndex = treenode.SelectedImageIndex = (node.nodeName == "folder") ? 0 : 1;
                treenode.ToolTipText = CommentToToolTip(GetChildText(node, "comment"));

                // This is the node that FromMaskModeOrSearchToNormal reselects after the rebuild.
                if (ownxpath == m_sSelectOnLoadOwnXPath)
                {
                    m_pTreeNodeToSelect = treenode;
                }
                if (node.nodeName == "folder")
                {
                    // The folder's own step is appended to the XPath, so its children are found
                    // and their Tags stay relative to their parent.
                    RecursivelyLoadTree(root, treenode.Nodes, xpath + "/" + ownxpath);
                }
            }
        }

        private void CalculateTotalAlloysNumber()
        {
            // Counts alloys at any depth under alloys_list.
            m_nSteelsTotal = ((CParserXML)m_pParserXML).root.selectNodes("/catalog/alloys_list//alloy").length;
        }

        // Показать панели и разрешить кнопки по выбранному узлу; bShowItem - ещё и заполнить поля узла
        private unsafe void UpdatePanelsAndButtonsVisibility(bool bShowItem)
        {
            TreeNode selected = MainTree.SelectedNode;
            int itemtype = 0;
            // itemtype stays 0 when nothing is selected.
            if (selected != null)
            {
                itemtype = NativeHelpers.GetItemType(m_pParserXML, GetFullXPathFromTreeNode(selected));
            }

            panelInfoLabel.Visible = (itemtype == 0);
            panelProperties.Visible = (itemtype != 0);
            panelDetails.Visible = (itemtype != 0);
            panelDescAlloy.Visible = (itemtype == ItemTypeAlloy);
            panelDescFolder.Visible = (itemtype == ItemTypeFolder);
            tabControlProperties.Visible = (itemtype == ItemTypeAlloy);

            buttonDuplicate.Enabled = m_bEditEnabled && itemtype == ItemTypeAlloy;
            buttonDelete.Enabled = m_bEditEnabled && itemtype != 0;
            // selected is not null whenever itemtype is not 0. Moving needs a sibling in that
            // direction.
            buttonMoveUp.Enabled = m_bEditEnabled && itemtype != 0 && selected.PrevNode != null;
            buttonMoveDown.Enabled = m_bEditEnabled && itemtype != 0 && selected.NextNode != null;

            UpdateDetailsView();

            // With bShowItem false, only visibility and enabled states change and no fields are
            // refilled.
            if (bShowItem && itemtype != 0)
            {
                IXMLDOMNode node;
                GetNodeFromTreeNode(selected, out node);
                if (itemtype == ItemTypeAlloy)
                {
                    ShowAlloy(selected, node);
                }
                else
                {
                    textBoxFolderName.Text = GetChildText(node, "name");
                    uint lines;
                    // Comment line breaks are normalised to \r\n for the text box.
                    textBoxFolderComment.Text = CorrectNewLinesInString(GetChildText(node, "comment"), &lines);
                    // Dates are stored as seconds and shown empty when the attribute is missing or
                    // not a number.
                    labelFolderDateAdded.Text = DateFromSeconds(NativeHelpers.GetNodeValue(m_pParserXML, node, "date_added", false, false));
                    labelFolderDateChanged.Text = DateFromSeconds(NativeHelpers.GetNodeValue(m_pParserXML, node, "date_changed", false, false));
                }
            }
        }

        private unsafe void ShowAlloy(TreeNode treenode, IXMLDOMNode node)
        {
            textBoxAlloyName.Text = GetChildText(node, "name");
            textBoxAlloyReplacer.Text = GetChildText(node, "substitute");
            textBoxAlloyDocument.Text = GetChildText(node, "document");
            uint lines;
            textBoxAlloyComment.Text = CorrectNewLinesInString(GetChildText(node, "comment"), &lines);
            textBoxAlloyPath.Text = TreePath(treenode, treenode.Text);
            labelAlloyDateAdded.Text = DateFromSeconds(NativeHelpers.GetNodeValue(m_pParserXML, node, "date_added", false, false));
            labelAlloyDateChanged.Text = DateFromSeconds(NativeHelpers.GetNodeValue(m_pParserXML, node, "date_changed", false, false));

            // The chemistry grid is rebuilt in XML order, and StoreChemistryFromGrid writes it
            // back in the same order.
            dataGridElements.Rows.Clear();
            foreach (IXMLDOMNode element in node.selectNodes("chemistry/element"))
            {
                dataGridElements.Rows.Add(GetChildText(element, "name"), GetChildText(element, "min"), GetChildText(element, "max"), GetChildText(element, "comment"));
            }

            dataGridViewSources.Rows.Clear();
            foreach (IXMLDOMNode id in node.selectNodes("sources/source_id"))
            {
                // Each source text is looked up by id, and the rows follow source_id order, which
                // buttonSourceDelete_Click relies on.
                string text = NativeHelpers.GetNodeValue(m_pParserXML, ((CParserXML)m_pParserXML).root, "/catalog/source_list/source[id=\"" + id.text + "\"]/text", true, false);
                dataGridViewSources.Rows.Add(text);
            }

            // Properties, designations and marking are shown as generated HTML, one item per list
            // entry or line.
            ShowHtml(webBrowserProperties, ItemsToHtml(node.selectNodes("properties/property"), m_sPropertiesHeader, m_sPropertiesSeparator, m_sPropertiesFooter));
            ShowHtml(webBrowserDesignations, ItemsToHtml(node.selectNodes("designations/designation"), m_sDesignationsHeader, m_sDesignationsSeparator, m_sDesignationsFooter));
            ShowHtml(webBrowserMarking, ItemsToHtml(node.selectNodes("marking"), m_sDesignationsHeader, m_sDesignationsSeparator, m_sDesignationsFooter));
        }

        // Путь в дереве "папка/папка/name" узла treenode под именем name
        private static string TreePath(TreeNode treenode, string name)
        {
            // For example, alloy "X" in folder "B" inside "A" gives "A/B/X". The name is passed in
            // so a caller can use a new label before the node's Text changes.
            for (TreeNode p = treenode.Parent; p != null; p = p.Parent)
            {
                name = p.Text + "/" + name;
            }
            return name;
        }

        // Tag keeps the page's markup too: a browser without an engine (Mono) does not hand DocumentText back
        private static void ShowHtml(WebBrowser browser, string html)
        {
            browser.Tag = html;
            browser.DocumentText = html;
        }

        private static string ItemsToHtml(IXMLDOMNodeList items, string header, string separator, string footer)
        {
            StringBuilder html = new StringBuilder(header);
            for (int i = 0; i < items.length; i++)
            {
                if (i > 0)
                {
                    html.Append(separator);
                }
                // & is escaped first so the entities added by the later replacements are not
                // escaped again. For example, "a<b&c" becomes "a&lt;b&amp;c".
                html.Append(items[i].text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"));
            }
            return html.Append(footer).ToString();
        }

        // Текст дочернего элемента name ("" если его нет)
        private string GetChildText(IXMLDOMNode node, string name)
        {
            string text = NativeHelpers.GetNodeValue(m_pParserXML, node, name, true, false);
            // A missing child gives an empty string, never null.
            return text ?? String.Empty;
        }

        private static void SetChildText(IXMLDOMNode node, string name, string text)
        {
            // The child is created when missing, and its text is then replaced.
            IXMLDOMNode child = node.selectSingleNode(name);
            if (child == null)
            {
                child = node.appendChild(node.ownerDocument.createElement(name));
            }
            child.text = text;
        }

        // Секунды с 1.1.1970, как их пишет UpdateChangeDataToNow, в дату для показа
        private static string DateFromSeconds(string seconds)
        {
            long value;
            // Null or non-numeric input gives an empty string. The seconds are added to the same
            // base that UpdateChangeDataToNow uses, with no time-zone conversion.
            if (!Int64.TryParse(seconds, out value))
            {
                return String.Empty;
            }
            return new DateTime(1970, 1, 1).AddSeconds(value).ToString("H:mm:ss dd.MM.yyyy");
        }

        private void MainTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Every selection change refills the panels from the XML.
            UpdatePanelsAndButtonsVisibility(true);
        }

        private void buttonEditMode_Click(object sender, EventArgs e)
        {
            m_bEditEnabled = !m_bEditEnabled;
            OnChangeEditEnabled();
        }

        // Создать элемент сплава или папки под nodeParent (null - корень) после nodeAfter (null - в конец)
        private TreeNode InsertNewItem(IXMLDOMNode item, TreeNode nodeParent, TreeNode nodeAfter)
        {
            IXMLDOMNode parent;
            // A null parent resolves to alloys_list.
            GetNodeFromTreeNode(nodeParent, out parent);
            IXMLDOMNode after = null;
            if (nodeAfter != null)
            {
                GetNodeFromTreeNode(nodeAfter, out after);
            }
            // To go after nodeAfter, the item is inserted before nodeAfter's next sibling, or
            // appended when nodeAfter is last.
            if (after != null && after.nextSibling != null)
            {
                parent.insertBefore(item, after.nextSibling);
            }
            else
            {
                parent.appendChild(item);
            }

            // Every inserted item, clones included, gets a fresh id. When SetAttribute returns
            // false, the attribute is added instead.
            string id = GetNewNodeID();
            if (!NativeHelpers.SetAttribute(m_pParserXML, item, "id", id, false))
            {
                NativeHelpers.AddAttribute(m_pParserXML, item, "id", id, false);
            }
            ((IXMLDOMElement)item).removeAttribute("date_added");
            // date_changed is set to now and date_added is copied from it, so both match. Any
            // cloned date_added was removed just before.
            UpdateChangeDataToNow(item);
            NativeHelpers.AddAttribute(m_pParserXML, item, "date_added", NativeHelpers.GetNodeValue(m_pParserXML, item, "date_changed", false, true), false);

            TreeNodeCollection nodes = (nodeParent == null) ? MainTree.Nodes : nodeParent.Nodes;
            TreeNode treenode = new TreeNode(GetChildText(item, "name"));
            // The Tag uses the new id in the same step format that RecursivelyLoadTree builds.
            treenode.Tag = item.nodeName + "[@id=\"" + id + "\"]";
            treenode.ImageIndex = treenode.SelectedImageIndex = (item.nodeName == "folder") ? 0 : 1;
            // The tree position mirrors the XML: right after nodeAfter, or last.
            nodes.Insert((nodeAfter == null) ? nodes.Count : nodeAfter.Index + 1, treenode);
            // Selecting the node raises AfterSelect, which fills the panels.
            MainTree.SelectedNode = treenode;

            CalculateTotalAlloysNumber();
            SetFlagChangesDone(true);
            return treenode;
        }

        private IXMLDOMNode NewItem(string nodename, string name, params string[] children)
        {
            // The element is created by the document but stays detached until InsertNewItem
            // attaches it.
            IXMLDOMNode item = ((IXMLDOMDocument)((CParserXML)m_pParserXML).root).createElement(nodename);
            SetChildText(item, "name", name);
            // Each listed child is created empty, so later reads and SetChildText find it.
            foreach (string child in children)
            {
                SetChildText(item, child, String.Empty);
            }
            return item;
        }

        private void AddNewAlloy(TreeNode nodeParent, TreeNode nodeAfter)
        {
            InsertNewItem(NewItem("alloy", "Новый сплав", "substitute", "document", "comment", "chemistry", "sources", "properties", "designations", "marking"), nodeParent, nodeAfter);
        }

        private void AddNewFolder()
        {
            TreeNode nodeParent = MainTree.SelectedNode;
            TreeNode nodeAfter = null;
            // A selected item that is not a folder puts the new folder right after it in the same
            // parent. A selected folder gets the new folder at its end, and no selection puts it
            // at the end of the root.
            if (nodeParent != null && NativeHelpers.GetItemType(m_pParserXML, GetFullXPathFromTreeNode(nodeParent)) != ItemTypeFolder)
            {
                nodeAfter = nodeParent;
                nodeParent = nodeParent.Parent;
            }
            InsertNewItem(NewItem("folder", "Новая папка", "comment"), nodeParent, nodeAfter).BeginEdit();
        }

        private void DuplicateAlloy()
        {
            TreeNode selected = MainTree.SelectedNode;
            if (selected == null || NativeHelpers.GetItemType(m_pParserXML, GetFullXPathFromTreeNode(selected)) != ItemTypeAlloy)
            {
                return;
            }
            IXMLDOMNode node;
            GetNodeFromTreeNode(selected, out node);
            // The deep clone copies chemistry, sources and the other fields. InsertNewItem then
            // gives the copy a new id and new dates, and places it right after the original.
            IXMLDOMNode copy = node.cloneNode(true);
            SetChildText(copy, "name", GetChildText(node, "name") + " (копия)");
            InsertNewItem(copy, selected.Parent, selected);
        }

        private void DeleteSelectedItem()
        {
            TreeNode selected = MainTree.SelectedNode;
            if (selected == null)
            {
                return;
            }
            IXMLDOMNode node;
            GetNodeFromTreeNode(selected, out node);
            // The XML node is resolved and removed while the tree node is still attached, because
            // its XPath depends on the tree node's position.
            node.parentNode.removeChild(node);

            // The next selection is the next sibling, else the previous one, else the parent,
            // which is null for the last item at the root.
            TreeNode next = selected.NextNode ?? selected.PrevNode ?? selected.Parent;
            selected.Remove();
            MainTree.SelectedNode = next;

            CalculateTotalAlloysNumber();
            SetFlagChangesDone(true);
            UpdatePanelsAndButtonsVisibility(true);
        }

        private void buttonAddAlloy_Click(object sender, EventArgs e)
        {
            AddNewAlloy();
        }

        private void buttonAddFolder_Click(object sender, EventArgs e)
        {
            AddNewFolder();
        }

        private void buttonDuplicate_Click(object sender, EventArgs e)
        {
            DuplicateAlloy();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedItem();
        }

        private void MainTreePopUpItem_CreateAlloy_Click(object sender, EventArgs e)
        {
            AddNewAlloy();
        }

        private void MainTreePopUpItem_CreateFolder_Click(object sender, EventArgs e)
        {
            AddNewFolder();
        }

        private void MainTreePopUpItem_Duplicate_Click(object sender, EventArgs e)
        {
            DuplicateAlloy();
        }

        private void MainTreePopUpItem_Delete_Click(object sender, EventArgs e)
        {
            DeleteSelectedItem();
        }

        private void MainTree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label means the edit ended without a change.
            if (e.Label == null)
            {
                return;
            }
            if (e.Label.Trim().Length == 0)
            {
                // A blank name is refused and the old label stays.
                e.CancelEdit = true;
                return;
            }
            IXMLDOMNode node;
            // The node is found by Tag, which the label edit does not change.
            GetNodeFromTreeNode(e.Node, out node);
            SetChildText(node, "name", e.Label.Trim());
            UpdateChangeDataToNow(node);
            SetFlagChangesDone(true);
            if (e.Node == MainTree.SelectedNode)
            {
                // Both name boxes get the new name; only the one for the selected item's type is
                // visible.
                textBoxAlloyName.Text = textBoxFolderName.Text = e.Label.Trim();
                textBoxAlloyPath.Text = TreePath(e.Node, e.Label.Trim());
            }
        }

        // Переставить узел на место соседа (up: перед предыдущим, иначе после следующего)
        private void MoveSelectedNode(bool up)
        {
            TreeNode selected = MainTree.SelectedNode;
            // With no sibling in that direction, nothing moves.
            TreeNode sibling = (selected == null) ? null : (up ? selected.PrevNode : selected.NextNode);
            if (sibling == null)
            {
                return;
            }
            IXMLDOMNode node, other;
            GetNodeFromTreeNode(selected, out node);
            GetNodeFromTreeNode(sibling, out other);
            if (up)
            {
                // Up moves the node before its previous sibling. Down moves the next sibling
                // before the node, which puts the node after it.
                node.parentNode.insertBefore(node, other);
            }
            else
            {
                node.parentNode.insertBefore(other, node);
            }

            TreeNodeCollection nodes = (selected.Parent == null) ? MainTree.Nodes : selected.Parent.Nodes;
            // The index is read before Remove. For children [A,B,C], moving B down takes C's index
            // 2 and gives [A,C,B]; moving it up takes A's index 0 and gives [B,A,C].
            int index = sibling.Index;
            selected.Remove();
            nodes.Insert(index, selected);
            // Removing the node drops the selection, so it is selected again.
            MainTree.SelectedNode = selected;

            SetFlagChangesDone(true);
            UpdatePanelsAndButtonsVisibility(false);
        }

        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            MoveSelectedNode(true);
        }

        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            MoveSelectedNode(false);
        }

        // Перенос: на папку - в её конец, на сплав - следом за ним, мимо узлов - в конец корня
        private void MainTree_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode dragNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            TreeNode targetNode = MainTree.GetNodeAt(MainTree.PointToClient(new Point(e.X, e.Y)));
            // A drop onto the dragged node itself or one of its descendants is ignored; DragOver
            // lets an alloy's drop onto itself through.
            if (dragNode == null || (targetNode != null && ContainsNode(dragNode, targetNode)))
            {
                return;
            }

            TreeNode nodeParent = targetNode;
            TreeNode nodeAfter = null;
            // Dropping on a folder appends to that folder. Dropping on any other item places the
            // node right after it in the target's parent.
            if (targetNode != null && NativeHelpers.GetItemType(m_pParserXML, GetFullXPathFromTreeNode(targetNode)) != ItemTypeFolder)
            {
                nodeParent = targetNode.Parent;
                nodeAfter = targetNode;
            }
            if (nodeParent != null && ContainsNode(dragNode, nodeParent))
            {
                return;
            }

            IXMLDOMNode node, parent, after = null;
            // All XML nodes are resolved before the tree node moves, because each XPath depends on
            // tree positions.
            GetNodeFromTreeNode(dragNode, out node);
            GetNodeFromTreeNode(nodeParent, out parent);
            if (nodeAfter != null)
            {
                GetNodeFromTreeNode(nodeAfter, out after);
            }
            if (after != null && after.nextSibling != null)
            {
                // Inserting or appending a node that is already attached moves it in the DOM.
                parent.insertBefore(node, after.nextSibling);
            }
            else
            {
                parent.appendChild(node);
            }

            dragNode.Remove();
            // The tree moves after the XML. nodeAfter.Index is read after Remove, so for [A,B,C]
            // with A dropped on B, B has index 0 and A ends up at 1.
            TreeNodeCollection nodes = (nodeParent == null) ? MainTree.Nodes : nodeParent.Nodes;
            nodes.Insert((nodeAfter == null) ? nodes.Count : nodeAfter.Index + 1, dragNode);
            MainTree.SelectedNode = dragNode;

            SetFlagChangesDone(true);
            UpdatePanelsAndButtonsVisibility(true);
        }

        // Записать поле выбранного узла (дочерний элемент name), если оно изменилось
        private unsafe void StoreSelectedItemField(string name, string text)
        {
            if (MainTree.SelectedNode == null)
            {
                return;
            }
            IXMLDOMNode node;
            GetNodeFromTreeNode(MainTree.SelectedNode, out node);
            uint lines;
            // The stored text, with its line breaks normalised, is compared with the box text. For
            // example, stored "a\nb" equals box "a\r\nb", so nothing is written.
            if (CorrectNewLinesInString(GetChildText(node, name), &lines) == text)
            {
                return;
            }
            SetChildText(node, name, text);
            UpdateChangeDataToNow(node);
            SetFlagChangesDone(true);
            if (name == "name")
            {
                // A new name also updates the tree label and the path box.
                MainTree.SelectedNode.Text = text;
                textBoxAlloyPath.Text = TreePath(MainTree.SelectedNode, text);
            }
            else if (name == "comment")
            {
                // A new comment also rewraps the node's tooltip.
                MainTree.SelectedNode.ToolTipText = CommentToToolTip(text);
            }
        }

        private void textBoxAlloyName_Leave(object sender, EventArgs e)
        {
            // A blank name is not stored; the XML keeps the old name.
            if (textBoxAlloyName.Text.Trim().Length > 0)
            {
                StoreSelectedItemField("name", textBoxAlloyName.Text.Trim());
            }
        }

        private void textBoxAlloyReplacer_Leave(object sender, EventArgs e)
        {
            // The other fields are stored untrimmed.
            StoreSelectedItemField("substitute", textBoxAlloyReplacer.Text);
        }

        private void textBoxAlloyDocument_Leave(object sender, EventArgs e)
        {
            StoreSelectedItemField("document", textBoxAlloyDocument.Text);
        }

        private void textBoxAlloyComment_Leave(object sender, EventArgs e)
        {
            StoreSelectedItemField("comment", textBoxAlloyComment.Text);
        }

        private void textBoxFolderName_Leave(object sender, EventArgs e)
        {
            if (textBoxFolderName.Text.Trim().Length > 0)
            {
                StoreSelectedItemField("name", textBoxFolderName.Text.Trim());
            }
        }

        private void textBoxFolderComment_Leave(object sender, EventArgs e)
        {
            StoreSelectedItemField("comment", textBoxFolderComment.Text);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The flag is cleared after saving, which disables Save and removes the title marker.
            m_pParserXML.Save();
            SetFlagChangesDone(false);
        }

        // Можно ли закрыть: при несохранённых изменениях спросить, сохранить ли их
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ATOM_FormClosing()
        {
            // Without unsaved changes, closing goes ahead without asking.
            if (!m_bFlagChangesDone)
            {
                return true;
            }
            // Yes saves and allows the close, No allows it without saving, and any other result
            // refuses it.
            switch (MessageBox.Show("В базу сплавов внесены изменения. Сохранить их?", sOriginalWindowTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    buttonSave_Click(null, null);
                    return true;
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        private void OnDestroyInternal()
        {
            // The mask timer is stopped before the components are disposed, so no pending tick
            // fires during disposal.
            timerMaskApply.Stop();
            DisposeComponents();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // finally makes sure the base class is disposed even if the cleanup throws.
                try
                {
                    OnDestroyInternal();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path only the base class is disposed.
                base.Dispose(false);
            }
        }
    }
}
