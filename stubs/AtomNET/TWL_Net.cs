// Stand-in for the host's wavelength file object (AtomNET.TWL_Net) and its point/range types: not the
// host's own .wl format. It holds per-crystal polynomials over the shifted global pixel
// (wl = poly(StartPixel + shift + local pixel)), the calibration points and the info block, and
// SaveFile/LoadFile write and read them as a plain XML file.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace AtomNET
{
    [Flags]
    public enum TWLPointFlag
    {
        None = 0,
        OneRow = 1,
        TwoRow = 2,
    }

    /// <summary>One calibration point: a sample peak matched to a line of the line list.</summary>
    public struct TWLPoint
    {
        public TWLPointFlag Flag;
        public int Element;
        public int CrystalIndex;
        public double Error;
        public double Pixel;
        public double WaveLength;
    }

    /// <summary>Range of a crystal in shifted global pixels.</summary>
    public struct TWLMinMax
    {
        public double Min;
        public double Max;

        public TWLMinMax(double min, double max)
        {
            Min = min;
            Max = max;
        }
    }

    public class TWL_Net
    {
        public enum WLQuality { Unknown = 0, Manual = 1, Auto = 2, AutoBad = 3 }

        public enum WLType { Unknown = 0, Poly = 1 }

        public class WLCrystal
        {
            public WLQuality Quality;
            public WLType Type;
            public DateTime Modified;
            public int[] Elements;
            public int GroupIndex;
            public int PixelsLength;

            public static WLCrystal CreateEmpty()
            {
                return new WLCrystal { Quality = WLQuality.Unknown, Type = WLType.Unknown, Modified = DateTime.MinValue, GroupIndex = -1 };
            }

            internal WLCrystal Clone()
            {
                var c = (WLCrystal)MemberwiseClone();
                c.Elements = Elements == null ? null : (int[])Elements.Clone();
                return c;
            }
        }

        public class WLInfo
        {
            public WLCrystal[] Crystals;

            internal WLInfo Clone()
            {
                return new WLInfo { Crystals = Crystals == null ? null : Crystals.Select(c => c == null ? null : c.Clone()).ToArray() };
            }
        }

        private WLInfo _info;
        private int _pixelsPerCrystal;
        private int _pow;
        private double[] _coeffs = new double[0];
        private double[] _shifts = new double[0];
        private double[] _twoRowShifts;
        private int[] _groupIndices = new int[0];
        private TWLMinMax[] _minMaxes = new TWLMinMax[0];
        private TWLPoint[] _points = new TWLPoint[0];

        public int Flag { get; set; }

        public int NumCrystals { get { return _shifts.Length; } }

        public void Init(int crystalsLength, int pixelsPerCrystal, int pow, double[] coeffs, double[] shifts,
            double[] twoRowShifts, int[] groupIndices, TWLMinMax[] minMaxes, TWLPoint[] points)
        {
            if (coeffs.Length != crystalsLength * (pow + 1) || shifts.Length != crystalsLength)
                throw new ArgumentException("Coefficients or shifts do not match the number of crystals.");
            _pixelsPerCrystal = pixelsPerCrystal;
            _pow = pow;
            _coeffs = (double[])coeffs.Clone();
            _shifts = (double[])shifts.Clone();
            _twoRowShifts = twoRowShifts == null ? new double[crystalsLength] : (double[])twoRowShifts.Clone();
            _groupIndices = groupIndices == null ? new int[crystalsLength] : (int[])groupIndices.Clone();
            _minMaxes = minMaxes == null ? new TWLMinMax[0] : (TWLMinMax[])minMaxes.Clone();
            _points = points == null ? new TWLPoint[0] : (TWLPoint[])points.Clone();
        }

        public void SetInfo(WLInfo info)
        {
            _info = info == null ? null : info.Clone();
        }

        public WLInfo GetInfo()
        {
            return _info == null ? null : _info.Clone();
        }

        /// <summary>Start of crystal <paramref name="index"/> in the pixel the coefficients take.</summary>
        public double GetCrystalStartPixelWithShift(int index)
        {
            return index * _pixelsPerCrystal + _shifts[index];
        }

        public double[] GetCrystalCoeffs(int index)
        {
            var result = new double[_pow + 1];
            Array.Copy(_coeffs, index * (_pow + 1), result, 0, _pow + 1);
            return result;
        }

        public TWLPoint[] GetPoints()
        {
            return (TWLPoint[])_points.Clone();
        }

        /// <summary>Wavelength at pixel <paramref name="pixel"/> (0-based) of crystal <paramref name="index"/>.</summary>
        public double GetWaveLength(int index, double pixel)
        {
            double x = GetCrystalStartPixelWithShift(index) + pixel, y = 0, xp = 1;
            for (int k = 0; k <= _pow; k++, xp *= x)
                y += _coeffs[index * (_pow + 1) + k] * xp;
            return y;
        }

        public void SaveFile(string fileName)
        {
            var ci = CultureInfo.InvariantCulture;
            Func<double, string> d = v => v.ToString("R", ci);
            var root = new XElement("wl",
                new XAttribute("flag", Flag), new XAttribute("pixels", _pixelsPerCrystal), new XAttribute("pow", _pow));
            for (int i = 0; i < NumCrystals; i++)
            {
                var crystal = new XElement("crystal",
                    new XAttribute("index", i), new XAttribute("group", _groupIndices[i]),
                    new XAttribute("shift", d(_shifts[i])), new XAttribute("tworowshift", d(_twoRowShifts[i])),
                    new XAttribute("coeffs", string.Join(" ", GetCrystalCoeffs(i).Select(d))));
                if (i < _minMaxes.Length)
                {
                    crystal.Add(new XAttribute("min", d(_minMaxes[i].Min)), new XAttribute("max", d(_minMaxes[i].Max)));
                }
                WLCrystal info = _info != null && _info.Crystals != null && i < _info.Crystals.Length ? _info.Crystals[i] : null;
                if (info != null)
                {
                    crystal.Add(new XElement("info",
                        new XAttribute("quality", info.Quality), new XAttribute("type", info.Type),
                        new XAttribute("modified", info.Modified.ToString("o", ci)),
                        new XAttribute("group", info.GroupIndex), new XAttribute("pixels", info.PixelsLength),
                        new XAttribute("elements", info.Elements == null ? "" : string.Join(" ", info.Elements))));
                }
                root.Add(crystal);
            }
            foreach (var p in _points)
            {
                root.Add(new XElement("point",
                    new XAttribute("crystal", p.CrystalIndex), new XAttribute("flag", (int)p.Flag),
                    new XAttribute("element", p.Element), new XAttribute("pixel", d(p.Pixel)),
                    new XAttribute("wl", d(p.WaveLength)), new XAttribute("error", d(p.Error))));
            }
            new XDocument(root).Save(fileName);
        }

        public static TWL_Net LoadFile(string fileName)
        {
            var ci = CultureInfo.InvariantCulture;
            Func<XElement, string, double> d = (e, n) => double.Parse((string)e.Attribute(n), ci);
            var root = XDocument.Load(fileName).Root;
            var crystals = root.Elements("crystal").ToArray();
            int pow = (int)root.Attribute("pow");
            var wl = new TWL_Net { Flag = (int)root.Attribute("flag") };
            wl.Init(crystals.Length, (int)root.Attribute("pixels"), pow,
                crystals.SelectMany(c => ((string)c.Attribute("coeffs")).Split(' ').Select(s => double.Parse(s, ci))).ToArray(),
                crystals.Select(c => d(c, "shift")).ToArray(),
                crystals.Select(c => d(c, "tworowshift")).ToArray(),
                crystals.Select(c => (int)c.Attribute("group")).ToArray(),
                crystals.Where(c => c.Attribute("min") != null).Select(c => new TWLMinMax(d(c, "min"), d(c, "max"))).ToArray(),
                root.Elements("point").Select(p => new TWLPoint
                {
                    CrystalIndex = (int)p.Attribute("crystal"), Flag = (TWLPointFlag)(int)p.Attribute("flag"),
                    Element = (int)p.Attribute("element"), Pixel = d(p, "pixel"), WaveLength = d(p, "wl"), Error = d(p, "error"),
                }).ToArray());
            if (crystals.All(c => c.Element("info") != null))
            {
                wl._info = new WLInfo
                {
                    Crystals = crystals.Select(c => c.Element("info")).Select(e => new WLCrystal
                    {
                        Quality = (WLQuality)Enum.Parse(typeof(WLQuality), (string)e.Attribute("quality")),
                        Type = (WLType)Enum.Parse(typeof(WLType), (string)e.Attribute("type")),
                        Modified = DateTime.Parse((string)e.Attribute("modified"), ci, DateTimeStyles.RoundtripKind),
                        GroupIndex = (int)e.Attribute("group"), PixelsLength = (int)e.Attribute("pixels"),
                        Elements = ((string)e.Attribute("elements")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray(),
                    }).ToArray(),
                };
            }
            return wl;
        }
    }
}
