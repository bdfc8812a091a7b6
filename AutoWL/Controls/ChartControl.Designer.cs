namespace AutoWL.Controls
{
	partial class ChartControl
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
			this.components = new System.ComponentModel.Container();
			this._zedGraphControl = new ZedGraph.ZedGraphControl();
			this.SuspendLayout();
			// 
			// _zedGraphControl
			// 
			this._zedGraphControl.Location = new System.Drawing.Point(16, 18);
			this._zedGraphControl.Margin = new System.Windows.Forms.Padding(4);
			this._zedGraphControl.Name = "_zedGraphControl";
			this._zedGraphControl.ScrollGrace = 0D;
			this._zedGraphControl.ScrollMaxX = 0D;
			this._zedGraphControl.ScrollMaxY = 0D;
			this._zedGraphControl.ScrollMaxY2 = 0D;
			this._zedGraphControl.ScrollMinX = 0D;
			this._zedGraphControl.ScrollMinY = 0D;
			this._zedGraphControl.ScrollMinY2 = 0D;
			this._zedGraphControl.Size = new System.Drawing.Size(274, 231);
			this._zedGraphControl.TabIndex = 40;
			this._zedGraphControl.Visible = false;
			// 
			// ChartControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._zedGraphControl);
			this.Name = "ChartControl";
			this.Size = new System.Drawing.Size(338, 280);
			this.ResumeLayout(false);
		}

		#endregion

		private ZedGraph.ZedGraphControl _zedGraphControl;
	}
}
