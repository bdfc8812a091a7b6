using System;
using System.Runtime.InteropServices;

namespace AutoWL
{
    /// <summary>
    /// Комплексное число (двойная точность).
    /// </summary>
    public struct complex
    {
        public double re;

        public double im;
    }

    /// <summary>
    /// Низкоуровневые процедуры: память, полиномы, массивы.
    /// </summary>
    internal static unsafe class Native
    {
        /// <summary>
        /// Выделяет блок памяти размером size байт.
        /// </summary>
        public static void* @new(uint size)
        {
            return (void*)Marshal.AllocHGlobal((IntPtr)size);
        }

        /// <summary>
        /// Освобождает блок, выделенный <see cref="@new"/>.
        /// </summary>
        public static void delete(void* p)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }

        /// <summary>
        /// Возвращает 2 в степени n.
        /// </summary>
        public static int Pow2(int n)
        {
            return 1 << n;
        }

        /// <summary>
        /// Значение полинома с коэффициентами pCoeffs (от младшего) в точке x.
        /// </summary>
        public static double EvaluatePolynomial(double x, double* pCoeffs, int coeffsLength)
        {
            double value = 0;
            for (int i = coeffsLength - 1; i >= 0; --i)
                value = value * x + pCoeffs[i];
            return value;
        }

        /// <summary>
        /// pOut[i] = полином(pIn[i] + startPixel).
        /// </summary>
        public static void TransformPeaks(double startPixel, double* pOut, double* pIn, int length, double* pCoeffs, int coeffsLength)
        {
            for (int i = 0; i < length; ++i)
                pOut[i] = EvaluatePolynomial(pIn[i] + startPixel, pCoeffs, coeffsLength);
        }

        /// <summary>
        /// pOut[i] = c0 + c1 * x + c2 * x * x, где x = pIn[i] + startPixel.
        /// </summary>
        public static void TransformPeaks(double startPixel, double* pOut, double* pIn, int length, double c0, double c1, double c2)
        {
            for (int i = 0; i < length; ++i)
            {
                double x = pIn[i] + startPixel;
                pOut[i] = c0 + c1 * x + c2 * x * x;
            }
        }

        /// <summary>
        /// Дискретизует координаты пиков на сетку из outLength отсчётов, покрывающую [minValue, maxValue]:
        /// каждый пик в диапазоне прибавляет 1 к ближайшему отсчёту.
        /// </summary>
        public static void DiscretizePeaks(double* pOut, int outLength, double* pPeaks, int peaksLength, double minValue, double maxValue)
        {
            for (int i = 0; i < outLength; ++i)
                pOut[i] = 0;
            if (outLength < 2 || maxValue <= minValue)
                return;
            double step = (maxValue - minValue) / (outLength - 1);
            for (int i = 0; i < peaksLength; ++i)
            {
                double x = pPeaks[i];
                if (x < minValue || x > maxValue)
                    continue;
                pOut[(int)Math.Round((x - minValue) / step)] += 1;
            }
        }

        /// <summary>
        /// Разворачивает массив на месте.
        /// </summary>
        public static void Reverse(double* pArray, int length)
        {
            for (int i = 0, j = length - 1; i < j; ++i, --j)
            {
                double t = pArray[i];
                pArray[i] = pArray[j];
                pArray[j] = t;
            }
        }

        /// <summary>
        /// Поэлементно умножает комплексные массивы: pInOut[i] *= pIn[i].
        /// </summary>
        public static void MulComplexArrays(complex* pInOut, complex* pIn, int n)
        {
            for (int i = 0; i < n; ++i)
            {
                double re = pInOut[i].re * pIn[i].re - pInOut[i].im * pIn[i].im;
                double im = pInOut[i].re * pIn[i].im + pInOut[i].im * pIn[i].re;
                pInOut[i].re = re;
                pInOut[i].im = im;
            }
        }
    }
}
