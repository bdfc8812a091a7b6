using System.Collections.Generic;
using AtomNET;

namespace AutoWL
{
	/// <summary>
	/// 
	/// </summary>
	public class Spectrum
	{
		/// <summary>
		/// 
		/// </summary>
		public TProbe Header { get; set; }

		/// <summary>
		/// 
		/// </summary>
		public TSPE_Net Spe { get; set; }
	}

	/// <summary>
	/// 
	/// </summary>
	public class SpectrumCollection : List<Spectrum>
	{
	}
}
