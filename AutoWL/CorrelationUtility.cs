using System;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace AutoWL
{
	public static class CorrelationUtility
	{
		/// <summary>
		/// Performs shifting of standard coordinates "standardCoords"
		/// so that histogram of sample wavelengths "sampleCoords" could match standard coords histogram best of all.
		/// The shifting is stored into "result",
		/// which has "correlationResultLength" elements,
		/// each having range of "correlationDelta", "correlationShift" is the delta between first bin and 0.
		/// </summary>
		public static void Correlate(double[] result, double[] standardCoords, double[] sampleCoords, double correlationDelta, double correlationShift)
		{
			Correlate(CorrelationMode.Peak5, result, standardCoords, sampleCoords, correlationDelta, correlationShift);
		}

		public static unsafe void Correlate(CorrelationMode mode, double[] result, double[] standardCoords, double[] sampleCoords, double correlationDelta, double correlationShift)
		{
			Int32 resultLength = result.Length;
			Int32 standardCoordsLength = standardCoords.Length;
			Int32 sampleCoordsLength = sampleCoords.Length;

			for (int i = 0; i < resultLength; i++)
			{
				result[i] = 0;
			}

			fixed (double* pResult = result, pStandardCoords = standardCoords, pSampleCoords = sampleCoords)
			{
				double* pCurrentStandardCoords;
				double* pCurrentSampleCoords;
				double currentCoordPlusShift;
				Int32 j;

				// counting number of hits for each delta in histogram
				// for each standard coordinate
				for (pCurrentStandardCoords = pStandardCoords; pCurrentStandardCoords < pStandardCoords + standardCoordsLength; pCurrentStandardCoords++)
				{
					currentCoordPlusShift = *pCurrentStandardCoords + correlationShift;
					// for each sample coordinate
					for (pCurrentSampleCoords = pSampleCoords; pCurrentSampleCoords < pSampleCoords + sampleCoordsLength; pCurrentSampleCoords++)
					{
						// selecting delta between histogram bins
						j = (int)(0.5 + (currentCoordPlusShift - *pCurrentSampleCoords) / correlationDelta);

						if (0 <= j && j < resultLength)
						{
							(*(pResult + j))++;
							if (mode == CorrelationMode.Peak5)
							{
								if (j - 2 >= 0) { *(pResult + j - 1) += 0.66;  *(pResult + j - 2) += 0.33; }
								if (j + 2 <  resultLength) { *(pResult + j + 1) += 0.66;  *(pResult + j + 2) += 0.33; }
							}
							else if (mode == CorrelationMode.Peak7)
							{
								if (j - 3 >= 0) { *(pResult + j - 1) += 0.75;  *(pResult + j - 2) += .5; *(pResult + j - 3) += .25; }
								if (j + 3 <  resultLength) { *(pResult + j + 1) += 0.75;  *(pResult + j + 2) += .5; *(pResult + j + 3) += .25; }
							}
							else if (mode == CorrelationMode.Peak9)
							{
								if (j - 4 >= 0) { *(pResult + j - 1) += .8;  *(pResult + j - 2) += .6; *(pResult + j - 3) += .4; *(pResult + j - 4) += .2; }
								if (j + 4 < resultLength) { *(pResult + j + 1) += .8; *(pResult + j + 2) += .6; *(pResult + j + 3) += .4; *(pResult + j + 4) += .2; }
							}
							else
							{
								throw new ArgumentOutOfRangeException("mode");
							}
						}
					}
				}
			}
		}
	}
}
