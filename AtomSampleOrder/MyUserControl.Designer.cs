using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AtomSampleOrder
{
    public partial class MyUserControl : UserControl
    {
        /// <summary> 
        /// Clean-up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyUserControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panelSamples = new System.Windows.Forms.Panel();
            this.labelNoSamples = new System.Windows.Forms.Label();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.ColumnIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnSample = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnParallels = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOptions = new System.Windows.Forms.Button();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.imageListIcon48 = new System.Windows.Forms.ImageList(this.components);
            this.imageListIcon32 = new System.Windows.Forms.ImageList(this.components);
            this.imageListIcon16 = new System.Windows.Forms.ImageList(this.components);
            this.MainLayoutPanel.SuspendLayout();
            this.panelSamples.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainLayoutPanel
            // 
            this.MainLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MainLayoutPanel.ColumnCount = 1;
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayoutPanel.Controls.Add(this.panelSamples, 0, 1);
            this.MainLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.MainLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.MainLayoutPanel.Name = "MainLayoutPanel";
            this.MainLayoutPanel.RowCount = 2;
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.MainLayoutPanel.Size = new System.Drawing.Size(443, 743);
            this.MainLayoutPanel.TabIndex = 0;
            // 
            // panelSamples
            // 
            this.panelSamples.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSamples.Controls.Add(this.labelNoSamples);
            this.panelSamples.Controls.Add(this.dataGridViewList);
            this.panelSamples.Location = new System.Drawing.Point(3, 35);
            this.panelSamples.Name = "panelSamples";
            this.panelSamples.Size = new System.Drawing.Size(437, 705);
            this.panelSamples.TabIndex = 4;
            // 
            // labelNoSamples
            // 
            this.labelNoSamples.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNoSamples.BackColor = System.Drawing.SystemColors.Window;
            this.labelNoSamples.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoSamples.Location = new System.Drawing.Point(3, 31);
            this.labelNoSamples.Name = "labelNoSamples";
            this.labelNoSamples.Size = new System.Drawing.Size(431, 21);
            this.labelNoSamples.TabIndex = 3;
            this.labelNoSamples.Text = "Список проб в активном документе пустой";
            this.labelNoSamples.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            this.dataGridViewList.AllowUserToResizeRows = false;
            this.dataGridViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIcon,
            this.ColumnSample,
            this.ColumnParallels});
            this.dataGridViewList.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewList.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewList.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.ShowCellErrors = false;
            this.dataGridViewList.ShowCellToolTips = false;
            this.dataGridViewList.ShowEditingIcon = false;
            this.dataGridViewList.ShowRowErrors = false;
            this.dataGridViewList.Size = new System.Drawing.Size(437, 705);
            this.dataGridViewList.TabIndex = 2;
            this.dataGridViewList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellClick);
            this.dataGridViewList.SizeChanged += new System.EventHandler(this.dataGridViewList_SizeChanged);
            this.dataGridViewList.SelectionChanged += new System.EventHandler(this.dataGridViewList_SelectionChanged);
            // 
            // ColumnIcon
            // 
            this.ColumnIcon.HeaderText = "Тип";
            this.ColumnIcon.Name = "ColumnIcon";
            this.ColumnIcon.ReadOnly = true;
            this.ColumnIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnIcon.Width = 52;
            // 
            // ColumnSample
            // 
            this.ColumnSample.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnSample.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnSample.FillWeight = 300F;
            this.ColumnSample.HeaderText = "Имя пробы";
            this.ColumnSample.Name = "ColumnSample";
            this.ColumnSample.ReadOnly = true;
            this.ColumnSample.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnParallels
            // 
            this.ColumnParallels.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnParallels.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnParallels.FillWeight = 150F;
            this.ColumnParallels.HeaderText = "Параллельных";
            this.ColumnParallels.Name = "ColumnParallels";
            this.ColumnParallels.ReadOnly = true;
            this.ColumnParallels.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tableLayoutPanel1
            // 
			this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));

            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.buttonOptions, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(443, 32);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // buttonOptions
            // 
            this.buttonOptions.ImageKey = "options";
            this.buttonOptions.ImageList = this.imageListButtons;
            this.buttonOptions.Location = new System.Drawing.Point(3, 3);
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.Size = new System.Drawing.Size(180, 26);
            this.buttonOptions.TabIndex = 5;
            this.buttonOptions.Text = " Настройки";
            this.buttonOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOptions.UseVisualStyleBackColor = true;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtons.Images.SetKeyName(0, "options");
            // 
            // imageListIcon48
            // 
            this.imageListIcon48.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon48.ImageStream")));
            this.imageListIcon48.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon48.Images.SetKeyName(0, "probe");
            this.imageListIcon48.Images.SetKeyName(1, "specimen");
            // 
            // imageListIcon32
            // 
            this.imageListIcon32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon32.ImageStream")));
            this.imageListIcon32.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon32.Images.SetKeyName(0, "probe");
            this.imageListIcon32.Images.SetKeyName(1, "specimen");
            // 
            // imageListIcon16
            // 
            this.imageListIcon16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon16.ImageStream")));
            this.imageListIcon16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon16.Images.SetKeyName(0, "probe");
            this.imageListIcon16.Images.SetKeyName(1, "specimen");
            // 
            // MyUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainLayoutPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "MyUserControl";
            this.Size = new System.Drawing.Size(449, 749);
            this.Load += new System.EventHandler(this.MyUserControl_Load);
            this.MainLayoutPanel.ResumeLayout(false);
            this.panelSamples.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
