// Stand-in for the host program's peak search (behind MND_FindPeaks*): not the host's own algorithm.
// A peak is a local maximum of the values (a plateau counts once, at its middle) whose height is
// above the intensity bound. Its position is refined by a parabola through the maximum and its two
// neighbours; its zone is half its width at half height above the higher of the two minima that
// bound it, at least half a point step, in wavelength units.
using System;

namespace AtomNET
{
    internal static class PeakFinder
    {
        // values[i] at wavelengths[i] (same length; wavelengths may be null: then Wavelength and Zone
        // are in points); positions are indices into values; every peak found gets the row given.
        internal static TPeakSet Find(double[] values, double[] wavelengths, double bound, int row)
        {
            TPeakSet set = new TPeakSet();
            int n = values == null ? 0 : values.Length;
            for (int i = 1; i < n - 1; i++)
            {
                if (!(values[i] > values[i - 1])) continue;
                int j = i;
                while (j + 1 < n && values[j + 1] == values[i]) j++;
                if (j + 1 >= n || !(values[j + 1] < values[i])) { i = j; continue; }
                if (values[i] > bound) set.Add(MakePeak(values, wavelengths, i, j, row));
                i = j;
            }
            return set;
        }

        // The peak of the plateau i..j (i == j for a sharp maximum)
        private static TPeakInfo MakePeak(double[] v, double[] wl, int i, int j, int row)
        {
            double pos = (i + j) / 2.0, height = v[i];
            if (i == j)
            {
                double a = v[i - 1], b = v[i], c = v[i + 1], d = a - 2 * b + c;
                if (d < 0)
                {
                    double delta = 0.5 * (a - c) / d;
                    pos = i + delta;
                    height = b - 0.25 * (a - c) * delta;
                }
            }
            // the minima bounding the peak
            int l = i, r = j;
            while (l > 0 && v[l - 1] < v[l]) l--;
            while (r < v.Length - 1 && v[r + 1] < v[r]) r++;
            double half = (height + Math.Max(v[l], v[r])) / 2;
            double left = i, right = j;
            for (int k = i; k > l; k--)
                if (v[k - 1] <= half) { left = k - (v[k] - half) / (v[k] - v[k - 1]); break; }
            for (int k = j; k < r; k++)
                if (v[k + 1] <= half) { right = k + (v[k] - half) / (v[k] - v[k + 1]); break; }
            double wlPos = At(wl, pos);
            double zone = Math.Max((At(wl, right) - At(wl, left)) / 2, Math.Abs(At(wl, pos + 0.5) - At(wl, pos - 0.5)) / 2);
            return new TPeakInfo { Peak = new TPeak { Position = pos, Intensity = height }, Wavelength = wlPos, Zone = zone, Row = row };
        }

        // Every line (crystal) of frame k of the spectrum on its own, so that no peak spans two lines;
        // positions are indices into the frame's values, a two-row spectrum's second half is row 1.
        internal static TPeakSet FindInSpectrum(TSPE_Net spe, int frame, double bound)
        {
            double[] v = spe.Values(frame), wl = spe.WL;
            int lines = spe.NumLines, len = lines > 0 ? spe.NumDiodesInLine : v.Length;
            TPeakSet set = new TPeakSet();
            for (int start = 0, line = 0; start < v.Length; start += len, line++)
            {
                int n = Math.Min(len, v.Length - start);
                double[] segV = new double[n], segWL = new double[n];
                Array.Copy(v, start, segV, 0, n);
                Array.Copy(wl, start, segWL, 0, n);
                int row = spe.Is2Row() && line >= lines / 2 ? 1 : 0;
                foreach (TPeakInfo p in Find(segV, segWL, bound, row))
                {
                    p.Peak.Position += start;
                    set.Add(p);
                }
            }
            return set;
        }

        // The bound the host searches with when it is given none: the median of the values plus three
        // times their noise (the median absolute deviation, scaled to a standard deviation)
        internal static double DefaultBound(double[] v)
        {
            if (v.Length == 0) return 0;
            double median = Median(v);
            return median + 3 * 1.4826 * Median(Array.ConvertAll(v, x => Math.Abs(x - median)));
        }

        private static double Median(double[] v)
        {
            double[] s = (double[])v.Clone();
            Array.Sort(s);
            return s.Length % 2 == 1 ? s[s.Length / 2] : (s[s.Length / 2 - 1] + s[s.Length / 2]) / 2;
        }

        // Wavelength at a fractional point index, linear between points (the index itself without wavelengths)
        private static double At(double[] wl, double x)
        {
            if (wl == null) return x;
            int k = Math.Max(0, Math.Min(wl.Length - 2, (int)Math.Floor(x)));
            return wl[k] + (x - k) * (wl[k + 1] - wl[k]);
        }
    }
}
