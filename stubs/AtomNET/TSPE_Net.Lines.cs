// Stand-in for the host program's API (AtomNET): what the lines database plug-in asks of a TSPE_Net.
namespace AtomNET
{
    public partial class TSPE_Net
    {
        // Whether the wavelength lies within the spectrum's range
        public bool CheckIfContainsWL(double wl)
        {
            if (!IsInit() || m_WL.Length == 0) return false;
            double min = m_WL[0], max = m_WL[0];
            foreach (double x in m_WL)
            {
                if (x < min) min = x;
                if (x > max) max = x;
            }
            return wl >= min && wl <= max;
        }
    }
}
