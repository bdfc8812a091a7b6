/*
 * Wraps a native struct that declares no fields or size; its relocation method passes both
 * pointers, in order, to a Module1 function.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std
{
    [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(0x40)]
    internal struct NativeRangeHelper
    {
        [SpecialName]
        public unsafe static void Relocate(NativeRangeHelper* d, NativeRangeHelper* e)
        {
            Module1.yt(d, e);
        }
    }
}
