// Stand-in for the host program's API (AtomNET): the spectral lines database (.mnd) types. A line of an
// element has a wavelength (as typed: WavelengthString keeps its decimals), an ionization degree, values
// (intensities and other numbers, each under the ShortName of a Value property) and flags (the ShortNames
// of the Flag properties set). The host hands out copies; MND_SetLineProperties writes one back.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace AtomNET
{
    public class TLineProperty
    {
        public enum TLineProperty_Type
        {
            Value,
            Flag,
        }

        public TLineProperty_Type Type;
        public string ShortName;
        public string FullName;
    }

    public class TLinePropertyCollection : List<TLineProperty>
    {
    }

    public partial class TLine
    {
        internal int Key;       // which line of the document this is a copy of
        private readonly Dictionary<string, double> m_Values = new Dictionary<string, double>();
        private readonly HashSet<string> m_Flags = new HashSet<string>();

        public double WL { get; set; }
        public string WavelengthString { get; set; }
        public int IonizationDegree { get; set; }

        public bool HasValue(string id) => m_Values.ContainsKey(id);

        // NaN when the line has no such value
        public double GetValue(string id) => m_Values.TryGetValue(id, out double v) ? v : double.NaN;

        public void SetValue(string id, double value) => m_Values[id] = value;

        public void RemoveValue(string id) => m_Values.Remove(id);

        public bool GetBit(string id) => m_Flags.Contains(id);

        public void SetBit(string id, bool set)
        {
            if (set) m_Flags.Add(id); else m_Flags.Remove(id);
        }

        // Sets WL and WavelengthString from the text typed ("253,65" as well as "253.65")
        public void SetWavelength(string text)
        {
            WavelengthString = text.Trim().Replace(',', '.');
            WL = double.Parse(WavelengthString, CultureInfo.InvariantCulture);
        }

        internal IEnumerable<KeyValuePair<string, double>> ValuesSet => m_Values;
        internal IEnumerable<string> FlagsSet => m_Flags;

        internal TLine Copy(bool withProperties)
        {
            TLine line = new TLine { Key = Key, WL = WL, WavelengthString = WavelengthString, IonizationDegree = IonizationDegree };
            if (withProperties)
            {
                foreach (var v in m_Values) line.m_Values[v.Key] = v.Value;
                line.m_Flags.UnionWith(m_Flags);
            }
            return line;
        }

        // Takes over everything of the other line but its identity
        internal void Assign(TLine other)
        {
            WL = other.WL;
            WavelengthString = other.WavelengthString;
            IonizationDegree = other.IonizationDegree;
            m_Values.Clear();
            foreach (var v in other.m_Values) m_Values[v.Key] = v.Value;
            m_Flags.Clear();
            m_Flags.UnionWith(other.m_Flags);
        }
    }

    // The lines of one element, by wavelength
    public partial class TLineCollection : List<TLine>
    {
    }

    public class TElement
    {
        public int Number;
        public string ShortName;
    }

    public class TElementCollection : List<TElement>
    {
        public int FindIndexFromNumber(int number) => FindIndex(e => e.Number == number);

        public TElement FindFromNumber(int number) => Find(e => e.Number == number);
    }
}
