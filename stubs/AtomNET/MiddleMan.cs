// Stand-in for the host program's API (AtomNET): not the host itself. MiddleMan is the object
// through which a plug-in talks to the host; its members are split over the partial files beside
// this one, one per area of the host (table, spectra, lines database, wavelengths).
namespace AtomNET
{
    public partial class MiddleMan
    {
    }
}
