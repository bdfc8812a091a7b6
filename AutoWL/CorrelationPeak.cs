/*
 * Finds the largest sample of a sampled Function and measures the peak around it. The width runs
 * between the outermost crossings of a half-height level, and the centre is the coordinate of the
 * maximum. The signal-to-noise ratio compares the peak with the samples outside those crossings.
 * The constructor that takes a Function copies the fields from the result of GetCorrelationPeak.
 */
using System;
using System.Linq;

namespace AutoWL
{
    public struct CorrelationPeak
    {
        public double SNR;
        public double Width;
        public double Center;

        public CorrelationPeak(double snr, double width, double center)
        {
            this.SNR = snr;
            this.Width = width;
            this.Center = center;
        }
        public CorrelationPeak(Function function)
        {
            var peak = GetCorrelationPeak(function);
            this.SNR = peak.SNR;
            this.Width = peak.Width;
            this.Center = peak.Center;
        }

        /// <summary>
        /// Example with values 0,0,4,8,4,0,0 and Length 7: the noise level is 16/7≈2.29 and the
        /// level is ≈5.14, so the crossings fall at 3 and 4. Width is Coords[4]−Coords[3] and
        /// center is Coords[3]. The five outer samples have mean 0.8 and standard deviation 1.6, so
        /// SNR is (8−0.8)/1.6 = 4.5.
        /// </summary>
        public static CorrelationPeak GetCorrelationPeak(Function function)
        {
            double width, snr, center;
            var peakCoords = function.Coords;
            var peakValues = function.Values;
            double peakPower = Double.MinValue;
            int powerIndex = 0;

            // leftSNRBound stays negative until the first crossing is seen, and rightSNRBound
            // stays at MaxValue until it is clamped when no crossing occurs.
            int rightSNRBound = Int32.MaxValue, leftSNRBound = Int32.MinValue;

            double tempVal;
            for (int i = 0; i < peakValues.Length; i++)
            {
                tempVal = peakValues[i];
                // The strict comparison keeps the first index when the maximum appears more than
                // once.
                if (tempVal > peakPower)
                {
                    peakPower = tempVal;
                    powerIndex = i;
                }
            }
            double noiseLevel = peakValues.Sum() / function.Length;
            // Half-height threshold, halfway between the mean of all samples and the maximum.
            double level = noiseLevel + ((peakPower - noiseLevel) * 0.5);
            for (int i = 1; i < peakValues.Length; i++)
            {
                // Any change of sign against the level counts as a crossing, and a sample exactly
                // on the level has sign zero, so it counts on both sides. The first crossing index
                // becomes the left bound and the last one becomes the right bound.
                if (Math.Sign(peakValues[i] - level) != Math.Sign(peakValues[i - 1] - level))
                {
                    if (leftSNRBound < 0)
                        leftSNRBound = i;
                    rightSNRBound = i;
                }
            }

            leftSNRBound = Math.Max(leftSNRBound, 0);
            rightSNRBound = Math.Min(rightSNRBound, peakValues.Length - 1);

            width = peakCoords[rightSNRBound] - peakCoords[leftSNRBound];
            center = peakCoords[powerIndex];

            // With no crossing the bounds clamp to 0 and the last index, and whenever the right
            // bound is the last index SNR is zero. In the other branch left is at least 1 and
            // right is below the last index, so hsLen is at least 2.
            if ((0 <= leftSNRBound) && (rightSNRBound >= (peakValues.Length - 1)))
            {
                snr = 0;
            }
            else
            {
                double mean = 0, variance = 0, diff = 0;
                int hsLen = peakValues.Length - (rightSNRBound - leftSNRBound + 1);
                for (int i = 0; i < leftSNRBound; i++)
                    mean += peakValues[i];
                for (int i = rightSNRBound + 1; i < peakValues.Length; i++)
                    mean += peakValues[i];
                mean /= hsLen;
                for (int i = 0; i < leftSNRBound; i++)
                {
                    diff = peakValues[i] - mean;
                    variance += diff * diff;
                }
                for (int i = rightSNRBound + 1; i < peakValues.Length; i++)
                {
                    diff = peakValues[i] - mean;
                    variance += diff * diff;
                }
                variance /= hsLen;
                // After the square root this holds the standard deviation of the samples outside
                // [leftSNRBound, rightSNRBound]. A flat outside gives an SNR of zero instead of
                // dividing by zero.
                variance = Math.Sqrt(variance);
                snr = variance < double.Epsilon ? 0 : (peakPower - mean) / variance;
            }

            return new CorrelationPeak(snr, width, center);
        }
    }
}
