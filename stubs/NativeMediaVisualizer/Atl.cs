// Stand-in for the ATL classes (atlstr.h, atlalloc.h, atlbase.h) that AtomMediaVisualizer's native half names:
// string and temporary-buffer templates, the string manager, critical section: opaque structs.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
    internal struct IAtlStringMgr { }
    internal struct CComCriticalSection { }
    internal struct CAtlReleaseManagedClassFactories { }
    // The strings' base class and the temporary buffer (128 fixed bytes, CCRTAllocator). C++ char is
    // sbyte here and wchar_t is char: CSimpleStringT<char> is written CSimpleStringT<sbyte>.
    internal struct CSimpleStringT<BaseType> { }
    internal struct CTempBuffer<T> { }
}

// The ATL string members the native half calls: native entry points, declared only.
internal unsafe partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void amu(ATL.NativeAssignHelper* _This, ATL.NativeAssignHelper* strSrc);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void amv(ATL.NativeAssignHelper* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void amw(ATL.NativeAssignHelper* _This, ATL.NativeAssignHelper* strSrc);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void Empty(ATL.CSimpleStringT<sbyte>* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int GetLength(ATL.CSimpleStringT<sbyte>* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern sbyte* ams(ATL.CSimpleStringT<sbyte>* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void Empty(ATL.CSimpleStringT<char>* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int GetLength(ATL.CSimpleStringT<char>* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern char* ans(ATL.CSimpleStringT<char>* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void arb(CStringW* _This, CStringW* strSrc);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern uint AtlMultiplyThrow(uint nLeft, uint nRight);
}
