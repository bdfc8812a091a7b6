// Stand-in for the host program's API (AtomNET): TSPE_Net, the host's spectrum object.
// Storage, kept plain: m_WL[i] is the wavelength of point i; m_Values[k][i] is the value of point i
// in kinetic frame k (k = 0 .. NumSPE-1, every frame as long as m_WL; a spectrum without kinetics has
// one frame). m_Filters records the filters applied to the values (eFilter flags); the table keeps them
// with the values. A spectrum handed out by the host is the plug-in's own copy (Destroy frees it).
// More of TSPE_Net lives in the partial files beside this one (e.g. TSPE_Net.Wavelengths.cs).
using System;

namespace AtomNET
{
    [Flags]
    public enum eFilter
    {
        None = 0,
        SPE_TriangularFilter = 1,
        Kinetics_TriangularFilter = 2,
        Kinetics_SubtractAverage = 4,
    }

    public partial class TSPE_Net
    {
        internal double[] m_WL;
        internal double[][] m_Values;
        internal eFilter m_Filters;

        public TSPE_Net()
        {
        }

        public TSPE_Net(double[] wl, double[][] values)
        {
            m_WL = wl;
            m_Values = values;
        }

        // A deep copy: values, wavelengths, filters
        internal TSPE_Net Clone()
        {
            if (!IsInit()) return new TSPE_Net();
            double[][] v = new double[m_Values.Length][];
            for (int k = 0; k < v.Length; k++) v[k] = (double[])m_Values[k].Clone();
            return new TSPE_Net((double[])m_WL.Clone(), v) { m_Filters = m_Filters }.CopyWLFrom(this);
        }

        internal int NumPoints => m_WL == null ? 0 : m_WL.Length;
        internal double[] WL => m_WL;
        internal double[] Values(int frame) => m_Values[frame];

        // Number of spectra (kinetic frames)
        public int NumSPE => m_Values == null ? 0 : m_Values.Length;

        public bool IsInit() => m_WL != null && m_Values != null;

        public void Destroy()
        {
            m_WL = null;
            m_Values = null;
            m_Filters = eFilter.None;
        }

        //***********************************************************************//
        // operations: each frame point by point; the other spectrum is taken at this one's wavelengths
        // (linear interpolation), its frame k or its last frame when it has fewer.
        public bool Operation_Add(TSPE_Net other) => Combine(other, (a, b) => a + b);
        public bool Operation_Subtract(TSPE_Net other) => Combine(other, (a, b) => a - b);
        public bool Operation_Multiply(TSPE_Net other) => Combine(other, (a, b) => a * b);
        public bool Operation_Divide(TSPE_Net other) => Combine(other, (a, b) => b == 0 ? 0 : a / b);

        public bool Operation_AddValue(double value) => Apply(a => a + value);
        public bool Operation_MultiplyByValue(double value) => Apply(a => a * value);
        public bool Operation_LogToBase(double logBase) => Apply(a => a > 0 ? Math.Log(a, logBase) : 0);

        private bool Apply(Func<double, double> f)
        {
            if (!IsInit()) return false;
            foreach (double[] frame in m_Values)
                for (int i = 0; i < frame.Length; i++) frame[i] = f(frame[i]);
            return true;
        }

        private bool Combine(TSPE_Net other, Func<double, double, double> f)
        {
            if (!IsInit() || other == null || !other.IsInit() || other.NumPoints == 0) return false;
            for (int k = 0; k < m_Values.Length; k++)
            {
                double[] b = other.m_Values[Math.Min(k, other.m_Values.Length - 1)];
                for (int i = 0; i < m_WL.Length; i++)
                    m_Values[k][i] = f(m_Values[k][i], other.ValueAt(b, m_WL[i]));
            }
            return true;
        }

        // Value of frame v at wavelength wl, linear between points, the end value outside
        internal double ValueAt(double[] v, double wl)
        {
            int n = m_WL.Length;
            if (n == 1 || wl <= m_WL[0]) return v[0];
            if (wl >= m_WL[n - 1]) return v[n - 1];
            int j = Array.BinarySearch(m_WL, wl);
            if (j >= 0) return v[j];
            j = ~j;
            double t = (wl - m_WL[j - 1]) / (m_WL[j] - m_WL[j - 1]);
            return v[j - 1] + t * (v[j] - v[j - 1]);
        }

        //***********************************************************************//
        // filters: triangular weights 1 2 3 2 1 (half width 2), renormalised at the ends
        private const int TriangleHalfWidth = 2;

        private static double[] Triangular(double[] x)
        {
            double[] r = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                double s = 0, w = 0;
                for (int d = -TriangleHalfWidth; d <= TriangleHalfWidth; d++)
                {
                    int j = i + d;
                    if (j < 0 || j >= x.Length) continue;
                    double wj = TriangleHalfWidth + 1 - Math.Abs(d);
                    s += wj * x[j];
                    w += wj;
                }
                r[i] = s / w;
            }
            return r;
        }

        // Smooths every frame along the wavelengths
        public bool Filter_SPE_TriangularFilter()
        {
            if (!IsInit()) return false;
            for (int k = 0; k < m_Values.Length; k++) m_Values[k] = Triangular(m_Values[k]);
            m_Filters |= eFilter.SPE_TriangularFilter;
            return true;
        }

        // Smooths every point along the kinetic frames
        public bool Filter_Kinetics_TriangularFilter()
        {
            if (!IsInit()) return false;
            double[] column = new double[m_Values.Length];
            for (int i = 0; i < m_WL.Length; i++)
            {
                for (int k = 0; k < column.Length; k++) column[k] = m_Values[k][i];
                double[] r = Triangular(column);
                for (int k = 0; k < column.Length; k++) m_Values[k][i] = r[k];
            }
            m_Filters |= eFilter.Kinetics_TriangularFilter;
            return true;
        }

        // Subtracts the average spectrum over the kinetic frames from every frame
        public bool Filter_Kinetics_SubtractAverage()
        {
            if (!IsInit()) return false;
            for (int i = 0; i < m_WL.Length; i++)
            {
                double avg = 0;
                for (int k = 0; k < m_Values.Length; k++) avg += m_Values[k][i];
                avg /= m_Values.Length;
                for (int k = 0; k < m_Values.Length; k++) m_Values[k][i] -= avg;
            }
            m_Filters |= eFilter.Kinetics_SubtractAverage;
            return true;
        }
    }
}
