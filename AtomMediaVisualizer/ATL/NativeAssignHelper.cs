/*
 * Exposes a 4-byte native value type to managed code; assignment and release pass their raw
 * pointers unchanged to Module1 functions, so callers need an unsafe context.
 */
namespace ATL
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.VisualC;

    [NativeCppClass, MiscellaneousBits(0x40), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=4)]
    internal struct NativeAssignHelper
    {
        [SpecialName]
        public unsafe static void AssignFrom(NativeAssignHelper* d, NativeAssignHelper* e)
        {
            Module1.amu(d, e);
        }

        [SpecialName]
        public unsafe static void Release(NativeAssignHelper* d)
        {
            Module1.amv(d);
        }
    }
}
