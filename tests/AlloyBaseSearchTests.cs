/*
 * Drives the alloy database control the way a user does and checks each step twice: in the tree
 * the user sees, and in the XML document held by the parser. It drives the chemistry grid, the
 * alloy and global source lists, the name mask and the search tab, reaching private fields and
 * handlers by name through the fixture's helpers. It also questions AlloyBaseServer directly about
 * single values, paths and item trees. xUnit builds a new instance for each test, so each one
 * starts from a fresh copy of the sample file and a newly shown control.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using AtomNET;
using MSXML2;
using NET_AlloyBase;
using Xunit;

namespace AtomSuite.Tests
{
    // Chemistry, sources, mask and search of the alloy database control, and its AlloyBaseServer, on a
    // copy of examples/AtomHost/samples/alloys.xml set up as AtomHost's `alloybase` command does it.
    public class AlloyBaseSearchTests : AlloyBaseControlFixture
    {
        /// <summary>
        /// Slash-separated tree path from a top-level folder down to an alloy. The server accepts
        /// it with or without a leading "/", and gives null when a folder on the way is left out.
        /// </summary>
        private const string Steel = "Стали/Нержавеющие/12Х18Н10Т";

        /// <summary>
        /// Calls a private handler with the (sender, EventArgs) pair that event handlers take, for
        /// handlers whose event the test cannot raise itself, such as a timer tick. A misspelled
        /// name makes GetMethod return null, and the call then throws.
        /// </summary>
        private void Call(string name) => typeof(MyUserControl).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(control, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Makes the named page the selected page of its TabControl, so that buttons on it respond
        /// to Click.
        /// </summary>
        private void ShowTab(string page)
        {
            TabPage tab = Field<TabPage>(page);
            ((TabControl)tab.Parent).SelectedTab = tab;
        }

        /// <summary>
        /// Follows the path one segment at a time from the roots and selects each node on the way,
        /// so the selection ends on the last segment. Single throws if a segment is missing or
        /// appears twice at its level.
        /// </summary>
        private void Select(string path)
        {
            TreeNodeCollection nodes = Tree.Nodes;
            foreach (string name in path.Split('/'))
            {
                Tree.SelectedNode = nodes.Cast<TreeNode>().Single(n => n.Text == name);
                nodes = Tree.SelectedNode.Nodes;
            }
        }

        // Alloys the tree shows, in tree order
        private string[] TreeAlloys()
        {
            // Walks the nodes depth-first, parent before children. A node counts as an alloy when
            // its string Tag starts with "alloy". Folders are walked but not listed, so the result
            // holds only the alloys the current mask or search leaves visible.
            var names = new List<string>();
            void Walk(TreeNodeCollection nodes)
            {
                foreach (TreeNode n in nodes)
                {
                    if (((string)n.Tag).StartsWith("alloy")) names.Add(n.Text);
                    Walk(n.Nodes);
                }
            }
            Walk(Tree.Nodes);
            return names.ToArray();
        }

        /// <summary>
        /// Runs the XPath on the XmlNode inside parser.root and returns the InnerText of each match
        /// in document order, or an empty array when nothing matches.
        /// </summary>
        private string[] Xml(string xpath)
            => ((DOMNode)parser.root).Node.SelectNodes(xpath).Cast<XmlNode>().Select(n => n.InnerText).ToArray();

        // Types text into a cell the way the user does and leaves it; false when validation refused it
        private static bool Edit(DataGridView grid, int row, int col, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[col];
            grid.BeginEdit(true);
            if (grid.EditingControl is ComboBox combo) combo.SelectedItem = text;
            else grid.EditingControl.Text = text;
            bool ok = grid.EndEdit();
            if (!ok) grid.CancelEdit();
            return ok;
        }

        /// <summary>
        /// 40Х starts with four element rows, so the added row is index 4. ",3" is stored as "0.3",
        /// a comma being taken as the decimal point. The untouched column 1 is stored as an empty
        /// string.
        /// </summary>
        [Fact]
        public void ChemistryGridAddEditRemoveIsStoredInTheAlloy()
        {
            Click("buttonEditMode");
            Select("Стали/40Х");
            DataGridView grid = Field<DataGridView>("dataGridElements");
            Click("buttonAddElement");
            Assert.Equal(5, grid.Rows.Count);
            Assert.True(Edit(grid, 4, 0, "Ni"));
            Assert.True(Edit(grid, 4, 2, ",3"));
            Assert.True(Edit(grid, 4, 3, "остаточный"));
            Assert.Equal(new[] { "Ni", "", "0.3", "остаточный" }, Xml("//alloy[name='40Х']/chemistry/element[5]/*"));
            Assert.Contains("(внесены изменения)", control.Text);

            // Removing the second row leaves the other four elements in their order, with the new
            // Ni last.
            grid.ClearSelection();
            grid.Rows[1].Selected = true;
            Click("buttonRemoveElement");
            Assert.Equal(new[] { "C", "Mn", "Si", "Ni" }, Xml("//alloy[name='40Х']/chemistry/element/name"));
        }

        [Fact]
        public void ChemistryGridRefusesBadValues()
        {
            // Each refused edit is cancelled by Edit, so the element keeps C, 0.36, 0.44 and an
            // empty fourth value, and the title gets no change mark.
            Click("buttonEditMode");
            Select("Стали/40Х");
            DataGridView grid = Field<DataGridView>("dataGridElements");
            Assert.False(Edit(grid, 0, 0, "Cr"));      // Cr is in the table already
            Assert.False(Edit(grid, 0, 1, "abc"));
            Assert.False(Edit(grid, 0, 1, "101"));
            Assert.False(Edit(grid, 0, 1, "0.5"));     // above C max 0.44
            Assert.False(Edit(grid, 0, 2, "0.3"));     // below C min 0.36
            Assert.NotEmpty(grid.Rows[0].ErrorText);
            Assert.Equal(new[] { "C", "0.36", "0.44", "" }, Xml("//alloy[name='40Х']/chemistry/element[1]/*"));
            Assert.DoesNotContain("(внесены изменения)", control.Text);
        }

        [Fact]
        public void SourcesOfAnAlloyAreAddedAndDeleted()
        {
            // Source link item 0 is added twice, but Д16 ends with its existing id "3" and one new
            // id "1". The grid's second row shows the text that id 1 stands for.
            Click("buttonEditMode");
            Select("Алюминиевые сплавы/Д16");
            ShowTab("tabPageSources");
            Field<ComboBox>("comboBoxSourceLink").SelectedIndex = 0;
            Click("buttonSourceAdd");
            Click("buttonSourceAdd");
            Assert.Equal(new[] { "3", "1" }, Xml("//alloy[name='Д16']/sources/source_id"));
            DataGridView sources = Field<DataGridView>("dataGridViewSources");
            Assert.Equal("Марочник сталей и сплавов, 2003", sources.Rows[1].Cells[0].Value);

            // Deleting the selected first row removes id 3 from both the XML and the grid.
            sources.ClearSelection();
            sources.Rows[0].Selected = true;
            Click("buttonSourceDelete");
            Assert.Equal(new[] { "1" }, Xml("//alloy[name='Д16']/sources/source_id"));
            Assert.Equal(1, sources.Rows.Count);
        }

        [Fact]
        public void GlobalSourceListCreatesRenamesAndDeletesSources()
        {
            // The sample holds three sources with ids 1 to 3, so the new one gets id 4. Its blank
            // name is refused, and the name typed next reaches the search tab's source combo at
            // index 3.
            Click("buttonEditMode");
            ShowTab("tabPageAllSources");
            DataGridView list = Field<DataGridView>("dataGridViewSourceList");
            Assert.Equal(3, list.Rows.Count);
            Click("buttonCreateNewSource");
            Assert.Equal(new[] { "1", "2", "3", "4" }, Xml("/catalog/source_list/source/id"));
            Assert.False(Edit(list, 3, 0, "  "));
            Assert.True(Edit(list, 3, 0, "Новый справочник"));
            Assert.Equal("Новый справочник", Xml("/catalog/source_list/source[id=4]/text").Single());
            Assert.Equal("Новый справочник", Field<ComboBox>("comboBoxConditionSource").Items[3]);

            // Deleting source 1 also removes every source_id that points to it, and drops it from
            // the link combo, leaving sources 2, 3 and 4.
            list.ClearSelection();
            list.Rows[0].Selected = true;
            Click("buttonDeleteSource");
            Assert.Equal(new[] { "2", "3", "4" }, Xml("/catalog/source_list/source/id"));
            Assert.Empty(Xml("//source_id[.='1']"));
            Assert.Equal(new[] { "ГОСТ 380-2005, ГОСТ 4543-71", "Справочник по цветным металлам", "Новый справочник" },
                Field<ComboBox>("comboBoxSourceLink").Items.Cast<string>());
        }

        [Fact]
        public void QuickMaskFiltersTheTreeByName()
        {
            Field<TextBox>("textBoxMask").Text = "х18н";
            Assert.True(Field<CheckBox>("checkBoxUseMask").Checked);
            Call("timerMaskApply_Tick");
            Assert.Equal(new[] { "12Х18Н10Т", "08Х18Н10" }, TreeAlloys());
            Assert.Equal("2", Field<Label>("labelMaskResultsCount").Text);

            // "?" stands for one character and "*" for any run. The whole name must match, so
            // 08Х18Н10, which starts with 0 and ends with 0, drops out.
            Field<TextBox>("textBoxMask").Text = "1?Х*Т";
            Call("timerMaskApply_Tick");
            Assert.Equal(new[] { "12Х18Н10Т" }, TreeAlloys());

            // Unchecking the box through its click handler brings back all seven alloys.
            Field<CheckBox>("checkBoxUseMask").Checked = false;
            Call("checkBoxUseMask_Click");
            Assert.Equal(7, TreeAlloys().Length);
        }

        /// <summary>
        /// Grid columns are 0 on/off, 1 element, 2 condition, 3 from and 4 to. Null from and to
        /// leave those cells empty. Returns the new row's index so callers can inspect its cells.
        /// </summary>
        private int AddCondition(string element, string condition, string from = null, string to = null)
        {
            ShowTab("tabPageSearch");
            DataGridView grid = Field<DataGridView>("dataGridSearchElements");
            int row = grid.Rows.Add();
            grid.CurrentCell = null;                   // no open editor to write its value back over these
            grid.Rows[row].Cells[0].Value = true;
            grid.Rows[row].Cells[1].Value = element;
            grid.Rows[row].Cells[2].Value = condition;
            grid.Rows[row].Cells[3].Value = from;
            grid.Rows[row].Cells[4].Value = to;
            return row;
        }

        /// <summary>
        /// found lists the expected alloys in tree order, space-separated. "0,3" is accepted like
        /// "0.3". The results checkbox shows the count in parentheses, e.g. "(4)" for the Mn row.
        /// </summary>
        [Theory]
        [InlineData("Cr", "концентрация равна", "18", null, "12Х18Н10Т 08Х18Н10")]
        [InlineData("Ti", "присутствует", null, null, "12Х18Н10Т АМг6")]
        [InlineData("Ni", "отсутствует", null, null, "40Х Ст3сп Д16 АМг6 М1")]
        [InlineData("Mn", "в диапазоне", "0,3", "0.9", "40Х Ст3сп Д16 АМг6")]
        [InlineData("C", "пересекается с диапазоном", "0.1", "0.2", "12Х18Н10Т Ст3сп")]
        [InlineData("Cr", "нижний предел в диапазоне", "15", "18", "12Х18Н10Т 08Х18Н10")]
        [InlineData("C", "верхний предел в диапазоне", "0.1", "0.5", "12Х18Н10Т 40Х Ст3сп")]
        public void SearchByElementConditionShowsTheMatchingAlloys(string element, string condition, string from, string to, string found)
        {
            AddCondition(element, condition, from, to);
            Click("buttonSearch");
            Assert.Equal(found.Split(' '), TreeAlloys());
            Assert.Contains("(" + found.Split(' ').Length + ")", Field<CheckBox>("checkBoxShowSearchResults").Text);
        }

        [Fact]
        public void TextSourceConditionsAndSearchInOrAddToFound()
        {
            // Choosing a source checks its condition box by itself. "Search in found" stays
            // disabled until a search has produced results.
            ShowTab("tabPageSearch");
            Field<TextBox>("textBoxConditionNameContains").Text = "х18";
            Field<ComboBox>("comboBoxConditionSource").SelectedIndex = 0;
            Assert.True(Field<CheckBox>("checkBoxConditionSource").Checked);
            Assert.False(Field<CheckBox>("checkBoxSearchInFound").Enabled);
            // "not this source" stands beside "only this source", under the condition fields
            CheckBox only = Field<CheckBox>("checkBoxConditionSourceOnly"), notThis = Field<CheckBox>("checkBoxConditionSourceNotThis");
            Assert.Equal(only.Top, notThis.Top);
            Assert.Equal(Field<TextBox>("textBoxConditionNameContains").Left, notThis.Left);
            // Name contains "х18" and the chosen source gives two alloys. Adding "only this
            // source" narrows them to 08Х18Н10.
            Click("buttonSearch");
            Assert.Equal(new[] { "12Х18Н10Т", "08Х18Н10" }, TreeAlloys());
            Assert.True(Field<CheckBox>("checkBoxSearchInFound").Enabled);
            Field<CheckBox>("checkBoxConditionSourceOnly").Checked = true;
            Click("buttonSearch");
            Assert.Equal(new[] { "08Х18Н10" }, TreeAlloys());

            // After a reset, "has no comment" with "add to found" joins its hits to the previous
            // result. That leaves 08Х18Н10 and АМг6 in tree order.
            Click("buttonConditionsReset");
            Assert.False(Field<CheckBox>("checkBoxConditionSource").Checked);
            Assert.False(Field<CheckBox>("checkBoxConditionNameContains").Checked);
            Field<CheckBox>("checkBoxConditionHasNoComment").Checked = true;
            Field<CheckBox>("checkBoxAddToFound").Checked = true;
            Click("buttonSearch");
            Assert.Equal(new[] { "08Х18Н10", "АМг6" }, TreeAlloys());

            Click("buttonConditionsReset");
            // The document search ignores case, and "search in found" limits it to the two alloys
            // already found.
            Field<TextBox>("textBoxConditionDocumentContains").Text = "гост 4784";
            Field<CheckBox>("checkBoxSearchInFound").Checked = true;
            Click("buttonSearch");
            Assert.Equal(new[] { "АМг6" }, TreeAlloys());

            // Turning the results off shows the full tree and the mask panel again, and disables
            // "search in found" once more.
            Field<CheckBox>("checkBoxShowSearchResults").Checked = false;
            Assert.Equal(7, TreeAlloys().Length);
            Assert.True(Field<Panel>("panelMask").Visible);
            Assert.False(Field<CheckBox>("checkBoxSearchInFound").Enabled);
        }

        [Fact]
        public void SearchGridRowsAreCheckedBeforeSearching()
        {
            DataGridView grid = Field<DataGridView>("dataGridSearchElements");
            // From 0.5 above to 0.1 marks the to cell with an error, and the search is not run, so
            // the results checkbox stays off.
            DataGridViewRow row = grid.Rows[AddCondition("C", "в диапазоне", "0.5", "0.1")];
            Click("buttonSearch");
            Assert.NotEmpty(row.Cells[4].ErrorText);
            Assert.False(Field<CheckBox>("checkBoxShowSearchResults").Checked);

            // A condition that takes no range makes the from cell read-only and clears the to
            // value. A separator line picked as a condition is turned back to null and flagged.
            row.Cells[2].Value = "присутствует";
            Assert.True(row.Cells[3].ReadOnly);
            Assert.Null(row.Cells[4].Value);
            row.Cells[2].Value = "----------------------------------";
            Assert.Null(row.Cells[2].Value);
            Assert.NotEmpty(row.Cells[2].ErrorText);

            // A search with no active rows runs and shows all seven alloys as its result.
            row.Cells[0].Value = false;       // a switched-off row is no condition
            Assert.Empty(row.Cells[2].ErrorText);
            Click("buttonSearch");
            Assert.Equal(7, TreeAlloys().Length);
            Assert.True(Field<CheckBox>("checkBoxShowSearchResults").Checked);

            // Only the selected row is removed, so the grid shrinks by one and no row still holds
            // C.
            int count = grid.Rows.Count;
            grid.ClearSelection();
            row.Selected = true;
            Click("buttonSearchRemoveElement");
            Assert.Equal(count - 1, grid.Rows.Count);
            Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => "C".Equals(r.Cells[1].Value));
        }

        [Fact]
        public void ServerAnswersForAnAlloyAndAnElement()
        {
            // The third argument picks the element's value: 0 and 1 give the two limits (17 and 19
            // for Cr), and 2 gives the text value. 3 throws, and an empty value, a missing element
            // or a wrong path each give null.
            IAlloyBase_DotNet server = new AlloyBaseServer(parser);
            Assert.Equal("17", server.GetParameterAsString(Steel, "Cr", 0));
            Assert.Equal(19.0, server.GetParameterAsDouble("/" + Steel, "Cr", 1));
            Assert.Equal("Ti = 5C - 0.8", server.GetParameterAsString(Steel, "Ti", 2));
            Assert.Null(server.GetParameterAsString(Steel, "C", 0));
            Assert.Null(server.GetParameterAsString(Steel, "W", 0));
            Assert.Null(server.GetParameterAsString("Стали/12Х18Н10Т", "Cr", 0));
            Assert.Throws<Exception>(() => server.GetParameterAsString(Steel, "Cr", 3));
            // GetOrigItem with the alloy's full XPath returns the same node object that
            // GetAlloyNode finds by name.
            Assert.Equal("ГОСТ 5632-72", server.GetAlloyNode(Steel).selectSingleNode("document").text);
            Assert.Same(server.GetAlloyNode("М1"), server.GetOrigItem("/catalog/alloys_list/alloy[name='М1']"));
            Assert.Equal(7, server.GetDataBase().selectNodes("//alloy").length);
        }

        [Fact]
        public void ServerReadsTheDatabaseNumbersUnderARussianLocale()
        {
            // ru-RU uses a comma as its decimal separator, yet the server must still read 0.12
            // from the file. The culture is put back in finally so later tests on this thread are
            // unaffected.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
            try
            {
                IAlloyBase_DotNet server = new AlloyBaseServer(parser);
                Assert.Equal(0.12, server.GetParameterAsDouble(Steel, "C", 1));
                Assert.Equal(17, server.GetParameterAsInt(Steel, "Cr", 0));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ServerTurnsPathsIntoXPaths()
        {
            // Each segment but the last becomes a folder step and the last an alloy step under
            // /catalog/alloys_list, with the names in double quotes. An empty segment or an empty
            // path throws.
            var server = new AlloyBaseServer(parser);
            Assert.Equal("/catalog/alloys_list/folder[name=\"a\"]/folder[name=\"b\"]/alloy[name=\"c\"]", server.GetXPathFromPath("/a/b/c"));
            Assert.Throws<Exception>(() => server.GetXPathFromPath("a//c"));
            Assert.Throws<Exception>(() => server.GetXPathFromPath(""));
        }

        [Fact]
        public void ServerItemsTreeFollowsPathMaskRecursionAndType()
        {
            IAlloyBase_DotNet server = new AlloyBaseServer(parser);
            // Joins the text of every node the XPath selects in the returned document, separated
            // by spaces.
            string Names(IXMLDOMDocument doc, string xpath)
                => string.Join(" ", doc.selectNodes(xpath).Cast<IXMLDOMNode>().Select(n => n.text));

            // Without recursion, only the alloys directly under Стали come back. With "*" and
            // recursion, the sub-folder and its alloys come too, four alloys in all. Masks ignore
            // case, so "н*" keeps Нержавеющие and "*10т" keeps only 12Х18Н10Т from the root "".
            Assert.Equal("40Х Ст3сп", Names(server.GetItemsTree("Стали", null, false, 1), "/alloys_list/alloy/name"));
            IXMLDOMDocument all = server.GetItemsTree("Стали", "*", true, 1);
            Assert.Equal("12Х18Н10Т 08Х18Н10", Names(all, "/alloys_list/folder[name='Нержавеющие']/alloy/name"));
            Assert.Equal(4, all.selectNodes("//alloy").length);
            Assert.Equal("Нержавеющие", Names(server.GetItemsTree("/Стали", "н*", true, 2), "//folder/name"));
            Assert.Equal("12Х18Н10Т", Names(server.GetItemsTree("", "*10т", true, 3), "//alloy/name"));
            Assert.Equal(7, server.GetDataBase().selectNodes("//alloy").length);   // copies, the base is unchanged
            // An unknown folder throws. The item trees are separate documents, so the base still
            // counts seven alloys.
            Assert.Throws<Exception>(() => server.GetItemsTree("Нет", "*", true, 3));
        }
    }
}
