using System;

namespace AutoWL
{
    internal static class Polynom
    {
        public static unsafe double Transform(double x, double* pCoeffs, int pow)
        {
            if (pow < 0)
                throw new ArgumentOutOfRangeException("pow", "Should be greater than or equal to 0.");
            int length = pow + 1;
            double* coeffsPtr = pCoeffs;
            double* endPtr = pCoeffs + length;
            double xpow = 1;
            double result = *(coeffsPtr++);
            while (coeffsPtr < endPtr)
            {
                xpow *= x;
                result += xpow * *(coeffsPtr++);
            }
            return result;
        }

        /// <summary>
        /// Compute new coefficients with parameters of linear transform. Length of outCoeffs should be equal to length of inCoeffs.
        /// </summary>
        /// <param name="outCoeffs">New array of coefficients [length = pow + 1].</param>
        /// <param name="inCoeffs">Initial array of coefficients [length = pow + 1].</param>
        /// <param name="pow">Pow of polynom.</param>
        /// <param name="shift">Shift. Example: x* = scale * (x + shift).</param>
        /// <param name="scale">Scale. Example: x* = scale * (x + shift).</param>
        public static void LinearTrans(double[] outCoeffs, double[] inCoeffs, int pow, double shift, double scale)
        {
            if (0 > pow || pow > PascalTriangle.Default.N - 1)
            {
                throw new ArgumentOutOfRangeException("pow", string.Format("Should be in range [0, {0}].", PascalTriangle.Default.N - 1));
            }
            if (inCoeffs.Length != pow + 1)
            {
                throw new ArgumentOutOfRangeException("inCoeffs", "Length of this array should be equal to pow + 1.");
            }
            if (outCoeffs.Length != pow + 1)
            {
                throw new ArgumentOutOfRangeException("outCoeffs", "Length of this array should be equal to pow + 1.");
            }
            Array.Clear(outCoeffs, 0, outCoeffs.Length);
            double scalePli = 1;
            for (int i = 0; i <= pow; i++)
            {
                double shiftPik = 1;
                for (int k = i; k <= pow; k++)
                {
                    outCoeffs[i] += PascalTriangle.Default.GetC(k, i) * inCoeffs[k] * scalePli * shiftPik;
                    shiftPik *= shift;
                }
                scalePli *= scale;
            }
        }

        /// <summary>
        /// Compute new coefficients with parameters of linear transform. Length of outCoeffs should be equal to length of inCoeffs.
        /// </summary>
        /// <param name="outCoeffs">New array of coefficients [length = inCoeffsl.Length].</param>
        /// <param name="inCoeffs">Initial array of coefficients.</param>
        /// <param name="shift">Shift. Example: x* = scale * (x + shift).</param>
        /// <param name="scale">Scale. Example: x* = scale * (x + shift).</param>
        public static void LinearTrans(double[] outCoeffs, double[] inCoeffs, double shift, double scale)
        {
            LinearTrans(outCoeffs, inCoeffs, inCoeffs.Length - 1, shift, scale);
        }


        /// <summary>
        /// Compute new coefficients with parameters of linear transform. Length of outCoeffs should be equal to length of inCoeffs.
        /// </summary>
        /// <param name="outCoeffs">New array of coefficients [length = pow + 1].</param>
        /// <param name="inCoeffs">Initial array of coefficients [length = pow + 1].</param>
        /// <param name="pow">Pow of polynom.</param>
        /// <param name="shift">Shift. Example: x* = scale * (x + shift).</param>
        /// <param name="scale">Scale. Example: x* = scale * (x + shift).</param>
        public static unsafe void LinearTrans(double* pOutCoeffs, double* pInCoeffs, int pow, double shift, double scale)
        {
            if (0 > pow || pow > PascalTriangle.Default.N - 1)
            {
                throw new ArgumentOutOfRangeException("pow", string.Format("Should be in range [0, {0}].", PascalTriangle.Default.N - 1));
            }
            double scalePli = 1;
            for (int i = 0; i <= pow; i++)
            {
                double shiftPik = 1;
                pOutCoeffs[i] = 0;
                for (int k = i; k <= pow; k++)
                {
                    pOutCoeffs[i] += pInCoeffs[k] * PascalTriangle.Default.GetC(k, i) * scalePli * shiftPik;
                    shiftPik *= shift;
                }
                scalePli *= scale;
            }
        }
    }
}
