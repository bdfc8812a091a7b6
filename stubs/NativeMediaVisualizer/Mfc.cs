// Stand-in for the MFC classes (afx.h, afxstr.h, afxwin.h, afxwinforms.h) that AtomMediaVisualizer's native half names:
// opaque structs and the functions it calls, declared only: outside code that does not exist here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The MFC classes here are empty structs, so none has the fields of its MFC counterpart and none
/// has a virtual table. For instance, CRect, CPoint and CSize carry no coordinates here, while
/// MFC's hold left, top, right and bottom, x and y, and cx and cy. The functions in Module1 are
/// extern declarations with no body.
/// </summary>
internal struct CObject { }
internal struct CCmdTarget { }
internal struct CWnd { }
internal struct CDialog { }
internal struct CWinApp { }
internal struct CArchive { }
internal struct CDumpContext { }
internal struct CDataExchange { }
internal struct CRuntimeClass { }
internal struct CRect { }
internal struct CSize { }
internal struct CPoint { }
internal struct AFX_MSGMAP { }
internal struct AFX_CLASSINIT { }
internal struct AFX_EXCEPTION_LINK { }
// afxstr.h's wide string, CStringT<wchar_t, StrTraitMFC<wchar_t>>
internal struct CStringW { }

namespace Microsoft.VisualC.MFC
{
    // CWinFormsControl<MyUserControl> (afxwinforms.h) and its CWnd-derived base
    internal struct CWinFormsControl<TManagedControl> { }
    internal struct bl { }
    internal struct CControlCreationInfo { internal enum HandleKind { } }
    internal struct CControlCreationInfoEx { }
}
internal struct COccManager { }

// The MFC functions and members the native half calls: native entry points, declared only.
internal unsafe partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int Default(CWnd* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void MoveWindow(CWnd* _This, int x, int y, int nWidth, int nHeight, int bRepaint);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int Create(CDialog* _This, ushort nIDTemplate, CWnd* pParentWnd);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void arz(CWnd* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void ars(CCmdTarget* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern CRuntimeClass* arw();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern CRuntimeClass* atn();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void ary(Microsoft.VisualC.MFC.CControlCreationInfo* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int InitInstance(CWinApp* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int ati(CWinApp* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void atg();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern CArchive* auq(CArchive* _This, int i);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern CArchive* aur(CArchive* _This, int* i);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void Write(CArchive* _This, void* lpBuf, uint nMax);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern CObject* ReadObject(CArchive* _This, CRuntimeClass* pClass);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void AfxWriteStringLength(CArchive* ar, uint nLength, int bUnicode);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void AfxClassInit(CRuntimeClass* pNewClass);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void AfxEnableControlContainer(COccManager* pOccManager);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void AfxThrowMemoryException();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void AfxThrowOleException(int sc);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void AfxTryCleanup();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern ATL.IAtlStringMgr* AfxGetStringManager();
}
