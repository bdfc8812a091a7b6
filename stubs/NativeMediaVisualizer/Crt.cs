// Stand-in for the C runtime functions (stdlib.h, string.h, new) that AtomMediaVisualizer's native half calls:
// native entry points, declared only; outside code that does not exist here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void _invalid_parameter_noinfo();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern int memmove_s(void* _Dst, uint _DstSize, void* _Src, uint _MaxCount);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void* malloc(uint _Size);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void free(void* _Memory);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void* @new(uint _Size);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void delete(void* _Ptr);
}
