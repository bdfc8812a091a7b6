// Stand-in for the instantiations of the Visual C++ standard library (<vector>, <xutility>,
// <stdexcept>) that GridSettings' Module1 names: opaque structs, and the functions it calls, as native entry
// points declared only. These short names mean other instantiations than AtomMediaVisualizer's, so they are kept
// apart from stubs/NativeMediaVisualizer.
using System.Runtime.CompilerServices;

namespace std
{
    internal struct exception { }
    internal struct logic_error { }
    internal struct _Aux_cont { }
    internal struct _Container_base_aux { }
    internal struct _Iterator_base_aux { }
    internal struct random_access_iterator_tag { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct _Range_checked_iterator_tag { }
    internal struct _Undefined_move_tag { }
    internal struct _Unchanged_checked_iterator_base_type_tag { }
    internal struct av { }
    internal struct aw { }
    internal struct ax { }
    internal struct ay { }
    internal struct az { }
    internal struct ba { }
    internal struct bb { }
    internal struct bc { }
    internal struct bd { }
    internal struct be { }
    internal struct bg { }
    internal struct bi { }
    internal struct bk { }
    internal struct bm { }
    internal struct bn { }
    internal struct bo { }
    internal struct bp { }
    internal struct bq { }
    internal struct br { }
    internal struct bs { }
    internal struct bt { }
    internal struct bu { }
    internal struct bv { }
    internal struct bw { }
    internal struct bx { }
    internal struct bz { }
    internal struct ca { }
    internal struct cb { }
    internal struct cc { }
}

internal unsafe partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern std._Container_base_aux* jn(std._Iterator_base_aux* _this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void lf(std.bn* _this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void lo(std.bp* _this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void lz(std.bq* _this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void mf(std.br* _this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void mr();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void na();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void nl();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void oo();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void oy(Point* _First, uint _Count, Point* _Val, NativeBlockF* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void pa(PeakCandidate* _First, uint _Count, PeakCandidate* _Val, NativeBlockH* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void pc(RangeInt32* _First, uint _Count, RangeInt32* _Val, NativeBlockJ* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void pw(float* _First, uint _Count, float* _Val, NativeBlockL* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern Point* pi(uint _Count, Point* __unnamed001);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern PeakCandidate* po(uint _Count, PeakCandidate* __unnamed001);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern RangeInt32* pu(uint _Count, RangeInt32* __unnamed001);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern std._Aux_cont* py(uint _Count, std._Aux_cont* __unnamed001);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern float* pz(uint _Count, float* __unnamed001);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern Point* qm(Point* _First, Point* _Last, Point* _Dest, NativeBlockF* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern PeakCandidate* qs(PeakCandidate* _First, PeakCandidate* _Last, PeakCandidate* _Dest, NativeBlockH* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern RangeInt32* qw(RangeInt32* _First, RangeInt32* _Last, RangeInt32* _Dest, NativeBlockJ* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void rr(float* _First, uint _Count, float* _Val);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void rs(Point* _Ptr, Point* _Val);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void ru(PeakCandidate* _Ptr, PeakCandidate* _Val);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void rw(RangeInt32* _Ptr, RangeInt32* _Val);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern Point* ry(Point* _First, Point* _Last, Point* _Dest, NativeBlockF* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern PeakCandidate* sa(PeakCandidate* _First, PeakCandidate* _Last, PeakCandidate* _Dest, NativeBlockH* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern RangeInt32* sc(RangeInt32* _First, RangeInt32* _Last, RangeInt32* _Dest, NativeBlockJ* _Al);
}
