using System.Windows;
using System.Windows.Forms;
using Microsoft.Win32;
using ZedGraph;
using MessageBox = System.Windows.MessageBox;
namespace AutoWL
{
	/// <summary>
	/// Represents status of analysis.
	/// </summary>
	public struct CalibrationStatus : ICalibrationStatus
	{
		private int _groupsLength;
		private int _groupsCompleted;
		private int _allCrystalsLength;
		private int _allCrystalsCompleted;
		private string _scanCrystalStepInfo;
		private int _scanCrystalStepLength;
		private int _scanCrystalStepCompleted;

		/// <summary>
		/// Количество групп в режиме калибровки, на которые был разбит "сложный" монохроматор.
		/// </summary>
		public int GroupsLength
		{
			get { return _groupsLength; }
			set { _groupsLength = value; }
		}

		/// <summary>
		/// Количество проанализированных групп.
		/// </summary>
		public int GroupsCompleted
		{
			get { return _groupsCompleted; }
			set { _groupsCompleted = value; }
		}

		/// <summary>
		/// Общее количество кристаллов (не зависит от того прошли они анализ или нет).
		/// </summary>
		public int AllCrystalsLength
		{
			get { return _allCrystalsLength; }
			set { _allCrystalsLength = value; }
		}

		/// <summary>
		/// Количество кристаллов, которые прошли анализ.
		/// </summary>
		public int AllCrystalsCompleted
		{
			get { return _allCrystalsCompleted; }
			set { _allCrystalsCompleted = value; }
		}

		/// <summary>
		/// Описание текущего шага сканирования кристалла.
		/// </summary>
		public string ScanCrystalStepInfo
		{
			get { return _scanCrystalStepInfo; }
			set { _scanCrystalStepInfo = value; }
		}

		/// <summary>
		/// Возвращает или задаёт длину шкалы, которая отображает степень выполнения подготовки графика отношения интенсивностей (для одного кристалла и группы).
		/// </summary>
		public int ScanCrystalStepLength
		{
			get { return _scanCrystalStepLength; }
			set { _scanCrystalStepLength = value; }
		}

		/// <summary>
		/// Возвращает или задаёт степень выполнения подготовки графика отношения интенсивностей (для одного кристалла и группы).
		/// </summary>
		public int ScanCrystalStepCompleted
		{
			get { return _scanCrystalStepCompleted; }
			set { _scanCrystalStepCompleted = value; }
		}
	}
}
