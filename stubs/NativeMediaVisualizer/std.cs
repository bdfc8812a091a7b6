// Stand-in for the instantiations of the Visual C++ standard library (<xtree>, <vector>, <xutility>)
// that AtomMediaVisualizer's native half names: opaque structs only, outside code that does not exist here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// _Node is an empty struct here, unlike the Visual C++ tree node, which holds its left, parent
    /// and right links, its value and its color and nil flags; in the library, _Left, _Right and
    /// _Parent return pointers to those links.
    /// </summary>
    internal struct _Tree_nod { internal struct _Node { } }
    internal struct TreeContainer { internal struct const_iterator { } }
    internal struct _Vector_const_iterator { }
    internal struct NodeAllocator { }
    /// <summary>
    /// vector here has no fields and no element type, unlike std::vector, a template that holds
    /// pointers to its first element, its end and the end of its storage.
    /// </summary>
    internal struct vector { }
    internal struct _Vector_iterator { }
    internal struct ck { }
    internal struct cm { }
    internal struct cn { }
    internal struct co { }
    internal struct _Container_base_aux { }
    internal struct _Iterator_base_aux { }
    internal struct random_access_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct _Range_checked_iterator_tag { }
    internal struct _Undefined_move_tag { }
    internal struct _Unchanged_checked_iterator_base_type_tag { }
}

// The standard library's functions the native half calls (tree nodes, allocators, checked iterators,
// algorithms): native entry points, declared only.
internal unsafe partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern sbyte* _Isnil(std._Tree_nod._Node* _Pnode);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern std._Tree_nod._Node** _Right(std._Tree_nod._Node* _Pnode);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern std._Tree_nod._Node** _Left(std._Tree_nod._Node* _Pnode);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern std._Tree_nod._Node** _Parent(std._Tree_nod._Node* _Pnode);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern std._Tree_nod._Node* _Allocate(uint _Count, int __unnamed001);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void deallocate(std.NodeAllocator* _This, std._Tree_nod._Node* _Ptr, uint __unnamed001);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void vp(std._Iterator_base_aux* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void _Set_container(std._Iterator_base_aux* _This, std._Container_base_aux* _Pcont);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern std._Container_base_aux* _Getmycont(std._Iterator_base_aux* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool _Same_container(std._Iterator_base_aux* _This, std._Iterator_base_aux* _Other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool _Has_container(std._Iterator_base_aux* _This);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern CItemForStorage** acc(CItemForStorage** _First, CItemForStorage** _Last, CItemForStorage** _Val, std.NativeCopyHelper* _Pred);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void acg(CItemForStorage** _First, uint _Count, CItemForStorage** _Val);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern CItemForStorage** acl(CItemForStorage** _First, CItemForStorage** _Last, CItemForStorage** _Dest, std.NativeCopyHelper* _Al);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void yh(std.NativeCopyHelper* _This, std.NativeCopyHelper* _Right);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)] internal static extern void yt(std.NativeRangeHelper* _This, std.NativeRangeHelper* _Right);
}
