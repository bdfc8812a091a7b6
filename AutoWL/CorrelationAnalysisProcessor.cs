/*
 * Builds a histogram of shifts between one element's reference line wavelengths and the sample
 * peak coordinates. The constructor resolves crystal groups and crystals from the spectrum once;
 * each Correlate call fetches the element's lines, turns all spectrum lines into one peak set with
 * its pixel size, and fills a fixed-length result using nine-bin spreading.
 */
using System;
using System.Xml.Serialization;
using AtomNET;
using Microsoft.Win32;

namespace AutoWL
{
	public class CorrelationAnalysisProcessor
	{
		private const double CorrelationResultDelta = 0.1;
		private const double CorrelationResultFrom = -10;
		private const double CorrelationResultTo = 10;
		private readonly static int CorrelationResultLength = CoreUtility.ComputeNumberOfCounts(CorrelationResultFrom, CorrelationResultTo, CorrelationResultDelta);

		private TSPE_Net _spe;
		private MiddleMan _middleMan;
		private CrystalGroupInfo[] _groups;
		private Crystal[] _crystals;
		private int _pow;
		private int _numCoeffs;

		public CorrelationAnalysisProcessor(MiddleMan middleMan, TSPE_Net spe, Peaks nonFilteredSamplePeaks)
		{
			_middleMan = middleMan;
			_groups = Utility.GetSpeGroups(spe);
			_crystals = Utility.GetCrystals(nonFilteredSamplePeaks, _groups);
			_spe = spe;
			_pow = spe.WLPow;
			_numCoeffs = spe.WLPow + 1;
		}

		public CorrelationAnalysisResult Correlate(int element)
		{
			TLineCollection lines = _middleMan.MND_GetLinesCollectionForCorrelationAnalysis(element);

			if (null == lines || lines.Count == 0)
			{
				// With no lines there is nothing to correlate, so null or empty throws.
				throw new InvalidOperationException();
			}

			int count = lines.Count;
			double[] wl = new double[count];
			int j;
			for (j = 0; j < count; j++)
			{
				wl[j] = lines[j].WL;
			}

			int[] nonFilteredIndexes = new int[_spe.NumLines];
			int i;
			for (i = 0; i < _spe.NumLines; i++)
			{
				nonFilteredIndexes[i] = i;
			}

			double pixelSize;
			Peaks nonFilteredSamplePeaks = Utility.TransformCrystalGroup(out pixelSize, nonFilteredIndexes, _crystals, _spe, 0, 1);

			CorrelationAnalysisResult result = new CorrelationAnalysisResult(CorrelationResultLength, CorrelationResultFrom, CorrelationResultTo, CorrelationResultDelta);

			// Bins are a tenth of a pixel wide, and shift is half the span, so a zero offset lands
			// in the middle bin and bin 0 holds the most negative offset.
			double delta = pixelSize * CorrelationResultDelta;
			double shift = 0.5 * CorrelationResultLength * delta;
			CorrelationUtility.Correlate(CorrelationMode.Peak9, result.Values, wl, nonFilteredSamplePeaks.Coords, delta, shift);
			return result;
		}
	}
}
