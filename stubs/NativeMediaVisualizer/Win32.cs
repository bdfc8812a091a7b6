// Stand-in for the Windows SDK and COM types (windef.h, winuser.h, oaidl.h, objidl.h, winnt.h)
// that AtomMediaVisualizer's native half names: opaque structs. IUnknown and _GUID are declared here because the
// framework's own types of those names are not visible to this assembly.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal struct tagRECT { }
internal struct tagMINMAXINFO { }
internal struct tagVARIANT { }
internal struct tagSAFEARRAY { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _GUID { }
internal struct IUnknown { }
internal struct IStream { }
// gcroot<T^> (vcclr.h): a GCHandle to a managed object held by native code (gcroot<MyUserControl^>, gcroot<MiddleMan^>)
internal struct gcroot<T> { }

// The Windows API functions the native half calls: native entry points, declared only.
internal unsafe partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int EnableWindow(int hWnd, int bEnable);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int GetClientRect(int hWnd, tagRECT* lpRect);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int GetWindowRect(int hWnd, tagRECT* lpRect);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int CopyRect(tagRECT* lprcDst, tagRECT* lprcSrc);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void VariantInit(tagVARIANT* pvarg);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);
}
