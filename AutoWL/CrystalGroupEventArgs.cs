using System;
namespace AutoWL
{
	/// <summary>
	/// 
	/// </summary>
	public class CrystalGroupEventArgs : EventArgs
	{
		/// <summary>
		/// 
		/// </summary>
		public CrystalGroupInfo Group { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		public CrystalGroupEventArgs(CrystalGroupInfo group)
		{
			Group = group;
		}
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void CrystalGroupEventHandler(object sender, CrystalGroupEventArgs e);

	/// <summary>
	/// Делегат, описывающий событие сохранения данных в *.txt.
	/// </summary>
	/// <param name="fileName">Имя файла для сохранения.</param>
	public delegate void SaveChart1DEventHandler(string fileName, double[] xArray, double[] yArray);
	/// <summary>
	/// Делегат, описывающий событие сохранения данных в *.txt.
	/// </summary>
	/// <param name="fileName">Имя файла для сохранения.</param>
	public delegate void SaveChart2DEventHandler(string fileName, double[,] grid, double min, double max);

	/// <summary>
	/// 
	/// </summary>
	public class SaveChartEventArgs : EventArgs
	{
		private string _fileName;
		/// <summary>
		/// 
		/// </summary>
		public string FileName
		{
			get { return _fileName; }
		}

		private double[] _xArray;
		/// <summary>
		/// 
		/// </summary>
		public double[] XArray
		{
			get { return _xArray; }
		}

		private double[] _yArray;
		/// <summary>
		/// 
		/// </summary>
		public double[] YArray
		{
			get { return _yArray; }
		}

		/// <summary>
		/// 
		/// </summary>
		public SaveChartEventArgs(string fileName, double[] xArray, double[] yArray)
		{
			_fileName = fileName;
			_xArray = xArray;
			_yArray = yArray;
		}
	}

	/// <summary>
	/// Делегат, описывающий событие сохранения данных в *.txt.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void SaveChartEventHandler(object sender, SaveChartEventArgs e);

	/// <summary>
	/// 
	/// </summary>
	public class SaveChart3DEventArgs : EventArgs
	{
		private string _fileName;
		/// <summary>
		/// 
		/// </summary>
		public string FileName
		{
			get { return _fileName; }
		}

		private double[,] _grid;
		/// <summary>
		/// 
		/// </summary>
		public double[,] Grid
		{
			get { return _grid; }
		}

		/// <summary>
		/// 
		/// </summary>
		public SaveChart3DEventArgs(string fileName, double[,] grid)
		{
			_fileName = fileName;
			_grid = grid;
		}
	}

	/// <summary>
	/// Делегат, описывающий событие сохранения данных в *.txt.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void SaveChart3DEventHandler(object sender, SaveChart3DEventArgs e);
}
