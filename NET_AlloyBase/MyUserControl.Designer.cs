using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NET_AlloyBase
{
    public partial class MyUserControl : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyUserControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panelMaskAndSearch = new System.Windows.Forms.Panel();
            this.panelMask = new System.Windows.Forms.Panel();
            this.labelMaskResultsCount = new System.Windows.Forms.Label();
            this.textBoxMask = new System.Windows.Forms.TextBox();
            this.checkBoxUseMask = new System.Windows.Forms.CheckBox();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.checkBoxShowSearchResults = new System.Windows.Forms.CheckBox();
            this.panelWithButtons = new System.Windows.Forms.Panel();
            this.buttonDuplicate = new System.Windows.Forms.Button();
            this.PanelImageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.buttonAddAlloy = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAddFolder = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonEditMode = new System.Windows.Forms.Button();
            this.panelTree = new System.Windows.Forms.Panel();
            this.labelNothingFound = new System.Windows.Forms.Label();
            this.MainTree = new System.Windows.Forms.TreeView();
            this.TreeImageList = new System.Windows.Forms.ImageList(this.components);
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageProperties = new System.Windows.Forms.TabPage();
            this.panelProperties = new System.Windows.Forms.Panel();
            this.tableLayoutPanelProperties = new System.Windows.Forms.TableLayoutPanel();
            this.panelDesc = new System.Windows.Forms.Panel();
            this.panelDescAlloy = new System.Windows.Forms.Panel();
            this.tableLayoutPanelAlloy = new System.Windows.Forms.TableLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxAlloyComment = new System.Windows.Forms.TextBox();
            this.textBoxAlloyName = new System.Windows.Forms.TextBox();
            this.panelDescFolder = new System.Windows.Forms.Panel();
            this.tableLayoutPanelFolder = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxFolderComment = new System.Windows.Forms.TextBox();
            this.textBoxFolderName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panelDetails = new System.Windows.Forms.Panel();
            this.panelDetailsFolder = new System.Windows.Forms.Panel();
            this.tableLayoutPanelDetailsFolder = new System.Windows.Forms.TableLayoutPanel();
            this.label24 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.labelFolderDateAdded = new System.Windows.Forms.Label();
            this.labelFolderDateChanged = new System.Windows.Forms.Label();
            this.linkLabelDetails = new System.Windows.Forms.LinkLabel();
            this.panelDetailsAlloy = new System.Windows.Forms.Panel();
            this.tableLayoutPanelDetailsAlloy = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxAlloyPath = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxAlloyDocument = new System.Windows.Forms.TextBox();
            this.labelAlloyDateChanged = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.labelAlloyDateAdded = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.textBoxAlloyReplacer = new System.Windows.Forms.TextBox();
            this.tabControlProperties = new System.Windows.Forms.TabControl();
            this.tabPageChemical = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelChemistry = new System.Windows.Forms.TableLayoutPanel();
            this.panelElementsManipulation = new System.Windows.Forms.Panel();
            this.checkBoxShowAutoAddLine = new System.Windows.Forms.CheckBox();
            this.buttonAddElement = new System.Windows.Forms.Button();
            this.buttonRemoveElement = new System.Windows.Forms.Button();
            this.dataGridElements = new System.Windows.Forms.DataGridView();
            this.ColumnElem = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageOther = new System.Windows.Forms.TabPage();
            this.webBrowserProperties = new System.Windows.Forms.WebBrowser();
            this.tabPageDesignations = new System.Windows.Forms.TabPage();
            this.webBrowserDesignations = new System.Windows.Forms.WebBrowser();
            this.tabPageSources = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelSources = new System.Windows.Forms.TableLayoutPanel();
            this.panelSourcesManipulation = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxSourceLink = new System.Windows.Forms.ComboBox();
            this.buttonSourceDelete = new System.Windows.Forms.Button();
            this.buttonSourceAdd = new System.Windows.Forms.Button();
            this.dataGridViewSources = new System.Windows.Forms.DataGridView();
            this.ColumnSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelInfoLabel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelInfoText = new System.Windows.Forms.Label();
            this.tabPageSearch = new System.Windows.Forms.TabPage();
            this.tableLayoutSearch = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxConditionSourceNotThis = new System.Windows.Forms.CheckBox();
            this.checkBoxConditionNameContains = new System.Windows.Forms.CheckBox();
            this.checkBoxConditionNameFreeFrom = new System.Windows.Forms.CheckBox();
            this.textBoxConditionNameContains = new System.Windows.Forms.TextBox();
            this.checkBoxConditionHasComment = new System.Windows.Forms.CheckBox();
            this.textBoxConditionNameFreeFrom = new System.Windows.Forms.TextBox();
            this.checkBoxConditionSource = new System.Windows.Forms.CheckBox();
            this.checkBoxConditionHasNoComment = new System.Windows.Forms.CheckBox();
            this.comboBoxConditionSource = new System.Windows.Forms.ComboBox();
            this.checkBoxConditionCommentContains = new System.Windows.Forms.CheckBox();
            this.textBoxConditionCommentContains = new System.Windows.Forms.TextBox();
            this.checkBoxConditionSourceOnly = new System.Windows.Forms.CheckBox();
            this.checkBoxConditionDocumentContains = new System.Windows.Forms.CheckBox();
            this.textBoxConditionDocumentContains = new System.Windows.Forms.TextBox();
            this.textBoxConditionReplacerContains = new System.Windows.Forms.TextBox();
            this.checkBoxConditionReplacerContains = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelSearch_Chemy = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelSearchElem = new System.Windows.Forms.TableLayoutPanel();
            this.panelSearchElementsManipulation = new System.Windows.Forms.Panel();
            this.buttonSearchRemoveElement = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.dataGridSearchElements = new System.Windows.Forms.DataGridView();
            this.ColumnSearchEnabledCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnSearchElem = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxSearch = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxSearchInFound = new System.Windows.Forms.CheckBox();
            this.checkBoxAddToFound = new System.Windows.Forms.CheckBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonConditionsReset = new System.Windows.Forms.Button();
            this.tabPageMarking = new System.Windows.Forms.TabPage();
            this.webBrowserMarking = new System.Windows.Forms.WebBrowser();
            this.tabPageAllSources = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelSourceListManipulation = new System.Windows.Forms.Panel();
            this.buttonCreateNewSource = new System.Windows.Forms.Button();
            this.buttonDeleteSource = new System.Windows.Forms.Button();
            this.dataGridViewSourceList = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TabsImageList = new System.Windows.Forms.ImageList(this.components);
            this.MainTreePopUp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MainTreePopUpItem_CreateAlloy = new System.Windows.Forms.ToolStripMenuItem();
            this.MainTreePopUpItem_Duplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.MainTreePopUpItem_CreateFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.MainTreePopUpItem_Rename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MainTreePopUpItem_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.MainTreePopUpItem_Cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.ButtonsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timerMaskApply = new System.Windows.Forms.Timer(this.components);
            this.NodesToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.MainLayoutPanel.SuspendLayout();
            this.panelMaskAndSearch.SuspendLayout();
            this.panelMask.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.panelWithButtons.SuspendLayout();
            this.panelTree.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageProperties.SuspendLayout();
            this.panelProperties.SuspendLayout();
            this.tableLayoutPanelProperties.SuspendLayout();
            this.panelDesc.SuspendLayout();
            this.panelDescAlloy.SuspendLayout();
            this.tableLayoutPanelAlloy.SuspendLayout();
            this.panelDescFolder.SuspendLayout();
            this.tableLayoutPanelFolder.SuspendLayout();
            this.panelDetails.SuspendLayout();
            this.panelDetailsFolder.SuspendLayout();
            this.tableLayoutPanelDetailsFolder.SuspendLayout();
            this.panelDetailsAlloy.SuspendLayout();
            this.tableLayoutPanelDetailsAlloy.SuspendLayout();
            this.tabControlProperties.SuspendLayout();
            this.tabPageChemical.SuspendLayout();
            this.tableLayoutPanelChemistry.SuspendLayout();
            this.panelElementsManipulation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridElements)).BeginInit();
            this.tabPageOther.SuspendLayout();
            this.tabPageDesignations.SuspendLayout();
            this.tabPageSources.SuspendLayout();
            this.tableLayoutPanelSources.SuspendLayout();
            this.panelSourcesManipulation.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSources)).BeginInit();
            this.panelInfoLabel.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tabPageSearch.SuspendLayout();
            this.tableLayoutSearch.SuspendLayout();
            this.tableLayoutPanelSearch_Chemy.SuspendLayout();
            this.tableLayoutPanelSearchElem.SuspendLayout();
            this.panelSearchElementsManipulation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSearchElements)).BeginInit();
            this.groupBoxSearch.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tabPageMarking.SuspendLayout();
            this.tabPageAllSources.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelSourceListManipulation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSourceList)).BeginInit();
            this.MainTreePopUp.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainLayoutPanel
            // 
            this.MainLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainLayoutPanel.ColumnCount = 3;
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 370F));
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayoutPanel.Controls.Add(this.panelMaskAndSearch, 0, 1);
            this.MainLayoutPanel.Controls.Add(this.panelWithButtons, 0, 0);
            this.MainLayoutPanel.Controls.Add(this.panelTree, 0, 2);
            this.MainLayoutPanel.Controls.Add(this.tabControlMain, 2, 0);
            this.MainLayoutPanel.Location = new System.Drawing.Point(3, 4);
            this.MainLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MainLayoutPanel.Name = "MainLayoutPanel";
            this.MainLayoutPanel.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.MainLayoutPanel.RowCount = 3;
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayoutPanel.Size = new System.Drawing.Size(1000, 724);
            this.MainLayoutPanel.TabIndex = 0;
            // 
            // panelMaskAndSearch
            // 
            this.panelMaskAndSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMaskAndSearch.Controls.Add(this.panelMask);
            this.panelMaskAndSearch.Controls.Add(this.panelSearch);
            this.panelMaskAndSearch.Location = new System.Drawing.Point(2, 44);
            this.panelMaskAndSearch.Margin = new System.Windows.Forms.Padding(0);
            this.panelMaskAndSearch.Name = "panelMaskAndSearch";
            this.panelMaskAndSearch.Size = new System.Drawing.Size(370, 39);
            this.panelMaskAndSearch.TabIndex = 10;
            // 
            // panelMask
            // 
            this.panelMask.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMask.Controls.Add(this.labelMaskResultsCount);
            this.panelMask.Controls.Add(this.textBoxMask);
            this.panelMask.Controls.Add(this.checkBoxUseMask);
            this.panelMask.Location = new System.Drawing.Point(0, 0);
            this.panelMask.Margin = new System.Windows.Forms.Padding(0);
            this.panelMask.Name = "panelMask";
            this.panelMask.Size = new System.Drawing.Size(370, 39);
            this.panelMask.TabIndex = 9;
            // 
            // labelMaskResultsCount
            // 
            this.labelMaskResultsCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMaskResultsCount.Location = new System.Drawing.Point(316, 12);
            this.labelMaskResultsCount.Name = "labelMaskResultsCount";
            this.labelMaskResultsCount.Size = new System.Drawing.Size(54, 16);
            this.labelMaskResultsCount.TabIndex = 10;
            this.labelMaskResultsCount.Text = "Кол-во";
            this.labelMaskResultsCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelMaskResultsCount.Visible = false;
            // 
            // textBoxMask
            // 
            this.textBoxMask.Anchor = (System.Windows.Forms.AnchorStyles.Right);
            this.textBoxMask.Location = new System.Drawing.Point(137, 9);
            this.textBoxMask.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxMask.Name = "textBoxMask";
            this.textBoxMask.Size = new System.Drawing.Size(170, 22);
            this.textBoxMask.TabIndex = 9;
            this.textBoxMask.TextChanged += new System.EventHandler(this.textBoxMask_TextChanged);
            // 
            // checkBoxUseMask
            // 
            this.checkBoxUseMask.Anchor = (System.Windows.Forms.AnchorStyles.Left);
            this.checkBoxUseMask.AutoSize = true;
            this.checkBoxUseMask.Location = new System.Drawing.Point(3, 10);
            this.checkBoxUseMask.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxUseMask.Name = "checkBoxUseMask";
            this.checkBoxUseMask.Size = new System.Drawing.Size(128, 20);
            this.checkBoxUseMask.TabIndex = 8;
            this.checkBoxUseMask.Text = "Быстрый поиск:";
            this.checkBoxUseMask.UseVisualStyleBackColor = true;
            this.checkBoxUseMask.Click += new System.EventHandler(this.checkBoxUseMask_Click);
            // 
            // panelSearch
            // 
            this.panelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSearch.Controls.Add(this.checkBoxShowSearchResults);
            this.panelSearch.Location = new System.Drawing.Point(0, 0);
            this.panelSearch.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(370, 39);
            this.panelSearch.TabIndex = 10;
            this.panelSearch.Visible = false;
            // 
            // checkBoxShowSearchResults
            // 
            this.checkBoxShowSearchResults.Anchor = (System.Windows.Forms.AnchorStyles.Left);
            this.checkBoxShowSearchResults.AutoSize = true;
            this.checkBoxShowSearchResults.Location = new System.Drawing.Point(3, 11);
            this.checkBoxShowSearchResults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxShowSearchResults.Name = "checkBoxShowSearchResults";
            this.checkBoxShowSearchResults.Size = new System.Drawing.Size(318, 20);
            this.checkBoxShowSearchResults.TabIndex = 8;
            this.checkBoxShowSearchResults.Text = "Показываются результаты поиска (КОЛ-ВО):";
            this.checkBoxShowSearchResults.UseVisualStyleBackColor = true;
            this.checkBoxShowSearchResults.CheckedChanged += new System.EventHandler(this.checkBoxShowSearchResults_CheckedChanged);
            // 
            // panelWithButtons
            // 
            this.panelWithButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWithButtons.Controls.Add(this.buttonDuplicate);
            this.panelWithButtons.Controls.Add(this.buttonMoveDown);
            this.panelWithButtons.Controls.Add(this.buttonMoveUp);
            this.panelWithButtons.Controls.Add(this.buttonAddAlloy);
            this.panelWithButtons.Controls.Add(this.buttonDelete);
            this.panelWithButtons.Controls.Add(this.buttonAddFolder);
            this.panelWithButtons.Controls.Add(this.buttonSave);
            this.panelWithButtons.Controls.Add(this.buttonEditMode);
            this.panelWithButtons.Location = new System.Drawing.Point(2, 0);
            this.panelWithButtons.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithButtons.Name = "panelWithButtons";
            this.panelWithButtons.Size = new System.Drawing.Size(370, 44);
            this.panelWithButtons.TabIndex = 6;
            // 
            // buttonDuplicate
            // 
            this.buttonDuplicate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDuplicate.ImageKey = "dublicate.ico";
            this.buttonDuplicate.ImageList = this.PanelImageList;
            this.buttonDuplicate.Location = new System.Drawing.Point(186, 76);
            this.buttonDuplicate.Margin = new System.Windows.Forms.Padding(2, 2, 3, 2);
            this.buttonDuplicate.Name = "buttonDuplicate";
            this.buttonDuplicate.Size = new System.Drawing.Size(179, 28);
            this.buttonDuplicate.TabIndex = 7;
            this.buttonDuplicate.Text = "Дубликат сплава";
            this.buttonDuplicate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonDuplicate, "Создать дубликат сплава.\r\nСоздает сплав, точную копию выделенного сплава, в том ж" +
                    "е каталоге что и выделенный сплав.");
            this.buttonDuplicate.UseVisualStyleBackColor = true;
            this.buttonDuplicate.Click += new System.EventHandler(this.buttonDuplicate_Click);
            // 
            // PanelImageList
            // 
            this.PanelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PanelImageList.ImageStream")));
            this.PanelImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PanelImageList.Images.SetKeyName(0, "new_alloy.ico");
            this.PanelImageList.Images.SetKeyName(1, "new_folder.ico");
            this.PanelImageList.Images.SetKeyName(2, "delete.ico");
            this.PanelImageList.Images.SetKeyName(3, "save.ico");
            this.PanelImageList.Images.SetKeyName(4, "search.ico");
            this.PanelImageList.Images.SetKeyName(5, "clear_search.ico");
            this.PanelImageList.Images.SetKeyName(6, "dublicate.ico");
            this.PanelImageList.Images.SetKeyName(7, "edit.ico");
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.Enabled = false;
            this.buttonMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonMoveDown.Image")));
            this.buttonMoveDown.Location = new System.Drawing.Point(3, 76);
            this.buttonMoveDown.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Size = new System.Drawing.Size(32, 21);
            this.buttonMoveDown.TabIndex = 3;
            this.ButtonsToolTip.SetToolTip(this.buttonMoveDown, "Переместить вниз.\r\nПеремещает выделенную папку или сплав вниз \r\nотносительно объект" +
                    "ов, находящихся на одном с ним уровне.");
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.Enabled = false;
            this.buttonMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonMoveUp.Image")));
            this.buttonMoveUp.Location = new System.Drawing.Point(3, 53);
            this.buttonMoveUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Size = new System.Drawing.Size(32, 21);
            this.buttonMoveUp.TabIndex = 2;
            this.ButtonsToolTip.SetToolTip(this.buttonMoveUp, "Переместить вверх.\r\nПеремещает выделенную папку или сплав вверх \r\nотносительно объект" +
                    "ов, находящихся на одном с ним уровне.");
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // buttonAddAlloy
            // 
            this.buttonAddAlloy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAddAlloy.ImageKey = "new_alloy.ico";
            this.buttonAddAlloy.ImageList = this.PanelImageList;
            this.buttonAddAlloy.Location = new System.Drawing.Point(186, 44);
            this.buttonAddAlloy.Margin = new System.Windows.Forms.Padding(2, 2, 3, 2);
            this.buttonAddAlloy.Name = "buttonAddAlloy";
            this.buttonAddAlloy.Size = new System.Drawing.Size(179, 28);
            this.buttonAddAlloy.TabIndex = 5;
            this.buttonAddAlloy.Text = "Новый Сплав";
            this.buttonAddAlloy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonAddAlloy, @"Создать новый сплав.
Создает новую сплав внутри текущей, выделенной папки.
Если ни одна из папок не выделена, то новый сплав создается в корне списка.");
            this.buttonAddAlloy.UseVisualStyleBackColor = true;
            this.buttonAddAlloy.Click += new System.EventHandler(this.buttonAddAlloy_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = (System.Windows.Forms.AnchorStyles.Left);
            this.buttonDelete.Enabled = false;
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.ImageKey = "delete.ico";
            this.buttonDelete.ImageList = this.PanelImageList;
            this.buttonDelete.Location = new System.Drawing.Point(43, 44);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(2, 2, 3, 2);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(138, 28);
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "Удалить";
            this.buttonDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonDelete, "Удалить выделенную папку или сплав.\r\nУдаляет выделенную папку или сплав. Если удаля" +
                    "ется папка, то рекурсивно удаляется все ее содержимое.");
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAddFolder
            // 
            this.buttonAddFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAddFolder.ImageKey = "new_folder.ico";
            this.buttonAddFolder.ImageList = this.PanelImageList;
            this.buttonAddFolder.Location = new System.Drawing.Point(42, 44);
            this.buttonAddFolder.Margin = new System.Windows.Forms.Padding(2, 2, 3, 2);
            this.buttonAddFolder.Name = "buttonAddFolder";
            this.buttonAddFolder.Size = new System.Drawing.Size(138, 28);
            this.buttonAddFolder.TabIndex = 4;
            this.buttonAddFolder.Text = "Новая Папка";
            this.buttonAddFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonAddFolder, @"Создать новую папку.
Создает новую папку внутри текущей, выделенной папки.
Если ни одна из папок не выделена, то новая папка создается в корне списка.");
            this.buttonAddFolder.UseVisualStyleBackColor = true;
            this.buttonAddFolder.Click += new System.EventHandler(this.buttonAddFolder_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.ImageKey = "save.ico";
            this.buttonSave.ImageList = this.PanelImageList;
            this.buttonSave.Location = new System.Drawing.Point(249, 0);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(118, 43);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Сохранить";
            this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonSave, @"Сохранить в файл.
Сохраняет текущее состояние базы в XML файл.");
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonEditMode
            // 
            this.buttonEditMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditMode.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonEditMode.ImageKey = "edit.ico";
            this.buttonEditMode.ImageList = this.PanelImageList;
            this.buttonEditMode.Location = new System.Drawing.Point(3, 0);
            this.buttonEditMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEditMode.Name = "buttonEditMode";
            this.buttonEditMode.Size = new System.Drawing.Size(237, 43);
            this.buttonEditMode.TabIndex = 0;
            this.buttonEditMode.Text = "Редактирование";
            this.buttonEditMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonEditMode, "Переключение режима редактирования");
            this.buttonEditMode.UseVisualStyleBackColor = true;
            this.buttonEditMode.Click += new System.EventHandler(this.buttonEditMode_Click);
            // 
            // panelTree
            // 
            this.panelTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTree.Controls.Add(this.labelNothingFound);
            this.panelTree.Controls.Add(this.MainTree);
            this.panelTree.Location = new System.Drawing.Point(2, 83);
            this.panelTree.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.panelTree.Name = "panelTree";
            this.panelTree.Size = new System.Drawing.Size(370, 640);
            this.panelTree.TabIndex = 12;
            // 
            // labelNothingFound
            // 
            this.labelNothingFound.BackColor = System.Drawing.SystemColors.Window;
            this.labelNothingFound.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNothingFound.Location = new System.Drawing.Point(3, 3);
            this.labelNothingFound.Name = "labelNothingFound";
            this.labelNothingFound.Size = new System.Drawing.Size(362, 28);
            this.labelNothingFound.TabIndex = 11;
            this.labelNothingFound.Text = "Не найдено сплавов, соответствующих запросу";
            this.labelNothingFound.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNothingFound.Visible = false;
            // 
            // MainTree
            // 
            this.MainTree.AllowDrop = true;
            this.MainTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.MainTree.ImageIndex = 0;
            this.MainTree.ImageList = this.TreeImageList;
            this.MainTree.LabelEdit = true;
            this.MainTree.Location = new System.Drawing.Point(0, 0);
            this.MainTree.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
            this.MainTree.Name = "MainTree";
            this.MainTree.SelectedImageIndex = 0;
            this.MainTree.ShowNodeToolTips = true;
            this.MainTree.Size = new System.Drawing.Size(370, 640);
            this.MainTree.TabIndex = 10;
            this.MainTree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.MainTree_DrawNode);
            this.MainTree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.MainTree_AfterLabelEdit);
            this.MainTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainTree_DragDrop);
            this.MainTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.MainTree_AfterSelect);
            this.MainTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainTree_MouseDown);
            this.MainTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.MainTree_ItemDrag);
            this.MainTree.DragOver += new System.Windows.Forms.DragEventHandler(this.MainTree_DragOver);
            // 
            // TreeImageList
            // 
            this.TreeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeImageList.ImageStream")));
            this.TreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TreeImageList.Images.SetKeyName(0, "folder.ico");
            this.TreeImageList.Images.SetKeyName(1, "alloy.ico");
            // 
            // tabControlMain
            // 
            this.tabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlMain.Controls.Add(this.tabPageProperties);
            this.tabControlMain.Controls.Add(this.tabPageSearch);
            this.tabControlMain.Controls.Add(this.tabPageMarking);
            this.tabControlMain.Controls.Add(this.tabPageAllSources);
            this.tabControlMain.ImageList = this.TabsImageList;
            this.tabControlMain.ItemSize = new System.Drawing.Size(107, 34);
            this.tabControlMain.Location = new System.Drawing.Point(385, 0);
            this.tabControlMain.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.Padding = new System.Drawing.Point(8, 4);
            this.MainLayoutPanel.SetRowSpan(this.tabControlMain, 3);
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(615, 724);
            this.tabControlMain.TabIndex = 11;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // tabPageProperties
            // 
            this.tabPageProperties.Controls.Add(this.panelProperties);
            this.tabPageProperties.Controls.Add(this.panelInfoLabel);
            this.tabPageProperties.ImageKey = "info_20x20.ico";
            this.tabPageProperties.Location = new System.Drawing.Point(4, 38);
            this.tabPageProperties.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageProperties.Name = "tabPageProperties";
            this.tabPageProperties.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageProperties.Size = new System.Drawing.Size(607, 682);
            this.tabPageProperties.TabIndex = 0;
            this.tabPageProperties.Text = "Свойства";
            this.tabPageProperties.UseVisualStyleBackColor = true;
            // 
            // panelProperties
            // 
            this.panelProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelProperties.Controls.Add(this.tableLayoutPanelProperties);
            this.panelProperties.Location = new System.Drawing.Point(0, 0);
            this.panelProperties.Margin = new System.Windows.Forms.Padding(0);
            this.panelProperties.Name = "panelProperties";
            this.panelProperties.Size = new System.Drawing.Size(604, 682);
            this.panelProperties.TabIndex = 0;
            this.panelProperties.Visible = false;
            // 
            // tableLayoutPanelProperties
            // 
            this.tableLayoutPanelProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelProperties.ColumnCount = 1;
            this.tableLayoutPanelProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelProperties.Controls.Add(this.panelDesc, 0, 0);
            this.tableLayoutPanelProperties.Controls.Add(this.panelDetails, 0, 1);
            this.tableLayoutPanelProperties.Controls.Add(this.tabControlProperties, 0, 2);
            this.tableLayoutPanelProperties.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelProperties.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelProperties.Name = "tableLayoutPanelProperties";
            this.tableLayoutPanelProperties.RowCount = 4;
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProperties.Size = new System.Drawing.Size(604, 682);
            this.tableLayoutPanelProperties.TabIndex = 0;
            // 
            // panelDesc
            // 
            this.panelDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDesc.Controls.Add(this.panelDescAlloy);
            this.panelDesc.Controls.Add(this.panelDescFolder);
            this.panelDesc.Location = new System.Drawing.Point(3, 4);
            this.panelDesc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new System.Drawing.Size(598, 124);
            this.panelDesc.TabIndex = 5;
            // 
            // panelDescAlloy
            // 
            this.panelDescAlloy.Controls.Add(this.tableLayoutPanelAlloy);
            this.panelDescAlloy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDescAlloy.Location = new System.Drawing.Point(0, 0);
            this.panelDescAlloy.Margin = new System.Windows.Forms.Padding(0);
            this.panelDescAlloy.Name = "panelDescAlloy";
            this.panelDescAlloy.Size = new System.Drawing.Size(598, 124);
            this.panelDescAlloy.TabIndex = 7;
            this.panelDescAlloy.Visible = false;
            // 
            // tableLayoutPanelAlloy
            // 
            this.tableLayoutPanelAlloy.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelAlloy.ColumnCount = 2;
            this.tableLayoutPanelAlloy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelAlloy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAlloy.Controls.Add(this.label13, 0, 0);
            this.tableLayoutPanelAlloy.Controls.Add(this.label11, 0, 1);
            this.tableLayoutPanelAlloy.Controls.Add(this.textBoxAlloyComment, 1, 1);
            this.tableLayoutPanelAlloy.Controls.Add(this.textBoxAlloyName, 1, 0);
            this.tableLayoutPanelAlloy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAlloy.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAlloy.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAlloy.Name = "tableLayoutPanelAlloy";
            this.tableLayoutPanelAlloy.RowCount = 2;
            this.tableLayoutPanelAlloy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelAlloy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAlloy.Size = new System.Drawing.Size(598, 124);
            this.tableLayoutPanelAlloy.TabIndex = 2;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(39, 6);
            this.label13.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(123, 15);
            this.label13.TabIndex = 1;
            this.label13.Text = "Названия сплава";
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(52, 67);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(97, 16);
            this.label11.TabIndex = 6;
            this.label11.Text = "Комментарий";
            // 
            // textBoxAlloyComment
            // 
            this.textBoxAlloyComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAlloyComment.Location = new System.Drawing.Point(202, 27);
            this.textBoxAlloyComment.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxAlloyComment.Multiline = true;
            this.textBoxAlloyComment.Name = "textBoxAlloyComment";
            this.textBoxAlloyComment.Size = new System.Drawing.Size(395, 96);
            this.textBoxAlloyComment.TabIndex = 17;
            this.textBoxAlloyComment.Leave += new System.EventHandler(this.textBoxAlloyComment_Leave);
            // 
            // textBoxAlloyName
            // 
            this.textBoxAlloyName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAlloyName.Location = new System.Drawing.Point(202, 2);
            this.textBoxAlloyName.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxAlloyName.Name = "textBoxAlloyName";
            this.textBoxAlloyName.Size = new System.Drawing.Size(395, 22);
            this.textBoxAlloyName.TabIndex = 12;
            this.textBoxAlloyName.Leave += new System.EventHandler(this.textBoxAlloyName_Leave);
            this.textBoxAlloyName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAlloyName_KeyPress);
            // 
            // panelDescFolder
            // 
            this.panelDescFolder.Controls.Add(this.tableLayoutPanelFolder);
            this.panelDescFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDescFolder.Location = new System.Drawing.Point(0, 0);
            this.panelDescFolder.Margin = new System.Windows.Forms.Padding(0);
            this.panelDescFolder.Name = "panelDescFolder";
            this.panelDescFolder.Size = new System.Drawing.Size(598, 124);
            this.panelDescFolder.TabIndex = 6;
            this.panelDescFolder.Visible = false;
            // 
            // tableLayoutPanelFolder
            // 
            this.tableLayoutPanelFolder.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelFolder.ColumnCount = 2;
            this.tableLayoutPanelFolder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelFolder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFolder.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanelFolder.Controls.Add(this.textBoxFolderComment, 1, 1);
            this.tableLayoutPanelFolder.Controls.Add(this.textBoxFolderName, 1, 0);
            this.tableLayoutPanelFolder.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanelFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelFolder.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelFolder.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelFolder.Name = "tableLayoutPanelFolder";
            this.tableLayoutPanelFolder.RowCount = 2;
            this.tableLayoutPanelFolder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelFolder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFolder.Size = new System.Drawing.Size(598, 124);
            this.tableLayoutPanelFolder.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(52, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "Комментарий";
            // 
            // textBoxFolderComment
            // 
            this.textBoxFolderComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFolderComment.Location = new System.Drawing.Point(202, 27);
            this.textBoxFolderComment.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxFolderComment.Multiline = true;
            this.textBoxFolderComment.Name = "textBoxFolderComment";
            this.textBoxFolderComment.Size = new System.Drawing.Size(395, 96);
            this.textBoxFolderComment.TabIndex = 12;
            this.textBoxFolderComment.Leave += new System.EventHandler(this.textBoxFolderComment_Leave);
            // 
            // textBoxFolderName
            // 
            this.textBoxFolderName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFolderName.Location = new System.Drawing.Point(202, 2);
            this.textBoxFolderName.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxFolderName.Name = "textBoxFolderName";
            this.textBoxFolderName.Size = new System.Drawing.Size(395, 22);
            this.textBoxFolderName.TabIndex = 16;
            this.textBoxFolderName.Leave += new System.EventHandler(this.textBoxFolderName_Leave);
            this.textBoxFolderName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFolderName_KeyPress);
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(63, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 16);
            this.label7.TabIndex = 6;
            this.label7.Text = "Имя папки";
            // 
            // panelDetails
            // 
            this.panelDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDetails.Controls.Add(this.panelDetailsFolder);
            this.panelDetails.Controls.Add(this.linkLabelDetails);
            this.panelDetails.Controls.Add(this.panelDetailsAlloy);
            this.panelDetails.Location = new System.Drawing.Point(3, 128);
            this.panelDetails.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
            this.panelDetails.Name = "panelDetails";
            this.panelDetails.Size = new System.Drawing.Size(598, 150);
            this.panelDetails.TabIndex = 18;
            this.panelDetails.Visible = false;
            // 
            // panelDetailsFolder
            // 
            this.panelDetailsFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDetailsFolder.Controls.Add(this.tableLayoutPanelDetailsFolder);
            this.panelDetailsFolder.Location = new System.Drawing.Point(0, 18);
            this.panelDetailsFolder.Margin = new System.Windows.Forms.Padding(0);
            this.panelDetailsFolder.Name = "panelDetailsFolder";
            this.panelDetailsFolder.Size = new System.Drawing.Size(598, 52);
            this.panelDetailsFolder.TabIndex = 6;
            this.panelDetailsFolder.Visible = false;
            // 
            // tableLayoutPanelDetailsFolder
            // 
            this.tableLayoutPanelDetailsFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelDetailsFolder.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelDetailsFolder.ColumnCount = 2;
            this.tableLayoutPanelDetailsFolder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelDetailsFolder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDetailsFolder.Controls.Add(this.label24, 0, 0);
            this.tableLayoutPanelDetailsFolder.Controls.Add(this.label27, 0, 1);
            this.tableLayoutPanelDetailsFolder.Controls.Add(this.labelFolderDateAdded, 1, 0);
            this.tableLayoutPanelDetailsFolder.Controls.Add(this.labelFolderDateChanged, 1, 1);
            this.tableLayoutPanelDetailsFolder.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDetailsFolder.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelDetailsFolder.Name = "tableLayoutPanelDetailsFolder";
            this.tableLayoutPanelDetailsFolder.RowCount = 2;
            this.tableLayoutPanelDetailsFolder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelDetailsFolder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelDetailsFolder.Size = new System.Drawing.Size(598, 52);
            this.tableLayoutPanelDetailsFolder.TabIndex = 1;
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(48, 5);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(105, 16);
            this.label24.TabIndex = 5;
            this.label24.Text = "Дата создания";
            // 
            // label27
            // 
            this.label27.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(43, 31);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(115, 16);
            this.label27.TabIndex = 17;
            this.label27.Text = "Дата изменения";
            // 
            // labelFolderDateAdded
            // 
            this.labelFolderDateAdded.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFolderDateAdded.AutoSize = true;
            this.labelFolderDateAdded.Location = new System.Drawing.Point(205, 1);
            this.labelFolderDateAdded.Name = "labelFolderDateAdded";
            this.labelFolderDateAdded.Size = new System.Drawing.Size(389, 25);
            this.labelFolderDateAdded.TabIndex = 19;
            this.labelFolderDateAdded.Text = "labelFolderDateAdded";
            this.labelFolderDateAdded.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelFolderDateChanged
            // 
            this.labelFolderDateChanged.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFolderDateChanged.AutoSize = true;
            this.labelFolderDateChanged.Location = new System.Drawing.Point(205, 27);
            this.labelFolderDateChanged.Name = "labelFolderDateChanged";
            this.labelFolderDateChanged.Size = new System.Drawing.Size(389, 25);
            this.labelFolderDateChanged.TabIndex = 20;
            this.labelFolderDateChanged.Text = "labelFolderDateChanged";
            this.labelFolderDateChanged.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linkLabelDetails
            // 
            this.linkLabelDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.linkLabelDetails.LinkColor = System.Drawing.Color.Navy;
            this.linkLabelDetails.Location = new System.Drawing.Point(398, 0);
            this.linkLabelDetails.Name = "linkLabelDetails";
            this.linkLabelDetails.Size = new System.Drawing.Size(200, 14);
            this.linkLabelDetails.TabIndex = 14;
            this.linkLabelDetails.TabStop = true;
            this.linkLabelDetails.Text = "Скрыть/Показать подробности";
            this.linkLabelDetails.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkLabelDetails.VisitedLinkColor = System.Drawing.Color.Navy;
            this.linkLabelDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDetails_LinkClicked);
            // 
            // panelDetailsAlloy
            // 
            this.panelDetailsAlloy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDetailsAlloy.Controls.Add(this.tableLayoutPanelDetailsAlloy);
            this.panelDetailsAlloy.Location = new System.Drawing.Point(0, 18);
            this.panelDetailsAlloy.Margin = new System.Windows.Forms.Padding(0);
            this.panelDetailsAlloy.Name = "panelDetailsAlloy";
            this.panelDetailsAlloy.Size = new System.Drawing.Size(598, 130);
            this.panelDetailsAlloy.TabIndex = 7;
            this.panelDetailsAlloy.Visible = false;
            // 
            // tableLayoutPanelDetailsAlloy
            // 
            this.tableLayoutPanelDetailsAlloy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelDetailsAlloy.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelDetailsAlloy.ColumnCount = 2;
            this.tableLayoutPanelDetailsAlloy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelDetailsAlloy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDetailsAlloy.Controls.Add(this.textBoxAlloyPath, 1, 1);
            this.tableLayoutPanelDetailsAlloy.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanelDetailsAlloy.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanelDetailsAlloy.Controls.Add(this.textBoxAlloyDocument, 1, 0);
            this.tableLayoutPanelDetailsAlloy.Controls.Add(this.labelAlloyDateChanged, 1, 4);
            this.tableLayoutPanelDetailsAlloy.Controls.Add(this.label20, 0, 3);
            this.tableLayoutPanelDetailsAlloy.Controls.Add(this.label21, 0, 4);
            this.tableLayoutPanelDetailsAlloy.Controls.Add(this.labelAlloyDateAdded, 1, 3);
            this.tableLayoutPanelDetailsAlloy.Controls.Add(this.label23, 0, 2);
            this.tableLayoutPanelDetailsAlloy.Controls.Add(this.textBoxAlloyReplacer, 1, 2);
            this.tableLayoutPanelDetailsAlloy.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDetailsAlloy.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelDetailsAlloy.Name = "tableLayoutPanelDetailsAlloy";
            this.tableLayoutPanelDetailsAlloy.RowCount = 5;
            this.tableLayoutPanelDetailsAlloy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelDetailsAlloy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelDetailsAlloy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelDetailsAlloy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelDetailsAlloy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelDetailsAlloy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDetailsAlloy.Size = new System.Drawing.Size(598, 130);
            this.tableLayoutPanelDetailsAlloy.TabIndex = 2;
            // 
            // textBoxAlloyPath
            // 
            this.textBoxAlloyPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAlloyPath.Location = new System.Drawing.Point(202, 28);
            this.textBoxAlloyPath.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxAlloyPath.Name = "textBoxAlloyPath";
            this.textBoxAlloyPath.ReadOnly = true;
            this.textBoxAlloyPath.Size = new System.Drawing.Size(395, 22);
            this.textBoxAlloyPath.TabIndex = 24;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(50, 31);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(102, 16);
            this.label6.TabIndex = 23;
            this.label6.Text = "Путь в дереве";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(166, 16);
            this.label4.TabIndex = 22;
            this.label4.Text = "Нормативный Документ";
            // 
            // textBoxAlloyDocument
            // 
            this.textBoxAlloyDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAlloyDocument.Location = new System.Drawing.Point(202, 2);
            this.textBoxAlloyDocument.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxAlloyDocument.Name = "textBoxAlloyDocument";
            this.textBoxAlloyDocument.Size = new System.Drawing.Size(395, 22);
            this.textBoxAlloyDocument.TabIndex = 21;
            this.textBoxAlloyDocument.Leave += new System.EventHandler(this.textBoxAlloyDocument_Leave);
            // 
            // labelAlloyDateChanged
            // 
            this.labelAlloyDateChanged.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAlloyDateChanged.AutoSize = true;
            this.labelAlloyDateChanged.Location = new System.Drawing.Point(205, 105);
            this.labelAlloyDateChanged.Name = "labelAlloyDateChanged";
            this.labelAlloyDateChanged.Size = new System.Drawing.Size(389, 25);
            this.labelAlloyDateChanged.TabIndex = 20;
            this.labelAlloyDateChanged.Text = "labelAlloyDateChanged";
            this.labelAlloyDateChanged.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label20
            // 
            this.label20.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(48, 83);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(105, 16);
            this.label20.TabIndex = 12;
            this.label20.Text = "Дата создания";
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(43, 109);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(115, 16);
            this.label21.TabIndex = 10;
            this.label21.Text = "Дата изменения";
            // 
            // labelAlloyDateAdded
            // 
            this.labelAlloyDateAdded.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAlloyDateAdded.AutoSize = true;
            this.labelAlloyDateAdded.Location = new System.Drawing.Point(205, 79);
            this.labelAlloyDateAdded.Name = "labelAlloyDateAdded";
            this.labelAlloyDateAdded.Size = new System.Drawing.Size(389, 25);
            this.labelAlloyDateAdded.TabIndex = 18;
            this.labelAlloyDateAdded.Text = "labelAlloyDateAdded";
            this.labelAlloyDateAdded.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label23
            // 
            this.label23.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(57, 57);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(88, 16);
            this.label23.TabIndex = 7;
            this.label23.Text = "Заменитель";
            // 
            // textBoxAlloyReplacer
            // 
            this.textBoxAlloyReplacer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAlloyReplacer.Location = new System.Drawing.Point(202, 54);
            this.textBoxAlloyReplacer.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxAlloyReplacer.Name = "textBoxAlloyReplacer";
            this.textBoxAlloyReplacer.Size = new System.Drawing.Size(395, 22);
            this.textBoxAlloyReplacer.TabIndex = 15;
            this.textBoxAlloyReplacer.Leave += new System.EventHandler(this.textBoxAlloyReplacer_Leave);
            // 
            // tabControlProperties
            // 
            this.tabControlProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlProperties.Controls.Add(this.tabPageChemical);
            this.tabControlProperties.Controls.Add(this.tabPageOther);
            this.tabControlProperties.Controls.Add(this.tabPageDesignations);
            this.tabControlProperties.Controls.Add(this.tabPageSources);
            this.tabControlProperties.Location = new System.Drawing.Point(3, 286);
            this.tabControlProperties.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabControlProperties.Name = "tabControlProperties";
            this.tabControlProperties.SelectedIndex = 0;
            this.tabControlProperties.Size = new System.Drawing.Size(598, 192);
            this.tabControlProperties.TabIndex = 18;
            this.tabControlProperties.Visible = false;
            // 
            // tabPageChemical
            // 
            this.tabPageChemical.Controls.Add(this.tableLayoutPanelChemistry);
            this.tabPageChemical.Location = new System.Drawing.Point(4, 25);
            this.tabPageChemical.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageChemical.Name = "tabPageChemical";
            this.tabPageChemical.Size = new System.Drawing.Size(590, 163);
            this.tabPageChemical.TabIndex = 0;
            this.tabPageChemical.Text = "Химические свойства";
            this.tabPageChemical.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelChemistry
            // 
            this.tableLayoutPanelChemistry.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelChemistry.ColumnCount = 1;
            this.tableLayoutPanelChemistry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelChemistry.Controls.Add(this.panelElementsManipulation, 0, 0);
            this.tableLayoutPanelChemistry.Controls.Add(this.dataGridElements, 0, 1);
            this.tableLayoutPanelChemistry.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelChemistry.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelChemistry.Name = "tableLayoutPanelChemistry";
            this.tableLayoutPanelChemistry.RowCount = 2;
            this.tableLayoutPanelChemistry.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelChemistry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelChemistry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelChemistry.Size = new System.Drawing.Size(590, 169);
            this.tableLayoutPanelChemistry.TabIndex = 0;
            // 
            // panelElementsManipulation
            // 
            this.panelElementsManipulation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelElementsManipulation.Controls.Add(this.checkBoxShowAutoAddLine);
            this.panelElementsManipulation.Controls.Add(this.buttonAddElement);
            this.panelElementsManipulation.Controls.Add(this.buttonRemoveElement);
            this.panelElementsManipulation.Location = new System.Drawing.Point(0, 0);
            this.panelElementsManipulation.Margin = new System.Windows.Forms.Padding(0);
            this.panelElementsManipulation.Name = "panelElementsManipulation";
            this.panelElementsManipulation.Size = new System.Drawing.Size(590, 37);
            this.panelElementsManipulation.TabIndex = 14;
            // 
            // checkBoxShowAutoAddLine
            // 
            this.checkBoxShowAutoAddLine.AutoSize = true;
            this.checkBoxShowAutoAddLine.Location = new System.Drawing.Point(112, 9);
            this.checkBoxShowAutoAddLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxShowAutoAddLine.Name = "checkBoxShowAutoAddLine";
            this.checkBoxShowAutoAddLine.Size = new System.Drawing.Size(222, 20);
            this.checkBoxShowAutoAddLine.TabIndex = 20;
            this.checkBoxShowAutoAddLine.Text = "Строку простого добавления ";
            this.ButtonsToolTip.SetToolTip(this.checkBoxShowAutoAddLine, @"Автоматически добавляет пустую строку в конец текущей таблицы.
Удобно для наполнения базы.");
            this.checkBoxShowAutoAddLine.UseVisualStyleBackColor = true;
            this.checkBoxShowAutoAddLine.CheckedChanged += new System.EventHandler(this.checkBoxShowAutoAddLine_CheckedChanged);
            // 
            // buttonAddElement
            // 
            this.buttonAddElement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAddElement.ImageKey = "new_alloy.ico";
            this.buttonAddElement.ImageList = this.PanelImageList;
            this.buttonAddElement.Location = new System.Drawing.Point(0, 0);
            this.buttonAddElement.Margin = new System.Windows.Forms.Padding(0, 4, 3, 4);
            this.buttonAddElement.Name = "buttonAddElement";
            this.buttonAddElement.Size = new System.Drawing.Size(99, 37);
            this.buttonAddElement.TabIndex = 19;
            this.buttonAddElement.Text = "Добавить";
            this.buttonAddElement.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonAddElement, "Добавить элемент.\r\nДобавляет новую строчку в таблицу элементов для текущего спава" +
                    ".");
            this.buttonAddElement.UseVisualStyleBackColor = true;
            this.buttonAddElement.Click += new System.EventHandler(this.buttonAddElement_Click);
            // 
            // buttonRemoveElement
            // 
            this.buttonRemoveElement.Anchor = (System.Windows.Forms.AnchorStyles.Right);
            this.buttonRemoveElement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRemoveElement.ImageKey = "delete.ico";
            this.buttonRemoveElement.ImageList = this.PanelImageList;
            this.buttonRemoveElement.Location = new System.Drawing.Point(412, 0);
            this.buttonRemoveElement.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
            this.buttonRemoveElement.Name = "buttonRemoveElement";
            this.buttonRemoveElement.Size = new System.Drawing.Size(178, 37);
            this.buttonRemoveElement.TabIndex = 21;
            this.buttonRemoveElement.Text = "Удалить выделенное";
            this.buttonRemoveElement.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonRemoveElement, @"Удалить выделенные элементы.
Удаляет элементы, соответствующие выделенным строчкам.
Для выделения группы строк производите выделение мышью зажимая Shift или Ctrl.");
            this.buttonRemoveElement.UseVisualStyleBackColor = true;
            this.buttonRemoveElement.Click += new System.EventHandler(this.buttonRemoveElement_Click);
            // 
            // dataGridElements
            // 
            this.dataGridElements.AllowUserToAddRows = false;
            this.dataGridElements.AllowUserToDeleteRows = false;
            this.dataGridElements.AllowUserToOrderColumns = true;
            this.dataGridElements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridElements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridElements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnElem,
            this.Column2,
            this.Column3,
            this.Column6});
            this.dataGridElements.Location = new System.Drawing.Point(3, 41);
            this.dataGridElements.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dataGridElements.Name = "dataGridElements";
            this.dataGridElements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridElements.Size = new System.Drawing.Size(584, 124);
            this.dataGridElements.TabIndex = 22;
            this.dataGridElements.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridElements_CellValidating);
            this.dataGridElements.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridElements_CellEndEdit);
            // 
            // ColumnElem
            // 
            this.ColumnElem.HeaderText = "Элемент";
            this.ColumnElem.Name = "ColumnElem";
            this.ColumnElem.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnElem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "C min";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "C max";
            this.Column3.Name = "Column3";
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column6.HeaderText = "Комментарий";
            this.Column6.Name = "Column6";
            // 
            // tabPageOther
            // 
            this.tabPageOther.Controls.Add(this.webBrowserProperties);
            this.tabPageOther.Location = new System.Drawing.Point(4, 25);
            this.tabPageOther.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageOther.Name = "tabPageOther";
            this.tabPageOther.Size = new System.Drawing.Size(590, 163);
            this.tabPageOther.TabIndex = 2;
            this.tabPageOther.Text = "Прочие свойства";
            this.tabPageOther.UseVisualStyleBackColor = true;
            // 
            // webBrowserProperties
            // 
            this.webBrowserProperties.AllowNavigation = false;
            this.webBrowserProperties.AllowWebBrowserDrop = false;
            this.webBrowserProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserProperties.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserProperties.Location = new System.Drawing.Point(0, 0);
            this.webBrowserProperties.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.webBrowserProperties.MinimumSize = new System.Drawing.Size(19, 20);
            this.webBrowserProperties.Name = "webBrowserProperties";
            this.webBrowserProperties.ScriptErrorsSuppressed = true;
            this.webBrowserProperties.Size = new System.Drawing.Size(590, 163);
            this.webBrowserProperties.TabIndex = 0;
            this.webBrowserProperties.TabStop = false;
            this.webBrowserProperties.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // tabPageDesignations
            // 
            this.tabPageDesignations.Controls.Add(this.webBrowserDesignations);
            this.tabPageDesignations.Location = new System.Drawing.Point(4, 25);
            this.tabPageDesignations.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageDesignations.Name = "tabPageDesignations";
            this.tabPageDesignations.Size = new System.Drawing.Size(590, 163);
            this.tabPageDesignations.TabIndex = 3;
            this.tabPageDesignations.Text = "Обозначения";
            this.tabPageDesignations.UseVisualStyleBackColor = true;
            // 
            // webBrowserDesignations
            // 
            this.webBrowserDesignations.AllowNavigation = false;
            this.webBrowserDesignations.AllowWebBrowserDrop = false;
            this.webBrowserDesignations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserDesignations.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserDesignations.Location = new System.Drawing.Point(0, 0);
            this.webBrowserDesignations.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.webBrowserDesignations.MinimumSize = new System.Drawing.Size(19, 20);
            this.webBrowserDesignations.Name = "webBrowserDesignations";
            this.webBrowserDesignations.ScriptErrorsSuppressed = true;
            this.webBrowserDesignations.Size = new System.Drawing.Size(590, 163);
            this.webBrowserDesignations.TabIndex = 0;
            this.webBrowserDesignations.TabStop = false;
            this.webBrowserDesignations.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // tabPageSources
            // 
            this.tabPageSources.Controls.Add(this.tableLayoutPanelSources);
            this.tabPageSources.Location = new System.Drawing.Point(4, 25);
            this.tabPageSources.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageSources.Name = "tabPageSources";
            this.tabPageSources.Size = new System.Drawing.Size(590, 163);
            this.tabPageSources.TabIndex = 4;
            this.tabPageSources.Text = "Источники";
            this.tabPageSources.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelSources
            // 
            this.tableLayoutPanelSources.ColumnCount = 1;
            this.tableLayoutPanelSources.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSources.Controls.Add(this.panelSourcesManipulation, 0, 0);
            this.tableLayoutPanelSources.Controls.Add(this.dataGridViewSources, 0, 1);
            this.tableLayoutPanelSources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSources.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSources.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSources.Name = "tableLayoutPanelSources";
            this.tableLayoutPanelSources.RowCount = 2;
            this.tableLayoutPanelSources.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSources.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSources.Size = new System.Drawing.Size(590, 163);
            this.tableLayoutPanelSources.TabIndex = 22;
            // 
            // panelSourcesManipulation
            // 
            this.panelSourcesManipulation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSourcesManipulation.Controls.Add(this.tableLayoutPanel2);
            this.panelSourcesManipulation.Location = new System.Drawing.Point(0, 0);
            this.panelSourcesManipulation.Margin = new System.Windows.Forms.Padding(0);
            this.panelSourcesManipulation.Name = "panelSourcesManipulation";
            this.panelSourcesManipulation.Size = new System.Drawing.Size(590, 37);
            this.panelSourcesManipulation.TabIndex = 14;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel2.Controls.Add(this.comboBoxSourceLink, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonSourceDelete, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonSourceAdd, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(590, 37);
            this.tableLayoutPanel2.TabIndex = 28;
            // 
            // comboBoxSourceLink
            // 
            this.comboBoxSourceLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSourceLink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSourceLink.FormattingEnabled = true;
            this.comboBoxSourceLink.Location = new System.Drawing.Point(123, 6);
            this.comboBoxSourceLink.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxSourceLink.Name = "comboBoxSourceLink";
            this.comboBoxSourceLink.Size = new System.Drawing.Size(264, 24);
            this.comboBoxSourceLink.TabIndex = 27;
            // 
            // buttonSourceDelete
            // 
            this.buttonSourceDelete.Anchor = (System.Windows.Forms.AnchorStyles.Right);
            this.buttonSourceDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSourceDelete.ImageKey = "delete.ico";
            this.buttonSourceDelete.ImageList = this.PanelImageList;
            this.buttonSourceDelete.Location = new System.Drawing.Point(395, 0);
            this.buttonSourceDelete.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSourceDelete.Name = "buttonSourceDelete";
            this.buttonSourceDelete.Size = new System.Drawing.Size(195, 36);
            this.buttonSourceDelete.TabIndex = 25;
            this.buttonSourceDelete.Text = "Удалить выделенные";
            this.buttonSourceDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonSourceDelete, "Удалить выделенные источники.");
            this.buttonSourceDelete.UseVisualStyleBackColor = true;
            this.buttonSourceDelete.Click += new System.EventHandler(this.buttonSourceDelete_Click);
            // 
            // buttonSourceAdd
            // 
            this.buttonSourceAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSourceAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSourceAdd.ImageKey = "new_alloy.ico";
            this.buttonSourceAdd.ImageList = this.PanelImageList;
            this.buttonSourceAdd.Location = new System.Drawing.Point(0, 0);
            this.buttonSourceAdd.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSourceAdd.Name = "buttonSourceAdd";
            this.buttonSourceAdd.Size = new System.Drawing.Size(120, 37);
            this.buttonSourceAdd.TabIndex = 23;
            this.buttonSourceAdd.Text = "Добавить:";
            this.buttonSourceAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonSourceAdd, "Добавить источник.");
            this.buttonSourceAdd.UseVisualStyleBackColor = true;
            this.buttonSourceAdd.Click += new System.EventHandler(this.buttonSourceAdd_Click);
            // 
            // dataGridViewSources
            // 
            this.dataGridViewSources.AllowUserToAddRows = false;
            this.dataGridViewSources.AllowUserToDeleteRows = false;
            this.dataGridViewSources.AllowUserToResizeColumns = false;
            this.dataGridViewSources.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSources.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewSources.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewSources.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridViewSources.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSources.ColumnHeadersVisible = false;
            this.dataGridViewSources.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSource});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSources.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewSources.Location = new System.Drawing.Point(3, 41);
            this.dataGridViewSources.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dataGridViewSources.Name = "dataGridViewSources";
            this.dataGridViewSources.ReadOnly = true;
            this.dataGridViewSources.RowHeadersVisible = false;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSources.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewSources.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSources.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewSources.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSources.Size = new System.Drawing.Size(584, 118);
            this.dataGridViewSources.TabIndex = 26;
            this.dataGridViewSources.SelectionChanged += new System.EventHandler(this.dataGridViewSources_SelectionChanged);
            // 
            // ColumnSource
            // 
            this.ColumnSource.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnSource.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnSource.HeaderText = "Тексты источников";
            this.ColumnSource.Name = "ColumnSource";
            this.ColumnSource.ReadOnly = true;
            // 
            // panelInfoLabel
            // 
            this.panelInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInfoLabel.Controls.Add(this.tableLayoutPanel4);
            this.panelInfoLabel.Location = new System.Drawing.Point(0, 0);
            this.panelInfoLabel.Margin = new System.Windows.Forms.Padding(0);
            this.panelInfoLabel.Name = "panelInfoLabel";
            this.panelInfoLabel.Size = new System.Drawing.Size(604, 682);
            this.panelInfoLabel.TabIndex = 13;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Controls.Add(this.labelInfoText, 0, 1);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(604, 682);
            this.tableLayoutPanel4.TabIndex = 13;
            // 
            // labelInfoText
            // 
            this.labelInfoText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfoText.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelInfoText.Location = new System.Drawing.Point(3, 327);
            this.labelInfoText.Margin = new System.Windows.Forms.Padding(3);
            this.labelInfoText.Name = "labelInfoText";
            this.labelInfoText.Size = new System.Drawing.Size(598, 28);
            this.labelInfoText.TabIndex = 12;
            this.labelInfoText.Text = "Нет выбранного сплава";
            this.labelInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageSearch
            // 
            this.tabPageSearch.Controls.Add(this.tableLayoutSearch);
            this.tabPageSearch.ImageKey = "search_20x20.ico";
            this.tabPageSearch.Location = new System.Drawing.Point(4, 38);
            this.tabPageSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageSearch.Name = "tabPageSearch";
            this.tabPageSearch.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageSearch.Size = new System.Drawing.Size(607, 682);
            this.tabPageSearch.TabIndex = 1;
            this.tabPageSearch.Text = "Поиск";
            this.tabPageSearch.UseVisualStyleBackColor = true;
            // 
            // tableLayoutSearch
            // 
            this.tableLayoutSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutSearch.ColumnCount = 2;
            this.tableLayoutSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tableLayoutSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutSearch.Controls.Add(this.checkBoxConditionSourceNotThis, 1, 6);
            this.tableLayoutSearch.Controls.Add(this.checkBoxConditionNameContains, 0, 1);
            this.tableLayoutSearch.Controls.Add(this.checkBoxConditionNameFreeFrom, 0, 2);
            this.tableLayoutSearch.Controls.Add(this.textBoxConditionNameContains, 1, 1);
            this.tableLayoutSearch.Controls.Add(this.checkBoxConditionHasComment, 0, 9);
            this.tableLayoutSearch.Controls.Add(this.textBoxConditionNameFreeFrom, 1, 2);
            this.tableLayoutSearch.Controls.Add(this.checkBoxConditionSource, 0, 5);
            this.tableLayoutSearch.Controls.Add(this.checkBoxConditionHasNoComment, 1, 9);
            this.tableLayoutSearch.Controls.Add(this.comboBoxConditionSource, 1, 5);
            this.tableLayoutSearch.Controls.Add(this.checkBoxConditionCommentContains, 0, 8);
            this.tableLayoutSearch.Controls.Add(this.textBoxConditionCommentContains, 1, 8);
            this.tableLayoutSearch.Controls.Add(this.checkBoxConditionSourceOnly, 0, 6);
            this.tableLayoutSearch.Controls.Add(this.checkBoxConditionDocumentContains, 0, 4);
            this.tableLayoutSearch.Controls.Add(this.textBoxConditionDocumentContains, 1, 4);
            this.tableLayoutSearch.Controls.Add(this.textBoxConditionReplacerContains, 1, 7);
            this.tableLayoutSearch.Controls.Add(this.checkBoxConditionReplacerContains, 0, 7);
            this.tableLayoutSearch.Controls.Add(this.tableLayoutPanelSearch_Chemy, 0, 12);
            this.tableLayoutSearch.Location = new System.Drawing.Point(6, 4);
            this.tableLayoutSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tableLayoutSearch.Name = "tableLayoutSearch";
            this.tableLayoutSearch.RowCount = 13;
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutSearch.Size = new System.Drawing.Size(595, 674);
            this.tableLayoutSearch.TabIndex = 15;
            // 
            // checkBoxConditionSourceNotThis
            // 
            this.checkBoxConditionSourceNotThis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConditionSourceNotThis.AutoSize = true;
            this.checkBoxConditionSourceNotThis.Location = new System.Drawing.Point(253, 144);
            this.checkBoxConditionSourceNotThis.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxConditionSourceNotThis.Name = "checkBoxConditionSourceNotThis";
            this.checkBoxConditionSourceNotThis.Size = new System.Drawing.Size(339, 22);
            this.checkBoxConditionSourceNotThis.TabIndex = 51;
            this.checkBoxConditionSourceNotThis.Text = "Источники любые, кроме выбранного";
            this.ButtonsToolTip.SetToolTip(this.checkBoxConditionSourceNotThis, "Поставьте галочку, если хотите отбросить все результаты,\r\nгде есть выбранный исто" +
                    "чник.");
            this.checkBoxConditionSourceNotThis.UseVisualStyleBackColor = true;
            this.checkBoxConditionSourceNotThis.CheckedChanged += new System.EventHandler(this.checkBoxConditionSourceNotThis_CheckedChanged);
            // 
            // checkBoxConditionNameContains
            // 
            this.checkBoxConditionNameContains.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConditionNameContains.AutoSize = true;
            this.checkBoxConditionNameContains.Location = new System.Drawing.Point(3, 14);
            this.checkBoxConditionNameContains.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxConditionNameContains.Name = "checkBoxConditionNameContains";
            this.checkBoxConditionNameContains.Size = new System.Drawing.Size(244, 22);
            this.checkBoxConditionNameContains.TabIndex = 27;
            this.checkBoxConditionNameContains.Text = "Название содержит:";
            this.ButtonsToolTip.SetToolTip(this.checkBoxConditionNameContains, "Введите текст, который должен содержаться в поле названия сплава.");
            this.checkBoxConditionNameContains.UseVisualStyleBackColor = true;
            // 
            // checkBoxConditionNameFreeFrom
            // 
            this.checkBoxConditionNameFreeFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConditionNameFreeFrom.AutoSize = true;
            this.checkBoxConditionNameFreeFrom.Location = new System.Drawing.Point(3, 44);
            this.checkBoxConditionNameFreeFrom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxConditionNameFreeFrom.Name = "checkBoxConditionNameFreeFrom";
            this.checkBoxConditionNameFreeFrom.Size = new System.Drawing.Size(244, 22);
            this.checkBoxConditionNameFreeFrom.TabIndex = 29;
            this.checkBoxConditionNameFreeFrom.Text = "Название Не содержит:";
            this.ButtonsToolTip.SetToolTip(this.checkBoxConditionNameFreeFrom, "Введите текст, который НЕ должен содержаться в поле названия сплава.");
            this.checkBoxConditionNameFreeFrom.UseVisualStyleBackColor = true;
            // 
            // textBoxConditionNameContains
            // 
            this.textBoxConditionNameContains.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxConditionNameContains.Location = new System.Drawing.Point(253, 14);
            this.textBoxConditionNameContains.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxConditionNameContains.Name = "textBoxConditionNameContains";
            this.textBoxConditionNameContains.Size = new System.Drawing.Size(339, 22);
            this.textBoxConditionNameContains.TabIndex = 28;
            this.textBoxConditionNameContains.TextChanged += new System.EventHandler(this.textBoxConditionNameContains_TextChanged);
            this.textBoxConditionNameContains.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxConditionNameContains_KeyPress);
            // 
            // checkBoxConditionHasComment
            // 
            this.checkBoxConditionHasComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConditionHasComment.AutoSize = true;
            this.checkBoxConditionHasComment.Location = new System.Drawing.Point(3, 234);
            this.checkBoxConditionHasComment.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxConditionHasComment.Name = "checkBoxConditionHasComment";
            this.checkBoxConditionHasComment.Size = new System.Drawing.Size(244, 22);
            this.checkBoxConditionHasComment.TabIndex = 37;
            this.checkBoxConditionHasComment.Text = "Комментарий есть";
            this.ButtonsToolTip.SetToolTip(this.checkBoxConditionHasComment, "Поставьте галочку, если хотите отбросить все результаты в которых нет комментари" +
                    "я к сплаву.");
            this.checkBoxConditionHasComment.UseVisualStyleBackColor = true;
            this.checkBoxConditionHasComment.CheckedChanged += new System.EventHandler(this.checkBoxConditionHasComment_CheckedChanged);
            // 
            // textBoxConditionNameFreeFrom
            // 
            this.textBoxConditionNameFreeFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxConditionNameFreeFrom.Location = new System.Drawing.Point(253, 44);
            this.textBoxConditionNameFreeFrom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxConditionNameFreeFrom.Name = "textBoxConditionNameFreeFrom";
            this.textBoxConditionNameFreeFrom.Size = new System.Drawing.Size(339, 22);
            this.textBoxConditionNameFreeFrom.TabIndex = 30;
            this.textBoxConditionNameFreeFrom.TextChanged += new System.EventHandler(this.textBoxConditionNameFreeFrom_TextChanged);
            this.textBoxConditionNameFreeFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxConditionNameFreeFrom_KeyPress);
            // 
            // checkBoxConditionSource
            // 
            this.checkBoxConditionSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConditionSource.AutoSize = true;
            this.checkBoxConditionSource.Location = new System.Drawing.Point(3, 114);
            this.checkBoxConditionSource.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxConditionSource.Name = "checkBoxConditionSource";
            this.checkBoxConditionSource.Size = new System.Drawing.Size(244, 22);
            this.checkBoxConditionSource.TabIndex = 33;
            this.checkBoxConditionSource.Text = "Источник:";
            this.ButtonsToolTip.SetToolTip(this.checkBoxConditionSource, "Выберите источник, на который должен ссылаться искомый сплав.");
            this.checkBoxConditionSource.UseVisualStyleBackColor = true;
            this.checkBoxConditionSource.CheckedChanged += new System.EventHandler(this.checkBoxConditionSource_CheckedChanged);
            // 
            // checkBoxConditionHasNoComment
            // 
            this.checkBoxConditionHasNoComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConditionHasNoComment.AutoSize = true;
            this.checkBoxConditionHasNoComment.Location = new System.Drawing.Point(253, 234);
            this.checkBoxConditionHasNoComment.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxConditionHasNoComment.Name = "checkBoxConditionHasNoComment";
            this.checkBoxConditionHasNoComment.Size = new System.Drawing.Size(339, 22);
            this.checkBoxConditionHasNoComment.TabIndex = 38;
            this.checkBoxConditionHasNoComment.Text = "Комментария нет";
            this.ButtonsToolTip.SetToolTip(this.checkBoxConditionHasNoComment, "Поставьте галочку, если хотите отбросить все результаты в которых есть комментар" +
                    "ий к сплаву.");
            this.checkBoxConditionHasNoComment.UseVisualStyleBackColor = true;
            this.checkBoxConditionHasNoComment.CheckedChanged += new System.EventHandler(this.checkBoxConditionHasNoComment_CheckedChanged);
            // 
            // comboBoxConditionSource
            // 
            this.comboBoxConditionSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxConditionSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConditionSource.FormattingEnabled = true;
            this.comboBoxConditionSource.Location = new System.Drawing.Point(253, 114);
            this.comboBoxConditionSource.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxConditionSource.Name = "comboBoxConditionSource";
            this.comboBoxConditionSource.Size = new System.Drawing.Size(339, 24);
            this.comboBoxConditionSource.TabIndex = 49;
            this.ButtonsToolTip.SetToolTip(this.comboBoxConditionSource, "Выберите источник, на который должен ссылаться искомый сплав.");
            this.comboBoxConditionSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxConditionSource_SelectedIndexChanged);
            // 
            // checkBoxConditionCommentContains
            // 
            this.checkBoxConditionCommentContains.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConditionCommentContains.AutoSize = true;
            this.checkBoxConditionCommentContains.Location = new System.Drawing.Point(3, 204);
            this.checkBoxConditionCommentContains.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxConditionCommentContains.Name = "checkBoxConditionCommentContains";
            this.checkBoxConditionCommentContains.Size = new System.Drawing.Size(244, 22);
            this.checkBoxConditionCommentContains.TabIndex = 35;
            this.checkBoxConditionCommentContains.Text = "Комментарий содержит:";
            this.ButtonsToolTip.SetToolTip(this.checkBoxConditionCommentContains, "Введите текст, который должен содержаться в поле комментария сплава.");
            this.checkBoxConditionCommentContains.UseVisualStyleBackColor = true;
            this.checkBoxConditionCommentContains.CheckedChanged += new System.EventHandler(this.checkBoxConditionCommentContains_CheckedChanged);
            // 
            // textBoxConditionCommentContains
            // 
            this.textBoxConditionCommentContains.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxConditionCommentContains.Location = new System.Drawing.Point(253, 204);
            this.textBoxConditionCommentContains.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxConditionCommentContains.Name = "textBoxConditionCommentContains";
            this.textBoxConditionCommentContains.Size = new System.Drawing.Size(339, 22);
            this.textBoxConditionCommentContains.TabIndex = 36;
            this.textBoxConditionCommentContains.TextChanged += new System.EventHandler(this.textBoxConditionCommentContains_TextChanged);
            this.textBoxConditionCommentContains.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxConditionCommentContains_KeyPress);
            // 
            // checkBoxConditionSourceOnly
            // 
            this.checkBoxConditionSourceOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConditionSourceOnly.AutoSize = true;
            this.checkBoxConditionSourceOnly.Location = new System.Drawing.Point(3, 144);
            this.checkBoxConditionSourceOnly.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxConditionSourceOnly.Name = "checkBoxConditionSourceOnly";
            this.checkBoxConditionSourceOnly.Size = new System.Drawing.Size(244, 22);
            this.checkBoxConditionSourceOnly.TabIndex = 50;
            this.checkBoxConditionSourceOnly.Text = "Других источников нет";
            this.ButtonsToolTip.SetToolTip(this.checkBoxConditionSourceOnly, "Поставьте галочку, если хотите выбрать спалвы,\r\nгде есть выбранный источник и не" +
                    "т других источников.");
            this.checkBoxConditionSourceOnly.UseVisualStyleBackColor = true;
            this.checkBoxConditionSourceOnly.CheckedChanged += new System.EventHandler(this.checkBoxConditionSourceOnly_CheckedChanged);
            // 
            // checkBoxConditionDocumentContains
            // 
            this.checkBoxConditionDocumentContains.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConditionDocumentContains.AutoSize = true;
            this.checkBoxConditionDocumentContains.Location = new System.Drawing.Point(3, 84);
            this.checkBoxConditionDocumentContains.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxConditionDocumentContains.Name = "checkBoxConditionDocumentContains";
            this.checkBoxConditionDocumentContains.Size = new System.Drawing.Size(244, 22);
            this.checkBoxConditionDocumentContains.TabIndex = 52;
            this.checkBoxConditionDocumentContains.Text = "Нормативный документ:";
            this.ButtonsToolTip.SetToolTip(this.checkBoxConditionDocumentContains, "Введите текст, который должен содержаться в поле \"Нормативный документ\".");
            this.checkBoxConditionDocumentContains.UseVisualStyleBackColor = true;
            // 
            // textBoxConditionDocumentContains
            // 
            this.textBoxConditionDocumentContains.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxConditionDocumentContains.Location = new System.Drawing.Point(253, 84);
            this.textBoxConditionDocumentContains.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxConditionDocumentContains.Name = "textBoxConditionDocumentContains";
            this.textBoxConditionDocumentContains.Size = new System.Drawing.Size(339, 22);
            this.textBoxConditionDocumentContains.TabIndex = 53;
            this.textBoxConditionDocumentContains.TextChanged += new System.EventHandler(this.textBoxConditionDocumentContains_TextChanged);
            this.textBoxConditionDocumentContains.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxConditionDocumentContains_KeyPress);
            // 
            // textBoxConditionReplacerContains
            // 
            this.textBoxConditionReplacerContains.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxConditionReplacerContains.Location = new System.Drawing.Point(253, 174);
            this.textBoxConditionReplacerContains.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxConditionReplacerContains.Name = "textBoxConditionReplacerContains";
            this.textBoxConditionReplacerContains.Size = new System.Drawing.Size(339, 22);
            this.textBoxConditionReplacerContains.TabIndex = 32;
            this.textBoxConditionReplacerContains.TextChanged += new System.EventHandler(this.textBoxConditionReplacerContains_TextChanged);
            this.textBoxConditionReplacerContains.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxConditionReplacerContains_KeyPress);
            // 
            // checkBoxConditionReplacerContains
            // 
            this.checkBoxConditionReplacerContains.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConditionReplacerContains.AutoSize = true;
            this.checkBoxConditionReplacerContains.Location = new System.Drawing.Point(3, 174);
            this.checkBoxConditionReplacerContains.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxConditionReplacerContains.Name = "checkBoxConditionReplacerContains";
            this.checkBoxConditionReplacerContains.Size = new System.Drawing.Size(244, 22);
            this.checkBoxConditionReplacerContains.TabIndex = 31;
            this.checkBoxConditionReplacerContains.Text = "Заменитель содержит:";
            this.ButtonsToolTip.SetToolTip(this.checkBoxConditionReplacerContains, "Введите текст, который должен содержаться в поле заменителя сплава.");
            this.checkBoxConditionReplacerContains.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelSearch_Chemy
            // 
            this.tableLayoutPanelSearch_Chemy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelSearch_Chemy.ColumnCount = 2;
            this.tableLayoutSearch.SetColumnSpan(this.tableLayoutPanelSearch_Chemy, 2);
            this.tableLayoutPanelSearch_Chemy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSearch_Chemy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSearch_Chemy.Controls.Add(this.tableLayoutPanelSearchElem, 0, 0);
            this.tableLayoutPanelSearch_Chemy.Controls.Add(this.groupBoxSearch, 0, 2);
            this.tableLayoutPanelSearch_Chemy.Location = new System.Drawing.Point(0, 300);
            this.tableLayoutPanelSearch_Chemy.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSearch_Chemy.Name = "tableLayoutPanelSearch_Chemy";
            this.tableLayoutPanelSearch_Chemy.RowCount = 3;
            this.tableLayoutPanelSearch_Chemy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSearch_Chemy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelSearch_Chemy.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelSearch_Chemy.Size = new System.Drawing.Size(595, 374);
            this.tableLayoutPanelSearch_Chemy.TabIndex = 54;
            // 
            // tableLayoutPanelSearchElem
            // 
            this.tableLayoutPanelSearchElem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelSearchElem.ColumnCount = 1;
            this.tableLayoutPanelSearch_Chemy.SetColumnSpan(this.tableLayoutPanelSearchElem, 2);
            this.tableLayoutPanelSearchElem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSearchElem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelSearchElem.Controls.Add(this.panelSearchElementsManipulation, 0, 0);
            this.tableLayoutPanelSearchElem.Controls.Add(this.dataGridSearchElements, 0, 1);
            this.tableLayoutPanelSearchElem.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSearchElem.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSearchElem.Name = "tableLayoutPanelSearchElem";
            this.tableLayoutPanelSearchElem.RowCount = 2;
            this.tableLayoutPanelSearchElem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanelSearchElem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSearchElem.Size = new System.Drawing.Size(595, 264);
            this.tableLayoutPanelSearchElem.TabIndex = 0;
            // 
            // panelSearchElementsManipulation
            // 
            this.panelSearchElementsManipulation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSearchElementsManipulation.Controls.Add(this.buttonSearchRemoveElement);
            this.panelSearchElementsManipulation.Controls.Add(this.label8);
            this.panelSearchElementsManipulation.Location = new System.Drawing.Point(0, 2);
            this.panelSearchElementsManipulation.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchElementsManipulation.Name = "panelSearchElementsManipulation";
            this.panelSearchElementsManipulation.Size = new System.Drawing.Size(595, 37);
            this.panelSearchElementsManipulation.TabIndex = 14;
            // 
            // buttonSearchRemoveElement
            // 
            this.buttonSearchRemoveElement.Anchor = (System.Windows.Forms.AnchorStyles.Right);
            this.buttonSearchRemoveElement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSearchRemoveElement.ImageKey = "delete.ico";
            this.buttonSearchRemoveElement.ImageList = this.PanelImageList;
            this.buttonSearchRemoveElement.Location = new System.Drawing.Point(417, 0);
            this.buttonSearchRemoveElement.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
            this.buttonSearchRemoveElement.Name = "buttonSearchRemoveElement";
            this.buttonSearchRemoveElement.Size = new System.Drawing.Size(178, 37);
            this.buttonSearchRemoveElement.TabIndex = 42;
            this.buttonSearchRemoveElement.Text = "Удалить выделенное";
            this.buttonSearchRemoveElement.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonSearchRemoveElement, @"Удалить выделенные элементы.
Удаляет элементы, соответствующие выделенным строчкам.
Для выделения группы строк производите выделенение мышью зажимая Shift или Ctrl.");
            this.buttonSearchRemoveElement.UseVisualStyleBackColor = true;
            this.buttonSearchRemoveElement.Click += new System.EventHandler(this.buttonSearchRemoveElement_Click);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(309, 16);
            this.label8.TabIndex = 54;
            this.label8.Text = "Наложить условия по химическим элементам:";
            // 
            // dataGridSearchElements
            // 
            this.dataGridSearchElements.AllowUserToDeleteRows = false;
            this.dataGridSearchElements.AllowUserToResizeRows = false;
            this.dataGridSearchElements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridSearchElements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridSearchElements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSearchEnabledCheck,
            this.ColumnSearchElem,
            this.Column7,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.dataGridSearchElements.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridSearchElements.Location = new System.Drawing.Point(3, 43);
            this.dataGridSearchElements.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dataGridSearchElements.Name = "dataGridSearchElements";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridSearchElements.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridSearchElements.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridSearchElements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridSearchElements.Size = new System.Drawing.Size(589, 217);
            this.dataGridSearchElements.TabIndex = 43;
            this.dataGridSearchElements.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridSearchElements_CellValueChanged);
            this.dataGridSearchElements.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridSearchElements_UserAddedRow);
            this.dataGridSearchElements.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridSearchElements_CurrentCellDirtyStateChanged);
            this.dataGridSearchElements.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridSearchElements_CellEnter);
            // 
            // ColumnSearchEnabledCheck
            // 
            this.ColumnSearchEnabledCheck.HeaderText = "ВКЛ";
            this.ColumnSearchEnabledCheck.Name = "ColumnSearchEnabledCheck";
            this.ColumnSearchEnabledCheck.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnSearchEnabledCheck.Width = 40;
            // 
            // ColumnSearchElem
            // 
            this.ColumnSearchElem.HeaderText = "Элемент";
            this.ColumnSearchElem.Name = "ColumnSearchElem";
            this.ColumnSearchElem.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnSearchElem.ToolTipText = "Выберите химический элемент, по которому будет накладываться условие на искомые " +
                "сплавы";
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column7.FillWeight = 200F;
            this.Column7.HeaderText = "Условие поиска";
            this.Column7.Items.AddRange(new object[] {
            "концентрация равна",
            "присутствует",
            "отсутствует",
            "в диапазоне",
            "----------------------------------",
            "пересекается с диапазоном",
            "нижний предел в диапазоне",
            "верхний предел в диапазоне"});
            this.Column7.Name = "Column7";
            this.Column7.ToolTipText = "Выберите нужный критерий для этого элемента из списка";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // groupBoxSearch
            // 
            this.groupBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelSearch_Chemy.SetColumnSpan(this.groupBoxSearch, 2);
            this.groupBoxSearch.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxSearch.Location = new System.Drawing.Point(3, 278);
            this.groupBoxSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxSearch.Name = "groupBoxSearch";
            this.groupBoxSearch.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxSearch.Size = new System.Drawing.Size(589, 92);
            this.groupBoxSearch.TabIndex = 48;
            this.groupBoxSearch.TabStop = false;
            this.groupBoxSearch.Text = "Поиск";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel3.Controls.Add(this.checkBoxSearchInFound, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxAddToFound, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.buttonSearch, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonConditionsReset, 3, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 20);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(582, 68);
            this.tableLayoutPanel3.TabIndex = 46;
            // 
            // checkBoxSearchInFound
            // 
            this.checkBoxSearchInFound.AutoSize = true;
            this.checkBoxSearchInFound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxSearchInFound.Enabled = false;
            this.checkBoxSearchInFound.Location = new System.Drawing.Point(163, 4);
            this.checkBoxSearchInFound.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxSearchInFound.Name = "checkBoxSearchInFound";
            this.checkBoxSearchInFound.Size = new System.Drawing.Size(214, 26);
            this.checkBoxSearchInFound.TabIndex = 44;
            this.checkBoxSearchInFound.Text = "Искать в уже найденном";
            this.ButtonsToolTip.SetToolTip(this.checkBoxSearchInFound, "Произвести поиск в уже найденом.\r\nКак результат не будут найдены славы не содержа" +
                    "щиеся в текущих результах.\r\nЗато могут быть отсеяны сплавы из среди уже найден" +
                    "ых из-за новых условий.");
            this.checkBoxSearchInFound.UseVisualStyleBackColor = true;
            this.checkBoxSearchInFound.CheckedChanged += new System.EventHandler(this.checkBoxSearchInFound_CheckedChanged);
            // 
            // checkBoxAddToFound
            // 
            this.checkBoxAddToFound.AutoSize = true;
            this.checkBoxAddToFound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxAddToFound.Enabled = false;
            this.checkBoxAddToFound.Location = new System.Drawing.Point(163, 38);
            this.checkBoxAddToFound.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxAddToFound.Name = "checkBoxAddToFound";
            this.checkBoxAddToFound.Size = new System.Drawing.Size(214, 26);
            this.checkBoxAddToFound.TabIndex = 45;
            this.checkBoxAddToFound.Text = "Добавить к уже найденному";
            this.ButtonsToolTip.SetToolTip(this.checkBoxAddToFound, "Произвести поиск в уже найденом.\r\nКак результат не будут найдены славы не содержа" +
                    "щиеся в текущих результах.\r\nЗато могут быть отсеяны сплавы из среди уже найден" +
                    "ых из-за новых условий.");
            this.checkBoxAddToFound.UseVisualStyleBackColor = true;
            this.checkBoxAddToFound.CheckedChanged += new System.EventHandler(this.checkBoxAddToFound_CheckedChanged);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSearch.ImageKey = "search.ico";
            this.buttonSearch.ImageList = this.PanelImageList;
            this.buttonSearch.Location = new System.Drawing.Point(5, 5);
            this.buttonSearch.Margin = new System.Windows.Forms.Padding(5);
            this.buttonSearch.Name = "buttonSearch";
            this.tableLayoutPanel3.SetRowSpan(this.buttonSearch, 2);
            this.buttonSearch.Size = new System.Drawing.Size(150, 58);
            this.buttonSearch.TabIndex = 46;
            this.buttonSearch.Text = "Поиск!";
            this.buttonSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonSearch, "Начать поиск со установленными условиями.");
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonConditionsReset
            // 
            this.buttonConditionsReset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConditionsReset.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonConditionsReset.ImageKey = "clear_search.ico";
            this.buttonConditionsReset.ImageList = this.PanelImageList;
            this.buttonConditionsReset.Location = new System.Drawing.Point(425, 4);
            this.buttonConditionsReset.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonConditionsReset.MaximumSize = new System.Drawing.Size(301, 0);
            this.buttonConditionsReset.Name = "buttonConditionsReset";
            this.tableLayoutPanel3.SetRowSpan(this.buttonConditionsReset, 2);
            this.buttonConditionsReset.Size = new System.Drawing.Size(154, 60);
            this.buttonConditionsReset.TabIndex = 47;
            this.buttonConditionsReset.Text = "Сбросить поля поиска";
            this.buttonConditionsReset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonConditionsReset, "Сбросить поля поиска в состояние по-умолчанию.\r\nУдобно если новые условия поиска" +
                    " сильно отличны от введенных сейчас.");
            this.buttonConditionsReset.UseVisualStyleBackColor = true;
            this.buttonConditionsReset.Click += new System.EventHandler(this.buttonConditionsReset_Click);
            // 
            // tabPageMarking
            // 
            this.tabPageMarking.Controls.Add(this.webBrowserMarking);
            this.tabPageMarking.ImageKey = "question_20x20.ico";
            this.tabPageMarking.Location = new System.Drawing.Point(4, 38);
            this.tabPageMarking.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageMarking.Name = "tabPageMarking";
            this.tabPageMarking.Size = new System.Drawing.Size(607, 682);
            this.tabPageMarking.TabIndex = 2;
            this.tabPageMarking.Text = "Маркировка";
            this.tabPageMarking.UseVisualStyleBackColor = true;
            // 
            // webBrowserMarking
            // 
            this.webBrowserMarking.AllowWebBrowserDrop = false;
            this.webBrowserMarking.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowserMarking.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserMarking.Location = new System.Drawing.Point(0, 0);
            this.webBrowserMarking.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.webBrowserMarking.MinimumSize = new System.Drawing.Size(19, 20);
            this.webBrowserMarking.Name = "webBrowserMarking";
            this.webBrowserMarking.ScriptErrorsSuppressed = true;
            this.webBrowserMarking.Size = new System.Drawing.Size(607, 682);
            this.webBrowserMarking.TabIndex = 1;
            this.webBrowserMarking.TabStop = false;
            this.webBrowserMarking.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // tabPageAllSources
            // 
            this.tabPageAllSources.Controls.Add(this.tableLayoutPanel1);
            this.tabPageAllSources.ImageKey = "Sources_20x20.ico";
            this.tabPageAllSources.Location = new System.Drawing.Point(4, 38);
            this.tabPageAllSources.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageAllSources.Name = "tabPageAllSources";
            this.tabPageAllSources.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageAllSources.Size = new System.Drawing.Size(607, 682);
            this.tabPageAllSources.TabIndex = 3;
            this.tabPageAllSources.Text = "Список всех источников ";
            this.tabPageAllSources.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panelSourceListManipulation, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dataGridViewSourceList, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 4);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(603, 674);
            this.tableLayoutPanel1.TabIndex = 23;
            // 
            // panelSourceListManipulation
            // 
            this.panelSourceListManipulation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSourceListManipulation.Controls.Add(this.buttonCreateNewSource);
            this.panelSourceListManipulation.Controls.Add(this.buttonDeleteSource);
            this.panelSourceListManipulation.Location = new System.Drawing.Point(0, 0);
            this.panelSourceListManipulation.Margin = new System.Windows.Forms.Padding(0);
            this.panelSourceListManipulation.Name = "panelSourceListManipulation";
            this.panelSourceListManipulation.Size = new System.Drawing.Size(603, 37);
            this.panelSourceListManipulation.TabIndex = 14;
            // 
            // buttonCreateNewSource
            // 
            this.buttonCreateNewSource.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCreateNewSource.ImageKey = "new_alloy.ico";
            this.buttonCreateNewSource.ImageList = this.PanelImageList;
            this.buttonCreateNewSource.Location = new System.Drawing.Point(3, 0);
            this.buttonCreateNewSource.Margin = new System.Windows.Forms.Padding(0, 4, 3, 4);
            this.buttonCreateNewSource.Name = "buttonCreateNewSource";
            this.buttonCreateNewSource.Size = new System.Drawing.Size(205, 37);
            this.buttonCreateNewSource.TabIndex = 23;
            this.buttonCreateNewSource.Text = "Создать новый источник";
            this.buttonCreateNewSource.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCreateNewSource.UseVisualStyleBackColor = true;
            this.buttonCreateNewSource.Click += new System.EventHandler(this.buttonCreateNewSource_Click);
            // 
            // buttonDeleteSource
            // 
            this.buttonDeleteSource.Anchor = (System.Windows.Forms.AnchorStyles.Right);
            this.buttonDeleteSource.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDeleteSource.ImageKey = "delete.ico";
            this.buttonDeleteSource.ImageList = this.PanelImageList;
            this.buttonDeleteSource.Location = new System.Drawing.Point(347, 0);
            this.buttonDeleteSource.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
            this.buttonDeleteSource.Name = "buttonDeleteSource";
            this.buttonDeleteSource.Size = new System.Drawing.Size(253, 37);
            this.buttonDeleteSource.TabIndex = 25;
            this.buttonDeleteSource.Text = "Удалить выделенные источники";
            this.buttonDeleteSource.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonsToolTip.SetToolTip(this.buttonDeleteSource, "Удалить выделенные источники.");
            this.buttonDeleteSource.UseVisualStyleBackColor = true;
            this.buttonDeleteSource.Click += new System.EventHandler(this.buttonDeleteSource_Click);
            // 
            // dataGridViewSourceList
            // 
            this.dataGridViewSourceList.AllowUserToAddRows = false;
            this.dataGridViewSourceList.AllowUserToDeleteRows = false;
            this.dataGridViewSourceList.AllowUserToResizeColumns = false;
            this.dataGridViewSourceList.AllowUserToResizeRows = false;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSourceList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewSourceList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSourceList.ColumnHeadersVisible = false;
            this.dataGridViewSourceList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3});
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSourceList.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewSourceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSourceList.Location = new System.Drawing.Point(3, 41);
            this.dataGridViewSourceList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dataGridViewSourceList.Name = "dataGridViewSourceList";
            this.dataGridViewSourceList.RowHeadersVisible = false;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSourceList.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewSourceList.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSourceList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewSourceList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSourceList.Size = new System.Drawing.Size(597, 629);
            this.dataGridViewSourceList.TabIndex = 26;
            this.dataGridViewSourceList.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewSourceList_CellValidating);
            this.dataGridViewSourceList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSourceList_CellEndEdit);
            this.dataGridViewSourceList.SelectionChanged += new System.EventHandler(this.dataGridViewSourceList_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn3.HeaderText = "Источники";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // TabsImageList
            // 
            this.TabsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TabsImageList.ImageStream")));
            this.TabsImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TabsImageList.Images.SetKeyName(0, "info_20x20.ico");
            this.TabsImageList.Images.SetKeyName(1, "search_20x20.ico");
            this.TabsImageList.Images.SetKeyName(2, "question_20x20.ico");
            this.TabsImageList.Images.SetKeyName(3, "Sources_20x20.ico");
            // 
            // MainTreePopUp
            // 
            this.MainTreePopUp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainTreePopUpItem_CreateAlloy,
            this.MainTreePopUpItem_Duplicate,
            this.MainTreePopUpItem_CreateFolder,
            this.MainTreePopUpItem_Rename,
            this.toolStripSeparator1,
            this.MainTreePopUpItem_Delete,
            this.MainTreePopUpItem_Cancel});
            this.MainTreePopUp.Name = "MainTreePopUp";
            this.MainTreePopUp.Size = new System.Drawing.Size(168, 142);
            // 
            // MainTreePopUpItem_CreateAlloy
            // 
            this.MainTreePopUpItem_CreateAlloy.Image = ((System.Drawing.Image)(resources.GetObject("MainTreePopUpItem_CreateAlloy.Image")));
            this.MainTreePopUpItem_CreateAlloy.Name = "MainTreePopUpItem_CreateAlloy";
            this.MainTreePopUpItem_CreateAlloy.Size = new System.Drawing.Size(167, 22);
            this.MainTreePopUpItem_CreateAlloy.Text = "Создать сплав";
            this.MainTreePopUpItem_CreateAlloy.Click += new System.EventHandler(this.MainTreePopUpItem_CreateAlloy_Click);
            // 
            // MainTreePopUpItem_Duplicate
            // 
            this.MainTreePopUpItem_Duplicate.Image = ((System.Drawing.Image)(resources.GetObject("MainTreePopUpItem_Duplicate.Image")));
            this.MainTreePopUpItem_Duplicate.Name = "MainTreePopUpItem_Duplicate";
            this.MainTreePopUpItem_Duplicate.Size = new System.Drawing.Size(167, 22);
            this.MainTreePopUpItem_Duplicate.Text = "Дубликат сплава";
            this.MainTreePopUpItem_Duplicate.Click += new System.EventHandler(this.MainTreePopUpItem_Duplicate_Click);
            // 
            // MainTreePopUpItem_CreateFolder
            // 
            this.MainTreePopUpItem_CreateFolder.Image = ((System.Drawing.Image)(resources.GetObject("MainTreePopUpItem_CreateFolder.Image")));
            this.MainTreePopUpItem_CreateFolder.Name = "MainTreePopUpItem_CreateFolder";
            this.MainTreePopUpItem_CreateFolder.Size = new System.Drawing.Size(167, 22);
            this.MainTreePopUpItem_CreateFolder.Text = "Создать папку";
            this.MainTreePopUpItem_CreateFolder.Click += new System.EventHandler(this.MainTreePopUpItem_CreateFolder_Click);
            // 
            // MainTreePopUpItem_Rename
            // 
            this.MainTreePopUpItem_Rename.Image = ((System.Drawing.Image)(resources.GetObject("MainTreePopUpItem_Rename.Image")));
            this.MainTreePopUpItem_Rename.Name = "MainTreePopUpItem_Rename";
            this.MainTreePopUpItem_Rename.Size = new System.Drawing.Size(167, 22);
            this.MainTreePopUpItem_Rename.Text = "Переименовать";
            this.MainTreePopUpItem_Rename.Click += new System.EventHandler(this.MainTreePopUpItem_Rename_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(164, 6);
            // 
            // MainTreePopUpItem_Delete
            // 
            this.MainTreePopUpItem_Delete.Image = ((System.Drawing.Image)(resources.GetObject("MainTreePopUpItem_Delete.Image")));
            this.MainTreePopUpItem_Delete.Name = "MainTreePopUpItem_Delete";
            this.MainTreePopUpItem_Delete.Size = new System.Drawing.Size(167, 22);
            this.MainTreePopUpItem_Delete.Text = "Удалить";
            this.MainTreePopUpItem_Delete.Click += new System.EventHandler(this.MainTreePopUpItem_Delete_Click);
            // 
            // MainTreePopUpItem_Cancel
            // 
            this.MainTreePopUpItem_Cancel.Image = ((System.Drawing.Image)(resources.GetObject("MainTreePopUpItem_Cancel.Image")));
            this.MainTreePopUpItem_Cancel.Name = "MainTreePopUpItem_Cancel";
            this.MainTreePopUpItem_Cancel.Size = new System.Drawing.Size(167, 22);
            this.MainTreePopUpItem_Cancel.Text = "Отмена";
            // 
            // timerMaskApply
            // 
            this.timerMaskApply.Interval = 1000;
            this.timerMaskApply.Tick += new System.EventHandler(this.timerMaskApply_Tick);
            // 
            // NodesToolTip
            // 
            this.NodesToolTip.UseAnimation = false;
            this.NodesToolTip.UseFading = false;
            // 
            // MyUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainLayoutPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "MyUserControl";
            this.Size = new System.Drawing.Size(1008, 732);
            this.Load += new System.EventHandler(this.MyUserControl_Load);
            this.MainLayoutPanel.ResumeLayout(false);
            this.panelMaskAndSearch.ResumeLayout(false);
            this.panelMask.ResumeLayout(false);
            this.panelMask.PerformLayout();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            this.panelWithButtons.ResumeLayout(false);
            this.panelTree.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageProperties.ResumeLayout(false);
            this.panelProperties.ResumeLayout(false);
            this.tableLayoutPanelProperties.ResumeLayout(false);
            this.panelDesc.ResumeLayout(false);
            this.panelDescAlloy.ResumeLayout(false);
            this.tableLayoutPanelAlloy.ResumeLayout(false);
            this.tableLayoutPanelAlloy.PerformLayout();
            this.panelDescFolder.ResumeLayout(false);
            this.tableLayoutPanelFolder.ResumeLayout(false);
            this.tableLayoutPanelFolder.PerformLayout();
            this.panelDetails.ResumeLayout(false);
            this.panelDetailsFolder.ResumeLayout(false);
            this.tableLayoutPanelDetailsFolder.ResumeLayout(false);
            this.tableLayoutPanelDetailsFolder.PerformLayout();
            this.panelDetailsAlloy.ResumeLayout(false);
            this.tableLayoutPanelDetailsAlloy.ResumeLayout(false);
            this.tableLayoutPanelDetailsAlloy.PerformLayout();
            this.tabControlProperties.ResumeLayout(false);
            this.tabPageChemical.ResumeLayout(false);
            this.tableLayoutPanelChemistry.ResumeLayout(false);
            this.panelElementsManipulation.ResumeLayout(false);
            this.panelElementsManipulation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridElements)).EndInit();
            this.tabPageOther.ResumeLayout(false);
            this.tabPageDesignations.ResumeLayout(false);
            this.tabPageSources.ResumeLayout(false);
            this.tableLayoutPanelSources.ResumeLayout(false);
            this.panelSourcesManipulation.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSources)).EndInit();
            this.panelInfoLabel.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tabPageSearch.ResumeLayout(false);
            this.tableLayoutSearch.ResumeLayout(false);
            this.tableLayoutSearch.PerformLayout();
            this.tableLayoutPanelSearch_Chemy.ResumeLayout(false);
            this.tableLayoutPanelSearchElem.ResumeLayout(false);
            this.panelSearchElementsManipulation.ResumeLayout(false);
            this.panelSearchElementsManipulation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSearchElements)).EndInit();
            this.groupBoxSearch.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tabPageMarking.ResumeLayout(false);
            this.tabPageAllSources.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelSourceListManipulation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSourceList)).EndInit();
            this.MainTreePopUp.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
