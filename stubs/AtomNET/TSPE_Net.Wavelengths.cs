// Stand-in for the host program's API (AtomNET): the wavelength polynomials of a TSPE_Net.
// A spectrum of a CCD spectrometer is NumLines lines (crystals) of NumDiodesInLine points each, point
// i*NumDiodesInLine + p being pixel p of line i; a two-row spectrum holds its second row in lines
// NumLines/2 .. NumLines-1. Line i has a polynomial of degree WLPow over the shifted global pixel:
//   wl = c0 + c1*x + ... , x = StartPixel(i) + GetWLShift(i) + p,  StartPixel(i) = (i mod rowLines) * NumDiodesInLine
// The coefficients live in one unmanaged buffer (GetWLCoeffs hands out a writable pointer into it);
// UpdateWL recomputes m_WL from them, PutWLToStorage hands them back to the document's spectrum.
// In the document XML the <spectrum> element carries them as
//   <spectrum diodes="512" pow="2" tworow="false" time="2026-12-01T10:00:00Z">
//     <line group="0" shift="0" coeffs="200 0.01 1e-7" /> ... (one a line)
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace AtomNET
{
    public unsafe partial class TSPE_Net
    {
        // Unmanaged so that the pointers GetWLCoeffs hands out stay put; freed with the spectrum, so a
        // pointer is good while its TSPE_Net lives
        private sealed class WLBuffer
        {
            public readonly IntPtr Ptr;
            public readonly int Length;

            public WLBuffer(int length)
            {
                Length = length;
                Ptr = Marshal.AllocHGlobal(Math.Max(1, length) * sizeof(double));
                for (int i = 0; i < length; i++) ((double*)Ptr)[i] = 0;
            }

            ~WLBuffer() { Marshal.FreeHGlobal(Ptr); }
        }

        internal bool m_Is2Row;
        internal int m_Time;
        internal int m_WLPow;
        internal int m_NumDiodesInLine;
        internal int[] m_GroupIndex = new int[0];
        internal double[] m_WLShift = new double[0];
        private WLBuffer m_WLCoeffs = new WLBuffer(0);

        public bool Is2Row() => m_Is2Row;

        // Time of the measurement, C time_t (seconds since 1970-01-01 UTC)
        public int Time => m_Time;

        public int WLPow => m_WLPow;

        public int NumLines => m_GroupIndex.Length;

        public int NumDiodesInLine => m_NumDiodesInLine;

        public int GetGroupIndex(int line) => m_GroupIndex[line];

        public double GetWLShift(int line) => m_WLShift[line];

        // Writable: WLPow + 1 coefficients of the line, lowest power first
        public double* GetWLCoeffs(int line)
        {
            if (line < 0 || line >= NumLines) throw new ArgumentOutOfRangeException(nameof(line));
            return (double*)m_WLCoeffs.Ptr + line * (m_WLPow + 1);
        }

        internal void SetWL(int numDiodesInLine, int pow, int[] groupIndex, double[] shifts, double[] coeffs)
        {
            m_NumDiodesInLine = numDiodesInLine;
            m_WLPow = pow;
            m_GroupIndex = (int[])groupIndex.Clone();
            m_WLShift = (double[])shifts.Clone();
            m_WLCoeffs = new WLBuffer(coeffs.Length);
            Marshal.Copy(coeffs, 0, m_WLCoeffs.Ptr, coeffs.Length);
        }

        internal double[] GetAllWLCoeffs()
        {
            var coeffs = new double[m_WLCoeffs.Length];
            Marshal.Copy(m_WLCoeffs.Ptr, coeffs, 0, coeffs.Length);
            return coeffs;
        }

        internal int StartPixel(int line) => (m_Is2Row ? line % (NumLines / 2) : line) * m_NumDiodesInLine;

        // Recomputes the wavelength of every point from the line polynomials
        public void UpdateWL()
        {
            if (NumLines == 0) return;
            int n = NumLines * m_NumDiodesInLine;
            if (m_WL == null || m_WL.Length != n) m_WL = new double[n];
            for (int i = 0; i < NumLines; i++)
            {
                double* c = GetWLCoeffs(i);
                for (int p = 0; p < m_NumDiodesInLine; p++)
                {
                    double x = StartPixel(i) + m_WLShift[i] + p, y = 0, xp = 1;
                    for (int k = 0; k <= m_WLPow; k++, xp *= x) y += c[k] * xp;
                    m_WL[i * m_NumDiodesInLine + p] = y;
                }
            }
        }

        // Writes the polynomials and wavelengths back to the document's spectrum the storage names
        public void PutWLToStorage(void* pIDocumentStorage)
        {
            TSPE_Net stored = MiddleMan.SpectrumOfStorage(new IntPtr(pIDocumentStorage));
            if (stored == null) throw new ArgumentException("The document storage names no spectrum.");
            CopyWLTo(stored);
            stored.m_WL = (double[])m_WL.Clone();
        }

        private void CopyWLTo(TSPE_Net copy)
        {
            copy.m_Is2Row = m_Is2Row;
            copy.m_Time = m_Time;
            copy.SetWL(m_NumDiodesInLine, m_WLPow, m_GroupIndex, m_WLShift, GetAllWLCoeffs());
        }

        // Clone's part: the copy gets the polynomials of source too
        internal TSPE_Net CopyWLFrom(TSPE_Net source)
        {
            source.CopyWLTo(this);
            return this;
        }

        // Reads the <line> polynomials of a document <spectrum> element (if any) and computes m_WL
        internal TSPE_Net ReadWL(XElement e)
        {
            var lines = e.Elements("line").ToArray();
            if (lines.Length == 0) return this;
            var inv = CultureInfo.InvariantCulture;
            m_Is2Row = (bool?)e.Attribute("tworow") ?? false;
            DateTime? time = (DateTime?)e.Attribute("time");
            m_Time = time.HasValue ? (int)(time.Value.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds : 0;
            double[][] coeffs = lines.Select(l => ((string)l.Attribute("coeffs")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => double.Parse(s, inv)).ToArray()).ToArray();
            int pow = (int?)e.Attribute("pow") ?? coeffs[0].Length - 1;
            SetWL((int)e.Attribute("diodes"), pow, lines.Select(l => (int?)l.Attribute("group") ?? 0).ToArray(),
                lines.Select(l => (double?)l.Attribute("shift") ?? 0).ToArray(),
                coeffs.SelectMany(c => c.Concat(new double[Math.Max(0, pow + 1 - c.Length)]).Take(pow + 1)).ToArray());
            UpdateWL();
            return this;
        }
    }
}
