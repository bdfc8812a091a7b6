using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The module's own native types that Module1's grid routines, vector helpers and settings getters
// use: their code lives in the native half, so only the fields Module1 reads and writes are declared,
// at the offsets it uses.

// An index range [from, to] (InitRange).
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct RangeInt32
{
    internal int from;
    internal int to;
}

// The three defaults SetDefaultScintillationSettings writes: a flag and two floats.
[StructLayout(LayoutKind.Explicit, Size = 12)]
internal struct ScintillationSettings
{
    [FieldOffset(0)] internal sbyte flag_00;
    [FieldOffset(4)] internal float value_04;
    [FieldOffset(8)] internal float value_08;
}

// A 24-byte element of the peak candidate vector (std.ay); Module1 only moves it whole.
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct PeakCandidate { }

// The allocators of the Point, PeakCandidate, RangeInt32 and float vectors: stateless.
internal struct NativeBlockF { }
internal struct NativeBlockH { }
internal struct NativeBlockJ { }
internal struct NativeBlockL { }

// A native narrow string (InitNativeString, DestroyNativeString, GetNativeStringChars), held 12
// bytes into a logic_error.
internal struct NativeString { }

// A slot whose first word holds a GCHandle to a string (AllocGCHandle ... GetGCHandleTarget).
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct NativeHandle
{
    internal int handle;
}

// The module start-up helper: its first word is the NativeHandle holding the failure message.
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct LanguageSupport
{
    internal NativeHandle message;
}

// An XML settings file: a text buffer, the document, its root and the status of the last lookup.
[StructLayout(LayoutKind.Explicit, Size = 16)]
internal struct XMLSettings
{
    [FieldOffset(0)] internal int buffer;
    [FieldOffset(4)] internal int document;
    [FieldOffset(8)] internal int root;
    [FieldOffset(12)] internal int status;
}

// A grid point: an index and its value (InitPoint; the point vector steps 8 bytes).
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct Point
{
    internal int index;
    internal float value;
}

internal unsafe partial class Module1
{
    // The XMLSettings members whose code is in the native half: declared only.
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool tf(XMLSettings* _this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void tg(XMLSettings* _this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool WriteIntValue(XMLSettings* _this, char* name, int value);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern char* ReadStringValue(XMLSettings* _this, char* xpath, char* def_val);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int ReadIntValue(XMLSettings* _this, char* xpath, int def_val);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern long ReadLongValue(XMLSettings* _this, char* xpath, long def_val);

    // The three-argument forms of the range destroyers, as the vector helpers call them: each picks
    // its element type's pointer category, as std::_Destroy_range(_First, _Last, _Al) does.
    internal static void DestroyPoints(Point* _First, Point* _Last, NativeBlockF* _Al)
    {
        DestroyPoints(_First, _Last, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static void DestroyPeakCandidates(PeakCandidate* _First, PeakCandidate* _Last, NativeBlockH* _Al)
    {
        DestroyPeakCandidates(_First, _Last, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static void DestroyRanges(RangeInt32* _First, RangeInt32* _Last, NativeBlockJ* _Al)
    {
        DestroyRanges(_First, _Last, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static void DestroyFloats(float* _First, float* _Last, NativeBlockL* _Al)
    {
        DestroyFloats(_First, _Last, _Al, default(std._Scalar_ptr_iterator_tag));
    }
}
