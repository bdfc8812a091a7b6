/*
 * Handles chemistry editing, the catalog source list, name-mask filtering and alloy search for the
 * control, all working directly on the parser's XML. Chemistry cells are validated one by one, and
 * any real change rewrites the selected alloy's whole chemistry node from the grid. The source
 * grid and both source combo boxes are filled from the same catalog nodes in the same order, so
 * one list position means the same source everywhere. A search collects matching alloy nodes into
 * m_SearchFound. IsItemShown combines that set with the name mask. ShowFilteredTree rebuilds the
 * tree from XML, and RecursivelyLoadTree uses IsItemShown to skip the hidden nodes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MSXML2;

namespace NET_AlloyBase
{
    public partial class MyUserControl : UserControl
    {
        // Условия поиска по элементу, в порядке списка колонки "Условие поиска"
        private const int SearchCondEqual = 0;
        private const int SearchCondPresent = 1;
        private const int SearchCondAbsent = 2;
        private const int SearchCondInRange = 3;
        /// <summary>
        /// The separator is a divider entry in the condition list, not a real condition.
        /// dataGridSearchElements_My_UpdateOnCondChange empties a cell that picks it, and
        /// dataGridSearchElements_My_CellErrorCheck marks that cell as having no condition.
        /// </summary>
        private const int SearchCondSeparator = 4;
        private const int SearchCondIntersects = 5;
        private const int SearchCondLowInRange = 6;
        private const int SearchCondHighInRange = 7;

        // Сплавы, найденные последним поиском
        private HashSet<IXMLDOMNode> m_SearchFound = new HashSet<IXMLDOMNode>();

        // Узел выбранного в дереве сплава (null, если выбран не сплав)
        private IXMLDOMNode GetSelectedAlloyNode()
        {
            // The item type comes from the XML node at the tree node's full XPath, not from the
            // tree icon. Both a selected folder and an empty selection give null, and every
            // editing handler here returns early on null.
            if (MainTree.SelectedNode == null
                || NativeHelpers.GetItemType(m_pParserXML, GetFullXPathFromTreeNode(MainTree.SelectedNode)) != ItemTypeAlloy)
            {
                return null;
            }
            IXMLDOMNode node;
            // The node is found again through the XPath built by joining the Tag values of the
            // tree node and its ancestors.
            GetNodeFromTreeNode(MainTree.SelectedNode, out node);
            return node;
        }

        // Концентрация из ячейки или поля XML; defaultValue, если её нет или это не число
        private double ToConcentration(object value, double defaultValue)
        {
            double c;
            string s = ToDoubleString(Convert.ToString(value));
            if (String.IsNullOrEmpty(s) || !Double.TryParse(s, NumberStyles.Float, m_NumberProvider, out c))
            {
                return defaultValue;
            }
            return c;
        }

        // ---------------- Химический состав ----------------

        // Записать таблицу элементов в chemistry выбранного сплава
        private void StoreChemistryFromGrid()
        {
            IXMLDOMNode alloy = GetSelectedAlloyNode();
            // With no alloy selected there is nothing to write the grid into.
            if (alloy == null)
            {
                return;
            }
            IXMLDOMNode chemistry = alloy.selectSingleNode("chemistry");
            if (chemistry == null)
            {
                // An alloy without a chemistry child gets one here, so the loop below always has a
                // parent to append to.
                chemistry = alloy.appendChild(alloy.ownerDocument.createElement("chemistry"));
            }
            // Every old element child is removed before the rows are written back. The grid
            // therefore replaces the chemistry completely: the row order becomes the element
            // order, and removed rows disappear from the XML.
            foreach (IXMLDOMNode old in chemistry.selectNodes("element"))
            {
                chemistry.removeChild(old);
            }
            foreach (DataGridViewRow row in dataGridElements.Rows)
            {
                // The grid's trailing add row and any row without an element name are skipped, so
                // a half-filled row is not saved until it has a name.
                if (row.IsNewRow || String.IsNullOrEmpty(row.Cells[0].Value as string))
                {
                    continue;
                }
                IXMLDOMNode element = chemistry.appendChild(alloy.ownerDocument.createElement("element"));
                // Cells 0 to 3 are name, min, max and comment, the same column order that
                // ShowAlloy uses when it fills the grid.
                SetChildText(element, "name", (string)row.Cells[0].Value);
                SetChildText(element, "min", Convert.ToString(row.Cells[1].Value));
                SetChildText(element, "max", Convert.ToString(row.Cells[2].Value));
                SetChildText(element, "comment", Convert.ToString(row.Cells[3].Value));
            }
            // The alloy's date_changed attribute is set to the current seconds value before the
            // unsaved-changes flag is raised.
            UpdateChangeDataToNow(alloy);
            SetFlagChangesDone(true);
        }

        /// <summary>
        /// Adds an empty row and opens its element cell for editing. Nothing reaches the XML yet:
        /// StoreChemistryFromGrid skips the row until it has a name, and it runs only from
        /// CellEndEdit after a real change.
        /// </summary>
        private void buttonAddElement_Click(object sender, EventArgs e)
        {
            if (!m_bEditEnabled || GetSelectedAlloyNode() == null)
            {
                return;
            }
            int index = dataGridElements.Rows.Add();
            dataGridElements.Focus();
            dataGridElements.CurrentCell = dataGridElements.Rows[index].Cells[0];
            dataGridElements.BeginEdit(true);
        }

        private void buttonRemoveElement_Click(object sender, EventArgs e)
        {
            if (!m_bEditEnabled)
            {
                return;
            }
            // The rows are collected first and removed afterwards, so removing a row never changes
            // the SelectedRows collection while it is being walked. The add row cannot be removed,
            // so it is filtered out.
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dataGridElements.SelectedRows)
            {
                if (!row.IsNewRow)
                {
                    rows.Add(row);
                }
            }
            if (rows.Count == 0)
            {
                return;
            }
            foreach (DataGridViewRow row in rows)
            {
                dataGridElements.Rows.Remove(row);
            }
            // After the removal, the remaining rows are written back as the alloy's complete
            // chemistry.
            StoreChemistryFromGrid();
        }

        // Элемент не повторяется, C min и C max - числа от 0 до 100, C min не больше C max
        private void dataGridElements_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Nothing is checked in read-only mode, for header cells (negative row index) or in
            // the add row.
            if (!m_bEditEnabled || e.RowIndex < 0 || dataGridElements.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            DataGridViewRow row = dataGridElements.Rows[e.RowIndex];
            // FormattedValue is the text being committed, before it is stored in the cell. It is
            // compared with the stored Value below to see whether anything changed.
            string value = Convert.ToString(e.FormattedValue).Trim();
            string error = String.Empty;

            if (e.ColumnIndex == 0 && value.Length > 0)
            {
                // The name is compared against every other row's stored name by exact,
                // case-sensitive string equality, so each element appears in the grid only once.
                foreach (DataGridViewRow other in dataGridElements.Rows)
                {
                    if (other.Index != e.RowIndex && value == (other.Cells[0].Value as string))
                    {
                        error = "Элемент " + value + " уже есть в таблице";
                    }
                }
            }
            else if ((e.ColumnIndex == 1 || e.ColumnIndex == 2) && value.Length > 0)
            {
                // Text that is not a number becomes -1 and fails the range check. The expression 3
                // - ColumnIndex picks the partner column: editing min (1) reads max (2), and
                // editing max reads min.
                double c = ToConcentration(value, -1);
                // A missing partner value becomes NaN, and every comparison with NaN is false. For
                // example, min "5" with an empty max gives c = 5 and other = NaN; 5 > NaN is
                // false, so no order error is raised.
                double other = ToConcentration(row.Cells[3 - e.ColumnIndex].Value, Double.NaN);
                if (c < 0 || c > 100)
                {
                    error = "Концентрация - число от 0 до 100";
                }
                else if ((e.ColumnIndex == 1) ? (c > other) : (c < other))
                {
                    error = "C min больше C max";
                }
            }

            // The row's error text is set on every pass, so a corrected value clears an earlier
            // error mark.
            row.ErrorText = error;
            if (error.Length > 0)
            {
                // Cancelling keeps the cell in edit mode until the value passes validation.
                e.Cancel = true;
                return;
            }
            // The flag is raised only when the trimmed text differs from the stored value.
            // CellEndEdit then writes the XML and marks changes only for real edits.
            if (value != Convert.ToString(row.Cells[e.ColumnIndex].Value))
            {
                m_bElementCellChanged = true;
            }
        }

        /// <summary>
        /// Runs after a validated edit and does nothing unless CellValidating flagged a real
        /// change.
        /// </summary>
        private void dataGridElements_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!m_bElementCellChanged)
            {
                return;
            }
            // The flag is cleared before storing, so the next edit starts clean.
            m_bElementCellChanged = false;
            DataGridViewCell cell = dataGridElements.Rows[e.RowIndex].Cells[e.ColumnIndex];
            cell.Value = (e.ColumnIndex == 1 || e.ColumnIndex == 2) ? ToDoubleString(Convert.ToString(cell.Value)) : Convert.ToString(cell.Value).Trim();
            StoreChemistryFromGrid();
        }

        // ---------------- Источники ----------------

        // Заполнить список всех источников и списки выбора источника (номер в списке = source[номер+1])
        private void FillSourceLists()
        {
            // All three lists are cleared and refilled in one pass over the same nodes. Refilling
            // only one of them would break the shared list position that the source handlers rely
            // on.
            dataGridViewSourceList.Rows.Clear();
            comboBoxSourceLink.Items.Clear();
            comboBoxConditionSource.Items.Clear();
            foreach (IXMLDOMNode source in ((CParserXML)m_pParserXML).root.selectNodes("/catalog/source_list/source"))
            {
                // A source without a text child shows an empty line; GetChildText returns an empty
                // string for a missing child.
                string text = GetChildText(source, "text");
                dataGridViewSourceList.Rows.Add(text);
                comboBoxSourceLink.Items.Add(text);
                comboBoxConditionSource.Items.Add(text);
            }
        }

        private void buttonSourceAdd_Click(object sender, EventArgs e)
        {
            IXMLDOMNode alloy = GetSelectedAlloyNode();
            // SelectedIndex is -1 when no source is chosen, and the handler then returns.
            int number = comboBoxSourceLink.SelectedIndex;
            if (!m_bEditEnabled || alloy == null || number < 0)
            {
                return;
            }
            // The list position is turned into the source's stored id, because alloys refer to
            // sources by id, not by position.
            string id = Convert.ToString(GetSourceIdFromNumber(number));
            // A source that is already linked is not added again, so each source_id appears at
            // most once per alloy.
            if (alloy.selectSingleNode("sources/source_id[.=\"" + id + "\"]") != null)
            {
                return;
            }
            IXMLDOMNode sources = alloy.selectSingleNode("sources");
            if (sources == null)
            {
                sources = alloy.appendChild(alloy.ownerDocument.createElement("sources"));
            }
            // The new source_id is appended last, and the grid row below is appended last too,
            // which keeps the grid rows in the same order as the source_id children.
            sources.appendChild(alloy.ownerDocument.createElement("source_id")).text = id;
            // The row shows the combo box text at the same position, which is the text of that
            // source.
            dataGridViewSources.Rows.Add(comboBoxSourceLink.Items[number]);

            UpdateChangeDataToNow(alloy);
            SetFlagChangesDone(true);
        }

        // Строки таблицы источников сплава идут в порядке его sources/source_id
        private void buttonSourceDelete_Click(object sender, EventArgs e)
        {
            IXMLDOMNode alloy = GetSelectedAlloyNode();
            if (!m_bEditEnabled || alloy == null || dataGridViewSources.SelectedRows.Count == 0)
            {
                return;
            }
            // The ids are fetched once. Each selected row's index picks the source_id at the same
            // position, which is correct because grid rows follow source_id order.
            IXMLDOMNodeList ids = alloy.selectNodes("sources/source_id");
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dataGridViewSources.SelectedRows)
            {
                rows.Add(row);
                ids[row.Index].parentNode.removeChild(ids[row.Index]);
            }
            // Grid rows are removed only after the XML loop, so row.Index keeps its original value
            // while the loop is matching rows to ids.
            foreach (DataGridViewRow row in rows)
            {
                dataGridViewSources.Rows.Remove(row);
            }

            UpdateChangeDataToNow(alloy);
            SetFlagChangesDone(true);
        }

        private void buttonCreateNewSource_Click(object sender, EventArgs e)
        {
            if (!m_bEditEnabled)
            {
                return;
            }
            // The parser root is used as the document that creates the new elements.
            IXMLDOMDocument doc = (IXMLDOMDocument)((CParserXML)m_pParserXML).root;
            IXMLDOMNode list = doc.selectSingleNode("/catalog/source_list");
            if (list == null)
            {
                // A catalog without a source_list gets one before the first source is appended.
                list = doc.selectSingleNode("/catalog").appendChild(doc.createElement("source_list"));
            }
            int id = 0;
            // The new id is one more than the largest existing id, and 1 when there are no
            // sources. For example, ids 1, 4 and 2 give 5. Convert.ToInt32 requires each id text
            // to be an integer.
            foreach (IXMLDOMNode old in list.selectNodes("source/id"))
            {
                id = Math.Max(id, Convert.ToInt32(old.text));
            }
            IXMLDOMNode source = list.appendChild(doc.createElement("source"));
            SetChildText(source, "id", Convert.ToString(id + 1));
            // The text starts empty, and the edit opened below lets the user type it in;
            // dataGridViewSourceList_CellEndEdit then writes it to this node.
            SetChildText(source, "text", String.Empty);

            // The empty entry is appended to all three lists, matching the new source node
            // appended at the end of source_list.
            int index = dataGridViewSourceList.Rows.Add(String.Empty);
            comboBoxSourceLink.Items.Add(String.Empty);
            comboBoxConditionSource.Items.Add(String.Empty);
            SetFlagChangesDone(true);

            dataGridViewSourceList.Focus();
            dataGridViewSourceList.CurrentCell = dataGridViewSourceList.Rows[index].Cells[0];
            dataGridViewSourceList.BeginEdit(true);
        }

        // Удалить выделенные источники вместе со ссылками сплавов на них
        private void buttonDeleteSource_Click(object sender, EventArgs e)
        {
            if (!m_bEditEnabled || dataGridViewSourceList.SelectedRows.Count == 0)
            {
                return;
            }
            // The sources are fetched once, and the selected grid row indexes are used as
            // positions in this list.
            IXMLDOMNode root = ((CParserXML)m_pParserXML).root;
            IXMLDOMNodeList sources = root.selectNodes("/catalog/source_list/source");
            List<int> indexes = new List<int>();
            foreach (DataGridViewRow row in dataGridViewSourceList.SelectedRows)
            {
                indexes.Add(row.Index);
            }
            // The indexes are processed from highest to lowest. Removing a later position then
            // never shifts an earlier one in the grid, the combo boxes or the node list. For
            // example, with rows 1 and 3 selected, row 3 is removed first.
            indexes.Sort();
            indexes.Reverse();
            foreach (int index in indexes)
            {
                string id = GetChildText(sources[index], "id");
                // Every source_id equal to this id is removed from every alloy under alloys_list,
                // so no alloy keeps a link to a deleted source.
                foreach (IXMLDOMNode link in root.selectNodes("/catalog/alloys_list//sources/source_id[.=\"" + id + "\"]"))
                {
                    link.parentNode.removeChild(link);
                }
                sources[index].parentNode.removeChild(sources[index]);
                dataGridViewSourceList.Rows.RemoveAt(index);
                comboBoxSourceLink.Items.RemoveAt(index);
                comboBoxConditionSource.Items.RemoveAt(index);
            }
            SetFlagChangesDone(true);
            // Refilling the selected item's panels rebuilds its sources grid without the links
            // removed above.
            UpdatePanelsAndButtonsVisibility(true);
        }

        /// <summary>
        /// A source text may not be blank. The error is shown on the row and the cell stays in edit
        /// mode.
        /// </summary>
        private void dataGridViewSourceList_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!m_bEditEnabled || e.RowIndex < 0)
            {
                return;
            }
            DataGridViewRow row = dataGridViewSourceList.Rows[e.RowIndex];
            string text = Convert.ToString(e.FormattedValue).Trim();
            if (text.Length == 0)
            {
                row.ErrorText = "Введите текст источника";
                e.Cancel = true;
                return;
            }
            row.ErrorText = String.Empty;
            // Only a trimmed text that differs from the stored one raises the flag, so CellEndEdit
            // skips unchanged cells.
            if (text != Convert.ToString(row.Cells[0].Value))
            {
                m_bSourceCellChanged = true;
            }
        }

        /// <summary>
        /// Writes an edited source text to the XML and to both combo boxes at the same position.
        /// </summary>
        private void dataGridViewSourceList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!m_bSourceCellChanged)
            {
                return;
            }
            m_bSourceCellChanged = false;
            string text = Convert.ToString(dataGridViewSourceList.Rows[e.RowIndex].Cells[0].Value).Trim();
            dataGridViewSourceList.Rows[e.RowIndex].Cells[0].Value = text;
            // XPath positions start at 1, so grid row n maps to source[n+1]. For example, row 0 is
            // source[1].
            IXMLDOMNode source = ((CParserXML)m_pParserXML).root.selectSingleNode("/catalog/source_list/source[" + Convert.ToString(e.RowIndex + 1) + "]");
            SetChildText(source, "text", text);
            comboBoxSourceLink.Items[e.RowIndex] = text;
            comboBoxConditionSource.Items[e.RowIndex] = text;

            SetFlagChangesDone(true);
            // Refilling the panels with bShowItem set reloads the selected alloy's source names,
            // which picks up the renamed text.
            UpdatePanelsAndButtonsVisibility(true);
        }

        // ---------------- Маска и показ найденного ----------------

        // Показывать ли узел в дереве при маске и поиске: сплав - если подходит под них, папку - если в ней есть такой сплав
        private bool IsItemShown(IXMLDOMNode node)
        {
            // With neither the mask nor a search active, every node is shown.
            if (!m_bMaskIsActive && !m_bSearchIsActive)
            {
                return true;
            }
            if (node.nodeName == "folder")
            {
                // A folder is shown when any alloy at any depth below it is shown, so folders with
                // no matching alloys are hidden while filtering.
                foreach (IXMLDOMNode alloy in node.selectNodes(".//alloy"))
                {
                    if (IsItemShown(alloy))
                    {
                        return true;
                    }
                }
                return false;
            }
            // The trimmed mask is wrapped in asterisks before it is passed to NameMatchesMask. A
            // non-matching name hides the alloy whether or not a search is active.
            if (m_bMaskIsActive && !AlloyBaseServer.NameMatchesMask(GetChildText(node, "name"), "*" + textBoxMask.Text.Trim() + "*"))
            {
                return false;
            }
            // When both filters are active, an alloy must pass both. Search membership is tested
            // by node identity in the set from the last search.
            return !m_bSearchIsActive || m_SearchFound.Contains(node);
        }

        // Перестроить дерево по маске и найденному; вернуть число показанных сплавов
        private int ShowFilteredTree()
        {
            // The tree is rebuilt first; RecursivelyLoadTree applies IsItemShown while adding
            // nodes.
            FromMaskModeOrSearchToNormal();
            int found = 0;
            foreach (IXMLDOMNode alloy in ((CParserXML)m_pParserXML).root.selectNodes("/catalog/alloys_list//alloy"))
            {
                if (IsItemShown(alloy))
                {
                    found++;
                }
            }
            if (m_bMaskIsActive || m_bSearchIsActive)
            {
                // The tree is expanded so matches inside folders are visible.
                // FromMaskModeOrSearchToNormal has already hidden the "nothing found" label, so it
                // can appear only while filtering.
                MainTree.ExpandAll();
                labelNothingFound.Visible = (found == 0);
            }
            return found;
        }

        /// <summary>
        /// Applies or removes the mask once typing has paused.
        /// </summary>
        private void timerMaskApply_Tick(object sender, EventArgs e)
        {
            // The timer fires once: it is stopped at once, and textBoxMask_TextChanged restarts it
            // on each keystroke.
            timerMaskApply.Stop();
            // An unchecked box or a blank mask turns the mask off. The tree is rebuilt only if the
            // mask was actually active.
            if (!checkBoxUseMask.Checked || textBoxMask.Text.Trim().Length == 0)
            {
                checkBoxUseMask.Checked = false;
                labelMaskResultsCount.Visible = false;
                if (m_bMaskIsActive)
                {
                    m_bMaskIsActive = false;
                    ShowFilteredTree();
                }
                return;
            }
            // The flag is set before ShowFilteredTree runs, because IsItemShown reads it while the
            // tree is rebuilt.
            m_bMaskIsActive = true;
            labelMaskResultsCount.Text = Convert.ToString(ShowFilteredTree());
            labelMaskResultsCount.Visible = true;
        }

        /// <summary>
        /// Clicking the check box applies or removes the mask at once, without waiting for the
        /// timer.
        /// </summary>
        private void checkBoxUseMask_Click(object sender, EventArgs e)
        {
            timerMaskApply_Tick(sender, e);
        }

        /// <summary>
        /// Switches between the search panel and the mask panel and refilters the tree. The mask
        /// flag is left unchanged here, so an active mask still filters.
        /// </summary>
        private void checkBoxShowSearchResults_CheckedChanged(object sender, EventArgs e)
        {
            m_bSearchIsActive = checkBoxShowSearchResults.Checked;
            panelSearch.Visible = m_bSearchIsActive;
            panelMask.Visible = !m_bSearchIsActive;
            checkBoxSearchInFound.Enabled = m_bSearchIsActive;
            checkBoxAddToFound.Enabled = m_bSearchIsActive;
            if (!m_bSearchIsActive)
            {
                // Leaving results mode unchecks both refine options and moves the chemistry
                // conditions table back into the search layout at row 12. This undoes the move
                // that tabControlMain_SelectedIndexChanged may have made.
                checkBoxSearchInFound.Checked = false;
                checkBoxAddToFound.Checked = false;
                tableLayoutSearch.Controls.Add(tableLayoutPanelSearch_Chemy, 0, 12);
                tableLayoutPanelProperties.RowStyles[3].SizeType = SizeType.AutoSize;
            }
            ShowFilteredTree();
        }

        // ---------------- Поиск ----------------

        private static bool TextContains(string text, string part)
        {
            // The search part is trimmed but the text is not, and matching ignores case under the
            // current culture. A part that is blank after trimming matches every text, because
            // IndexOf of an empty string returns 0.
            return text.IndexOf(part.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        // Нужна ли колонка "от" (SearchColFrom) или "до" (SearchColTo) условию cond
        private static bool SearchCondUsesColumn(int cond, int col)
        {
            // "Equal" reads only the "from" value. The range conditions read both bounds.
            // "Present", "Absent", the separator and an unknown index read neither.
            switch (cond)
            {
                case SearchCondEqual:
                    return col == SearchColFrom;
                case SearchCondInRange:
                case SearchCondIntersects:
                case SearchCondLowInRange:
                case SearchCondHighInRange:
                    return col == SearchColFrom || col == SearchColTo;
                default:
                    return false;
            }
        }

        // Строка таблицы поиска - условие: не строка добавления, включена и не совсем пустая
        private static bool IsSearchCondition(DataGridViewRow row)
        {
            // Equals(value, false) is true only for a stored false, so an Enabled cell that was
            // never set counts as enabled. Rows with neither an element nor a condition are
            // ignored.
            return !row.IsNewRow && !Equals(row.Cells[SearchColEnabled].Value, false)
                && (row.Cells[SearchColName].Value != null || row.Cells[SearchColType].Value != null);
        }

        // Отвечает ли химия сплава условию строки таблицы поиска; пустой C min - 0, пустой C max - 100
        private bool AlloyMeetsElementCondition(IXMLDOMNode alloy, DataGridViewRow row)
        {
            // The condition is the position of the cell's text in its item list, or -1 when no
            // condition is chosen.
            int cond = GetIndexFor_DataGridViewComboBoxCell((DataGridViewComboBoxCell)row.Cells[SearchColType]);
            // The element name from the row is inserted into the XPath between double quotes.
            IXMLDOMNode element = alloy.selectSingleNode("chemistry/element[name=\"" + row.Cells[SearchColName].Value + "\"]");
            // "Absent" passes only when the element is missing. Every other condition fails when
            // the element is missing.
            if (cond == SearchCondAbsent || element == null)
            {
                return (cond == SearchCondAbsent) && (element == null);
            }
            double low = ToConcentration(GetChildText(element, "min"), 0);
            double high = ToConcentration(GetChildText(element, "max"), 100);
            // Empty search bounds default to 0 and 100, so a range with an empty "to" runs up to
            // 100.
            double from = ToConcentration(row.Cells[SearchColFrom].Value, 0);
            double to = ToConcentration(row.Cells[SearchColTo].Value, 100);
            // Example alloy with min 0.3 and max 0.8. "Equal" with from 0.5 passes (0.3 ≤ 0.5 ≤
            // 0.8). "In range" 0.2–1.0 passes, but 0.4–1.0 fails. "Intersects" 0.7–2 passes. "Low
            // in range" 0.2–0.4 passes, while "high in range" 0.2–0.4 fails.
            switch (cond)
            {
                case SearchCondPresent:
                    return true;
                case SearchCondEqual:
                    return low <= from && from <= high;
                case SearchCondInRange:
                    return from <= low && high <= to;
                case SearchCondIntersects:
                    return low <= to && from <= high;
                case SearchCondLowInRange:
                    return from <= low && low <= to;
                case SearchCondHighInRange:
                    return from <= high && high <= to;
                default:
                    return false;
            }
        }

        private bool AlloyMeetsConditions(IXMLDOMNode alloy)
        {
            // Missing children read as empty strings, so "contains" conditions on absent fields
            // fail and "free from" conditions pass.
            string name = GetChildText(alloy, "name");
            string comment = GetChildText(alloy, "comment");
            // Every checked text condition must hold, and the first failing one rejects the alloy.
            // A comment that is blank after trimming counts as no comment.
            if ((checkBoxConditionNameContains.Checked && !TextContains(name, textBoxConditionNameContains.Text))
                || (checkBoxConditionNameFreeFrom.Checked && TextContains(name, textBoxConditionNameFreeFrom.Text))
                || (checkBoxConditionReplacerContains.Checked && !TextContains(GetChildText(alloy, "substitute"), textBoxConditionReplacerContains.Text))
                || (checkBoxConditionDocumentContains.Checked && !TextContains(GetChildText(alloy, "document"), textBoxConditionDocumentContains.Text))
                || (checkBoxConditionHasComment.Checked && comment.Trim().Length == 0)
                || (checkBoxConditionHasNoComment.Checked && comment.Trim().Length > 0)
                || (checkBoxConditionCommentContains.Checked && !TextContains(comment, textBoxConditionCommentContains.Text)))
            {
                return false;
            }

            // The source condition applies only while its box is checked and a source is chosen.
            if (checkBoxConditionSource.Checked && comboBoxConditionSource.SelectedIndex >= 0)
            {
                string id = Convert.ToString(GetSourceIdFromNumber(comboBoxConditionSource.SelectedIndex));
                bool has = alloy.selectSingleNode("sources/source_id[.=\"" + id + "\"]") != null;
                // With "not this", any link to the chosen source rejects the alloy. Otherwise the
                // alloy must have that link, and with "only" it may have no other links. For
                // example, an alloy linked to sources 2 and 5, searched for 2, passes plain, fails
                // "only" and fails "not this".
                if (checkBoxConditionSourceNotThis.Checked ? has
                    : (!has || (checkBoxConditionSourceOnly.Checked && alloy.selectNodes("sources/source_id").length > 1)))
                {
                    return false;
                }
            }

            // The element conditions are combined with AND: every enabled condition row must
            // match.
            foreach (DataGridViewRow row in dataGridSearchElements.Rows)
            {
                if (IsSearchCondition(row) && !AlloyMeetsElementCondition(alloy, row))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the search after validating every condition row, and stores the result set.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // EndEdit commits the cell being edited, so its value is both validated and used.
            dataGridSearchElements.EndEdit();
            bool ok = true;
            // Every row is checked even after an error, so every bad cell gets its mark. Any error
            // stops the search and keeps the previous results.
            for (int i = 0; i < dataGridSearchElements.Rows.Count; i++)
            {
                if (!dataGridSearchElements.Rows[i].IsNewRow)
                {
                    ok &= CheckSearchGridString(i);
                }
            }
            if (!ok)
            {
                return;
            }

            HashSet<IXMLDOMNode> found = new HashSet<IXMLDOMNode>();
            foreach (IXMLDOMNode alloy in ((CParserXML)m_pParserXML).root.selectNodes("/catalog/alloys_list//alloy"))
            {
                // Membership in the previous result set is what the "add" and "search in found"
                // options refer to.
                bool before = m_SearchFound.Contains(alloy);
                // Previous results {A,B} and current matches {B,C} give: add mode {A,B,C},
                // search-in-found {B}, neither option {B,C}. The two option handlers uncheck each
                // other, so only one of them can be on at a time.
                if ((checkBoxAddToFound.Checked && before)
                    || ((!checkBoxSearchInFound.Checked || before) && AlloyMeetsConditions(alloy)))
                {
                    found.Add(alloy);
                }
            }
            // The new set replaces the old one; it is never changed in place.
            m_SearchFound = found;
            m_nSearchResults = found.Count;
            checkBoxShowSearchResults.Text = "Показываются результаты поиска (" + Convert.ToString(m_nSearchResults) + "):";
            // Setting Checked to true when it is already true raises no CheckedChanged event, so
            // the handler is called directly to refilter. Otherwise, setting the box raises the
            // event, which refilters.
            if (checkBoxShowSearchResults.Checked)
            {
                checkBoxShowSearchResults_CheckedChanged(sender, e);
            }
            else
            {
                checkBoxShowSearchResults.Checked = true;
            }
        }

        /// <summary>
        /// Clears every search condition.
        /// </summary>
        private void buttonConditionsReset_Click(object sender, EventArgs e)
        {
            // Clearing each text box fires its TextChanged handler, which unchecks the matching
            // condition box. The comment handler also re-enables both comment-presence boxes.
            textBoxConditionNameContains.Text = String.Empty;
            textBoxConditionNameFreeFrom.Text = String.Empty;
            textBoxConditionReplacerContains.Text = String.Empty;
            textBoxConditionDocumentContains.Text = String.Empty;
            textBoxConditionCommentContains.Text = String.Empty;
            checkBoxConditionHasComment.Checked = false;
            checkBoxConditionHasNoComment.Checked = false;
            checkBoxConditionSourceOnly.Checked = false;
            checkBoxConditionSourceNotThis.Checked = false;
            // Галочку снять до сброса выбора: при пустом выборе её обработчик выбирает последний источник
            checkBoxConditionSource.Checked = false;
            comboBoxConditionSource.SelectedIndex = -1;
            checkBoxSearchInFound.Checked = false;
            checkBoxAddToFound.Checked = false;
            // All element condition rows are dropped; the add row comes back by itself.
            dataGridSearchElements.Rows.Clear();
        }

        /// <summary>
        /// Search rows exist only in the grid, so removing them touches no XML. Rows are collected
        /// first for the same reason as in the chemistry grid.
        /// </summary>
        private void buttonSearchRemoveElement_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dataGridSearchElements.SelectedRows)
            {
                if (!row.IsNewRow)
                {
                    rows.Add(row);
                }
            }
            foreach (DataGridViewRow row in rows)
            {
                dataGridSearchElements.Rows.Remove(row);
            }
        }

        // Проверить строку условий поиска и показать ошибки в её ячейках; true - ошибок нет
        private bool CheckSearchGridString(int row)
        {
            bool ok = true;
            // The loop covers the element, condition, from and to columns and skips the Enabled
            // column. It continues after an error so every bad cell gets marked.
            for (int col = SearchColName; col <= SearchColTo; col++)
            {
                ok &= dataGridSearchElements_My_CellErrorCheck(row, col);
            }
            return ok;
        }

        // По выбранному условию разрешить нужные поля "от" и "до", ненужные очистить
        private void dataGridSearchElements_My_UpdateOnCondChange(int row)
        {
            DataGridViewRow gridRow = dataGridSearchElements.Rows[row];
            int cond = GetIndexFor_DataGridViewComboBoxCell((DataGridViewComboBoxCell)gridRow.Cells[SearchColType]);
            // Picking the separator empties the cell. cond is still the separator index below, so
            // both bound columns are disabled.
            if (cond == SearchCondSeparator)
            {
                gridRow.Cells[SearchColType].Value = null;
            }
            for (int col = SearchColFrom; col <= SearchColTo; col++)
            {
                bool used = SearchCondUsesColumn(cond, col);
                gridRow.Cells[col].ReadOnly = !used;
                // Columns the condition does not read are greyed, made read-only, emptied and
                // cleared of error marks, so old numbers never count. For example, switching from
                // "in range" to "present" empties both bounds.
                gridRow.Cells[col].Style.BackColor = used ? Color.Empty : SystemColors.Control;
                if (!used)
                {
                    gridRow.Cells[col].Value = null;
                    gridRow.Cells[col].ErrorText = String.Empty;
                }
            }
        }

        // Ошибка в ячейке строки-условия: нет элемента, нет условия, "от"/"до" не число 0..100 или "до" меньше "от"
        private bool dataGridSearchElements_My_CellErrorCheck(int row, int col)
        {
            DataGridViewRow gridRow = dataGridSearchElements.Rows[row];
            int cond = GetIndexFor_DataGridViewComboBoxCell((DataGridViewComboBoxCell)gridRow.Cells[SearchColType]);
            string error = String.Empty;
            // Disabled or empty rows are not conditions. The error stays empty, which clears any
            // old mark on the cell.
            if (!IsSearchCondition(gridRow))
            {
            }
            else if (col == SearchColName && gridRow.Cells[col].Value == null)
            {
                error = "Выберите элемент";
            }
            else if (col == SearchColType && (cond < 0 || cond == SearchCondSeparator))
            {
                error = "Выберите условие поиска";
            }
            else if (SearchCondUsesColumn(cond, col))
            {
                // An empty or non-numeric bound becomes -1 and is reported, so every bound a
                // condition reads must be filled. For example, "Equal" with an empty "from" is
                // marked.
                double value = ToConcentration(gridRow.Cells[col].Value, -1);
                if (value < 0 || value > 100)
                {
                    error = "Введите концентрацию от 0 до 100";
                }
                else if (col == SearchColTo && value < ToConcentration(gridRow.Cells[SearchColFrom].Value, 0))
                {
                    error = "Верхняя граница меньше нижней";
                }
            }
            gridRow.Cells[col].ErrorText = error;
            return error.Length == 0;
        }
    }
}
