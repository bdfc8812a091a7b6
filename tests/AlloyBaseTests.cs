/*
 * Builds, for each test, a temp copy of the sample alloy file, a parser loaded from it, and a
 * control wired to that parser, a MiddleMan and an AlloyBaseServer over the same parser, shown in
 * a form of the control's size. Tests then reach private fields and handlers by name and compare
 * the tree, the fields and the XML. AlloyBaseTests cover loading, selection, adding, copying,
 * deleting, renaming, reordering, saving and the close prompt. Dispose closes the form and removes
 * the temp file.
 */
using System;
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
    // The alloy database control on a copy of examples/AtomHost/samples/alloys.xml, set up as
    // AtomHost's `alloybase` command does it, shown in a form.
    public abstract class AlloyBaseControlFixture : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file, so the sample is copied over it with overwrite
        /// set.
        /// </summary>
        protected readonly string file = Path.GetTempFileName();
        protected readonly CParserXML parser = new CParserXML();
        protected readonly MyUserControl control;
        protected readonly Form form = new Form();

        /// <summary>
        /// A sample that cannot be loaded fails the fixture here. The control's members are all set
        /// before it is added to the form and shown. DoEvents then processes the pending window
        /// messages before a test acts.
        /// </summary>
        protected AlloyBaseControlFixture()
        {
            File.Copy(SamplePath(), file, true);
            Assert.True(parser.Load(file));
            control = new MyUserControl();
            control.m_pMiddleMan = new MiddleMan();
            control.sExePath = AppDomain.CurrentDomain.BaseDirectory;
            control.m_pParserXML = parser;
            control.m_pAlloyBaseServer = new AlloyBaseServer(parser);
            form.ClientSize = control.Size;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Disposing the form also disposes the control it holds. The file is deleted after
            // that.
            form.Dispose();
            File.Delete(file);
        }

        /// <summary>
        /// CallerFilePath is filled in at compile time with this source file's path, so the sample
        /// is found under the source tree's examples folder, not beside the built test assembly.
        /// </summary>
        protected static string SamplePath([CallerFilePath] string source = "")
            => Path.Combine(Path.GetDirectoryName(source), "..", "examples", "AtomHost", "samples", "alloys.xml");

        /// <summary>
        /// Reads a private instance field of the control by name. A wrong name makes GetField
        /// return null, so GetValue throws; a wrong T gives an InvalidCastException.
        /// </summary>
        protected T Field<T>(string name)
            => (T)typeof(MyUserControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);

        protected TreeView Tree => Field<TreeView>("MainTree");

        // A button clicks only on the tab page shown, as for the user
        protected void Click(string button) => Field<Button>(button).PerformClick();
    }

    public class AlloyBaseTests : AlloyBaseControlFixture
    {
        /// <summary>
        /// Unlike the search tests' Call, this passes the arguments given, for handlers that need a
        /// real sender or event args.
        /// </summary>
        private void Call(string name, params object[] args)
            => typeof(MyUserControl).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);

        /// <summary>
        /// Unlike the search tests' Select, only the final node is selected, and it is returned to
        /// callers such as Rename and Drop.
        /// </summary>
        private TreeNode Select(string path)
        {
            TreeNodeCollection nodes = Tree.Nodes;
            TreeNode node = null;
            foreach (string name in path.Split('/'))
            {
                node = nodes.Cast<TreeNode>().Single(n => n.Text == name);
                nodes = node.Nodes;
            }
            Tree.SelectedNode = node;
            return node;
        }

        /// <summary>
        /// Only direct children, in tree order.
        /// </summary>
        private static string[] Names(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

        /// <summary>
        /// First match or null, which lets tests check that a node is gone.
        /// </summary>
        private XmlNode Xml(string xpath) => ((DOMNode)parser.root).Node.SelectSingleNode(xpath);

        /// <summary>
        /// Names of the folders and alloys directly under the given element, in document order, so
        /// reordering shows up here.
        /// </summary>
        private string[] XmlNames(string xpath)
            => ((DOMNode)parser.root).Node.SelectNodes(xpath + "/*[self::folder or self::alloy]/name").Cast<XmlNode>().Select(n => n.InnerText).ToArray();

        private void EnterEditMode()
        {
            // Edit mode makes the name box writable and turns on label editing in the tree.
            Click("buttonEditMode");
            Assert.False(Field<TextBox>("textBoxAlloyName").ReadOnly);
            Assert.True(Tree.LabelEdit);
        }

        [Fact]
        public void StartFillsTheTreeFromTheDatabase()
        {
            Assert.Equal(new[] { "Стали", "Алюминиевые сплавы", "М1" }, Names(Tree.Nodes));
            Assert.Equal(new[] { "Нержавеющие", "40Х", "Ст3сп" }, Names(Tree.Nodes[0].Nodes));
            Assert.Equal(new[] { "12Х18Н10Т", "08Х18Н10" }, Names(Tree.Nodes[0].Nodes[0].Nodes));
            // The title carries the alloy count, seven in the sample.
            Assert.Contains("/Сплавов:7/", control.Text);
            Assert.True(Field<Label>("labelInfoText").Visible);
        }

        [Fact]
        public void SelectingAnAlloyOrAFolderShowsItsFields()
        {
            Select("Стали/Нержавеющие/12Х18Н10Т");
            Assert.True(Field<Panel>("panelDescAlloy").Visible);
            Assert.Equal("08Х18Н10Т", Field<TextBox>("textBoxAlloyReplacer").Text);
            Assert.Equal("ГОСТ 5632-72", Field<TextBox>("textBoxAlloyDocument").Text);
            Assert.Equal("Аустенитная сталь,\r\nстабилизированная титаном", Field<TextBox>("textBoxAlloyComment").Text);
            Call("textBoxAlloyComment_Leave", null, EventArgs.Empty);   // leaving an unchanged field changes nothing
            Assert.DoesNotContain("внесены изменения", control.Text);
            Assert.Equal("Стали/Нержавеющие/12Х18Н10Т", Field<TextBox>("textBoxAlloyPath").Text);
            // The change date is shown as time first, then day.month.year.
            Assert.Equal("0:00:00 01.03.2010", Field<Label>("labelAlloyDateChanged").Text);
            DataGridView elements = Field<DataGridView>("dataGridElements");
            Assert.Equal(new object[] { "Ti", "0.4", "1", "Ti = 5C - 0.8" }, elements.Rows[3].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            Assert.Equal(new[] { "Марочник сталей и сплавов, 2003", "Справочник по цветным металлам" },
                Field<DataGridView>("dataGridViewSources").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            // The web browsers' Tag holds the HTML they were given, so it can be compared as a
            // string.
            Assert.Equal("<html><body>AISI 321<br>X6CrNiTi18-10</body></html>", Field<WebBrowser>("webBrowserDesignations").Tag);
            Assert.Contains("<li>Немагнитная</li>", (string)Field<WebBrowser>("webBrowserProperties").Tag);

            Select("Алюминиевые сплавы");
            Assert.False(Field<Panel>("panelDescAlloy").Visible);
            Assert.True(Field<Panel>("panelDescFolder").Visible);
            Assert.Equal("Деформируемые алюминиевые сплавы", Field<TextBox>("textBoxFolderComment").Text);
        }

        [Fact]
        public void AddFolderAddAlloyDuplicateAndDeleteChangeTheDatabase()
        {
            EnterEditMode();
            Select("Стали/40Х");
            // The new alloy is placed right after the selected 40Х, gets a date_added attribute
            // and raises the count to 8.
            Click("buttonAddAlloy");
            Assert.Equal(new[] { "Нержавеющие", "40Х", "Новый сплав", "Ст3сп" }, XmlNames("/catalog/alloys_list/folder[1]"));
            Assert.Equal("Новый сплав", Tree.SelectedNode.Text);
            Assert.NotNull(Xml("//alloy[name='Новый сплав']/@date_added"));
            Assert.Contains("/Сплавов:8/", control.Text);

            Select("Стали/40Х");
            // The copy goes right after its original, named with " (копия)", and keeps its
            // chemistry, e.g. C max 0.44.
            Click("buttonDuplicate");
            Assert.Equal(new[] { "Нержавеющие", "40Х", "40Х (копия)", "Новый сплав", "Ст3сп" }, Names(Tree.Nodes[0].Nodes));
            Assert.Equal("0.44", Xml("//alloy[name='40Х (копия)']/chemistry/element[name='C']/max").InnerText);

            Select("Алюминиевые сплавы");
            // With a folder selected, the new folder is appended after that folder's last child.
            Field<ToolStripMenuItem>("MainTreePopUpItem_CreateFolder").PerformClick();
            Assert.Equal(new[] { "Д16", "АМг6", "Новая папка" }, XmlNames("/catalog/alloys_list/folder[2]"));

            Select("Стали/Нержавеющие");
            // Deleting Нержавеющие removes its two alloys too: 7 + 1 new + 1 copy − 2 = 7.
            Click("buttonDelete");
            Assert.Null(Xml("//alloy[name='12Х18Н10Т']"));
            Assert.Equal(new[] { "40Х", "40Х (копия)", "Новый сплав", "Ст3сп" }, Names(Tree.Nodes[0].Nodes));
            Assert.Contains("/Сплавов:7/", control.Text);
            Assert.Contains("внесены изменения", control.Text);
        }

        [Fact]
        public void RenameStoresTheNewNameAndRefusesAnEmptyOne()
        {
            EnterEditMode();
            TreeNode node = Select("М1");
            // A blank name is refused, and both the node and the XML keep М1.
            Rename(node, "  ");
            Assert.Equal("М1", node.Text);
            Assert.Equal("М1", Xml("/catalog/alloys_list/alloy/name").InnerText);

            // A valid name reaches the XML, the name box and the path box.
            Rename(node, "М00");
            Assert.Equal("М00", Xml("/catalog/alloys_list/alloy/name").InnerText);
            Assert.Equal("М00", Field<TextBox>("textBoxAlloyName").Text);
            Assert.Equal("М00", Field<TextBox>("textBoxAlloyPath").Text);
        }

        // Types a label into the tree's edit box, as the user does after the pop-up menu's Rename.
        private void Rename(TreeNode node, string label)
        {
            // The menu item opens the tree's label editor, a TextBox child of the tree.
            // EndEdit(false) commits the label instead of cancelling it.
            Field<ToolStripMenuItem>("MainTreePopUpItem_Rename").PerformClick();
            Tree.Controls.OfType<TextBox>().Single().Text = label;
            node.EndEdit(false);
        }

        [Fact]
        public void MoveUpDownAndDragAndDropReorderTheDatabase()
        {
            EnterEditMode();
            Select("Стали/Ст3сп");
            // Move up swaps Ст3сп with 40Х. The second move down is needed to bring it back to the
            // end, where the button is then disabled.
            Click("buttonMoveUp");
            Assert.Equal(new[] { "Нержавеющие", "Ст3сп", "40Х" }, XmlNames("/catalog/alloys_list/folder[1]"));
            Click("buttonMoveDown");
            Click("buttonMoveDown");
            Assert.Equal(new[] { "Нержавеющие", "40Х", "Ст3сп" }, XmlNames("/catalog/alloys_list/folder[1]"));
            Assert.False(Field<Button>("buttonMoveDown").Enabled);

            TreeNode copper = Select("М1");
            // Dropped on the folder Алюминиевые сплавы, М1 becomes its last child and leaves the
            // root level.
            Drop(copper, Tree.Nodes[1]);
            Assert.Equal(new[] { "Д16", "АМг6", "М1" }, XmlNames("/catalog/alloys_list/folder[2]"));
            Assert.Equal(new[] { "Стали", "Алюминиевые сплавы" }, Names(Tree.Nodes));

            // A folder dropped into its own sub-folder stays where it is.
            Drop(Tree.Nodes[0], Tree.Nodes[0].Nodes[0]);
            Assert.Equal(new[] { "Стали", "Алюминиевые сплавы" }, XmlNames("/catalog/alloys_list"));
        }

        private void Drop(TreeNode node, TreeNode target)
        {
            // EnsureVisible makes the target's Bounds lie on screen. The point 2 pixels inside
            // them is turned into screen coordinates, which DragEventArgs carries, and the node
            // itself is the dragged data.
            target.EnsureVisible();
            var at = Tree.PointToScreen(new System.Drawing.Point(target.Bounds.X + 2, target.Bounds.Y + 2));
            var data = new DataObject(node);
            Call("MainTree_DragDrop", Tree, new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move));
        }

        [Fact]
        public void FieldEditsAreStoredOnLeaveWithTheChangeDateAndSaved()
        {
            EnterEditMode();
            Select("Алюминиевые сплавы/Д16");
            // Edits are stored only when the Leave handler runs, so each one is called here after
            // the text is set.
            Field<TextBox>("textBoxAlloyComment").Text = "Дюраль";
            Call("textBoxAlloyComment_Leave", null, EventArgs.Empty);
            Field<TextBox>("textBoxAlloyName").Text = "Д16Т";
            Call("textBoxAlloyName_Leave", null, EventArgs.Empty);

            XmlNode alloy = Xml("//alloy[name='Д16Т']");
            Assert.Equal("Дюраль", alloy["comment"].InnerText);
            // date_changed holds seconds since 1970, compared here with DateTime.Now and allowed
            // up to 60 seconds of lag.
            long changed = long.Parse(alloy.Attributes["date_changed"].Value);
            Assert.InRange((DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds - changed, 0, 60);
            Assert.Equal("Д16Т", Tree.SelectedNode.Text);
            Assert.Equal("Алюминиевые сплавы/Д16Т", Field<TextBox>("textBoxAlloyPath").Text);
            Assert.True(Field<Button>("buttonSave").Enabled);

            // Saving writes the temp file, read back here with a separate XmlDocument, and
            // disables Save until the next change.
            Click("buttonSave");
            var saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal("Дюраль", saved.SelectSingleNode("//alloy[name='Д16Т']/comment").InnerText);
            Assert.False(Field<Button>("buttonSave").Enabled);
        }

        [Theory]
        [InlineData(DialogResult.Cancel, 0, false)]
        [InlineData(DialogResult.No, 1, false)]
        [InlineData(DialogResult.Yes, 1, true)]
        public unsafe void CloseAsksAboutUnsavedChanges(DialogResult reply, int answer, bool saved)
        {
            // Event 49 writes its answer through the int pointer. With nothing changed it leaves
            // 1, which lets the close go ahead.
            int mayClose = 1;
            Assert.True(control.ATOM_Event(49, (IntPtr)(&mayClose)));
            Assert.Equal(1, mayClose);

            EnterEditMode();
            Select("М1");
            Click("buttonDelete");
            // The unsaved change makes ATOM_Event open a modal box and block. The timer's ticks
            // still run inside that box's message loop, find the one form that is not the test
            // form, and answer it by setting its DialogResult.
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    timer.Stop();
                    box.DialogResult = reply;
                }
            };
            timer.Start();
            control.ATOM_Event(49, (IntPtr)(&mayClose));
            timer.Dispose();

            // Cancel writes 0. No and Yes both write 1, but only Yes saves, removing М1 from the
            // file.
            Assert.Equal(answer, mayClose);
            Assert.Equal(!saved, File.ReadAllText(file).Contains("<name>М1</name>"));
        }
    }
}
