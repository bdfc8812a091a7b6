// Stand-in for the GDI+ flat API types (gdiplus.h) that AtomMediaVisualizer's native half names: opaque structs
// and the Status enum, outside code that does not exist here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Gdiplus
{
    /// <summary>
    /// Status has no named members, unlike GDI+'s Status, which names Ok, GenericError and the
    /// other results. Values that the externs below return can only be compared as numbers.
    /// </summary>
    internal enum Status { }
    internal struct GpImage { }
    internal struct Image { }
    internal struct Bitmap { }
    internal struct ImageCodecInfo { }
    internal struct EncoderParameters { }
}

// The GDI+ flat API and Image/Bitmap members the native half calls: native entry points, declared only.
internal unsafe partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void* GdipAlloc(uint size);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void GdipFree(void* ptr);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern Gdiplus.Status GdipSaveImageToStream(int image, IStream* stream, _GUID* clsidEncoder, Gdiplus.EncoderParameters* encoderParams);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern Gdiplus.Status GdipGetImageEncodersSize(uint* numEncoders, uint* size);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern Gdiplus.Status GdipGetImageEncoders(uint numEncoders, uint size, Gdiplus.ImageCodecInfo* encoders);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern Gdiplus.Status SetStatus(Gdiplus.Image* _This, Gdiplus.Status status);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void aji(Gdiplus.Image* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern uint GetWidth(int _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern uint GetHeight(int _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int GetPixelFormat(int _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern Gdiplus.Bitmap* Clone(int _This, int x, int y, int width, int height, int format);
}
