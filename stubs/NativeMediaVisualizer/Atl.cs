// Stand-in for the ATL classes (atlstr.h, atlalloc.h, atlbase.h) that AtomMediaVisualizer's native half names:
// string and temporary-buffer instantiations, the string manager, critical section: opaque structs.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
    internal struct IAtlStringMgr { }
    internal struct CComCriticalSection { }
    internal struct CAtlReleaseManagedClassFactories { }
    // CSimpleStringT<char>, CSimpleStringT<wchar_t>, CStringT<wchar_t>
    internal struct bm { }
    internal struct cs { }
    internal struct bi { }
    // CTempBuffer<char, 128>, CTempBuffer<wchar_t, 128>
    internal struct cq { }
    internal struct cr { }
}

// The ATL string members the native half calls: native entry points, declared only.
internal unsafe partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void amu(ATL.NativeAssignHelper* _This, ATL.NativeAssignHelper* strSrc);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void amv(ATL.NativeAssignHelper* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void amw(ATL.NativeAssignHelper* _This, ATL.NativeAssignHelper* strSrc);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void ato(ATL.bm* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int atp(ATL.bm* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern sbyte* ams(ATL.bm* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void auc(ATL.cs* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int aub(ATL.cs* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern char* ans(ATL.cs* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void arb(ATL.bi* _This, ATL.bi* strSrc);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern uint ale(uint nLeft, uint nRight);
}
