namespace AtomSpeOperations
{
    partial class MyUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        protected void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyUserControl));
            this.MainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxSpe1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanelOperation = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxOperation = new System.Windows.Forms.ComboBox();
            this.panelSeparator = new System.Windows.Forms.Panel();
            this.pictureBoxEquals = new System.Windows.Forms.PictureBox();
            this.comboBoxResProbe = new System.Windows.Forms.ComboBox();
            this.panelSecondArg = new System.Windows.Forms.Panel();
            this.tableLayoutPanelLogBase = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDownLogBase = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanelCoeff = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownCoeff = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanelSpe2 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxSpe2 = new System.Windows.Forms.ComboBox();
            this.buttonSetSpe2 = new System.Windows.Forms.Button();
            this.tableLayoutPanelAddConst = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownAddConst = new System.Windows.Forms.NumericUpDown();
            this.buttonSetSpe1 = new System.Windows.Forms.Button();
            this.buttonSetSpeResult = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxResName = new System.Windows.Forms.TextBox();
            this.checkBoxAutoName = new System.Windows.Forms.CheckBox();
            this.buttonEvaluate = new System.Windows.Forms.Button();
            this.PanelImageList = new System.Windows.Forms.ImageList(this.components);
            this.pictureBoxOperation = new System.Windows.Forms.PictureBox();
            this.imageListMath = new System.Windows.Forms.ImageList(this.components);
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageMath = new System.Windows.Forms.TabPage();
            this.tabPageFilter = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelTriangularFilterPage = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxMakeACopy = new System.Windows.Forms.CheckBox();
            this.buttonFilterAllFile = new System.Windows.Forms.Button();
            this.gridSelected = new System.Windows.Forms.DataGridView();
            this.ColumnIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonFilter = new System.Windows.Forms.Button();
            this.labelSummary = new System.Windows.Forms.Label();
            this.tabPageKinetic = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelKineticFilterPage = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxKineticFilter = new System.Windows.Forms.CheckBox();
            this.buttonKinetic_SubtractAverage = new System.Windows.Forms.Button();
            this.buttonKinetic_SubtractAverage_AllFile = new System.Windows.Forms.Button();
            this.imageListItems = new System.Windows.Forms.ImageList(this.components);
            this.MainLayoutPanel.SuspendLayout();
            this.tableLayoutPanelOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEquals)).BeginInit();
            this.panelSecondArg.SuspendLayout();
            this.tableLayoutPanelLogBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLogBase)).BeginInit();
            this.tableLayoutPanelCoeff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCoeff)).BeginInit();
            this.tableLayoutPanelSpe2.SuspendLayout();
            this.tableLayoutPanelAddConst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAddConst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOperation)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageMath.SuspendLayout();
            this.tabPageFilter.SuspendLayout();
            this.tableLayoutPanelTriangularFilterPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelected)).BeginInit();
            this.tabPageKinetic.SuspendLayout();
            this.tableLayoutPanelKineticFilterPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainLayoutPanel
            // 
            this.MainLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.MainLayoutPanel.ColumnCount = 5;
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.MainLayoutPanel.Controls.Add(this.comboBoxSpe1, 2, 2);
            this.MainLayoutPanel.Controls.Add(this.label1, 2, 1);
            this.MainLayoutPanel.Controls.Add(this.label4, 2, 7);
            this.MainLayoutPanel.Controls.Add(this.tableLayoutPanelOperation, 2, 3);
            this.MainLayoutPanel.Controls.Add(this.panelSeparator, 1, 6);
            this.MainLayoutPanel.Controls.Add(this.pictureBoxEquals, 1, 7);
            this.MainLayoutPanel.Controls.Add(this.comboBoxResProbe, 2, 8);
            this.MainLayoutPanel.Controls.Add(this.panelSecondArg, 2, 4);
            this.MainLayoutPanel.Controls.Add(this.buttonSetSpe1, 3, 2);
            this.MainLayoutPanel.Controls.Add(this.buttonSetSpeResult, 3, 8);
            this.MainLayoutPanel.Controls.Add(this.label6, 2, 9);
            this.MainLayoutPanel.Controls.Add(this.textBoxResName, 2, 10);
            this.MainLayoutPanel.Controls.Add(this.checkBoxAutoName, 3, 10);
            this.MainLayoutPanel.Controls.Add(this.buttonEvaluate, 1, 12);
            this.MainLayoutPanel.Controls.Add(this.pictureBoxOperation, 1, 2);
            this.MainLayoutPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MainLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.MainLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainLayoutPanel.Name = "MainLayoutPanel";
            this.MainLayoutPanel.RowCount = 14;
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.MainLayoutPanel.Size = new System.Drawing.Size(420, 399);
            this.MainLayoutPanel.TabIndex = 0;
            // 
            // comboBoxSpe1
            // 
            this.comboBoxSpe1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBoxSpe1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpe1.FormattingEnabled = true;
            this.comboBoxSpe1.Location = new System.Drawing.Point(73, 48);
            this.comboBoxSpe1.Name = "comboBoxSpe1";
            this.comboBoxSpe1.Size = new System.Drawing.Size(174, 28);
            this.comboBoxSpe1.TabIndex = 1;
            this.comboBoxSpe1.SelectedIndexChanged += new System.EventHandler(this.comboBoxSpe1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.MainLayoutPanel.SetColumnSpan(this.label1, 2);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Location = new System.Drawing.Point(73, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "Первый спектр:";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.MainLayoutPanel.SetColumnSpan(this.label4, 2);
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label4.Location = new System.Drawing.Point(73, 205);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(241, 20);
            this.label4.TabIndex = 8;
            this.label4.Text = "Поместить результат в пробу:";
            // 
            // tableLayoutPanelOperation
            // 
            this.tableLayoutPanelOperation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanelOperation.ColumnCount = 2;
            this.MainLayoutPanel.SetColumnSpan(this.tableLayoutPanelOperation, 2);
            this.tableLayoutPanelOperation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOperation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelOperation.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanelOperation.Controls.Add(this.comboBoxOperation, 1, 0);
            this.tableLayoutPanelOperation.Location = new System.Drawing.Point(70, 80);
            this.tableLayoutPanelOperation.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelOperation.Name = "tableLayoutPanelOperation";
            this.tableLayoutPanelOperation.RowCount = 1;
            this.tableLayoutPanelOperation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOperation.Size = new System.Drawing.Size(330, 35);
            this.tableLayoutPanelOperation.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label5.Location = new System.Drawing.Point(39, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 20);
            this.label5.TabIndex = 7;
            this.label5.Text = "Операция:";
            // 
            // comboBoxOperation
            // 
            this.comboBoxOperation.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBoxOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOperation.FormattingEnabled = true;
            this.comboBoxOperation.Items.AddRange(new object[] {
            "Сложить",
            "Вычесть",
            "Умножить",
            "Разделить",
            "Добавить константу",
            "Умножить на число",
            "Log по основанию"});
            this.comboBoxOperation.Location = new System.Drawing.Point(133, 7);
            this.comboBoxOperation.Name = "comboBoxOperation";
            this.comboBoxOperation.Size = new System.Drawing.Size(194, 28);
            this.comboBoxOperation.TabIndex = 4;
            this.comboBoxOperation.SelectedIndexChanged += new System.EventHandler(this.comboBoxOperation_SelectedIndexChanged);
            // 
            // panelSeparator
            // 
            this.panelSeparator.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainLayoutPanel.SetColumnSpan(this.panelSeparator, 3);
            this.panelSeparator.Location = new System.Drawing.Point(23, 190);
            this.panelSeparator.Name = "panelSeparator";
            this.panelSeparator.Size = new System.Drawing.Size(374, 2);
            this.panelSeparator.TabIndex = 11;
            // 
            // pictureBoxEquals
            // 
            this.pictureBoxEquals.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pictureBoxEquals.Location = new System.Drawing.Point(25, 224);
            this.pictureBoxEquals.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.pictureBoxEquals.Name = "pictureBoxEquals";
            this.MainLayoutPanel.SetRowSpan(this.pictureBoxEquals, 2);
            this.pictureBoxEquals.Size = new System.Drawing.Size(40, 36);
            this.pictureBoxEquals.TabIndex = 12;
            this.pictureBoxEquals.TabStop = false;
            // 
            // comboBoxResProbe
            // 
            this.comboBoxResProbe.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBoxResProbe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResProbe.FormattingEnabled = true;
            this.comboBoxResProbe.Location = new System.Drawing.Point(73, 228);
            this.comboBoxResProbe.Name = "comboBoxResProbe";
            this.comboBoxResProbe.Size = new System.Drawing.Size(174, 28);
            this.comboBoxResProbe.TabIndex = 9;
            this.comboBoxResProbe.SelectedIndexChanged += new System.EventHandler(this.comboBoxResProbe_SelectedIndexChanged);
            // 
            // panelSecondArg
            // 
            this.panelSecondArg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.MainLayoutPanel.SetColumnSpan(this.panelSecondArg, 2);
            this.panelSecondArg.Controls.Add(this.tableLayoutPanelLogBase);
            this.panelSecondArg.Controls.Add(this.tableLayoutPanelCoeff);
            this.panelSecondArg.Controls.Add(this.tableLayoutPanelSpe2);
            this.panelSecondArg.Controls.Add(this.tableLayoutPanelAddConst);
            this.panelSecondArg.Location = new System.Drawing.Point(70, 115);
            this.panelSecondArg.Margin = new System.Windows.Forms.Padding(0);
            this.panelSecondArg.Name = "panelSecondArg";
            this.MainLayoutPanel.SetRowSpan(this.panelSecondArg, 2);
            this.panelSecondArg.Size = new System.Drawing.Size(330, 60);
            this.panelSecondArg.TabIndex = 14;
            // 
            // tableLayoutPanelLogBase
            // 
            this.tableLayoutPanelLogBase.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanelLogBase.ColumnCount = 1;
            this.tableLayoutPanelLogBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLogBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelLogBase.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanelLogBase.Controls.Add(this.numericUpDownLogBase, 0, 1);
            this.tableLayoutPanelLogBase.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelLogBase.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLogBase.Name = "tableLayoutPanelLogBase";
            this.tableLayoutPanelLogBase.RowCount = 2;
            this.tableLayoutPanelLogBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelLogBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelLogBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelLogBase.Size = new System.Drawing.Size(330, 60);
            this.tableLayoutPanelLogBase.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label9.Location = new System.Drawing.Point(3, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(188, 20);
            this.label9.TabIndex = 6;
            this.label9.Text = "Основание логарифма:";
            // 
            // numericUpDownLogBase
            // 
            this.numericUpDownLogBase.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.numericUpDownLogBase.DecimalPlaces = 6;
            this.numericUpDownLogBase.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownLogBase.Location = new System.Drawing.Point(3, 29);
            this.numericUpDownLogBase.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownLogBase.Name = "numericUpDownLogBase";
            this.numericUpDownLogBase.Size = new System.Drawing.Size(324, 26);
            this.numericUpDownLogBase.TabIndex = 7;
            this.numericUpDownLogBase.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownLogBase.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownLogBase.ValueChanged += new System.EventHandler(this.numericUpDownLogBase_ValueChanged);
            // 
            // tableLayoutPanelCoeff
            // 
            this.tableLayoutPanelCoeff.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanelCoeff.ColumnCount = 1;
            this.tableLayoutPanelCoeff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCoeff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCoeff.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanelCoeff.Controls.Add(this.numericUpDownCoeff, 0, 1);
            this.tableLayoutPanelCoeff.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelCoeff.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelCoeff.Name = "tableLayoutPanelCoeff";
            this.tableLayoutPanelCoeff.RowCount = 2;
            this.tableLayoutPanelCoeff.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelCoeff.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelCoeff.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCoeff.Size = new System.Drawing.Size(330, 60);
            this.tableLayoutPanelCoeff.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label3.Location = new System.Drawing.Point(3, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(212, 20);
            this.label3.TabIndex = 6;
            this.label3.Text = "Коэффициент умножения:";
            // 
            // numericUpDownCoeff
            // 
            this.numericUpDownCoeff.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.numericUpDownCoeff.DecimalPlaces = 6;
            this.numericUpDownCoeff.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownCoeff.Location = new System.Drawing.Point(3, 29);
            this.numericUpDownCoeff.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownCoeff.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numericUpDownCoeff.Name = "numericUpDownCoeff";
            this.numericUpDownCoeff.Size = new System.Drawing.Size(324, 26);
            this.numericUpDownCoeff.TabIndex = 7;
            this.numericUpDownCoeff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownCoeff.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCoeff.ValueChanged += new System.EventHandler(this.numericUpDownCoeff_ValueChanged);
            // 
            // tableLayoutPanelSpe2
            // 
            this.tableLayoutPanelSpe2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanelSpe2.ColumnCount = 2;
            this.tableLayoutPanelSpe2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSpe2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanelSpe2.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanelSpe2.Controls.Add(this.comboBoxSpe2, 0, 1);
            this.tableLayoutPanelSpe2.Controls.Add(this.buttonSetSpe2, 1, 1);
            this.tableLayoutPanelSpe2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSpe2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSpe2.Name = "tableLayoutPanelSpe2";
            this.tableLayoutPanelSpe2.RowCount = 3;
            this.tableLayoutPanelSpe2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelSpe2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelSpe2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelSpe2.Size = new System.Drawing.Size(330, 60);
            this.tableLayoutPanelSpe2.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.tableLayoutPanelSpe2.SetColumnSpan(this.label2, 2);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label2.Location = new System.Drawing.Point(3, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 20);
            this.label2.TabIndex = 6;
            this.label2.Text = "Второй спектр:";
            // 
            // comboBoxSpe2
            // 
            this.comboBoxSpe2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBoxSpe2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpe2.FormattingEnabled = true;
            this.comboBoxSpe2.Location = new System.Drawing.Point(3, 28);
            this.comboBoxSpe2.Name = "comboBoxSpe2";
            this.comboBoxSpe2.Size = new System.Drawing.Size(174, 28);
            this.comboBoxSpe2.TabIndex = 3;
            this.comboBoxSpe2.SelectedIndexChanged += new System.EventHandler(this.comboBoxSpe2_SelectedIndexChanged);
            // 
            // buttonSetSpe2
            // 
            this.buttonSetSpe2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSetSpe2.Location = new System.Drawing.Point(183, 28);
            this.buttonSetSpe2.Name = "buttonSetSpe2";
            this.buttonSetSpe2.Size = new System.Drawing.Size(144, 29);
            this.buttonSetSpe2.TabIndex = 16;
            this.buttonSetSpe2.Text = "<- из таблицы";
            this.buttonSetSpe2.UseVisualStyleBackColor = true;
            this.buttonSetSpe2.Click += new System.EventHandler(this.buttonSetSpe2_Click);
            // 
            // tableLayoutPanelAddConst
            // 
            this.tableLayoutPanelAddConst.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanelAddConst.ColumnCount = 1;
            this.tableLayoutPanelAddConst.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAddConst.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAddConst.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanelAddConst.Controls.Add(this.numericUpDownAddConst, 0, 1);
            this.tableLayoutPanelAddConst.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAddConst.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAddConst.Name = "tableLayoutPanelAddConst";
            this.tableLayoutPanelAddConst.RowCount = 2;
            this.tableLayoutPanelAddConst.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelAddConst.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelAddConst.Size = new System.Drawing.Size(330, 60);
            this.tableLayoutPanelAddConst.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label7.Location = new System.Drawing.Point(3, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(244, 20);
            this.label7.TabIndex = 6;
            this.label7.Text = "Добавить к спектру константу:";
            // 
            // numericUpDownAddConst
            // 
            this.numericUpDownAddConst.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.numericUpDownAddConst.DecimalPlaces = 6;
            this.numericUpDownAddConst.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownAddConst.Location = new System.Drawing.Point(3, 29);
            this.numericUpDownAddConst.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownAddConst.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.numericUpDownAddConst.Name = "numericUpDownAddConst";
            this.numericUpDownAddConst.Size = new System.Drawing.Size(324, 26);
            this.numericUpDownAddConst.TabIndex = 7;
            this.numericUpDownAddConst.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownAddConst.ValueChanged += new System.EventHandler(this.numericUpDownAddConst_ValueChanged);
            // 
            // buttonSetSpe1
            // 
            this.buttonSetSpe1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSetSpe1.Location = new System.Drawing.Point(253, 48);
            this.buttonSetSpe1.Name = "buttonSetSpe1";
            this.buttonSetSpe1.Size = new System.Drawing.Size(144, 29);
            this.buttonSetSpe1.TabIndex = 15;
            this.buttonSetSpe1.Text = "<- из таблицы";
            this.buttonSetSpe1.UseVisualStyleBackColor = true;
            this.buttonSetSpe1.Click += new System.EventHandler(this.buttonSetSpe1_Click);
            // 
            // buttonSetSpeResult
            // 
            this.buttonSetSpeResult.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSetSpeResult.Location = new System.Drawing.Point(253, 228);
            this.buttonSetSpeResult.Name = "buttonSetSpeResult";
            this.buttonSetSpeResult.Size = new System.Drawing.Size(144, 29);
            this.buttonSetSpeResult.TabIndex = 17;
            this.buttonSetSpeResult.Text = "<- из таблицы";
            this.buttonSetSpeResult.UseVisualStyleBackColor = true;
            this.buttonSetSpeResult.Click += new System.EventHandler(this.buttonSetSpeResult_Click);
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.MainLayoutPanel.SetColumnSpan(this.label6, 2);
            this.label6.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label6.Location = new System.Drawing.Point(73, 270);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(235, 20);
            this.label6.TabIndex = 18;
            this.label6.Text = "В параллельную под именем:";
            // 
            // textBoxResName
            // 
            this.textBoxResName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxResName.Location = new System.Drawing.Point(73, 294);
            this.textBoxResName.Name = "textBoxResName";
            this.textBoxResName.Size = new System.Drawing.Size(174, 26);
            this.textBoxResName.TabIndex = 19;
            this.textBoxResName.TextChanged += new System.EventHandler(this.textBoxResName_TextChanged);
            // 
            // checkBoxAutoName
            // 
            this.checkBoxAutoName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxAutoName.AutoSize = true;
            this.checkBoxAutoName.Checked = true;
            this.checkBoxAutoName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoName.Location = new System.Drawing.Point(253, 295);
            this.checkBoxAutoName.Name = "checkBoxAutoName";
            this.checkBoxAutoName.Size = new System.Drawing.Size(144, 24);
            this.checkBoxAutoName.TabIndex = 21;
            this.checkBoxAutoName.Text = "Автомат. имя";
            this.checkBoxAutoName.UseVisualStyleBackColor = true;
            this.checkBoxAutoName.CheckedChanged += new System.EventHandler(this.checkBoxAutoName_CheckedChanged);
            // 
            // buttonEvaluate
            // 
            this.buttonEvaluate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.MainLayoutPanel.SetColumnSpan(this.buttonEvaluate, 3);
            this.buttonEvaluate.ImageKey = "calc";
            this.buttonEvaluate.ImageList = this.PanelImageList;
            this.buttonEvaluate.Location = new System.Drawing.Point(23, 337);
            this.buttonEvaluate.Name = "buttonEvaluate";
            this.buttonEvaluate.Size = new System.Drawing.Size(374, 44);
            this.buttonEvaluate.TabIndex = 0;
            this.buttonEvaluate.Text = "Произвести операцию";
            this.buttonEvaluate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonEvaluate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonEvaluate.UseVisualStyleBackColor = true;
            this.buttonEvaluate.Click += new System.EventHandler(this.buttonEvaluate_Click);
            // 
            // PanelImageList
            // 
            this.PanelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PanelImageList.ImageStream")));
            this.PanelImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.PanelImageList.Images.SetKeyName(0, "calc");
            this.PanelImageList.Images.SetKeyName(1, "triangular_filter");
            this.PanelImageList.Images.SetKeyName(2, "file");
            // 
            // pictureBoxOperation
            // 
            this.pictureBoxOperation.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pictureBoxOperation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxOperation.Location = new System.Drawing.Point(25, 76);
            this.pictureBoxOperation.Name = "pictureBoxOperation";
            this.MainLayoutPanel.SetRowSpan(this.pictureBoxOperation, 2);
            this.pictureBoxOperation.Size = new System.Drawing.Size(40, 36);
            this.pictureBoxOperation.TabIndex = 13;
            this.pictureBoxOperation.TabStop = false;
            this.pictureBoxOperation.Click += new System.EventHandler(this.pictureBoxOperation_Click);
            // 
            // imageListMath
            // 
            this.imageListMath.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMath.ImageStream")));
            this.imageListMath.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMath.Images.SetKeyName(0, "plus");
            this.imageListMath.Images.SetKeyName(1, "minus");
            this.imageListMath.Images.SetKeyName(2, "multiply");
            this.imageListMath.Images.SetKeyName(3, "divide");
            this.imageListMath.Images.SetKeyName(4, "equals");
            this.imageListMath.Images.SetKeyName(5, "log");
            // 
            // tabControlMain
            // 
            this.tabControlMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControlMain.Controls.Add(this.tabPageMath);
            this.tabControlMain.Controls.Add(this.tabPageFilter);
            this.tabControlMain.Controls.Add(this.tabPageKinetic);
            this.tabControlMain.Location = new System.Drawing.Point(3, 3);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(434, 434);
            this.tabControlMain.TabIndex = 22;
            // 
            // tabPageMath
            // 
            this.tabPageMath.Controls.Add(this.MainLayoutPanel);
            this.tabPageMath.Location = new System.Drawing.Point(4, 25);
            this.tabPageMath.Name = "tabPageMath";
            this.tabPageMath.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMath.Size = new System.Drawing.Size(426, 405);
            this.tabPageMath.TabIndex = 0;
            this.tabPageMath.Text = "Арифметические";
            this.tabPageMath.UseVisualStyleBackColor = true;
            // 
            // tabPageFilter
            // 
            this.tabPageFilter.Controls.Add(this.tableLayoutPanelTriangularFilterPage);
            this.tabPageFilter.Location = new System.Drawing.Point(4, 25);
            this.tabPageFilter.Name = "tabPageFilter";
            this.tabPageFilter.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFilter.Size = new System.Drawing.Size(426, 405);
            this.tabPageFilter.TabIndex = 1;
            this.tabPageFilter.Text = "Треугольный фильтр";
            this.tabPageFilter.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelTriangularFilterPage
            // 
            this.tableLayoutPanelTriangularFilterPage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanelTriangularFilterPage.ColumnCount = 3;
            this.tableLayoutPanelTriangularFilterPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTriangularFilterPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTriangularFilterPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTriangularFilterPage.Controls.Add(this.checkBoxMakeACopy, 1, 4);
            this.tableLayoutPanelTriangularFilterPage.Controls.Add(this.buttonFilterAllFile, 1, 6);
            this.tableLayoutPanelTriangularFilterPage.Controls.Add(this.gridSelected, 1, 1);
            this.tableLayoutPanelTriangularFilterPage.Controls.Add(this.buttonFilter, 1, 5);
            this.tableLayoutPanelTriangularFilterPage.Controls.Add(this.labelSummary, 1, 2);
            this.tableLayoutPanelTriangularFilterPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tableLayoutPanelTriangularFilterPage.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelTriangularFilterPage.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTriangularFilterPage.Name = "tableLayoutPanelTriangularFilterPage";
            this.tableLayoutPanelTriangularFilterPage.RowCount = 8;
            this.tableLayoutPanelTriangularFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTriangularFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTriangularFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelTriangularFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTriangularFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTriangularFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelTriangularFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelTriangularFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelTriangularFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTriangularFilterPage.Size = new System.Drawing.Size(420, 399);
            this.tableLayoutPanelTriangularFilterPage.TabIndex = 1;
            // 
            // checkBoxMakeACopy
            // 
            this.checkBoxMakeACopy.AutoSize = true;
            this.checkBoxMakeACopy.Checked = true;
            this.checkBoxMakeACopy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMakeACopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBoxMakeACopy.Location = new System.Drawing.Point(23, 242);
            this.checkBoxMakeACopy.Name = "checkBoxMakeACopy";
            this.checkBoxMakeACopy.Size = new System.Drawing.Size(350, 22);
            this.checkBoxMakeACopy.TabIndex = 23;
            this.checkBoxMakeACopy.Text = "Результат разместить в новые параллельные";
            this.checkBoxMakeACopy.UseVisualStyleBackColor = true;
            // 
            // buttonFilterAllFile
            // 
            this.buttonFilterAllFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonFilterAllFile.ImageKey = "file";
            this.buttonFilterAllFile.ImageList = this.PanelImageList;
            this.buttonFilterAllFile.Location = new System.Drawing.Point(23, 354);
            this.buttonFilterAllFile.Name = "buttonFilterAllFile";
            this.buttonFilterAllFile.Size = new System.Drawing.Size(374, 32);
            this.buttonFilterAllFile.TabIndex = 30;
            this.buttonFilterAllFile.Text = "Применить фильтр ко всему файлу";
            this.buttonFilterAllFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonFilterAllFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonFilterAllFile.UseVisualStyleBackColor = true;
            this.buttonFilterAllFile.Click += new System.EventHandler(this.buttonFilterAllFile_Click);
            // 
            // gridSelected
            // 
            this.gridSelected.AllowUserToAddRows = false;
            this.gridSelected.AllowUserToDeleteRows = false;
            this.gridSelected.AllowUserToResizeColumns = false;
            this.gridSelected.AllowUserToResizeRows = false;
            this.gridSelected.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridSelected.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridSelected.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSelected.ColumnHeadersVisible = false;
            this.gridSelected.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIcon,
            this.ColumnName});
            this.gridSelected.Location = new System.Drawing.Point(20, 20);
            this.gridSelected.Margin = new System.Windows.Forms.Padding(0);
            this.gridSelected.MultiSelect = false;
            this.gridSelected.Name = "gridSelected";
            this.gridSelected.ReadOnly = true;
            this.gridSelected.RowHeadersVisible = false;
            this.gridSelected.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridSelected.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridSelected.Size = new System.Drawing.Size(380, 159);
            this.gridSelected.TabIndex = 31;
            this.gridSelected.SelectionChanged += new System.EventHandler(this.gridSelected_SelectionChanged);
            // 
            // ColumnIcon
            // 
            this.ColumnIcon.FillWeight = 50F;
            this.ColumnIcon.HeaderText = "";
            this.ColumnIcon.Name = "ColumnIcon";
            this.ColumnIcon.ReadOnly = true;
            this.ColumnIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnIcon.Width = 40;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.HeaderText = "Название";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // buttonFilter
            // 
            this.buttonFilter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonFilter.ImageKey = "triangular_filter";
            this.buttonFilter.ImageList = this.PanelImageList;
            this.buttonFilter.Location = new System.Drawing.Point(23, 277);
            this.buttonFilter.Name = "buttonFilter";
            this.buttonFilter.Size = new System.Drawing.Size(374, 44);
            this.buttonFilter.TabIndex = 0;
            this.buttonFilter.Text = "Применить к выделенному в таблице";
            this.buttonFilter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonFilter.UseVisualStyleBackColor = true;
            this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
            // 
            // labelSummary
            // 
            this.labelSummary.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSummary.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSummary.Location = new System.Drawing.Point(23, 179);
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.Size = new System.Drawing.Size(374, 40);
            this.labelSummary.TabIndex = 22;
            this.labelSummary.Text = "Выбрано 0 проб и 0 параллельных, суммарно 0 неотфильтрованных параллельных";
            // 
            // tabPageKinetic
            // 
            this.tabPageKinetic.Controls.Add(this.tableLayoutPanelKineticFilterPage);
            this.tabPageKinetic.Location = new System.Drawing.Point(4, 25);
            this.tabPageKinetic.Name = "tabPageKinetic";
            this.tabPageKinetic.Size = new System.Drawing.Size(426, 405);
            this.tabPageKinetic.TabIndex = 2;
            this.tabPageKinetic.Text = "Выгорания";
            this.tabPageKinetic.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelKineticFilterPage
            // 
            this.tableLayoutPanelKineticFilterPage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanelKineticFilterPage.ColumnCount = 3;
            this.tableLayoutPanelKineticFilterPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelKineticFilterPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelKineticFilterPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelKineticFilterPage.Controls.Add(this.checkBoxKineticFilter, 1, 1);
            this.tableLayoutPanelKineticFilterPage.Controls.Add(this.buttonKinetic_SubtractAverage, 1, 4);
            this.tableLayoutPanelKineticFilterPage.Controls.Add(this.buttonKinetic_SubtractAverage_AllFile, 1, 5);
            this.tableLayoutPanelKineticFilterPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tableLayoutPanelKineticFilterPage.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelKineticFilterPage.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelKineticFilterPage.Name = "tableLayoutPanelKineticFilterPage";
            this.tableLayoutPanelKineticFilterPage.RowCount = 7;
            this.tableLayoutPanelKineticFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelKineticFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelKineticFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelKineticFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelKineticFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelKineticFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelKineticFilterPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelKineticFilterPage.Size = new System.Drawing.Size(420, 399);
            this.tableLayoutPanelKineticFilterPage.TabIndex = 2;
            // 
            // checkBoxKineticFilter
            // 
            this.checkBoxKineticFilter.AutoSize = true;
            this.checkBoxKineticFilter.Checked = true;
            this.checkBoxKineticFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxKineticFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBoxKineticFilter.Location = new System.Drawing.Point(23, 23);
            this.checkBoxKineticFilter.Name = "checkBoxKineticFilter";
            this.checkBoxKineticFilter.Size = new System.Drawing.Size(352, 22);
            this.checkBoxKineticFilter.TabIndex = 23;
            this.checkBoxKineticFilter.Text = "Применять треуг. фильтр также к выгораниям";
            this.checkBoxKineticFilter.UseVisualStyleBackColor = true;
            // 
            // buttonKinetic_SubtractAverage
            // 
            this.buttonKinetic_SubtractAverage.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonKinetic_SubtractAverage.ImageKey = "calc";
            this.buttonKinetic_SubtractAverage.ImageList = this.PanelImageList;
            this.buttonKinetic_SubtractAverage.Location = new System.Drawing.Point(23, 277);
            this.buttonKinetic_SubtractAverage.Name = "buttonKinetic_SubtractAverage";
            this.buttonKinetic_SubtractAverage.Size = new System.Drawing.Size(374, 44);
            this.buttonKinetic_SubtractAverage.TabIndex = 0;
            this.buttonKinetic_SubtractAverage.Text = "Вычесть средний спектр из выгорания";
            this.buttonKinetic_SubtractAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonKinetic_SubtractAverage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonKinetic_SubtractAverage.UseVisualStyleBackColor = true;
            this.buttonKinetic_SubtractAverage.Click += new System.EventHandler(this.buttonKinetic_SubtractAverage_Click);
            // 
            // buttonKinetic_SubtractAverage_AllFile
            // 
            this.buttonKinetic_SubtractAverage_AllFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonKinetic_SubtractAverage_AllFile.ImageKey = "file";
            this.buttonKinetic_SubtractAverage_AllFile.ImageList = this.PanelImageList;
            this.buttonKinetic_SubtractAverage_AllFile.Location = new System.Drawing.Point(23, 354);
            this.buttonKinetic_SubtractAverage_AllFile.Name = "buttonKinetic_SubtractAverage_AllFile";
            this.buttonKinetic_SubtractAverage_AllFile.Size = new System.Drawing.Size(374, 32);
            this.buttonKinetic_SubtractAverage_AllFile.TabIndex = 31;
            this.buttonKinetic_SubtractAverage_AllFile.Text = "Произвести вычитание для всего файла";
            this.buttonKinetic_SubtractAverage_AllFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonKinetic_SubtractAverage_AllFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonKinetic_SubtractAverage_AllFile.UseVisualStyleBackColor = true;
            this.buttonKinetic_SubtractAverage_AllFile.Click += new System.EventHandler(this.buttonKinetic_SubtractAverage_AllFile_Click);
            // 
            // imageListItems
            // 
            this.imageListItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListItems.ImageStream")));
            this.imageListItems.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListItems.Images.SetKeyName(0, "filtered");
            this.imageListItems.Images.SetKeyName(1, "parallel");
            this.imageListItems.Images.SetKeyName(2, "probe");
            this.imageListItems.Images.SetKeyName(3, "specimen");
            // 
            // MyUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MinimumSize = new System.Drawing.Size(440, 440);
            this.Name = "MyUserControl";
            this.Size = new System.Drawing.Size(440, 440);
            this.Load += new System.EventHandler(this.MyUserControl_Load);
            this.MainLayoutPanel.ResumeLayout(false);
            this.MainLayoutPanel.PerformLayout();
            this.tableLayoutPanelOperation.ResumeLayout(false);
            this.tableLayoutPanelOperation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEquals)).EndInit();
            this.panelSecondArg.ResumeLayout(false);
            this.tableLayoutPanelLogBase.ResumeLayout(false);
            this.tableLayoutPanelLogBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLogBase)).EndInit();
            this.tableLayoutPanelCoeff.ResumeLayout(false);
            this.tableLayoutPanelCoeff.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCoeff)).EndInit();
            this.tableLayoutPanelSpe2.ResumeLayout(false);
            this.tableLayoutPanelSpe2.PerformLayout();
            this.tableLayoutPanelAddConst.ResumeLayout(false);
            this.tableLayoutPanelAddConst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAddConst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOperation)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageMath.ResumeLayout(false);
            this.tabPageFilter.ResumeLayout(false);
            this.tableLayoutPanelTriangularFilterPage.ResumeLayout(false);
            this.tableLayoutPanelTriangularFilterPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelected)).EndInit();
            this.tabPageKinetic.ResumeLayout(false);
            this.tableLayoutPanelKineticFilterPage.ResumeLayout(false);
            this.tableLayoutPanelKineticFilterPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel MainLayoutPanel;
        private System.Windows.Forms.Button buttonEvaluate;
        private System.Windows.Forms.ComboBox comboBoxSpe1;
        private System.Windows.Forms.ComboBox comboBoxSpe2;
        private System.Windows.Forms.ComboBox comboBoxOperation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxResProbe;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOperation;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBoxEquals;
        private System.Windows.Forms.PictureBox pictureBoxOperation;
        private System.Windows.Forms.ImageList imageListMath;
        private System.Windows.Forms.Panel panelSecondArg;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCoeff;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownCoeff;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSpe2;
        private System.Windows.Forms.Button buttonSetSpe1;
        private System.Windows.Forms.Button buttonSetSpeResult;
        private System.Windows.Forms.Button buttonSetSpe2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxResName;
        private System.Windows.Forms.CheckBox checkBoxAutoName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAddConst;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDownAddConst;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageMath;
        private System.Windows.Forms.TabPage tabPageFilter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTriangularFilterPage;
        private System.Windows.Forms.Button buttonFilter;
        private System.Windows.Forms.CheckBox checkBoxMakeACopy;
        private System.Windows.Forms.ImageList PanelImageList;
        private System.Windows.Forms.Button buttonFilterAllFile;
        private System.Windows.Forms.DataGridView gridSelected;
        private System.Windows.Forms.ImageList imageListItems;
        private System.Windows.Forms.Label labelSummary;
        private System.Windows.Forms.DataGridViewImageColumn ColumnIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.TabPage tabPageKinetic;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelKineticFilterPage;
        private System.Windows.Forms.CheckBox checkBoxKineticFilter;
        private System.Windows.Forms.Button buttonKinetic_SubtractAverage;
        private System.Windows.Forms.Button buttonKinetic_SubtractAverage_AllFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLogBase;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericUpDownLogBase;
        private System.Windows.Forms.Panel panelSeparator;
    }
}
