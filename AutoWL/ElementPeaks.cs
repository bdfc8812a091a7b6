/*
 * Extends a peak list of coordinates and values with a parallel array of element numbers, and
 * offers selections that copy qualifying peaks, in their original order, into a new instance.
 * Selection is by threshold: a fixed value, a percentage of the range maximum, or the value that
 * leaves the requested number of largest peaks. Range overloads validate indices first; whole-list
 * overloads return an empty instance when Length is 0 rather than validating an empty range.
 */
using System;
using System.Collections.Generic;

namespace AutoWL
{
	public class ElementPeaks : Peaks
	{
		public ElementPeaks(Int32 length)
			: base(length)
		{
			this.Elems = new Int32[length];
		}

		public ElementPeaks(double[] coords, double[] values, Int32[] elems)
			: base(coords, values)
		{
			// Runs after the base constructor, so a mismatch throws only once base has accepted
			// coords and values.
			if (coords.Length != values.Length || coords.Length != elems.Length)
			{
				throw new Exception("coords, values and elems arrays should has same length.");
			}
			this.Elems = elems;
		}

		/// <summary>
		/// Public and writable; every selection and Clone indexes it alongside Coords and Values,
		/// so it must stay as long as both.
		/// </summary>
		public Int32[] Elems;

		public ElementPeaks CreateEmpty()
		{
			return new ElementPeaks(0);
		}

		#region SelectByMaxNumberOfPeaks

		public ElementPeaks SelectByMaxNumberOfPeaks(Int32 maxNumberOfPeaks)
		{
			return Length == 0 ? CreateEmpty() : SelectByMaxNumberOfPeaks(maxNumberOfPeaks, 0, Length - 1);
		}

		public ElementPeaks SelectByMaxNumberOfPeaks(Int32 maxNumberOfPeaks, Int32 firstIndex, Int32 lastIndex)
		{
			ValidateFirstAndLastIndices(firstIndex, lastIndex);

			if (maxNumberOfPeaks < 0)
			{
				throw new ArgumentOutOfRangeException("maxNumberOfPeaks", "Should be greater than or equal to 0.");
			}

			if (maxNumberOfPeaks == 0)
			{
				// если задано максимальное количество пиков 0, значит требуется очистить список. (так рекомендовали наши физики)
				return CreateEmpty();
			}

			Int32 count = lastIndex - firstIndex + 1;
			if (maxNumberOfPeaks >= count)
			{
				// если задано максимальное количество пиков которое >= количеству пиков в диапазоне,
				// возвращу копию диапазона, чтобы владелец выполнил с ним необходимые действия.
				return SelectWhereValueGreaterThanOrEqualTo(Double.MinValue, firstIndex, lastIndex);
			}

			// выполняю выборку по порогу
			Double threshold = ComputeThresholdByMaxNumberOfPeaks(maxNumberOfPeaks, firstIndex, lastIndex);
			// Every value equal to the threshold is kept, so ties can return more than
			// maxNumberOfPeaks.
			return SelectWhereValueGreaterThanOrEqualTo(threshold, firstIndex, lastIndex);
		}

		#endregion

		#region SelectWhereValuePercentageFromMaximumGreaterThanOrEqualTo

		public ElementPeaks SelectWhereValuePercentageFromMaximumGreaterThanOrEqualTo(double valuePercentageFromMaximum)
		{
			return Length == 0 ? CreateEmpty() : SelectWhereValuePercentageFromMaximumGreaterThanOrEqualTo(valuePercentageFromMaximum, 0, Length - 1);
		}

		public ElementPeaks SelectWhereValuePercentageFromMaximumGreaterThanOrEqualTo(double valuePercentageFromMaximum, Int32 firstIndex, Int32 lastIndex)
		{
			if (0 > valuePercentageFromMaximum || valuePercentageFromMaximum > 100)
			{
				throw new ArgumentOutOfRangeException("valuePercentageFromMaximum", "Should be in range [0; 100].");
			}

			if (valuePercentageFromMaximum == 0)
			{
				// Skips ComputeMaxValue for 0 %; a threshold of Double.MinValue keeps every peak
				// in range.
				return SelectWhereValueGreaterThanOrEqualTo(Double.MinValue, firstIndex, lastIndex);
			}

			Double maxValue = ComputeMaxValue(firstIndex, lastIndex);
			// Example: a maximum of 200 and 25 % give a threshold of 50.
			Double threshold = maxValue * (valuePercentageFromMaximum / 100);
			return SelectWhereValueGreaterThanOrEqualTo(threshold, firstIndex, lastIndex);
		}

		#endregion

		#region SelectWhereValueGreaterThanOrEqualTo

		public ElementPeaks SelectWhereValueGreaterThanOrEqualTo(double valueThreshold)
		{
			return Length == 0 ? CreateEmpty() : SelectWhereValueGreaterThanOrEqualTo(valueThreshold, 0, Length - 1);
		}

		public ElementPeaks SelectWhereValueGreaterThanOrEqualTo(double valueThreshold, Int32 firstIndex, Int32 lastIndex)
		{
			ValidateFirstAndLastIndices(firstIndex, lastIndex);

			// Lists are sized for the whole peak list, not just the range, so the copy never
			// reallocates.
			List<double> coords = new List<double>(this.Length);
			List<double> values = new List<double>(this.Length);
			List<Int32> elems = new List<Int32>(this.Length);
			for (Int32 i = firstIndex; i <= lastIndex; i++)
			{
				if (this.Values[i] >= valueThreshold)
				{
					coords.Add(this.Coords[i]);
					values.Add(this.Values[i]);
					elems.Add(this.Elems[i]);
				}
			}

			return new ElementPeaks(coords.ToArray(), values.ToArray(), elems.ToArray());
		}

		#endregion

		#region ComputeMaxValue

		public double ComputeMaxValue(Int32 firstIndex, Int32 lastIndex)
		{
			ValidateFirstAndLastIndices(firstIndex, lastIndex);

			Double maxValue = Double.MinValue;
			Double currentValue;
			for (Int32 i = firstIndex; i <= lastIndex; i++)
			{
				currentValue = this.Values[i];
				if (maxValue < currentValue)
				{
					maxValue = currentValue;
				}
			}
			return maxValue;
		}

		#endregion

		#region ComputeThresholdByMaxNumberOfPeaks

		public double ComputeThresholdByMaxNumberOfPeaks(Int32 maxNumberOfPeaks)
		{
			// On an empty list lastIndex is -1, so validation throws instead of returning a
			// threshold.
			return ComputeThresholdByMaxNumberOfPeaks(maxNumberOfPeaks, 0, Length - 1);
		}

		public double ComputeThresholdByMaxNumberOfPeaks(Int32 maxNumberOfPeaks, Int32 firstIndex, Int32 lastIndex)
		{
			ValidateFirstAndLastIndices(firstIndex, lastIndex);

			if (maxNumberOfPeaks <= 0)
			{
				throw new ArgumentOutOfRangeException("maxNumberOfPeaks", "Should be greater than 0.");
			}

			Int32 count = lastIndex - firstIndex + 1;
			if (maxNumberOfPeaks >= count)
			{
				return Double.MinValue;
			}

			Double[] values = new Double[count];
			Array.Copy(this.Values, firstIndex, values, 0, count);
			// Sorting a copy leaves Values in order. Example: range values 5, 1, 3, 4 with a
			// maximum of 2 sort to 1, 3, 4, 5, and index 4 - 2 = 2 gives threshold 4.
			Array.Sort(values);
			return values[count - maxNumberOfPeaks];
		}

		#endregion

		public void ValidateFirstAndLastIndices(Int32 firstIndex, Int32 lastIndex)
		{
			// Only firstIndex greater than lastIndex fails, so a single-element range with equal
			// indices is allowed.
			if (firstIndex > lastIndex)
			{
				throw new ArgumentOutOfRangeException("lastIndex", "Should be greater than first index.");
			}
			if (0 > firstIndex || firstIndex >= Length)
			{
				throw new ArgumentOutOfRangeException("firstIndex", "Should be in range [0; Length - 1].");
			}
			if (0 > lastIndex || lastIndex >= Length)
			{
				throw new ArgumentOutOfRangeException("lastIndex", "Should be in range [0; Length - 1].");
			}
		}

		public ElementPeaks Clone()
		{
			// The three arrays are copied, so edits to the clone's arrays leave this instance
			// unchanged.
			double[] coords = (double[])this.Coords.Clone();
			double[] values = (double[])this.Values.Clone();
			Int32[] elems = (Int32[])this.Elems.Clone();
			return new ElementPeaks(coords, values, elems);
		}
	}
}
