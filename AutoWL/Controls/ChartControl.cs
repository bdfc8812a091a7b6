/*
 * Draws x/y data as one blue star-marked curve on the embedded graph control and writes it to an
 * image file. SaveChart first sizes the control and sets the titles, then replaces the curve, then
 * rescales the axes before taking the image, so the file uses the requested size and fitted axes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace AutoWL.Controls
{
	public partial class ChartControl : UserControl
	{
		public ChartControl()
		{
			InitializeComponent();
		}

		public void SaveChart(string fileName, double[] xArray, double[] yArray, Int32 width, Int32 height, string title, string xTitle, string yTitle)
		{
			CustomizeChart(width, height, title, xTitle, yTitle);
			SetData(_zedGraphControl, xArray, yArray);
			using (Image image = this._zedGraphControl.GetImage())
				image.Save(fileName);
		}

        private void CustomizeChart(Int32 width, Int32 height, string title, string xTitle, string yTitle)
		{
			this._zedGraphControl.GraphPane.Legend.IsVisible = false;
			this._zedGraphControl.Width = width;
			this._zedGraphControl.Height =height;
			this._zedGraphControl.GraphPane.Title.Text = title;
			this._zedGraphControl.GraphPane.XAxis.Title.Text = xTitle;
			this._zedGraphControl.GraphPane.YAxis.Title.Text = yTitle;
		}

        private static void SetData(ZedGraphControl zg, double[] x, double[] y)
        {
			zg.GraphPane.CurveList.Clear();
			PointPairList points = new PointPairList();
            // One point per x value; y must hold at least x.Length items or indexing throws.
            for (int i = 0; i < x.Length; i++)
            {
                points.Add(x[i], y[i]);
            }
			zg.GraphPane.AddCurve("curve label", points, Color.Blue, ZedGraph.SymbolType.Star);
			zg.AxisChange();
        }
	}
}
