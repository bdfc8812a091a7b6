// Stand-in for the instantiations of the Visual C++ standard library (<vector>, <xutility>,
// <stdexcept>) that GridSettings' Module1 names: opaque structs, and the functions it calls, as native entry
// points declared only. These short names mean other instantiations than AtomMediaVisualizer's, so they are kept
// apart from stubs/NativeMediaVisualizer.
using System.Runtime.CompilerServices;

namespace std
{
    /// <summary>
    /// All the types here are empty structs. So exception and logic_error have none of the virtual
    /// table or message data of the library's std::exception and std::logic_error, and their size
    /// is not the library's. The vector helpers in Module1 are extern declarations only, with no
    /// body in this assembly.
    /// </summary>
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
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern std._Container_base_aux* GetIteratorContainer(std._Iterator_base_aux* _this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void lf(std.bn* _this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void lo(std.bp* _this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void lz(std.bq* _this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void mf(std.br* _this);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void ReportPointVectorTooLong();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void ReportPeakCandidateVectorTooLong();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void ReportRangeVectorTooLong();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void ReportFloatVectorTooLong();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void UninitializedFillPoints(Point* _First, uint _Count, Point* _Val, NativeBlockF* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void UninitializedFillPeakCandidates(PeakCandidate* _First, uint _Count, PeakCandidate* _Val, NativeBlockH* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void UninitializedFillRanges(RangeInt32* _First, uint _Count, RangeInt32* _Val, NativeBlockJ* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void UninitializedFillFloats(float* _First, uint _Count, float* _Val, NativeBlockL* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern Point* AllocatePoints(uint _Count, Point* __unnamed001);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern PeakCandidate* AllocatePeakCandidates(uint _Count, PeakCandidate* __unnamed001);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern RangeInt32* AllocateRanges(uint _Count, RangeInt32* __unnamed001);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern std._Aux_cont* AllocateAuxConts(uint _Count, std._Aux_cont* __unnamed001);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern float* AllocateFloats(uint _Count, float* __unnamed001);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern Point* UninitializedCopyPoints(Point* _First, Point* _Last, Point* _Dest, NativeBlockF* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern PeakCandidate* UninitializedCopyPeakCandidates(PeakCandidate* _First, PeakCandidate* _Last, PeakCandidate* _Dest, NativeBlockH* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern RangeInt32* UninitializedCopyRanges(RangeInt32* _First, RangeInt32* _Last, RangeInt32* _Dest, NativeBlockJ* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void FillFloatValues(float* _First, uint _Count, float* _Val);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void ConstructPointValue(Point* _Ptr, Point* _Val);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void ConstructPeakCandidateValue(PeakCandidate* _Ptr, PeakCandidate* _Val);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void ConstructRangeValue(RangeInt32* _Ptr, RangeInt32* _Val);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern Point* UninitializedMovePoints(Point* _First, Point* _Last, Point* _Dest, NativeBlockF* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern PeakCandidate* UninitializedMovePeakCandidates(PeakCandidate* _First, PeakCandidate* _Last, PeakCandidate* _Dest, NativeBlockH* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern RangeInt32* UninitializedMoveRanges(RangeInt32* _First, RangeInt32* _Last, RangeInt32* _Dest, NativeBlockJ* _Al);
}
