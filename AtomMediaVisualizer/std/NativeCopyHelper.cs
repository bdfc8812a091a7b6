/*
 * Wraps a native struct that declares no fields or size; its copy method passes both pointers, in
 * order, to a Module1 function.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std
{
    [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(0x40)]
    internal struct NativeCopyHelper
    {
        [SpecialName]
        public unsafe static void CopyFrom(NativeCopyHelper* d, NativeCopyHelper* e)
        {
            Module1.yh(d, e);
        }
    }
}
