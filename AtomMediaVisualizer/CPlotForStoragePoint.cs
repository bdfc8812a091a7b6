/*
 * Wraps a 24-byte native struct that declares no fields of its own; copying and destroying it go
 * through static pointer methods that pass their arguments unchanged to Module1 functions.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[NativeCppClass, DebugInfoInPDB, MiscellaneousBits(0x40), StructLayout(LayoutKind.Sequential, Size=0x18)]
internal struct CPlotForStoragePoint
{
    [SpecialName]
    public unsafe static void CopyFrom(CPlotForStoragePoint* d, CPlotForStoragePoint* e)
    {
        Module1.wo(d, e);
    }

    [SpecialName]
    public unsafe static void Destroy(CPlotForStoragePoint* d)
    {
        Module1.wm(d);
    }
}
