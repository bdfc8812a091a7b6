// Stand-in for the host program's API (AtomNET): the host's open document, kept in memory for the
// whole process (every MiddleMan sees it): probes and their parallels (TProbe), one spectrum per
// measured parallel, the table's current probe, current item and selection. Loaded from a plain XML
// file, for example:
//   <document parallelsInAutomationMode="3" currentProbe="1">
//     <probe id="1" name="St 1" oc="true" selected="true">
//       <parallel id="11" name="1" selected="true">
//         <spectrum wl0="300" step="0.5">          (or a <wl>300 300.5 ...</wl> element)
//           <frame>10 12 15 ...</frame>            (one frame a kinetic step)
//       </parallel>
//       <parallel name="2" />                      (no spectrum: scheduled, not measured yet)
// Ids are given or counted on; elements and attributes the loader does not know are ignored, and the
// loaded XML stays in HostDocument.Xml for the other parts of the stand-in.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

// the host's table in examples/AtomHost and the tests read the stored spectra
[assembly: InternalsVisibleTo("AtomHost")]
[assembly: InternalsVisibleTo("AtomSuite.Tests")]

namespace AtomNET
{
    public enum TDataItemType
    {
        Parallel = 1,
        Probe = 2,
    }

    // A data item of the table: a probe (ParentID -1) or a parallel of the probe ParentID
    public partial class TProbe
    {
        public int ID;
        public string Name;
        public int ParentID = -1;

        internal bool IsOC;                 // a reference sample (specimen), not a probe under analysis
        internal TSPE_Net Spectrum;         // a parallel's stored spectrum; null while not measured

        internal bool IsProbe => ParentID == -1;
    }

    public class TProbeCollection : Collection<TProbe>
    {
        public TProbeCollection()
        {
        }

        public TProbeCollection(IList<TProbe> items) : base(items)
        {
        }
    }

    public static class HostDocument
    {
        // Codes the host sends its plug-ins (ATOM_Event) after a change to the table
        public const uint EVENT_DOCUMENT_CLOSED = 25;
        public const uint EVENT_TABLE_CHANGED = 68;
        public const uint EVENT_SELECTION_CHANGED = 72;

        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // Every item in table order: each probe followed by its parallels
        public static readonly List<TProbe> Items = new List<TProbe>();
        public static readonly List<int> Selection = new List<int>();
        internal static int SelectionCursor;

        public static int CurrentProbeID = -1;
        public static int CurrentItemID = -1;
        public static int ParallelsInAutomationMode;
        public static XElement Xml;
        public static string FileName;

        // Raised when the current probe changes and after any change to the table (with its code)
        public static event EventHandler CurrentProbeChanged;
        public static event Action<uint> TableEvent;

        public static TProbe Find(int id) => Items.FirstOrDefault(p => p.ID == id);

        public static IEnumerable<TProbe> ParallelsOf(int probeId) => Items.Where(p => p.ParentID == probeId);

        public static void Clear()
        {
            Items.Clear();
            Selection.Clear();
            CurrentProbeID = CurrentItemID = -1;
            ParallelsInAutomationMode = 0;
            Xml = null;
            FileName = null;
            Raise(EVENT_DOCUMENT_CLOSED);
        }

        public static void Load(string file)
        {
            XElement root = XElement.Load(file);
            Clear();
            Xml = root;
            FileName = file;
            ParallelsInAutomationMode = (int?)root.Attribute("parallelsInAutomationMode") ?? 0;
            int next = 1;
            foreach (XElement p in root.Elements("probe"))
                next = Math.Max(next, ((int?)p.Attribute("id") ?? 0) + 1);
            foreach (XElement p in root.Elements("probe"))
            {
                TProbe probe = Add(ref next, p, -1);
                probe.IsOC = (bool?)p.Attribute("oc") ?? false;
                foreach (XElement par in p.Elements("parallel"))
                    Add(ref next, par, probe.ID).Spectrum = ReadSpectrum(par.Element("spectrum"));
            }
            int current = (int?)root.Attribute("currentProbe") ?? -1;
            CurrentProbeID = Find(current) != null ? current : Items.FirstOrDefault()?.ID ?? -1;
            CurrentItemID = CurrentProbeID;
            Raise(EVENT_TABLE_CHANGED);
            CurrentProbeChanged?.Invoke(null, EventArgs.Empty);
        }

        private static TProbe Add(ref int next, XElement e, int parent)
        {
            int id = (int?)e.Attribute("id") ?? 0;
            if (id <= 0 || Find(id) != null) id = next;
            next = Math.Max(next, id + 1);
            TProbe item = new TProbe { ID = id, Name = (string)e.Attribute("name") ?? id.ToString(), ParentID = parent };
            Items.Add(item);
            if ((bool?)e.Attribute("selected") ?? false) Selection.Add(id);
            return item;
        }

        private static double[] Numbers(string s) =>
            s.Split(new[] { ' ', '\t', '\r', '\n', ';' }, StringSplitOptions.RemoveEmptyEntries)
             .Select(x => double.Parse(x, Inv)).ToArray();

        private static TSPE_Net ReadSpectrum(XElement e)
        {
            if (e == null) return null;
            double[][] frames = e.Elements("frame").Select(f => Numbers(f.Value)).ToArray();
            if (frames.Length == 0) return null;
            int n = frames[0].Length;
            double[] wl;
            if (e.Element("wl") != null)
                wl = Numbers(e.Element("wl").Value);
            else
            {
                double wl0 = (double?)e.Attribute("wl0") ?? 0, step = (double?)e.Attribute("step") ?? 1;
                wl = Enumerable.Range(0, n).Select(i => wl0 + i * step).ToArray();
            }
            if (wl.Length != n || frames.Any(f => f.Length != n))
                throw new FormatException("spectrum: every frame and the wavelengths must have the same number of points");
            return new TSPE_Net(wl, frames).ReadWL(e);
        }

        //***********************************************************************//
        // what the table does

        // Adds a measured parallel to the probe; its spectrum is a copy of spe
        public static int AddParallel(int probeId, string name, TSPE_Net spe)
        {
            TProbe probe = Find(probeId);
            if (probe == null || !probe.IsProbe) return -1;
            int id = Items.Max(p => p.ID) + 1;
            TProbe last = ParallelsOf(probeId).LastOrDefault() ?? probe;
            Items.Insert(Items.IndexOf(last) + 1, new TProbe { ID = id, Name = name, ParentID = probeId, Spectrum = spe?.Clone() });
            Raise(EVENT_TABLE_CHANGED);
            return id;
        }

        public static void SetCurrentProbe(int id)
        {
            TProbe item = Find(id);
            if (item == null || !item.IsProbe || id == CurrentProbeID) return;
            CurrentProbeID = id;
            CurrentItemID = id;
            CurrentProbeChanged?.Invoke(null, EventArgs.Empty);
        }

        // Makes the item current and the only one selected (as a click on its row does)
        public static void SetCurrentItem(int id)
        {
            TProbe item = Find(id);
            if (item == null) return;
            SetCurrentProbe(item.IsProbe ? id : item.ParentID);
            CurrentItemID = id;
            Select(id);
        }

        public static void Select(params int[] ids)
        {
            Selection.Clear();
            Selection.AddRange(ids.Where(id => Find(id) != null));
            Raise(EVENT_SELECTION_CHANGED);
        }

        public static void Raise(uint code) => TableEvent?.Invoke(code);
    }
}
