namespace AutoWL.Forms
{
    partial class BadSpectrumForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._cancelButton = new System.Windows.Forms.Button();
            this._okButton = new System.Windows.Forms.Button();
            this._topLabel = new System.Windows.Forms.Label();
            this._flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._parametersTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._groupsInSpectrumTitleLabel = new System.Windows.Forms.Label();
            this._groupsInAutoTitleLabel = new System.Windows.Forms.Label();
            this._groupsInAutoLabel = new System.Windows.Forms.Label();
            this._groupsInSpectrumLabel = new System.Windows.Forms.Label();
            this._continueCheckBox = new System.Windows.Forms.CheckBox();
            this._radioButtoonsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._getFromAutoRadioButton = new System.Windows.Forms.RadioButton();
            this._getFromSpectrumRadioButton = new System.Windows.Forms.RadioButton();
            this._editSpectrumRangePanel = new System.Windows.Forms.FlowLayoutPanel();
            this._spectrumRangeFromLabel = new System.Windows.Forms.Label();
            this._spectrumRangeFromNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._spectrumRangeToLabel = new System.Windows.Forms.Label();
            this._spectrumRangeToNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._spectrumUnitsLabel = new System.Windows.Forms.Label();
            this._flowLayoutPanel.SuspendLayout();
            this._parametersTableLayoutPanel.SuspendLayout();
            this._radioButtoonsFlowLayoutPanel.SuspendLayout();
            this._editSpectrumRangePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spectrumRangeFromNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spectrumRangeToNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(254, 293);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(100, 28);
            this._cancelButton.TabIndex = 0;
            this._cancelButton.Text = "Отмена";
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // _okButton
            // 
            this._okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._okButton.Location = new System.Drawing.Point(128, 293);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(120, 28);
            this._okButton.TabIndex = 2;
            this._okButton.Text = "Продолжить";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _topLabel
            // 
            this._topLabel.AutoSize = true;
            this._topLabel.Location = new System.Drawing.Point(3, 0);
            this._topLabel.Name = "_topLabel";
            this._topLabel.Size = new System.Drawing.Size(277, 34);
            this._topLabel.TabIndex = 3;
            this._topLabel.Text = "Не совпадают параметры конфигурации\r\nкристаллов в настройках и спектре:";
            // 
            // _flowLayoutPanel
            // 
            this._flowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._flowLayoutPanel.Controls.Add(this._topLabel);
            this._flowLayoutPanel.Controls.Add(this._parametersTableLayoutPanel);
            this._flowLayoutPanel.Controls.Add(this._continueCheckBox);
            this._flowLayoutPanel.Controls.Add(this._radioButtoonsFlowLayoutPanel);
            this._flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._flowLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this._flowLayoutPanel.Name = "_flowLayoutPanel";
            this._flowLayoutPanel.Size = new System.Drawing.Size(342, 275);
            this._flowLayoutPanel.TabIndex = 4;
            // 
            // _parametersTableLayoutPanel
            // 
            this._parametersTableLayoutPanel.ColumnCount = 2;
            this._parametersTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this._parametersTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this._parametersTableLayoutPanel.Controls.Add(this._groupsInSpectrumTitleLabel, 0, 1);
            this._parametersTableLayoutPanel.Controls.Add(this._groupsInAutoTitleLabel, 0, 0);
            this._parametersTableLayoutPanel.Controls.Add(this._groupsInAutoLabel, 1, 0);
            this._parametersTableLayoutPanel.Controls.Add(this._groupsInSpectrumLabel, 1, 1);
            this._parametersTableLayoutPanel.Location = new System.Drawing.Point(3, 44);
            this._parametersTableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this._parametersTableLayoutPanel.Name = "_parametersTableLayoutPanel";
            this._parametersTableLayoutPanel.RowCount = 2;
            this._parametersTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this._parametersTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this._parametersTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._parametersTableLayoutPanel.Size = new System.Drawing.Size(329, 56);
            this._parametersTableLayoutPanel.TabIndex = 6;
            // 
            // _groupsInSpectrumTitleLabel
            // 
            this._groupsInSpectrumTitleLabel.AutoSize = true;
            this._groupsInSpectrumTitleLabel.Location = new System.Drawing.Point(3, 26);
            this._groupsInSpectrumTitleLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this._groupsInSpectrumTitleLabel.Name = "_groupsInSpectrumTitleLabel";
            this._groupsInSpectrumTitleLabel.Size = new System.Drawing.Size(74, 17);
            this._groupsInSpectrumTitleLabel.TabIndex = 10;
            this._groupsInSpectrumTitleLabel.Text = "В спектре";
            // 
            // _groupsInAutoTitleLabel
            // 
            this._groupsInAutoTitleLabel.AutoSize = true;
            this._groupsInAutoTitleLabel.Location = new System.Drawing.Point(3, 3);
            this._groupsInAutoTitleLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this._groupsInAutoTitleLabel.Name = "_groupsInAutoTitleLabel";
            this._groupsInAutoTitleLabel.Size = new System.Drawing.Size(96, 17);
            this._groupsInAutoTitleLabel.TabIndex = 11;
            this._groupsInAutoTitleLabel.Text = "В настройках";
            // 
            // _groupsInAutoLabel
            // 
            this._groupsInAutoLabel.AutoSize = true;
            this._groupsInAutoLabel.Location = new System.Drawing.Point(113, 3);
            this._groupsInAutoLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this._groupsInAutoLabel.Name = "_groupsInAutoLabel";
            this._groupsInAutoLabel.Size = new System.Drawing.Size(58, 17);
            this._groupsInAutoLabel.TabIndex = 14;
            this._groupsInAutoLabel.Text = "Детали";
            // 
            // _groupsInSpectrumLabel
            // 
            this._groupsInSpectrumLabel.AutoSize = true;
            this._groupsInSpectrumLabel.Location = new System.Drawing.Point(113, 26);
            this._groupsInSpectrumLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this._groupsInSpectrumLabel.Name = "_groupsInSpectrumLabel";
            this._groupsInSpectrumLabel.Size = new System.Drawing.Size(58, 17);
            this._groupsInSpectrumLabel.TabIndex = 20;
            this._groupsInSpectrumLabel.Text = "Детали";
            // 
            // _continueCheckBox
            // 
            this._continueCheckBox.AutoSize = true;
            this._continueCheckBox.Location = new System.Drawing.Point(3, 113);
            this._continueCheckBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this._continueCheckBox.Name = "_continueCheckBox";
            this._continueCheckBox.Size = new System.Drawing.Size(285, 21);
            this._continueCheckBox.TabIndex = 8;
            this._continueCheckBox.Text = "Все равно продолжить с параметрами:";
            this._continueCheckBox.UseVisualStyleBackColor = true;
            this._continueCheckBox.CheckedChanged += new System.EventHandler(this._continueCheckBox_CheckedChanged);
            // 
            // _radioButtoonsFlowLayoutPanel
            // 
            this._radioButtoonsFlowLayoutPanel.Controls.Add(this._getFromAutoRadioButton);
            this._radioButtoonsFlowLayoutPanel.Controls.Add(this._getFromSpectrumRadioButton);
            this._radioButtoonsFlowLayoutPanel.Controls.Add(this._editSpectrumRangePanel);
            this._radioButtoonsFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._radioButtoonsFlowLayoutPanel.Location = new System.Drawing.Point(20, 137);
            this._radioButtoonsFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(20, 0, 3, 3);
            this._radioButtoonsFlowLayoutPanel.Name = "_radioButtoonsFlowLayoutPanel";
            this._radioButtoonsFlowLayoutPanel.Size = new System.Drawing.Size(312, 115);
            this._radioButtoonsFlowLayoutPanel.TabIndex = 7;
            // 
            // _getFromAutoRadioButton
            // 
            this._getFromAutoRadioButton.AutoSize = true;
            this._getFromAutoRadioButton.Location = new System.Drawing.Point(0, 5);
            this._getFromAutoRadioButton.Margin = new System.Windows.Forms.Padding(0, 5, 3, 3);
            this._getFromAutoRadioButton.Name = "_getFromAutoRadioButton";
            this._getFromAutoRadioButton.Size = new System.Drawing.Size(112, 21);
            this._getFromAutoRadioButton.TabIndex = 0;
            this._getFromAutoRadioButton.TabStop = true;
            this._getFromAutoRadioButton.Text = "Из настроек.";
            this._getFromAutoRadioButton.UseVisualStyleBackColor = true;
            this._getFromAutoRadioButton.CheckedChanged += new System.EventHandler(this._getFromAutoRadioButton_CheckedChanged);
            // 
            // _getFromSpectrumRadioButton
            // 
            this._getFromSpectrumRadioButton.AutoSize = true;
            this._getFromSpectrumRadioButton.Location = new System.Drawing.Point(0, 34);
            this._getFromSpectrumRadioButton.Margin = new System.Windows.Forms.Padding(0, 5, 3, 3);
            this._getFromSpectrumRadioButton.Name = "_getFromSpectrumRadioButton";
            this._getFromSpectrumRadioButton.Size = new System.Drawing.Size(302, 21);
            this._getFromSpectrumRadioButton.TabIndex = 1;
            this._getFromSpectrumRadioButton.TabStop = true;
            this._getFromSpectrumRadioButton.Text = "Из спектра со спектральным диапазоном";
            this._getFromSpectrumRadioButton.UseVisualStyleBackColor = true;
            this._getFromSpectrumRadioButton.CheckedChanged += new System.EventHandler(this._getFromSpectrumRadioButton_CheckedChanged);
            // 
            // _editSpectrumRangePanel
            // 
            this._editSpectrumRangePanel.Controls.Add(this._spectrumRangeFromLabel);
            this._editSpectrumRangePanel.Controls.Add(this._spectrumRangeFromNumericUpDown);
            this._editSpectrumRangePanel.Controls.Add(this._spectrumRangeToLabel);
            this._editSpectrumRangePanel.Controls.Add(this._spectrumRangeToNumericUpDown);
            this._editSpectrumRangePanel.Controls.Add(this._spectrumUnitsLabel);
            this._editSpectrumRangePanel.Location = new System.Drawing.Point(10, 63);
            this._editSpectrumRangePanel.Margin = new System.Windows.Forms.Padding(10, 5, 3, 3);
            this._editSpectrumRangePanel.Name = "_editSpectrumRangePanel";
            this._editSpectrumRangePanel.Size = new System.Drawing.Size(230, 30);
            this._editSpectrumRangePanel.TabIndex = 3;
            // 
            // _spectrumRangeFromLabel
            // 
            this._spectrumRangeFromLabel.AutoSize = true;
            this._spectrumRangeFromLabel.Location = new System.Drawing.Point(3, 5);
            this._spectrumRangeFromLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this._spectrumRangeFromLabel.Name = "_spectrumRangeFromLabel";
            this._spectrumRangeFromLabel.Size = new System.Drawing.Size(23, 17);
            this._spectrumRangeFromLabel.TabIndex = 1;
            this._spectrumRangeFromLabel.Text = "от";
            // 
            // _spectrumRangeFromNumericUpDown
            // 
            this._spectrumRangeFromNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._spectrumRangeFromNumericUpDown.Location = new System.Drawing.Point(32, 3);
            this._spectrumRangeFromNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spectrumRangeFromNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._spectrumRangeFromNumericUpDown.Name = "_spectrumRangeFromNumericUpDown";
            this._spectrumRangeFromNumericUpDown.Size = new System.Drawing.Size(50, 23);
            this._spectrumRangeFromNumericUpDown.TabIndex = 0;
            this._spectrumRangeFromNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._spectrumRangeFromNumericUpDown.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            // 
            // _spectrumRangeToLabel
            // 
            this._spectrumRangeToLabel.AutoSize = true;
            this._spectrumRangeToLabel.Location = new System.Drawing.Point(95, 5);
            this._spectrumRangeToLabel.Margin = new System.Windows.Forms.Padding(10, 5, 3, 0);
            this._spectrumRangeToLabel.Name = "_spectrumRangeToLabel";
            this._spectrumRangeToLabel.Size = new System.Drawing.Size(24, 17);
            this._spectrumRangeToLabel.TabIndex = 2;
            this._spectrumRangeToLabel.Text = "до";
            // 
            // _spectrumRangeToNumericUpDown
            // 
            this._spectrumRangeToNumericUpDown.Location = new System.Drawing.Point(125, 3);
            this._spectrumRangeToNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spectrumRangeToNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._spectrumRangeToNumericUpDown.Name = "_spectrumRangeToNumericUpDown";
            this._spectrumRangeToNumericUpDown.Size = new System.Drawing.Size(50, 23);
            this._spectrumRangeToNumericUpDown.TabIndex = 3;
            this._spectrumRangeToNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._spectrumRangeToNumericUpDown.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // _spectrumUnitsLabel
            // 
            this._spectrumUnitsLabel.AutoSize = true;
            this._spectrumUnitsLabel.Location = new System.Drawing.Point(188, 5);
            this._spectrumUnitsLabel.Margin = new System.Windows.Forms.Padding(10, 5, 3, 0);
            this._spectrumUnitsLabel.Name = "_spectrumUnitsLabel";
            this._spectrumUnitsLabel.Size = new System.Drawing.Size(29, 17);
            this._spectrumUnitsLabel.TabIndex = 4;
            this._spectrumUnitsLabel.Text = "нм.";
            // 
            // BadSpectrumForm
            // 
            this.AcceptButton = this._okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(366, 333);
            this.Controls.Add(this._flowLayoutPanel);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._cancelButton);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BadSpectrumForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Корректировка настроек";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this._flowLayoutPanel.ResumeLayout(false);
            this._flowLayoutPanel.PerformLayout();
            this._parametersTableLayoutPanel.ResumeLayout(false);
            this._parametersTableLayoutPanel.PerformLayout();
            this._radioButtoonsFlowLayoutPanel.ResumeLayout(false);
            this._radioButtoonsFlowLayoutPanel.PerformLayout();
            this._editSpectrumRangePanel.ResumeLayout(false);
            this._editSpectrumRangePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spectrumRangeFromNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spectrumRangeToNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.Label _topLabel;
        private System.Windows.Forms.FlowLayoutPanel _flowLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel _parametersTableLayoutPanel;
        private System.Windows.Forms.Label _groupsInAutoTitleLabel;
        private System.Windows.Forms.Label _groupsInSpectrumTitleLabel;
        private System.Windows.Forms.Label _groupsInAutoLabel;
        private System.Windows.Forms.CheckBox _continueCheckBox;
        private System.Windows.Forms.FlowLayoutPanel _radioButtoonsFlowLayoutPanel;
        private System.Windows.Forms.RadioButton _getFromAutoRadioButton;
        private System.Windows.Forms.RadioButton _getFromSpectrumRadioButton;
        private System.Windows.Forms.Label _groupsInSpectrumLabel;
        private System.Windows.Forms.FlowLayoutPanel _editSpectrumRangePanel;
        private System.Windows.Forms.Label _spectrumRangeFromLabel;
        private System.Windows.Forms.NumericUpDown _spectrumRangeFromNumericUpDown;
        private System.Windows.Forms.Label _spectrumRangeToLabel;
        private System.Windows.Forms.NumericUpDown _spectrumRangeToNumericUpDown;
        private System.Windows.Forms.Label _spectrumUnitsLabel;
    }
}
