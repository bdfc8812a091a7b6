/*
 * Immutable record of one matched pair: a standard peak's coordinate, index and element together
 * with the sample peak's coordinate, index and flag. ErrorComputer creates one for each newly
 * matched pair.
 */
namespace AutoWL
{
	public struct MatchingPeak
	{
		#region Fields

		private double _standardCoord;
		private double _sampleCoord;
		private int _standardIndex;
		private int _sampleIndex;
		private int _elem;
		private CrystalPeakFlags _flag;

		#endregion


		#region Properties

		public double StandardCoord
		{
			get { return _standardCoord; }
		}

		public double SampleCoord
		{
			get { return _sampleCoord; }
		}

		public int StandardIndex
		{
			get { return _standardIndex; }
		}

		public int SampleIndex
		{
			get { return _sampleIndex; }
		}

		public int Elem
		{
			get { return _elem; }
		}

		public CrystalPeakFlags Flag
		{
			get { return _flag; }
		}

		#endregion


		#region Methods

		/// <summary>
		/// Arguments come as element, flag, standard coordinate and index, then sample coordinate
		/// and index, unlike the field order.
		/// </summary>
		public MatchingPeak(int elem, CrystalPeakFlags flag, double standardCoord, int standardIndex, double sampleCoord, int sampleIndex)
		{
			_elem = elem;
			_flag = flag;
			_standardCoord = standardCoord;
			_standardIndex = standardIndex;
			_sampleCoord = sampleCoord;
			_sampleIndex = sampleIndex;
		}

		#endregion
	}
}
