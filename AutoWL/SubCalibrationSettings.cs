using System.Xml.Serialization;

namespace AutoWL
{
	/// <summary>
	/// Enumeration defining correlation method.
	/// </summary>
    public enum CorrelationMethod
	{
		/// <summary>
		/// Correlaion between peak lists.
		/// </summary>
		Peaks,
		/// <summary>
		/// FFT correlation.
		/// </summary>
        Fourier
	}

	/// <summary>
	/// 
	/// </summary>
	public enum CorrelationMode
	{
		/// <summary>
		/// 
		/// </summary>
		Peak5,
		/// <summary>
		/// 
		/// </summary>
		Peak7,
		/// <summary>
		/// 
		/// </summary>
		Peak9
	}

	/// <summary>
	/// 
	/// </summary>
	public enum CrystalPeakFlags
	{
		/// <summary>
		/// 
		/// </summary>
		None,
		/// <summary>
		/// 
		/// </summary>
		TwoRow,
		/// <summary>
		/// 
		/// </summary>
		TwoRowBoth,
		/// <summary>
		/// One-row peak: a bit of its own, since the flags are combined with | and &amp;.
		/// </summary>
		OneRow = 4
	}

	/// <summary>
	/// 
	/// </summary>
	public enum CalibrationMode
	{
        /// <summary>
        /// 
        /// </summary>
        Recalibrate,
        /// <summary>
		/// Calibrate from 50 line.
		/// </summary>
		CalibrateUp,
		/// <summary>
		/// Calibrate all crystals again, checked ones too.
		/// </summary>
		CalibrateAll
	}

	/// <summary>
	/// Class defining calibration machine settings.
	/// </summary>
    [XmlType("SubCalibrationSettings")]
    public class SubCalibrationSettings : BaseCalibrationSettings
	{
		private bool _log;
        /// <summary>
        /// 
        /// </summary>
        [XmlElement("Log")]
        public bool Log
        {
            get { return _log; }
            set { _log = value; }
        }
        
        private bool _autoStop;
        /// <summary>
        /// Автоматическая остановка после успешного распознавания кристалла.
        /// </summary>
        [XmlElement("AutoStop")]
        public bool AutoStop
        {
            get { return _autoStop; }
            set { _autoStop = value; }
        }

		private double _minPeakSNR4Shift;
		/// <summary>
		/// 
		/// </summary>
		[XmlElement("MinPeakSNR4Shift")]
		public double MinPeakSNR4Shift
		{
			get { return _minPeakSNR4Shift; }
			set { _minPeakSNR4Shift = value; }
		}

		private double _maxPeakWidth4Shift;
		/// <summary>
		/// 
		/// </summary>
		[XmlElement("MaxPeakWidth4Shift")]
		public double MaxPeakWidth4Shift
		{
			get { return _maxPeakWidth4Shift; }
			set { _maxPeakWidth4Shift = value; }
		}

		private double _minPeakSNR4ShiftScale;
		/// <summary>
		/// 
		/// </summary>
		[XmlElement("MinPeakSNR4ShiftScale")]
		public double MinPeakSNR4ShiftScale
		{
			get { return _minPeakSNR4ShiftScale; }
			set { _minPeakSNR4ShiftScale = value; }
		}

		private double _maxPeakWidth4ShiftScale;
		/// <summary>
		/// 
		/// </summary>
		[XmlElement("MaxPeakWidth4ShiftScale")]
		public double MaxPeakWidth4ShiftScale
		{
			get { return _maxPeakWidth4ShiftScale; }
			set { _maxPeakWidth4ShiftScale = value; }
		}

		private double _deltaLambdaPixels;
		/// <summary>
		/// 
		/// </summary>
		[XmlElement("DeltaLambdaPixels")]
		public double DeltaLambdaPixels
		{
			get { return _deltaLambdaPixels; }
			set { _deltaLambdaPixels = value; }
		}

		private double _standardPercentageFromMaximum;
		/// <summary>
		/// 
		/// </summary>
		[XmlElement("StandardPercentageFromMaximum")]
		public double StandardPercentageFromMaximum
		{
			get { return _standardPercentageFromMaximum; }
			set { _standardPercentageFromMaximum = value; }
		}

		private double _specifyC0DeltaPixels;
		/// <summary>
		/// Смещение длины волны режекции рэлеевского пика.
		/// </summary>
		[XmlElement("SpecifyC0DeltaPixels")]
		public double SpecifyC0DeltaPixels
		{
			get { return _specifyC0DeltaPixels; }
			set { _specifyC0DeltaPixels = value; }
		}

		private double _specifyC0HalfWidthPixels;
		/// <summary>
		/// Половина ширины области режекции рэлеевского пика.
		/// </summary>
		[XmlElement("SpecifyC0HalfWidthPixels")]
		public double SpecifyC0HalfWidthPixels
		{
			get { return _specifyC0HalfWidthPixels; }
			set { _specifyC0HalfWidthPixels = value; }
		}

        #region Применяется для корреляции с помощью Шифта.
        private double _shift_ShiftFrom;
        /// <summary>
		/// Левая граница сдвига.
		/// </summary>
		[XmlElement("Shift_ShiftFrom")]
		public double Shift_ShiftFrom
		{
			get { return _shift_ShiftFrom; }
			set { _shift_ShiftFrom = value; }
		}

		private double _shift_ShiftTo;
		/// <summary>
		/// Правая граница сдвига.
		/// </summary>
		[XmlElement("Shift_ShiftTo")]
		public double Shift_ShiftTo
		{
			get { return _shift_ShiftTo; }
			set { _shift_ShiftTo = value; }
		}

		private double _shift_ShiftStep;
		/// <summary>
		/// Шаг сдвига.
		/// </summary>
		[XmlElement("Shift_ShiftStep")]
		public double Shift_ShiftStep
		{
			get { return _shift_ShiftStep; }
			set { _shift_ShiftStep = value; }
		}
		#endregion Применяется для корреляции с помощью Шифта.

        #region Применяется для корреляции с помощью ShiftScale
        private double _shiftScale_ShiftFrom;
		/// <summary>
		/// Левая граница сдвига.
		/// </summary>
		[XmlElement("ShiftScale_ShiftFrom")]
		public double ShiftScale_ShiftFrom
		{
			get { return _shiftScale_ShiftFrom; }
			set { _shiftScale_ShiftFrom = value; }
		}

		private double _shiftScale_ShiftTo;
		/// <summary>
		/// Правая граница сдвига.
		/// </summary>
		[XmlElement("ShiftScale_ShiftTo")]
		public double ShiftScale_ShiftTo
		{
			get { return _shiftScale_ShiftTo; }
			set { _shiftScale_ShiftTo = value; }
		}

		private double _shiftScale_ShiftStep;
		/// <summary>
		/// Шаг сдвига.
		/// </summary>
		[XmlElement("ShiftScale_ShiftStep")]
		public double ShiftScale_ShiftStep
		{
			get { return _shiftScale_ShiftStep; }
			set { _shiftScale_ShiftStep = value; }
		}

		private double _shiftScale_ScaleFrom;
		/// <summary>
		/// Начальный множитель масштаба для дисперсионной кривой.
		/// </summary>
		[XmlElement("ShiftScale_ScaleFrom")]
		public double ShiftScale_ScaleFrom
		{
			get { return _shiftScale_ScaleFrom; }
			set { _shiftScale_ScaleFrom = value; }
		}

		private double _shiftScale_ScaleTo;
		/// <summary>
		/// Конечный множитель масштаба для дисперсионной кривой.
		/// </summary>
		[XmlElement("ShiftScale_ScaleTo")]
		public double ShiftScale_ScaleTo
		{
			get { return _shiftScale_ScaleTo; }
			set { _shiftScale_ScaleTo = value; }
		}

		private double _shiftScale_ScaleStep;
		/// <summary>
		/// Шаг масштаба для дисперсионной кривой.
		/// </summary>
		[XmlElement("ShiftScale_ScaleStep")]
		public double ShiftScale_ScaleStep
		{
			get { return _shiftScale_ScaleStep; }
			set { _shiftScale_ScaleStep = value; }
		}
		#endregion Применяется для корреляции с помощью ShiftScale

		private int[] _elements;
		/// <summary>
		/// Номера элементов для расчётов.
		/// </summary>
		[XmlArray("Elements")]
		public int[] Elements
		{
			get { return _elements; }
			set { _elements = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SubCalibrationSettings"/> class.
		/// </summary>
		public SubCalibrationSettings()
		{
			this.CrystalSectorsNumber = 10;
			this.MaxPeaksPerSector = 20;
			
			this.PeakFilteringSettings = new PeakFilteringSettings();
			this.PeakFilteringSettings.MinHeight = 0.3;

			_log = false;
			_autoStop = true;
			_minPeakSNR4Shift = 5;
			_maxPeakWidth4Shift = 2;
			_minPeakSNR4ShiftScale = 5;
			_maxPeakWidth4ShiftScale = 5;
			_deltaLambdaPixels = 2;
			_standardPercentageFromMaximum = 0;
			_specifyC0DeltaPixels = 0.025;
			_specifyC0HalfWidthPixels = 0.5;
            _shift_ShiftFrom = -40;
            _shift_ShiftTo = 40;
            _shift_ShiftStep = 0.5;
			_shiftScale_ShiftFrom = -2;
			_shiftScale_ShiftTo = 2;
			_shiftScale_ShiftStep = 0.2;
			_shiftScale_ScaleFrom = 0.9995;
			_shiftScale_ScaleTo = 1.0005;
			_shiftScale_ScaleStep = 4E-05;

			this._elements = new int[] { 26 };
		}
	}
}
