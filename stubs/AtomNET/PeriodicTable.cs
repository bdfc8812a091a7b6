// Stand-in for the host program's periodic table (AtomNET.PeriodicTable): the element symbols by
// atomic number, which the alloy database plug-in offers in its element columns.
namespace AtomNET
{
    public class PeriodicTable
    {
        private static readonly string[] symbols = (
            "H He Li Be B C N O F Ne Na Mg Al Si P S Cl Ar K Ca Sc Ti V Cr Mn Fe Co Ni Cu Zn Ga Ge As Se Br Kr " +
            "Rb Sr Y Zr Nb Mo Tc Ru Rh Pd Ag Cd In Sn Sb Te I Xe Cs Ba La Ce Pr Nd Pm Sm Eu Gd Tb Dy Ho Er Tm Yb " +
            "Lu Hf Ta W Re Os Ir Pt Au Hg Tl Pb Bi Po At Rn Fr Ra Ac Th Pa U Np Pu Am Cm Bk Cf Es Fm Md No Lr").Split(' ');

        // Number of elements
        public int Count => symbols.Length;

        // Symbol of the element with this atomic number (1..Count)
        public string this[int number] => symbols[number - 1];
    }
}
