// Stand-in for the host program's API (AtomNET): the part of TLine the wavelength calibration (AutoWL)
// reads: its values as one dictionary (Values["I"] the intensity; AutoWL adds its own entries).
using System.Collections.Generic;

namespace AtomNET
{
    public partial class TLine
    {
        public IDictionary<string, double> Values => m_Values;
    }
}
