// Stand-in for the Windows SDK's native window type HWND__ (windef.h): an opaque struct that
// managed code only ever holds a pointer to. Outside code that does not exist here.
public struct HWND__
{
}
