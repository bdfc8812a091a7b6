using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AtomNET;

namespace NET_LinesBase
{
    partial class MyUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyUserControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panelMask = new System.Windows.Forms.Panel();
            this.labelMaskResultsCount = new System.Windows.Forms.Label();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxQS_Order = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.checkBoxUseMask = new System.Windows.Forms.CheckBox();
            this.comboBoxQS_Flags = new System.Windows.Forms.ComboBox();
            this.textBoxMask = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxQS_Values = new System.Windows.Forms.ComboBox();
            this.panelWithButtons = new System.Windows.Forms.Panel();
            this.buttonElement = new System.Windows.Forms.Button();
            this.comboBoxElements = new System.Windows.Forms.ComboBox();
            this.buttonOptions = new System.Windows.Forms.Button();
            this.PanelImageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonEditMode = new System.Windows.Forms.Button();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.panelLinesManipulation = new System.Windows.Forms.Panel();
            this.textBoxAddNewLine = new System.Windows.Forms.TextBox();
            this.buttonLineRemove = new System.Windows.Forms.Button();
            this.buttonLineAdd = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelNothingFound = new System.Windows.Forms.Label();
            this.gridLines = new System.Windows.Forms.DataGridView();
            this.LinesColumnWavelength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFlags = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanelRight = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageProperties = new System.Windows.Forms.TabPage();
            this.panelPropertiesBack = new System.Windows.Forms.Panel();
            this.panelProperties = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gridFlags = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn_Flags = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.gridValues = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn_Values = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanelProperties = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxLineWavelength = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.panelInfoLabel = new System.Windows.Forms.Panel();
            this.tableLayoutPanelLabel = new System.Windows.Forms.TableLayoutPanel();
            this.labelInfoText = new System.Windows.Forms.Label();
            this.tabPageIntensity = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxTools_ZeroAll = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxTools_ZeroTo = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.textBoxTools_ZeroFrom = new System.Windows.Forms.TextBox();
            this.comboBoxTools_ZeroInt = new System.Windows.Forms.ComboBox();
            this.buttonTools_ZeroRange = new System.Windows.Forms.Button();
            this.buttonPreview = new System.Windows.Forms.Button();
            this.comboBoxToMND_IntName = new System.Windows.Forms.ComboBox();
            this.buttonAddToMND = new System.Windows.Forms.Button();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxMND_Int_Scale = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.checkBoxAddToMND_OnlyForZeroes = new System.Windows.Forms.CheckBox();
            this.labelMNDFileName = new System.Windows.Forms.Label();
            this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timerMaskApply = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog_MND = new System.Windows.Forms.SaveFileDialog();
            this.MainLayoutPanel.SuspendLayout();
            this.panelMask.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelWithButtons.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panelLinesManipulation.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLines)).BeginInit();
            this.tableLayoutPanelRight.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageProperties.SuspendLayout();
            this.panelPropertiesBack.SuspendLayout();
            this.panelProperties.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFlags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValues)).BeginInit();
            this.tableLayoutPanelProperties.SuspendLayout();
            this.panelInfoLabel.SuspendLayout();
            this.tableLayoutPanelLabel.SuspendLayout();
            this.tabPageIntensity.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainLayoutPanel
            // 
            this.MainLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainLayoutPanel.ColumnCount = 3;
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.MainLayoutPanel.Controls.Add(this.panelMask, 0, 1);
            this.MainLayoutPanel.Controls.Add(this.panelWithButtons, 0, 0);
            this.MainLayoutPanel.Controls.Add(this.tableLayoutPanel4, 0, 2);
            this.MainLayoutPanel.Controls.Add(this.tableLayoutPanelRight, 2, 0);
            this.MainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.MainLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainLayoutPanel.Name = "MainLayoutPanel";
            this.MainLayoutPanel.RowCount = 3;
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayoutPanel.Size = new System.Drawing.Size(500, 420);
            this.MainLayoutPanel.TabIndex = 0;
            // 
            // panelMask
            // 
            this.panelMask.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMask.Controls.Add(this.labelMaskResultsCount);
            this.panelMask.Controls.Add(this.tableLayoutPanel9);
            this.panelMask.Location = new System.Drawing.Point(0, 32);
            this.panelMask.Margin = new System.Windows.Forms.Padding(0);
            this.panelMask.Name = "panelMask";
            this.panelMask.Size = new System.Drawing.Size(245, 24);
            this.panelMask.TabIndex = 9;
            // 
            // labelMaskResultsCount
            // 
            this.labelMaskResultsCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMaskResultsCount.BackColor = System.Drawing.Color.Transparent;
            this.labelMaskResultsCount.Location = new System.Drawing.Point(178, 2);
            this.labelMaskResultsCount.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.labelMaskResultsCount.Name = "labelMaskResultsCount";
            this.labelMaskResultsCount.Size = new System.Drawing.Size(64, 18);
            this.labelMaskResultsCount.TabIndex = 25;
            this.labelMaskResultsCount.Text = "Кол-во";
            this.labelMaskResultsCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelMaskResultsCount.Visible = false;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 245F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(245, 24);
            this.tableLayoutPanel9.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.comboBoxQS_Order);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.checkBoxUseMask);
            this.groupBox1.Controls.Add(this.comboBoxQS_Flags);
            this.groupBox1.Controls.Add(this.textBoxMask);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.comboBoxQS_Values);
            this.groupBox1.Location = new System.Drawing.Point(2, 2);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(241, 20);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            // 
            // comboBoxQS_Order
            // 
            this.comboBoxQS_Order.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxQS_Order.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxQS_Order.FormattingEnabled = true;
            this.comboBoxQS_Order.Items.AddRange(new object[] {
            "Все",
            "I",
            "II",
            "III",
            "IV",
            "V",
            "VI",
            "VII",
            "VIII",
            "IX",
            "X",
            "XI",
            "XII",
            "XIII",
            "XIV",
            "XV",
            "XVI",
            "XVII",
            "XVIII",
            "XIX",
            "XX",
            "XXI",
            "XXII",
            "XXIII",
            "XXIV",
            "XXV",
            "XXVI",
            "XXVII",
            "XXVIII",
            "XXIX",
            "XXX",
            "XXXI",
            "XXXII",
            "XXXIII",
            "XXXIV",
            "XXXV",
            "XXXVI",
            "XXXVII",
            "XXXVIII",
            "XXXIX",
            "XL",
            "XLI",
            "XLII",
            "XLIII",
            "XLIV",
            "XLV",
            "XLVI",
            "XLVII",
            "XLVIII",
            "XLIX",
            "L",
            "LI",
            "LII",
            "LIII",
            "LIV",
            "LV",
            "LVI",
            "LVII",
            "LVIII",
            "LIX",
            "LX",
            "LXI",
            "LXII",
            "LXIII",
            "LXIV",
            "LXV",
            "LXVI",
            "LXVII",
            "LXVIII",
            "LXIX",
            "LXX"});
            this.comboBoxQS_Order.Location = new System.Drawing.Point(166, 20);
            this.comboBoxQS_Order.Margin = new System.Windows.Forms.Padding(1);
            this.comboBoxQS_Order.Name = "comboBoxQS_Order";
            this.comboBoxQS_Order.Size = new System.Drawing.Size(71, 24);
            this.comboBoxQS_Order.TabIndex = 22;
            this.comboBoxQS_Order.SelectedIndexChanged += new System.EventHandler(this.comboBoxQS_Order_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(3, 77);
            this.label12.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(86, 16);
            this.label12.TabIndex = 21;
            this.label12.Text = "Стоит флаг:";
            // 
            // checkBoxUseMask
            // 
            this.checkBoxUseMask.AutoSize = true;
            this.checkBoxUseMask.Location = new System.Drawing.Point(6, 0);
            this.checkBoxUseMask.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxUseMask.Name = "checkBoxUseMask";
            this.checkBoxUseMask.Size = new System.Drawing.Size(79, 20);
            this.checkBoxUseMask.TabIndex = 8;
            this.checkBoxUseMask.Text = "Фильтр:";
            this.checkBoxUseMask.UseVisualStyleBackColor = true;
            this.checkBoxUseMask.Click += new System.EventHandler(this.checkBoxUseMask_Click);
            // 
            // comboBoxQS_Flags
            // 
            this.comboBoxQS_Flags.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxQS_Flags.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxQS_Flags.FormattingEnabled = true;
            this.comboBoxQS_Flags.Location = new System.Drawing.Point(90, 73);
            this.comboBoxQS_Flags.Margin = new System.Windows.Forms.Padding(1);
            this.comboBoxQS_Flags.Name = "comboBoxQS_Flags";
            this.comboBoxQS_Flags.Size = new System.Drawing.Size(147, 24);
            this.comboBoxQS_Flags.TabIndex = 20;
            this.comboBoxQS_Flags.SelectedIndexChanged += new System.EventHandler(this.comboBoxQS_Flags_SelectedIndexChanged);
            // 
            // textBoxMask
            // 
            this.textBoxMask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMask.Location = new System.Drawing.Point(6, 21);
            this.textBoxMask.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxMask.Name = "textBoxMask";
            this.textBoxMask.Size = new System.Drawing.Size(156, 22);
            this.textBoxMask.TabIndex = 9;
            this.textBoxMask.TextChanged += new System.EventHandler(this.textBoxMask_TextChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(3, 50);
            this.label11.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(86, 16);
            this.label11.TabIndex = 19;
            this.label11.Text = "Задано:";
            // 
            // comboBoxQS_Values
            // 
            this.comboBoxQS_Values.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxQS_Values.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxQS_Values.FormattingEnabled = true;
            this.comboBoxQS_Values.Location = new System.Drawing.Point(90, 46);
            this.comboBoxQS_Values.Margin = new System.Windows.Forms.Padding(1);
            this.comboBoxQS_Values.Name = "comboBoxQS_Values";
            this.comboBoxQS_Values.Size = new System.Drawing.Size(147, 24);
            this.comboBoxQS_Values.TabIndex = 18;
            this.comboBoxQS_Values.SelectedIndexChanged += new System.EventHandler(this.comboBoxQS_Values_SelectedIndexChanged);
            // 
            // panelWithButtons
            // 
            this.panelWithButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWithButtons.Controls.Add(this.buttonElement);
            this.panelWithButtons.Controls.Add(this.comboBoxElements);
            this.panelWithButtons.Controls.Add(this.buttonOptions);
            this.panelWithButtons.Controls.Add(this.buttonSave);
            this.panelWithButtons.Controls.Add(this.buttonEditMode);
            this.panelWithButtons.Location = new System.Drawing.Point(0, 0);
            this.panelWithButtons.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithButtons.Name = "panelWithButtons";
            this.panelWithButtons.Size = new System.Drawing.Size(245, 32);
            this.panelWithButtons.TabIndex = 6;
            // 
            // buttonElement
            // 
            this.buttonElement.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonElement.BackColor = System.Drawing.SystemColors.Control;
            this.buttonElement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonElement.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonElement.Location = new System.Drawing.Point(0, 0);
            this.buttonElement.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonElement.Name = "buttonElement";
            this.buttonElement.Size = new System.Drawing.Size(52, 32);
            this.buttonElement.TabIndex = 2;
            this.buttonElement.Text = "Fe";
            this.buttonElement.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonElement.UseVisualStyleBackColor = false;
            this.buttonElement.Click += new System.EventHandler(this.buttonElement_Click);
            // 
            // comboBoxElements
            // 
            this.comboBoxElements.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBoxElements.DropDownHeight = 260;
            this.comboBoxElements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxElements.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBoxElements.IntegralHeight = false;
            this.comboBoxElements.Location = new System.Drawing.Point(0, 0);
            this.comboBoxElements.Name = "comboBoxElements";
            this.comboBoxElements.Size = new System.Drawing.Size(68, 32);
            this.comboBoxElements.Sorted = true;
            this.comboBoxElements.TabIndex = 1;
            this.comboBoxElements.SelectedIndexChanged += new System.EventHandler(this.comboBoxElements_SelectedIndexChanged);
            // 
            // buttonOptions
            // 
            this.buttonOptions.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonOptions.ImageKey = "options";
            this.buttonOptions.ImageList = this.PanelImageList;
            this.buttonOptions.Location = new System.Drawing.Point(137, 0);
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.Size = new System.Drawing.Size(32, 32);
            this.buttonOptions.TabIndex = 1;
            this.buttonOptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.MainToolTip.SetToolTip(this.buttonOptions, "Опции.\r\n\r\nПоказывает окно настроек для \r\nмодуля «База спектральных линий».");
            this.buttonOptions.UseVisualStyleBackColor = true;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // PanelImageList
            // 
            this.PanelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PanelImageList.ImageStream")));
            this.PanelImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PanelImageList.Images.SetKeyName(0, "options");
            this.PanelImageList.Images.SetKeyName(1, "save");
            this.PanelImageList.Images.SetKeyName(2, "edit1");
            this.PanelImageList.Images.SetKeyName(3, "edit0");
            this.PanelImageList.Images.SetKeyName(4, "add");
            this.PanelImageList.Images.SetKeyName(5, "remove");
            this.PanelImageList.Images.SetKeyName(6, "add_to_mnd");
            this.PanelImageList.Images.SetKeyName(7, "preview");
            this.PanelImageList.Images.SetKeyName(8, "clear_int");
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonSave.ImageKey = "save";
            this.buttonSave.ImageList = this.PanelImageList;
            this.buttonSave.Location = new System.Drawing.Point(175, 0);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(32, 32);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.MainToolTip.SetToolTip(this.buttonSave, "Сохранить в файл.\r\n\r\nСохраняет текущее состояние базы в MND файл.");
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonEditMode
            // 
            this.buttonEditMode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonEditMode.ImageKey = "edit1";
            this.buttonEditMode.ImageList = this.PanelImageList;
            this.buttonEditMode.Location = new System.Drawing.Point(213, 0);
            this.buttonEditMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEditMode.Name = "buttonEditMode";
            this.buttonEditMode.Size = new System.Drawing.Size(32, 32);
            this.buttonEditMode.TabIndex = 0;
            this.buttonEditMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEditMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.MainToolTip.SetToolTip(this.buttonEditMode, "Переключение режима редактирования.");
            this.buttonEditMode.UseVisualStyleBackColor = false;
            this.buttonEditMode.Click += new System.EventHandler(this.buttonEditMode_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.panelLinesManipulation, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 56);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(245, 364);
            this.tableLayoutPanel4.TabIndex = 28;
            // 
            // panelLinesManipulation
            // 
            this.panelLinesManipulation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLinesManipulation.Controls.Add(this.textBoxAddNewLine);
            this.panelLinesManipulation.Controls.Add(this.buttonLineRemove);
            this.panelLinesManipulation.Controls.Add(this.buttonLineAdd);
            this.panelLinesManipulation.Location = new System.Drawing.Point(0, 328);
            this.panelLinesManipulation.Margin = new System.Windows.Forms.Padding(0);
            this.panelLinesManipulation.Name = "panelLinesManipulation";
            this.panelLinesManipulation.Size = new System.Drawing.Size(245, 36);
            this.panelLinesManipulation.TabIndex = 27;
            // 
            // textBoxAddNewLine
            // 
            this.textBoxAddNewLine.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxAddNewLine.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxAddNewLine.Location = new System.Drawing.Point(41, 7);
            this.textBoxAddNewLine.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.textBoxAddNewLine.Name = "textBoxAddNewLine";
            this.textBoxAddNewLine.Size = new System.Drawing.Size(82, 22);
            this.textBoxAddNewLine.TabIndex = 13;
            this.textBoxAddNewLine.TextChanged += new System.EventHandler(this.textBoxAddNewLine_TextChanged);
            this.textBoxAddNewLine.Leave += new System.EventHandler(this.textBoxAddNewLine_Leave);
            this.textBoxAddNewLine.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAddNewLine_KeyPress);
            // 
            // buttonLineRemove
            // 
            this.buttonLineRemove.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonLineRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLineRemove.ImageKey = "remove";
            this.buttonLineRemove.ImageList = this.PanelImageList;
            this.buttonLineRemove.Location = new System.Drawing.Point(129, 3);
            this.buttonLineRemove.Name = "buttonLineRemove";
            this.buttonLineRemove.Size = new System.Drawing.Size(113, 30);
            this.buttonLineRemove.TabIndex = 2;
            this.buttonLineRemove.Text = "3250 линий";
            this.buttonLineRemove.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLineRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.MainToolTip.SetToolTip(this.buttonLineRemove, "Удалить линии.\r\n\r\nУдаляет выбранные (выделенные)\r\nспектральные линии из базы.");
            this.buttonLineRemove.UseVisualStyleBackColor = true;
            this.buttonLineRemove.Click += new System.EventHandler(this.buttonLineRemove_Click);
            // 
            // buttonLineAdd
            // 
            this.buttonLineAdd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonLineAdd.ImageKey = "add";
            this.buttonLineAdd.ImageList = this.PanelImageList;
            this.buttonLineAdd.Location = new System.Drawing.Point(3, 3);
            this.buttonLineAdd.Name = "buttonLineAdd";
            this.buttonLineAdd.Size = new System.Drawing.Size(32, 30);
            this.buttonLineAdd.TabIndex = 3;
            this.MainToolTip.SetToolTip(this.buttonLineAdd, "Добавить линию.\r\n\r\nДобавляет спекратльную линию \r\nс заданной длиной волны в базу.");
            this.buttonLineAdd.UseVisualStyleBackColor = true;
            this.buttonLineAdd.Click += new System.EventHandler(this.buttonLineAdd_Click);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.labelNothingFound);
            this.panel3.Controls.Add(this.gridLines);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(245, 325);
            this.panel3.TabIndex = 26;
            // 
            // labelNothingFound
            // 
            this.labelNothingFound.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNothingFound.BackColor = System.Drawing.SystemColors.Window;
            this.labelNothingFound.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNothingFound.Location = new System.Drawing.Point(3, 28);
            this.labelNothingFound.Name = "labelNothingFound";
            this.labelNothingFound.Padding = new System.Windows.Forms.Padding(3);
            this.labelNothingFound.Size = new System.Drawing.Size(239, 38);
            this.labelNothingFound.TabIndex = 12;
            this.labelNothingFound.Text = "Не найдено линий, соответствующих запросу";
            this.labelNothingFound.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNothingFound.Visible = false;
            // 
            // gridLines
            // 
            this.gridLines.AllowUserToAddRows = false;
            this.gridLines.AllowUserToDeleteRows = false;
            this.gridLines.AllowUserToResizeRows = false;
            this.gridLines.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridLines.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridLines.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridLines.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridLines.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LinesColumnWavelength,
            this.ColumnOrder,
            this.ColumnFlags});
            this.gridLines.EnableHeadersVisualStyles = false;
            this.gridLines.Location = new System.Drawing.Point(0, 0);
            this.gridLines.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.gridLines.Name = "gridLines";
            this.gridLines.RowHeadersVisible = false;
            this.gridLines.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridLines.ShowCellErrors = false;
            this.gridLines.ShowEditingIcon = false;
            this.gridLines.ShowRowErrors = false;
            this.gridLines.Size = new System.Drawing.Size(245, 325);
            this.gridLines.TabIndex = 23;
            this.gridLines.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.gridLines_SortCompare);
            this.gridLines.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridLines_CellValidating);
            this.gridLines.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridLines_CellEndEdit);
            this.gridLines.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridFlags_CurrentCellDirtyStateChanged);
            this.gridLines.SelectionChanged += new System.EventHandler(this.gridLines_SelectionChanged);
            // 
            // LinesColumnWavelength
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.LinesColumnWavelength.DefaultCellStyle = dataGridViewCellStyle2;
            this.LinesColumnWavelength.HeaderText = "λ (нм)";
            this.LinesColumnWavelength.Name = "LinesColumnWavelength";
            this.LinesColumnWavelength.ReadOnly = true;
            // 
            // ColumnOrder
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnOrder.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnOrder.HeaderText = "";
            this.ColumnOrder.Name = "ColumnOrder";
            this.ColumnOrder.ReadOnly = true;
            this.ColumnOrder.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnOrder.Width = 40;
            // 
            // ColumnFlags
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnFlags.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnFlags.HeaderText = "";
            this.ColumnFlags.Name = "ColumnFlags";
            this.ColumnFlags.ReadOnly = true;
            this.ColumnFlags.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnFlags.Width = 60;
            // 
            // tableLayoutPanelRight
            // 
            this.tableLayoutPanelRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelRight.ColumnCount = 1;
            this.tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRight.Controls.Add(this.tabControlMain, 0, 1);
            this.tableLayoutPanelRight.Controls.Add(this.labelMNDFileName, 0, 0);
            this.tableLayoutPanelRight.Location = new System.Drawing.Point(250, 0);
            this.tableLayoutPanelRight.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRight.Name = "tableLayoutPanelRight";
            this.tableLayoutPanelRight.RowCount = 2;
            this.MainLayoutPanel.SetRowSpan(this.tableLayoutPanelRight, 3);
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRight.Size = new System.Drawing.Size(250, 420);
            this.tableLayoutPanelRight.TabIndex = 29;
            // 
            // tabControlMain
            // 
            this.tabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlMain.Controls.Add(this.tabPageProperties);
            this.tabControlMain.Controls.Add(this.tabPageIntensity);
            this.tabControlMain.Location = new System.Drawing.Point(0, 32);
            this.tabControlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(250, 388);
            this.tabControlMain.TabIndex = 24;
            // 
            // tabPageProperties
            // 
            this.tabPageProperties.Controls.Add(this.panelPropertiesBack);
            this.tabPageProperties.Location = new System.Drawing.Point(4, 25);
            this.tabPageProperties.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageProperties.Name = "tabPageProperties";
            this.tabPageProperties.Size = new System.Drawing.Size(242, 359);
            this.tabPageProperties.TabIndex = 0;
            this.tabPageProperties.Text = "Линия";
            this.tabPageProperties.UseVisualStyleBackColor = true;
            // 
            // panelPropertiesBack
            // 
            this.panelPropertiesBack.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPropertiesBack.Controls.Add(this.panelProperties);
            this.panelPropertiesBack.Controls.Add(this.panelInfoLabel);
            this.panelPropertiesBack.Location = new System.Drawing.Point(0, 0);
            this.panelPropertiesBack.Margin = new System.Windows.Forms.Padding(0);
            this.panelPropertiesBack.Name = "panelPropertiesBack";
            this.panelPropertiesBack.Size = new System.Drawing.Size(242, 359);
            this.panelPropertiesBack.TabIndex = 13;
            // 
            // panelProperties
            // 
            this.panelProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelProperties.Controls.Add(this.tableLayoutPanel);
            this.panelProperties.Location = new System.Drawing.Point(0, 0);
            this.panelProperties.Margin = new System.Windows.Forms.Padding(0);
            this.panelProperties.Name = "panelProperties";
            this.panelProperties.Size = new System.Drawing.Size(242, 359);
            this.panelProperties.TabIndex = 0;
            this.panelProperties.Visible = false;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelProperties, 0, 1);
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(242, 360);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gridFlags, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.gridValues, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 40);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(242, 320);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // gridFlags
            // 
            this.gridFlags.AllowUserToAddRows = false;
            this.gridFlags.AllowUserToDeleteRows = false;
            this.gridFlags.AllowUserToOrderColumns = true;
            this.gridFlags.AllowUserToResizeRows = false;
            this.gridFlags.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridFlags.BackgroundColor = System.Drawing.Color.White;
            this.gridFlags.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFlags.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewCheckBoxColumn_Flags});
            this.gridFlags.Location = new System.Drawing.Point(3, 174);
            this.gridFlags.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridFlags.Name = "gridFlags";
            this.gridFlags.RowHeadersVisible = false;
            this.gridFlags.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridFlags.Size = new System.Drawing.Size(236, 142);
            this.gridFlags.TabIndex = 26;
            this.gridFlags.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridFlags_CellValueChanged);
            this.gridFlags.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridFlags_CurrentCellDirtyStateChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Флаг";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewCheckBoxColumn_Flags
            // 
            this.dataGridViewCheckBoxColumn_Flags.HeaderText = "Значение";
            this.dataGridViewCheckBoxColumn_Flags.Name = "dataGridViewCheckBoxColumn_Flags";
            this.dataGridViewCheckBoxColumn_Flags.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn_Flags.Width = 80;
            // 
            // gridValues
            // 
            this.gridValues.AllowUserToAddRows = false;
            this.gridValues.AllowUserToDeleteRows = false;
            this.gridValues.AllowUserToOrderColumns = true;
            this.gridValues.AllowUserToResizeRows = false;
            this.gridValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridValues.BackgroundColor = System.Drawing.Color.White;
            this.gridValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn_Values});
            this.gridValues.Location = new System.Drawing.Point(3, 14);
            this.gridValues.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridValues.Name = "gridValues";
            this.gridValues.RowHeadersVisible = false;
            this.gridValues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridValues.Size = new System.Drawing.Size(236, 142);
            this.gridValues.TabIndex = 22;
            this.gridValues.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridValues_CellValidating);
            this.gridValues.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridValues_CellEndEdit);
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "Параметр";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn_Values
            // 
            this.dataGridViewTextBoxColumn_Values.HeaderText = "Значение";
            this.dataGridViewTextBoxColumn_Values.Name = "dataGridViewTextBoxColumn_Values";
            this.dataGridViewTextBoxColumn_Values.ReadOnly = true;
            this.dataGridViewTextBoxColumn_Values.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn_Values.Width = 80;
            // 
            // tableLayoutPanelProperties
            // 
            this.tableLayoutPanelProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelProperties.ColumnCount = 2;
            this.tableLayoutPanelProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanelProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelProperties.Controls.Add(this.textBoxLineWavelength, 1, 0);
            this.tableLayoutPanelProperties.Controls.Add(this.label13, 0, 0);
            this.tableLayoutPanelProperties.Location = new System.Drawing.Point(0, 10);
            this.tableLayoutPanelProperties.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelProperties.Name = "tableLayoutPanelProperties";
            this.tableLayoutPanelProperties.RowCount = 1;
            this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelProperties.Size = new System.Drawing.Size(242, 30);
            this.tableLayoutPanelProperties.TabIndex = 3;
            // 
            // textBoxLineWavelength
            // 
            this.textBoxLineWavelength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLineWavelength.Location = new System.Drawing.Point(143, 4);
            this.textBoxLineWavelength.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.textBoxLineWavelength.Name = "textBoxLineWavelength";
            this.textBoxLineWavelength.Size = new System.Drawing.Size(96, 22);
            this.textBoxLineWavelength.TabIndex = 12;
            this.textBoxLineWavelength.TextChanged += new System.EventHandler(this.textBoxLineWavelength_TextChanged);
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 7);
            this.label13.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(124, 16);
            this.label13.TabIndex = 1;
            this.label13.Text = "Длина волны (нм):";
            // 
            // panelInfoLabel
            // 
            this.panelInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInfoLabel.Controls.Add(this.tableLayoutPanelLabel);
            this.panelInfoLabel.Location = new System.Drawing.Point(0, 0);
            this.panelInfoLabel.Margin = new System.Windows.Forms.Padding(0);
            this.panelInfoLabel.Name = "panelInfoLabel";
            this.panelInfoLabel.Size = new System.Drawing.Size(242, 359);
            this.panelInfoLabel.TabIndex = 13;
            // 
            // tableLayoutPanelLabel
            // 
            this.tableLayoutPanelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelLabel.ColumnCount = 1;
            this.tableLayoutPanelLabel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLabel.Controls.Add(this.labelInfoText, 0, 1);
            this.tableLayoutPanelLabel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelLabel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLabel.Name = "tableLayoutPanelLabel";
            this.tableLayoutPanelLabel.RowCount = 3;
            this.tableLayoutPanelLabel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLabel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLabel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLabel.Size = new System.Drawing.Size(242, 359);
            this.tableLayoutPanelLabel.TabIndex = 13;
            // 
            // labelInfoText
            // 
            this.labelInfoText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfoText.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelInfoText.Location = new System.Drawing.Point(3, 165);
            this.labelInfoText.Margin = new System.Windows.Forms.Padding(3);
            this.labelInfoText.Name = "labelInfoText";
            this.labelInfoText.Size = new System.Drawing.Size(236, 28);
            this.labelInfoText.TabIndex = 12;
            this.labelInfoText.Text = "Нет выбранной линии";
            this.labelInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageIntensity
            // 
            this.tabPageIntensity.Controls.Add(this.tableLayoutPanel3);
            this.tabPageIntensity.Location = new System.Drawing.Point(4, 25);
            this.tabPageIntensity.Name = "tabPageIntensity";
            this.tabPageIntensity.Size = new System.Drawing.Size(242, 359);
            this.tabPageIntensity.TabIndex = 2;
            this.tabPageIntensity.Text = "Интенсивности";
            this.tabPageIntensity.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.checkBoxTools_ZeroAll, 0, 11);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel7, 0, 10);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxTools_ZeroInt, 0, 9);
            this.tableLayoutPanel3.Controls.Add(this.buttonTools_ZeroRange, 0, 8);
            this.tableLayoutPanel3.Controls.Add(this.buttonPreview, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxToMND_IntName, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.buttonAddToMND, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel8, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxAddToMND_OnlyForZeroes, 0, 6);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 13;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(242, 359);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // checkBoxTools_ZeroAll
            // 
            this.checkBoxTools_ZeroAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxTools_ZeroAll.AutoSize = true;
            this.checkBoxTools_ZeroAll.Checked = true;
            this.checkBoxTools_ZeroAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTools_ZeroAll.Location = new System.Drawing.Point(3, 331);
            this.checkBoxTools_ZeroAll.Name = "checkBoxTools_ZeroAll";
            this.checkBoxTools_ZeroAll.Size = new System.Drawing.Size(194, 20);
            this.checkBoxTools_ZeroAll.TabIndex = 13;
            this.checkBoxTools_ZeroAll.Text = "весь диапазон длин волн";
            this.checkBoxTools_ZeroAll.UseVisualStyleBackColor = true;
            this.checkBoxTools_ZeroAll.CheckedChanged += new System.EventHandler(this.checkBoxTools_ZeroAll_CheckedChanged);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel7.ColumnCount = 4;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel7.Controls.Add(this.label24, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.textBoxTools_ZeroTo, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.label23, 3, 0);
            this.tableLayoutPanel7.Controls.Add(this.textBoxTools_ZeroFrom, 0, 0);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 298);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.Size = new System.Drawing.Size(242, 30);
            this.tableLayoutPanel7.TabIndex = 12;
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(90, 7);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(24, 16);
            this.label24.TabIndex = 15;
            this.label24.Text = "—";
            this.label24.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxTools_ZeroTo
            // 
            this.textBoxTools_ZeroTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTools_ZeroTo.Enabled = false;
            this.textBoxTools_ZeroTo.Location = new System.Drawing.Point(120, 4);
            this.textBoxTools_ZeroTo.Name = "textBoxTools_ZeroTo";
            this.textBoxTools_ZeroTo.Size = new System.Drawing.Size(81, 22);
            this.textBoxTools_ZeroTo.TabIndex = 13;
            this.textBoxTools_ZeroTo.TextChanged += new System.EventHandler(this.textBoxTools_ZeroTo_TextChanged);
            this.textBoxTools_ZeroTo.Leave += new System.EventHandler(this.textBoxTools_ZeroTo_Leave);
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(207, 7);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(32, 16);
            this.label23.TabIndex = 14;
            this.label23.Text = "нм";
            // 
            // textBoxTools_ZeroFrom
            // 
            this.textBoxTools_ZeroFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTools_ZeroFrom.Enabled = false;
            this.textBoxTools_ZeroFrom.Location = new System.Drawing.Point(3, 4);
            this.textBoxTools_ZeroFrom.Name = "textBoxTools_ZeroFrom";
            this.textBoxTools_ZeroFrom.Size = new System.Drawing.Size(81, 22);
            this.textBoxTools_ZeroFrom.TabIndex = 11;
            this.textBoxTools_ZeroFrom.TextChanged += new System.EventHandler(this.textBoxTools_ZeroFrom_TextChanged);
            this.textBoxTools_ZeroFrom.Leave += new System.EventHandler(this.textBoxTools_ZeroFrom_Leave);
            // 
            // comboBoxTools_ZeroInt
            // 
            this.comboBoxTools_ZeroInt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxTools_ZeroInt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTools_ZeroInt.FormattingEnabled = true;
            this.comboBoxTools_ZeroInt.Location = new System.Drawing.Point(3, 271);
            this.comboBoxTools_ZeroInt.Name = "comboBoxTools_ZeroInt";
            this.comboBoxTools_ZeroInt.Size = new System.Drawing.Size(236, 24);
            this.comboBoxTools_ZeroInt.TabIndex = 7;
            this.comboBoxTools_ZeroInt.SelectedIndexChanged += new System.EventHandler(this.comboBoxTools_ZeroInt_SelectedIndexChanged);
            // 
            // buttonTools_ZeroRange
            // 
            this.buttonTools_ZeroRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTools_ZeroRange.ImageKey = "clear_int";
            this.buttonTools_ZeroRange.ImageList = this.PanelImageList;
            this.buttonTools_ZeroRange.Location = new System.Drawing.Point(3, 233);
            this.buttonTools_ZeroRange.Name = "buttonTools_ZeroRange";
            this.buttonTools_ZeroRange.Size = new System.Drawing.Size(236, 32);
            this.buttonTools_ZeroRange.TabIndex = 10;
            this.buttonTools_ZeroRange.Text = "Обнулить интенсивность";
            this.buttonTools_ZeroRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonTools_ZeroRange.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.MainToolTip.SetToolTip(this.buttonTools_ZeroRange, "Обнулить интенсивности для диапазона.\r\n\r\nДля выбранного типа интенсивности значения\r\nбудут обнулины в выбранном диапазоне длин волн.");
            this.buttonTools_ZeroRange.UseVisualStyleBackColor = true;
            this.buttonTools_ZeroRange.Click += new System.EventHandler(this.buttonTools_ZeroRange_Click);
            // 
            // buttonPreview
            // 
            this.buttonPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPreview.ImageKey = "preview";
            this.buttonPreview.ImageList = this.PanelImageList;
            this.buttonPreview.Location = new System.Drawing.Point(3, 13);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(236, 32);
            this.buttonPreview.TabIndex = 11;
            this.buttonPreview.Text = "Интенсивности из спектра";
            this.buttonPreview.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.MainToolTip.SetToolTip(this.buttonPreview, "Предпросмотр качественного анализа.\r\n\r\nПроизвести поиск пиков в текущем спектре \r\nметодом качественного анализа и добавить \r\nнайденные интенсивности пиков в таблицу \r\nв виде столбца предпросмотра.");
            this.buttonPreview.UseVisualStyleBackColor = true;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // comboBoxToMND_IntName
            // 
            this.comboBoxToMND_IntName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxToMND_IntName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToMND_IntName.FormattingEnabled = true;
            this.comboBoxToMND_IntName.Location = new System.Drawing.Point(3, 147);
            this.comboBoxToMND_IntName.Name = "comboBoxToMND_IntName";
            this.comboBoxToMND_IntName.Size = new System.Drawing.Size(236, 24);
            this.comboBoxToMND_IntName.TabIndex = 7;
            this.comboBoxToMND_IntName.SelectedIndexChanged += new System.EventHandler(this.comboBoxToMND_IntName_SelectedIndexChanged);
            // 
            // buttonAddToMND
            // 
            this.buttonAddToMND.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddToMND.ImageKey = "add_to_mnd";
            this.buttonAddToMND.ImageList = this.PanelImageList;
            this.buttonAddToMND.Location = new System.Drawing.Point(3, 109);
            this.buttonAddToMND.Name = "buttonAddToMND";
            this.buttonAddToMND.Size = new System.Drawing.Size(236, 32);
            this.buttonAddToMND.TabIndex = 10;
            this.buttonAddToMND.Text = "Добавить интенсивности в:";
            this.buttonAddToMND.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAddToMND.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.MainToolTip.SetToolTip(this.buttonAddToMND, "Добавить интенсивности.\r\n\r\nЗначения из столбца качественного анализа\r\nбудут записаны в выбранный тип интенсивности.");
            this.buttonAddToMND.UseVisualStyleBackColor = true;
            this.buttonAddToMND.Click += new System.EventHandler(this.buttonAddToMND_Click);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.textBoxMND_Int_Scale, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.label27, 0, 0);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(0, 48);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.Size = new System.Drawing.Size(242, 28);
            this.tableLayoutPanel8.TabIndex = 14;
            // 
            // textBoxMND_Int_Scale
            // 
            this.textBoxMND_Int_Scale.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxMND_Int_Scale.Location = new System.Drawing.Point(92, 3);
            this.textBoxMND_Int_Scale.Name = "textBoxMND_Int_Scale";
            this.textBoxMND_Int_Scale.Size = new System.Drawing.Size(60, 22);
            this.textBoxMND_Int_Scale.TabIndex = 11;
            this.textBoxMND_Int_Scale.Text = "10";
            this.textBoxMND_Int_Scale.TextChanged += new System.EventHandler(this.textBoxMND_Int_Scale_TextChanged);
            this.textBoxMND_Int_Scale.Leave += new System.EventHandler(this.textBoxMND_Int_Scale_Leave);
            this.textBoxMND_Int_Scale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMND_Int_Scale_KeyPress);
            // 
            // label27
            // 
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(3, 6);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(83, 16);
            this.label27.TabIndex = 16;
            this.label27.Text = "множитель:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxAddToMND_OnlyForZeroes
            // 
            this.checkBoxAddToMND_OnlyForZeroes.AutoSize = true;
            this.checkBoxAddToMND_OnlyForZeroes.Location = new System.Drawing.Point(3, 177);
            this.checkBoxAddToMND_OnlyForZeroes.Name = "checkBoxAddToMND_OnlyForZeroes";
            this.checkBoxAddToMND_OnlyForZeroes.Size = new System.Drawing.Size(197, 20);
            this.checkBoxAddToMND_OnlyForZeroes.TabIndex = 15;
            this.checkBoxAddToMND_OnlyForZeroes.Text = "обновить только нулевые";
            this.checkBoxAddToMND_OnlyForZeroes.UseVisualStyleBackColor = true;
            // 
            // labelMNDFileName
            // 
            this.labelMNDFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMNDFileName.AutoSize = true;
            this.labelMNDFileName.Location = new System.Drawing.Point(3, 8);
            this.labelMNDFileName.Name = "labelMNDFileName";
            this.labelMNDFileName.Size = new System.Drawing.Size(244, 16);
            this.labelMNDFileName.TabIndex = 25;
            this.labelMNDFileName.Text = "Имя файла базы";
            // 
            // timerMaskApply
            // 
            this.timerMaskApply.Interval = 300;
            this.timerMaskApply.Tick += new System.EventHandler(this.timerMaskApply_Tick);
            // 
            // saveFileDialog_MND
            // 
            this.saveFileDialog_MND.DefaultExt = "mnd";
            this.saveFileDialog_MND.Filter = "Базы спектральных линий|*.mnd|Все файлы|*.*";
            this.saveFileDialog_MND.Title = "Сохранить базу спектральных линий";
            // 
            // MyUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainLayoutPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MinimumSize = new System.Drawing.Size(500, 420);
            this.Name = "MyUserControl";
            this.Size = new System.Drawing.Size(500, 420);
            this.Load += new System.EventHandler(this.MyUserControl_Load);
            this.MainLayoutPanel.ResumeLayout(false);
            this.panelMask.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelWithButtons.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.panelLinesManipulation.ResumeLayout(false);
            this.panelLinesManipulation.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridLines)).EndInit();
            this.tableLayoutPanelRight.ResumeLayout(false);
            this.tableLayoutPanelRight.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageProperties.ResumeLayout(false);
            this.panelPropertiesBack.ResumeLayout(false);
            this.panelProperties.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFlags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValues)).EndInit();
            this.tableLayoutPanelProperties.ResumeLayout(false);
            this.tableLayoutPanelProperties.PerformLayout();
            this.panelInfoLabel.ResumeLayout(false);
            this.tableLayoutPanelLabel.ResumeLayout(false);
            this.tabPageIntensity.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Timer timerMaskApply;
        private System.Windows.Forms.Button buttonEditMode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panelMask;
        private System.Windows.Forms.TextBox textBoxMask;
        private System.Windows.Forms.CheckBox checkBoxUseMask;
        private System.Windows.Forms.TableLayoutPanel MainLayoutPanel;
        private System.Windows.Forms.Panel panelWithButtons;
        private System.Windows.Forms.ImageList PanelImageList;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Panel panelPropertiesBack;
        private System.Windows.Forms.Panel panelProperties;
        private System.Windows.Forms.DataGridView gridLines;
        private System.Windows.Forms.Button buttonOptions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProperties;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ToolTip MainToolTip;
        private System.Windows.Forms.TextBox textBoxLineWavelength;
        private System.Windows.Forms.Panel panelInfoLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLabel;
        private System.Windows.Forms.Label labelInfoText;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageProperties;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DataGridView gridValues;
        private System.Windows.Forms.DataGridView gridFlags;
        private System.Windows.Forms.ComboBox comboBoxElements;
        private System.Windows.Forms.ComboBox comboBoxQS_Flags;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBoxQS_Values;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label labelNothingFound;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TabPage tabPageIntensity;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.ComboBox comboBoxToMND_IntName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panelLinesManipulation;
        private System.Windows.Forms.TextBox textBoxAddNewLine;
        private System.Windows.Forms.Button buttonLineRemove;
        private System.Windows.Forms.Button buttonLineAdd;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn_Values;
        private System.Windows.Forms.Button buttonAddToMND;
        private System.Windows.Forms.Button buttonPreview;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBoxMND_Int_Scale;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Button buttonElement;
        private System.Windows.Forms.SaveFileDialog saveFileDialog_MND;
        private System.Windows.Forms.Label labelMaskResultsCount;
        private System.Windows.Forms.ComboBox comboBoxQS_Order;
        private System.Windows.Forms.DataGridViewTextBoxColumn LinesColumnWavelength;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFlags;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRight;
        private System.Windows.Forms.Label labelMNDFileName;
        private System.Windows.Forms.CheckBox checkBoxTools_ZeroAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBoxTools_ZeroTo;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textBoxTools_ZeroFrom;
        private System.Windows.Forms.ComboBox comboBoxTools_ZeroInt;
        private System.Windows.Forms.Button buttonTools_ZeroRange;
        private System.Windows.Forms.CheckBox checkBoxAddToMND_OnlyForZeroes;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn_Flags;
    }
}
