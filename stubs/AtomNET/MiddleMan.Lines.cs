// Stand-in for the host program's API (AtomNET): the lines database members of MiddleMan (MND_*), the
// element members (ELEM_*), MAIN_SendMessage and the current spectrum, working on LinesDocument and
// HostDocument.
using System;
using System.Globalization;
using System.Linq;

namespace AtomNET
{
    public partial class MiddleMan
    {
        //***********************************************************************//
        // main

        // The host hands the message on to every plug-in
        public void MAIN_SendMessage(uint code, IntPtr pv) => LinesDocument.Send((Atom64MsgCode)code, pv);

        //***********************************************************************//
        // elements

        // By symbol, as the plug-ins' sorted element combo boxes show them (NET_LinesBase goes from the combo's index
        // straight to this list's)
        public TElementCollection ELEM_GetAllElements()
        {
            PeriodicTable table = new PeriodicTable();
            TElementCollection all = new TElementCollection();
            for (int n = 1; n <= table.Count; n++) all.Add(new TElement { Number = n, ShortName = table[n] });
            all.Sort((a, b) => string.Compare(a.ShortName, b.ShortName, false, CultureInfo.CurrentCulture));
            return all;
        }

        public int ELEM_GetCurrentSelectedElement() => LinesDocument.CurrentElement;

        // The host tells every plug-in (AME_SELMOLE_CHANGED) when the element changes
        public void ELEM_SetCurrentSelectedElement(int number)
        {
            if (number == LinesDocument.CurrentElement) return;
            LinesDocument.CurrentElement = number;
            LinesDocument.CurrentLineKey = -1;
            LinesDocument.Send(Atom64MsgCode.AME_SELMOLE_CHANGED, IntPtr.Zero);
        }

        // The host's element dialog: the element chosen, or current when the user cancels
        public int ELEM_UserSelectElement_Dialog(int current)
        {
            using (ElementDialog dialog = new ElementDialog(ELEM_GetAllElements(), current))
            {
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.Selected : current;
            }
        }

        // The current line of the current element (a copy), null when none
        public TLine ELEM_GetCurrentLine() =>
            LinesDocument.LinesOf(LinesDocument.CurrentElement, false)?.FirstOrDefault(l => l.Key == LinesDocument.CurrentLineKey)?.Copy(true);

        public void ELEM_SetCurrentLine(int element, TLine line)
        {
            if (element != LinesDocument.CurrentElement) return;
            LinesDocument.CurrentLineKey = line == null ? -1 : line.Key;
        }

        //***********************************************************************//
        // lines database

        public string MND_GetFilePath() => LinesDocument.FilePath;

        public bool MND_IsModified() => LinesDocument.Modified;

        public void MND_SetModified() => LinesDocument.Modified = true;

        public void MND_SaveFile(string path) => LinesDocument.Save(path);

        public TLinePropertyCollection MND_GetLinePropertyCollection()
        {
            TLinePropertyCollection c = new TLinePropertyCollection();
            c.AddRange(LinesDocument.Properties);
            return c;
        }

        // Copies of the element's lines by wavelength (with wavelength and ionization degree only when
        // emptyExceptWavelength); null when the element has no lines in the database
        public TLineCollection MND_GetLinesCollection(int element, bool emptyExceptWavelength, bool isReadOnly)
        {
            var lines = LinesDocument.LinesOf(element, false);
            if (lines == null) return null;
            TLineCollection c = new TLineCollection();
            c.AddRange(lines.Select(l => l.Copy(!emptyExceptWavelength)));
            return c;
        }

        public TLine MND_GetLine(int element, double wl) => LinesDocument.Find(element, wl)?.Copy(true);

        // A new line without values or flags; decimals: how many the wavelength was given with
        public void MND_AddLine(int element, double wl, int decimals) =>
            LinesDocument.AddLine(element, wl, wl.ToString("F" + decimals, CultureInfo.InvariantCulture));

        // Writes the line (a copy handed out before) back into the database
        public void MND_SetLineProperties(int element, TLine line)
        {
            var lines = LinesDocument.LinesOf(element, false);
            TLine stored = lines?.FirstOrDefault(l => l.Key == line.Key);
            if (stored == null) return;
            stored.Assign(line);
            LinesDocument.Sort(lines);
        }

        public void MND_RemoveLine(int element, TLine line)
        {
            var lines = LinesDocument.LinesOf(element, false);
            if (lines == null) return;
            lines.RemoveAll(l => l.Key == line.Key);
            if (LinesDocument.CurrentLineKey == line.Key) LinesDocument.CurrentLineKey = -1;
        }

        public string MND_GetCurrentIntensityName() => LinesDocument.CurrentIntensityName;

        public void MND_SetCurrentIntensityName(string name) => LinesDocument.CurrentIntensityName = name;

        // The peak the host marks on its graph
        public void MND_SetCurrentPeak(TPeak peak) => LinesDocument.CurrentPeak = peak;

        // The peaks of the current spectrum (its first frame) above the default bound; null without one
        public TPeakSet MND_FindPeaks()
        {
            TSPE_Net spe = SPE_Get_CurrentSpectrum();
            if (spe == null) return null;
            return PeakFinder.FindInSpectrum(spe, 0, PeakFinder.DefaultBound(spe.Values(0)));
        }

        //***********************************************************************//
        // spectra

        // A copy of the current parallel's spectrum, or of the current probe's first measured parallel;
        // null when there is none
        public TSPE_Net SPE_Get_CurrentSpectrum()
        {
            TProbe item = HostDocument.Find(HostDocument.CurrentItemID);
            if (item == null || item.Spectrum == null)
                item = HostDocument.ParallelsOf(HostDocument.CurrentProbeID).FirstOrDefault(p => p.Spectrum != null);
            return item?.Spectrum?.Clone();
        }
    }
}
