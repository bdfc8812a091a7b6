/*
 * Holds the data for one chemical element as a plain set of settable properties. AtomicNumber is
 * the only integer, and every other value, whether measured or descriptive, is kept as a string.
 */
namespace Atom.PeriodicTable.Models
{
    public class ElementModel
    {
        public string Symbol { get; set; }
        /// <summary>
        /// This is the key the periodic table view model uses to look up, match and sort elements,
        /// so two models with the same number are not told apart there.
        /// </summary>
        public int AtomicNumber { get; set; }
        /// <summary>
        /// Kept as text, like the other physical values below, so nothing shown here parses,
        /// compares or sorts on it.
        /// </summary>
        public string AtomicWeight { get; set; }
        public string ElectronConfiguration { get; set; }
        public string ElectronsPerShell { get; set; }
        public string Appearance { get; set; }
        public string ElementCategory { get; set; }
        public string Phase { get; set; }
        public string Density { get; set; }
        public string MeltingPoint { get; set; }
        public string BoilingPoint { get; set; }
        public string TriplePoint { get; set; }
        public string CriticalPoint { get; set; }
        public string HeatOfFusion { get; set; }
        public string HeatOfVaporization { get; set; }
        public string SpecificHeatCapacity { get; set; }
        public string OxidationStates { get; set; }
        public string Electronegativity { get; set; }
        public string FirstIonizationEnergy { get; set; }
        public string SecondIonizationEnergy { get; set; }
        public string ThirdIonizationEnergy { get; set; }
        public string CovalentRadius { get; set; }
        public string VanDerWaalsRadius { get; set; }
        public string AtomicRadius { get; set; }
        public string VanDerWaalsVolume { get; set; }
        public string CrystalStructure { get; set; }
        public string MagneticOrdering { get; set; }
        public string ThermalConductivity { get; set; }
        public string ThermalExpansion { get; set; }
        public string SpeedOfSound { get; set; }
        public string CASRegistryNumber { get; set; }
    }
}
