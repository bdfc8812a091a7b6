// Stand-in for the host program's spectral lines database (the .mnd document), kept in memory for the
// whole process (every MiddleMan sees it), with the host's current element, line, intensity name and
// peak. Not the host's .mnd format: a plain XML file, for example
//   <mnd intensity="I" element="26">
//     <property type="value" id="I" name="Интенсивность (дуга)" />
//     <property type="flag" id="r" name="Резонансная" />
//     <element number="26">
//       <line wl="259.9396" ion="2" values="I=1000 S=800" flags="r" />
// (value and flag ids without spaces or '='). Message carries what the host sends its plug-ins.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace AtomNET
{
    public static class LinesDocument
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private static int s_NextKey = 1;

        public static string FilePath;
        public static bool Modified;
        public static readonly TLinePropertyCollection Properties = new TLinePropertyCollection();
        // the lines of each element (by atomic number), sorted by wavelength
        internal static readonly SortedDictionary<int, List<TLine>> Elements = new SortedDictionary<int, List<TLine>>();

        public static int CurrentElement;
        internal static int CurrentLineKey = -1;
        public static string CurrentIntensityName;
        public static TPeak CurrentPeak;

        // The host's messages to its plug-ins (code, pv): the host program hands them on to ATOM_Event
        public static event Action<uint, IntPtr> Message;

        public static void Send(Atom64MsgCode code, IntPtr pv) => Message?.Invoke((uint)code, pv);

        public static void Load(string file)
        {
            XElement root = XElement.Load(file);
            Properties.Clear();
            Elements.Clear();
            foreach (XElement p in root.Elements("property"))
                Properties.Add(new TLineProperty
                {
                    Type = (string)p.Attribute("type") == "flag" ? TLineProperty.TLineProperty_Type.Flag : TLineProperty.TLineProperty_Type.Value,
                    ShortName = (string)p.Attribute("id"),
                    FullName = (string)p.Attribute("name") ?? (string)p.Attribute("id"),
                });
            foreach (XElement e in root.Elements("element"))
            {
                List<TLine> lines = LinesOf((int)e.Attribute("number"), true);
                foreach (XElement l in e.Elements("line"))
                {
                    TLine line = new TLine { Key = s_NextKey++, IonizationDegree = (int?)l.Attribute("ion") ?? 1 };
                    line.SetWavelength((string)l.Attribute("wl"));
                    foreach (string v in Words((string)l.Attribute("values")))
                    {
                        int eq = v.IndexOf('=');
                        line.SetValue(v.Substring(0, eq), double.Parse(v.Substring(eq + 1), Inv));
                    }
                    foreach (string f in Words((string)l.Attribute("flags"))) line.SetBit(f, true);
                    lines.Add(line);
                }
                Sort(lines);
            }
            FilePath = file;
            Modified = false;
            CurrentElement = (int?)root.Attribute("element") ?? Elements.Keys.FirstOrDefault();
            CurrentLineKey = -1;
            CurrentIntensityName = (string)root.Attribute("intensity")
                ?? Properties.FirstOrDefault(p => p.Type == TLineProperty.TLineProperty_Type.Value)?.ShortName;
            CurrentPeak = null;
        }

        public static void Save(string file)
        {
            XElement root = new XElement("mnd", new XAttribute("intensity", CurrentIntensityName ?? ""), new XAttribute("element", CurrentElement));
            foreach (TLineProperty p in Properties)
                root.Add(new XElement("property", new XAttribute("type", p.Type == TLineProperty.TLineProperty_Type.Flag ? "flag" : "value"),
                    new XAttribute("id", p.ShortName), new XAttribute("name", p.FullName)));
            foreach (var e in Elements)
                root.Add(new XElement("element", new XAttribute("number", e.Key),
                    e.Value.Select(l => new XElement("line", new XAttribute("wl", l.WavelengthString), new XAttribute("ion", l.IonizationDegree),
                        new XAttribute("values", string.Join(" ", l.ValuesSet.Select(v => v.Key + "=" + v.Value.ToString("R", Inv)))),
                        new XAttribute("flags", string.Join(" ", l.FlagsSet))))));
            root.Save(file);
            FilePath = file;
            Modified = false;
        }

        private static string[] Words(string s) =>
            (s ?? "").Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

        internal static List<TLine> LinesOf(int element, bool create)
        {
            if (!Elements.TryGetValue(element, out List<TLine> lines) && create)
                Elements[element] = lines = new List<TLine>();
            return lines;
        }

        internal static void Sort(List<TLine> lines) => lines.Sort((a, b) => a.WL.CompareTo(b.WL));

        // Two wavelengths are the same line when they agree to the five decimals a wavelength is kept to
        internal static TLine Find(int element, double wl) =>
            LinesOf(element, false)?.FirstOrDefault(l => Math.Abs(l.WL - wl) < 0.5e-5);

        internal static TLine AddLine(int element, double wl, string wavelengthString)
        {
            TLine line = new TLine { Key = s_NextKey++, WL = wl, WavelengthString = wavelengthString, IonizationDegree = 1 };
            List<TLine> lines = LinesOf(element, true);
            lines.Add(line);
            Sort(lines);
            return line;
        }
    }
}
