/*
 * Counts how many standard peaks find an unused sample peak within windows that widen step by step
 * on each side of zero. For step k from 1 to halfCount it tries an offset of -k·stepPixels, then
 * +k·stepPixels, scaled to coordinate units by pixelSize. The used-flag arrays are shared by all
 * windows, so each count holds only pairs not matched at an earlier offset, and matched pairs are
 * appended to matchingPeaks when it is not null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoWL
{
	internal class ErrorComputer
	{
		private int _halfCount;
		private double _stepPixels;

		public ErrorComputer(double stepPixels, int halfCount)
		{
			_stepPixels = stepPixels;
			_halfCount = halfCount;
		}

		#region ComputeErrorFunction

		public ErrorFunction ComputeErrorFunction(ElementPeaks standard, CrystalPeaks sample, double pixelSize)
		{
			return ComputeErrorFunction(null, standard, sample, pixelSize);
		}

		public ErrorFunction ComputeErrorFunction(List<MatchingPeak> matchingPeaks, ElementPeaks standard, CrystalPeaks sample, double pixelSize)
		{
			bool[] standardArray = new bool[standard.Length];
			bool[] sampleArray = new bool[sample.Length];

			double _Delta;
			double _PixelDelta;

			Peaks leftPeaks = new Peaks(_halfCount);
			Peaks rightPeaks = new Peaks(_halfCount);
			// Coords store the offset in pixels while the search uses it times pixelSize; with
			// step 0.05 and halfCount 6 they run from ±0.05 to ±0.30.
			for (int i = 0; i < _halfCount; i++)
			{
				_PixelDelta = -(i + 1) * _stepPixels;
				_Delta = _PixelDelta * pixelSize;
				leftPeaks.Coords[i] = _PixelDelta;
				leftPeaks.Values[i] = GetNearestPeaks(matchingPeaks, _Delta, standardArray, standard, sampleArray, sample);

				_Delta = -(_Delta);
				_PixelDelta = -(_PixelDelta);
				rightPeaks.Coords[i] = _PixelDelta;
				rightPeaks.Values[i] = GetNearestPeaks(matchingPeaks, _Delta, standardArray, standard, sampleArray, sample);
			}
			return new ErrorFunction(leftPeaks, rightPeaks);
		}

		private static int GetNearestPeaks(List<MatchingPeak> matchingPeaks, double delta, bool[] standardArray, ElementPeaks standardPeaks, bool[] sampleArray, CrystalPeaks samplePeaks)
		{
			const int _Unfound = 0;

			int _Count = _Unfound;
			double _Diff;
			double _Min = Math.Min(0d, delta);
			double _Max = Math.Max(0d, delta);
			double _StandardParameter;
			int _Elem;
			int _UnfoundIndex = 0;

			if (samplePeaks.Length > 0 && standardPeaks.Coords.Length > 0)
			{
				for (int i = 0; i < standardPeaks.Coords.Length; i++)
				{
					if (!standardArray[i])
					{
						_StandardParameter = standardPeaks.Coords[i];
						_Elem = standardPeaks.Elems[i];
						// Diff is sample minus standard; the sample index never moves back, so
						// matches come out right only when both coordinate lists ascend.
						while (_Min > (_Diff = (samplePeaks.Coords[_UnfoundIndex]) - _StandardParameter))
						{
							_UnfoundIndex++;
							if (_UnfoundIndex >= samplePeaks.Length)
							{
								return _Count;
							}
						}
						// если попали в окрестность пика
						if (_Diff <= _Max)
						{
							// если нет пересечений с соседними пиками, то засчитываем
							if (!sampleArray[_UnfoundIndex])
							{
								// Example: delta -0.1 gives window [-0.1, 0]; standard 10.0 with
								// sample 9.95 gives Diff -0.05, inside, so both peaks become used.
								standardArray[i] = true;
								sampleArray[_UnfoundIndex] = true;
								if (matchingPeaks != null)
								{
									matchingPeaks.Add(
										new MatchingPeak(_Elem, samplePeaks.Flags[_UnfoundIndex],
										_StandardParameter, i,
										samplePeaks.Coords[_UnfoundIndex], _UnfoundIndex));
								}
								_Count++;
							}
							_UnfoundIndex++;
							if (_UnfoundIndex >= samplePeaks.Length)
							{
								return _Count;
							}
						}
					}
				}
			}
			return _Count;
		}

		#endregion
	}
}
