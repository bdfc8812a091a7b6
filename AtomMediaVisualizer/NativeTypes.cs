using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ATL;
using Microsoft.VisualC;

// The native classes of this plug-in that Module1 works on: their bodies live in the native half, so
// only the fields Module1 reads and writes are declared, at the offsets it uses.

// A stored item: a CObject (vtable at 0) with seven ANSI strings, a 64-bit date/time, a source
// parameter and a wide string (ResetItemStorage, CopyItemStorage, Get/SetItem*).
[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Explicit, Size = 48)]
internal struct CItemForStorage
{
    [FieldOffset(4)] internal NativeAssignHelper str_04;
    [FieldOffset(8)] internal NativeAssignHelper str_08;
    [FieldOffset(12)] internal NativeAssignHelper str_0C;
    [FieldOffset(16)] internal long date_time;
    [FieldOffset(24)] internal NativeAssignHelper str_18;
    [FieldOffset(28)] internal NativeAssignHelper str_1C;
    [FieldOffset(32)] internal NativeAssignHelper str_20;
    [FieldOffset(36)] internal NativeAssignHelper str_24;
    [FieldOffset(40)] internal int source_param;
    [FieldOffset(44)] internal CStringW wstr_2C;
}

// A stored picture: a CItemForStorage followed by a value and a bitmap handle (CopyPictureStorage).
[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Explicit, Size = 64)]
internal struct CPictureForStorage
{
    [FieldOffset(0)] internal CItemForStorage item;
    [FieldOffset(56)] internal int value_38;
    [FieldOffset(60)] internal int bitmap;
}

[NativeCppClass, DebugInfoInPDB]
internal struct CItemForStorageCollection { }

// The plug-in's command target (a CCmdTarget) and its MFC application (a CWinApp).
[NativeCppClass, DebugInfoInPDB]
internal struct CPlugin { }

[NativeCppClass, DebugInfoInPDB]
internal struct CNET_MediaVisualizerApp { }

// Serialises CObjects to and from byte buffers and SAFEARRAY variants; CObjectTransporter is a CBlob.
[NativeCppClass, DebugInfoInPDB]
internal struct CBlob { }

[NativeCppClass, DebugInfoInPDB]
internal struct CObjectTransporter { }

// This plug-in's own native functions that Module1 and its helper structs call: their bodies are
// in the native half of the mixed-mode image, so they are declared only.
internal unsafe partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void wo(CPlotForStoragePoint* _This, CPlotForStoragePoint* __that);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void wm(CPlotForStoragePoint* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern CRuntimeClass* GetItemCollectionThisClass();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern CRuntimeClass* GetPictureThisClass();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern AFX_MSGMAP* abe();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern AFX_MSGMAP* agu();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern byte* ObjectToBuffer(CBlob* _This, CObject* pObj, int* len);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int BufferToObject(CBlob* _This, CObject** pObj, byte* pBuf, int len);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern tagSAFEARRAY* ObjectToSafeArray(CBlob* _This, CObject* pObj);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int SafeArrayToObject(CBlob* _This, CObject** pObj, tagSAFEARRAY* psa);
}
