// Stand-in for the host program's API (AtomNET): the result of the host's peak search, TPeakSet, one
// TPeakInfo a peak found in a spectrum (see PeakFinder.cs for how they are found).
using System.Collections.Generic;

namespace AtomNET
{
    // A peak: its position in points of the searched values (fractional) and its height
    public class TPeak
    {
        public double Position;
        public double Intensity;
    }

    public class TPeakInfo
    {
        public TPeak Peak;
        public double Wavelength;   // at Peak.Position
        public double Zone;         // half width of the peak at half its height, in wavelength units
        public int Row;             // the row of the spectrum it was found in (0 for a one-row spectrum)
    }

    public partial class TPeakSet : List<TPeakInfo>
    {
    }
}
