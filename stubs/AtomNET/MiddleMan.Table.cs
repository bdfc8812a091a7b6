// Stand-in for the host program's API (AtomNET): the table and data item members of MiddleMan
// (TABLE_*, DATAITEM_*) and the spectra of the table (SPE_*), working on HostDocument.
using System.Linq;

namespace AtomNET
{
    public partial class MiddleMan
    {
        //***********************************************************************//
        // data items

        // All probes (type Probe) or all parallels (type Parallel), in table order
        public TProbeCollection DATAITEM_Get_ProbeCollection(uint type) =>
            new TProbeCollection(HostDocument.Items.Where(p => p.IsProbe == (type == (uint)TDataItemType.Probe)).ToList());

        public TProbeCollection DATAITEM_GetParallelsOfProbeID(int id) =>
            new TProbeCollection(HostDocument.ParallelsOf(id).ToList());

        public TProbe DATAITEM_GetProbeByID(int id) => HostDocument.Find(id);

        public int DATAITEM_Get_ParentIDFromOwnID(int id) => HostDocument.Find(id)?.ParentID ?? -1;

        // Parallels of the probe: the measured ones, the scheduled (not yet measured) ones, or both;
        // -1 when id is no probe
        public int DATAITEM_CountParallelsOfProbeID(int id, bool measured, bool scheduled)
        {
            TProbe probe = HostDocument.Find(id);
            if (probe == null || !probe.IsProbe) return -1;
            return HostDocument.ParallelsOf(id).Count(p => p.Spectrum != null ? measured : scheduled);
        }

        // Stores the spectrum's values and the filters applied to it in the parallel
        public bool DATAITEM_Save_SPE_Filters_To_DataItem(TSPE_Net spe, int id, int parent_id)
        {
            TProbe item = HostDocument.Find(id);
            if (item == null || item.IsProbe || spe == null || !spe.IsInit()) return false;
            item.Spectrum = spe.Clone();
            HostDocument.Raise(HostDocument.EVENT_TABLE_CHANGED);
            return true;
        }

        //***********************************************************************//
        // table

        public int TABLE_Get_CurrentProbeID() => HostDocument.CurrentProbeID;

        public void TABLE_Set_CurrentProbeID(int id) => HostDocument.SetCurrentProbe(id);

        public void TABLE_Set_CurrentSelectedItemID(int id) => HostDocument.SetCurrentItem(id);

        public int TABLE_DataItem_Get_CurrentSelectedID() =>
            HostDocument.Find(HostDocument.CurrentItemID) != null ? HostDocument.CurrentItemID : -1;

        public int TABLE_DataItem_Get_FirstSelectedID()
        {
            HostDocument.SelectionCursor = 0;
            return TABLE_DataItem_Get_NextSelectedID();
        }

        public int TABLE_DataItem_Get_NextSelectedID() =>
            HostDocument.SelectionCursor < HostDocument.Selection.Count ? HostDocument.Selection[HostDocument.SelectionCursor++] : -1;

        public string TABLE_DataItem_Get_Name(int id, int parent_id) => HostDocument.Find(id)?.Name;

        // A reference sample (specimen) rather than a probe under analysis
        public bool TABLE_IsDataItemOC(int id) => HostDocument.Find(id)?.IsOC ?? false;

        public int TABLE_Get_NumberOfParallelsInAutomationMode() => HostDocument.ParallelsInAutomationMode;

        // Adds the spectrum as a new parallel of the probe; returns its id
        public int TABLE_AddSpectrumToTable(TSPE_Net spe, int probe_id, string name) =>
            HostDocument.AddParallel(probe_id, name, spe);

        //***********************************************************************//
        // spectra of the table

        // The parallel's spectrum (the caller's own copy; not initialised when there is none)
        public TSPE_Net SPE_Get_FromTable(int id, int parent_id) =>
            HostDocument.Find(id)?.Spectrum?.Clone() ?? new TSPE_Net();

        public TSPE_Net SPE_CopySpectrum(TSPE_Net spe) => spe?.Clone();

        // 1 when the parallel's stored spectrum has the filter applied, 0 when not, -1 without a spectrum
        public int SPE_Get_Filtered(int id, int parent_id, eFilter filter)
        {
            TSPE_Net spe = HostDocument.Find(id)?.Spectrum;
            if (spe == null) return -1;
            return (spe.m_Filters & filter) != 0 ? 1 : 0;
        }
    }
}
