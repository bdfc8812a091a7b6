/*
 * Static helpers for the correlators: a threshold picked from sorted values, a row or column
 * copied out of a 2D grid, evenly spaced steps and sample positions, and coefficient transforms of
 * single values or peak arrays. Pointer overloads pass their arguments straight to Native
 * routines, while array overloads pin the arrays with fixed so the native code gets stable
 * addresses for the duration of the call. No state is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace AutoWL
{
    /// <summary>
    /// Static helper class for Correlator AutoWL
    /// </summary>
    public class CoreUtility
    {
        /// <summary>
        /// Returns the value at sorted position Count - maxLength - 1, so maxLength entries sit
        /// above it: for {5,1,4,2,3} and maxLength 2 the sorted array is {1,2,3,4,5} and the result
        /// is array[2] = 3. With Count &lt;= maxLength, double.MinValue is returned so nothing lies
        /// below the threshold.
        /// </summary>
        public static double GetThresholdByMaximumLength(ICollection<double> values, int maxLength)
        {
            double res;
            if (values.Count <= maxLength)
            {
                res = double.MinValue;
            }
            else
            {
                double[] array = new double[values.Count];
                // Sorting a copy leaves the caller's collection in its original order.
                values.CopyTo(array, 0);
                Array.Sort(array);
                res = array[array.Length - maxLength - 1];
            }

            return res;
        }
        
        /// <summary>
        /// Keeps the first index fixed and walks dimension 1, so the result is row index of the
        /// grid.
        /// </summary>
        public static double[] GetLineXFromGrid(double[,] grid, int index)
        {
            double[] res = null;
            int length = grid.GetLength(1);
            res = new double[length];
            for (int i = 0; i < length; i++)
                res[i] = grid[index, i];

            return res;
        }

        /// <summary>
        /// Keeps the second index fixed and walks dimension 0, so the result is column index of the
        /// grid.
        /// </summary>
        public static double[] GetLineYFromGrid(double[,] grid, int index)
        {
            double[] res = null;
            int length = grid.GetLength(0);
            res = new double[length];
            for (int i = 0; i < length; i++)
                res[i] = grid[i, index];

            return res;
        }
        
        unsafe public static void DiscretizePeaksToRealArray(double* pOutFunction, int outFunctionLength, double* pPeaks, int peaksLength, double minValue, double maxValue)
        {
            Native.DiscretizePeaks(pOutFunction, outFunctionLength, pPeaks, peaksLength, minValue, maxValue);
        }
        
        unsafe public static void Reverse(double* pArray, int length)
        {
            Native.Reverse(pArray, length);
        }

        unsafe public static double Transform(double @in, double* pCoeffs, int coeffsLength)
        {
            return Native.EvaluatePolynomial(@in, pCoeffs, coeffsLength);
        }

        unsafe public static double Transform(double @in, double[] coeffs)
        {
            // Pins coeffs and passes its full length as the coefficient count.
            fixed (double* pCoeffs = coeffs)
                return Native.EvaluatePolynomial(@in, pCoeffs, coeffs.Length);
        }

        public static double Transform(double @in, Spline3 spline)
        {
            // Quadratic in the spline coefficients: with C0 = 1, C1 = 2, C2 = 3 and input 2 the
            // result is 1 + 4 + 12 = 17.
            return spline.C0 + spline.C1 * @in + spline.C2 * @in * @in;
        }
        
        unsafe public static void TransformPeaks(double* pOutPeaks, double* pInPeaks, int length, double* pCoeffs, int coeffsLength, double startPixel)
        {
            Native.TransformPeaks(startPixel, pOutPeaks, pInPeaks, length, pCoeffs, coeffsLength);
        }

        unsafe public static void TransformPeaks(double* pOutPeaks, double* pInPeaks, int length, Spline3 spline, double startPixel)
        {
            Native.TransformPeaks(startPixel, pOutPeaks, pInPeaks, length, spline.C0, spline.C1, spline.C2);
        }
        
        unsafe public static void TransformPeaks(double[] outPeaks, double[] inPeaks, double[] coeffs, double startPixel)
        {
            // The count passed is inPeaks.Length; the length of outPeaks is not passed.
            fixed (double* pOutPeaks = outPeaks)
            fixed (double* pInPeaks = inPeaks)
            fixed (double* pCoeffs = coeffs)
                Native.TransformPeaks(startPixel, pOutPeaks, pInPeaks, inPeaks.Length, pCoeffs, coeffs.Length);
        }

        public static double[] TransformPeaks(double[] inPeaks, double[] coeffs, double startPixel)
        {
            // The output array is allocated with the same length as the input.
            double[] res = new double[inPeaks.Length];
            TransformPeaks(res, inPeaks, coeffs, startPixel);
            return res;
        }

        unsafe public static void MulComplexArrays(complex* pInOut, complex* pIn, int n)
        {
            Native.MulComplexArrays(pInOut, pIn, n);
        }

        public static int ComputeNumberOfCounts(double from, double to, double delta)
        {
            // Truncates the number of whole steps and adds two: from 0 to 10 with delta 3 gives
            // (int)3.33 + 2 = 5, the same formula the correlator constructor uses for its result
            // size.
            return (int)((to - from) / delta) + 2;
        }

        public static double ComputeStep(double width, int num)
        {
            // Spacing that puts num points on both ends of the width: width 10 with num 5 gives
            // 2.5; num of 0 or 1 gives 0 so nothing is divided by zero.
            double result = num <= 1 ? 0 : (width - 0) / (num - 1);
            return result;
        }

        public static double ComputeStep(double from, double to, int num)
        {
            double result = num <= 1 ? 0 : (to - from) / (num - 1);
            return result;
        }

        /// <summary>
        /// Samples both ends inclusively: 0 to 1 with num 3 gives 0, 0.5, 1; num 1 gives only from,
        /// and num 0 an empty array.
        /// </summary>
        public static double[] ComputeXList(double from, double to, int num)
        {
            double[] res = new double[num];
            for (int i = 0; i < num; i++)
                res[i] = ComputeCount(from, to, num, i);
            return res;
        }

        public static double ComputeCount(double from, double to, int num, int count)
        {
            // The step is recomputed on each call, and a count above num - 1 gives positions past
            // to.
            double step = num <= 1 ? 0 : (to - from) / (num - 1);
            double result = from + step * count;
            return result;
        }
    }
}
