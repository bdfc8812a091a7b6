/*
 * Static helpers that work on native structures through raw pointers and fixed byte offsets,
 * treating every pointer field as a 4-byte int. They fall into groups that share layouts: tree
 * node walking and teardown; vector iterators checked against the container's first and last
 * pointers at offsets 12 and 16; pointer-range copy and fill; GCHandle slots that let native
 * structures reach managed objects; window and rectangle wrappers; archive, blob and variant
 * serialization of item records; GDI+ image helpers; and temporary buffers that move to the heap
 * above 128 bytes. A handle slot must be allocated before its target is set or read, and freed
 * afterwards.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using AtomNET;
using Gdiplus;
using Microsoft.VisualC;
using Microsoft.VisualC.MFC;
using ATL;
using AtomMediaVisualizer;

internal partial class Module1
{
    /// <summary>
    /// Follows right links until the next right child is the nil node, returning the rightmost node
    /// of the subtree. The nil test reads the flag byte that CreateNode clears at offset 17.
    /// </summary>
    internal static unsafe std._Tree_nod._Node* FindRightmost(std._Tree_nod._Node* _Pnode)
    {
        while (*_Isnil((std._Tree_nod._Node*)*(int*)_Right(_Pnode)) == 0)
        {
            _Pnode = (std._Tree_nod._Node*)*(int*)_Right(_Pnode);
        }

        std._Tree_nod._Node* result = _Pnode;
        return result;
    }

    /// <summary>
    /// The constant is positive, so the first branch is always taken and the result is 1073741823.
    /// The branch returning 1 is never reached with this constant.
    /// </summary>
    internal static unsafe uint MaxSize(std.NativeRangeHelper* _This)
    {
        uint num = 1073741823u;
        uint result;
        if (0u < num)
        {
            result = num;
        }
        else
        {
            result = 1u;
        }

        return result;
    }

    /// <summary>
    /// The count is in nodes. DestroyTree hands nodes back one at a time with a count of 1.
    /// </summary>
    internal static unsafe std._Tree_nod._Node* AllocateNodes(std.NodeAllocator* _This, uint _Count)
    {
        std._Tree_nod._Node* result = _Allocate(_Count, 0);
        return result;
    }

    /// <summary>
    /// Moves a tree iterator to its in-order successor. The current node pointer is kept at offset
    /// 4 of the iterator and is overwritten in place.
    /// </summary>
    internal static unsafe void IncrementIterator(std.TreeContainer.const_iterator* _It)
    {
        if (!_Has_container((std._Iterator_base_aux*)_It))
        {
            _invalid_parameter_noinfo();
        }

        // The nil node stands for the end position. Advancing from it is reported through
        // _invalid_parameter_noinfo, and the stored position is not changed on that path.
        if (*_Isnil((std._Tree_nod._Node*)*(int*)((nint)_It + 4)) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*_Isnil((std._Tree_nod._Node*)*(int*)_Right((std._Tree_nod._Node*)*(int*)((nint)_It + 4))) == 0)
        {
            *(int*)((nint)_It + 4) = (int)FindLeftmost((std._Tree_nod._Node*)*(int*)_Right((std._Tree_nod._Node*)*(int*)((nint)_It + 4)));
        }
        else
        {
            // Without a right subtree, the loop climbs while the current node is its parent's
            // right child. The first parent reached from a left child becomes the successor. From
            // the largest node the climb ends at the nil parent of the root, which gives the end
            // position.
            std._Tree_nod._Node* _Pnode;
            while (true)
            {
                _Pnode = (std._Tree_nod._Node*)*(int*)_Parent((std._Tree_nod._Node*)*(int*)((nint)_It + 4));
                if (*_Isnil(_Pnode) != 0 || *(int*)((nint)_It + 4) != *(int*)_Right(_Pnode))
                {
                    break;
                }

                *(int*)((nint)_It + 4) = (int)_Pnode;
            }

            *(int*)((nint)_It + 4) = (int)_Pnode;
        }
    }

    /// <summary>
    /// Mutable-iterator form of MoveIterator. It applies the same bounds check and returns the same
    /// iterator so calls can chain.
    /// </summary>
    internal static unsafe std._Vector_iterator* AdvanceIterator(std._Vector_iterator* _This, int _Off)
    {
        MoveIterator((std._Vector_const_iterator*)_This, _Off);
        std._Vector_iterator* result = _This;
        return result;
    }

    /// <summary>
    /// Binds a vector iterator to a container and an element pointer. The pointer must lie within
    /// the container's first and last pointers at offsets 12 and 16; last itself is accepted, so
    /// the end position is valid. A null container or an out-of-range pointer is reported through
    /// _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe std._Vector_const_iterator* InitIterator(std._Vector_const_iterator* _This, CItemForStorage** _Ptr, std._Container_base_aux* _Pvector)
    {
        ResetIterator((std.cn*)_This);
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)_Ptr ||
            !((nuint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16))))
        {
            _invalid_parameter_noinfo();
        }

        _Set_container((std._Iterator_base_aux*)_This, _Pvector);
        *(int*)((nint)_This + 4) = (int)_Ptr;
        return _This;
    }

    /// <summary>
    /// Only iterators of the same container may be compared. Equality is then decided by the
    /// element pointers at offset 4 alone.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std._Vector_const_iterator* _This, std._Vector_const_iterator* _Right)
    {
        if (!_Has_container((std._Iterator_base_aux*)_This) || !_Same_container((std._Iterator_base_aux*)_This, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }

        int result;
        if (*(int*)((nint)_This + 4) == *(int*)((nint)_Right + 4))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        bool result2 = result != 0;
        return result2;
    }

    /// <summary>
    /// Writes a tree node field by field: left, parent and right links at offsets 0, 4 and 8, a
    /// 4-byte value at 12, the _Carg byte at 16, and a zero at 17. Because the flag at 17 is zero,
    /// every node built here tests as non-nil.
    /// </summary>
    internal static unsafe std._Tree_nod._Node* CreateNode(std._Tree_nod._Node* _This, std._Tree_nod._Node* _Larg, std._Tree_nod._Node* _Parg,
        std._Tree_nod._Node* _Rarg, int* _Val, sbyte _Carg)
    {
        *(int*)_This = (int)_Larg;
        *(int*)((nint)_This + 4) = (int)_Parg;
        *(int*)((nint)_This + 8) = (int)_Rarg;
        *(int*)((nint)_This + 12) = *_Val;
        *(sbyte*)((nint)_This + 16) = _Carg;
        *(sbyte*)((nint)_This + 17) = 0;
        return _This;
    }

    /// <summary>
    /// Casts down to the base iterator type, lets vp act on it, and returns the same pointer.
    /// </summary>
    internal static unsafe std.cn* ResetIterator(std.cn* _This)
    {
        ResetIteratorBase((std.co*)_This);
        return _This;
    }

    internal static unsafe std.co* ResetIteratorBase(std.co* _This)
    {
        vp((std._Iterator_base_aux*)_This);
        return _This;
    }

    /// <summary>
    /// Frees a whole subtree. It recurses into each right child and walks the left spine in a loop,
    /// so the recursion depth follows right links only. Each node goes back through the allocator
    /// kept at offset 12 of the container.
    /// </summary>
    internal static unsafe void DestroyTree(std.TreeContainer* _This, std._Tree_nod._Node* _Rootnode)
    {
        std._Tree_nod._Node* ptr = _Rootnode;
        while (*_Isnil(ptr) == 0)
        {
            DestroyTree(_This, (std._Tree_nod._Node*)*(int*)_Right(ptr));
            // The left link is read before the current node is released, because the node's memory
            // cannot be read once deallocate has run.
            ptr = (std._Tree_nod._Node*)*(int*)_Left(ptr);
            ReleaseNode((std.NodeAllocator*)((nint)_This + 12), _Rootnode);
            deallocate((std.NodeAllocator*)((nint)_This + 12), _Rootnode, 1u);
            _Rootnode = ptr;
        }
    }

    /// <summary>
    /// Mirror of FindRightmost. IncrementIterator uses it to find the successor inside a right
    /// subtree.
    /// </summary>
    internal static unsafe std._Tree_nod._Node* FindLeftmost(std._Tree_nod._Node* _Pnode)
    {
        while (*_Isnil((std._Tree_nod._Node*)*(int*)_Left(_Pnode)) == 0)
        {
            _Pnode = (std._Tree_nod._Node*)*(int*)_Left(_Pnode);
        }

        std._Tree_nod._Node* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Destroying a node's value does nothing here, since NoOpNodeAction is empty. Only deallocate
    /// in DestroyTree returns the memory.
    /// </summary>
    internal static unsafe void ReleaseNode(std.NodeAllocator* _This, std._Tree_nod._Node* _Ptr)
    {
        NoOpNodeAction(_Ptr);
    }

    /// <summary>
    /// Stores the node pointer held at _Val into the slot at _Ptr by way of AllocatePointerCopy.
    /// </summary>
    internal static unsafe void AssignNodePointer(std.cm* _This, std._Tree_nod._Node** _Ptr, std._Tree_nod._Node** _Val)
    {
        AllocatePointerCopy(_Ptr, _Val);
    }

    /// <summary>
    /// Moves the element pointer by _Off elements of 4 bytes each, then checks it stays between the
    /// container's first and last pointers. Example: first 0x1000, last 0x1010, pointer 0x1008. An
    /// _Off of 2 gives 0x1010, the end position, and is accepted; an _Off of 3 gives 0x1014 and is
    /// reported.
    /// </summary>
    internal static unsafe std._Vector_const_iterator* MoveIterator(std._Vector_const_iterator* _This, int _Off)
    {
        if (!_Has_container((std._Iterator_base_aux*)_This))
        {
            _invalid_parameter_noinfo();
        }

        // Both bounds are compared as unsigned values, so a negative offset that lands below first
        // fails the lower-bound test.
        if ((uint)(*(int*)((nint)_This + 4) + _Off * 4) >
            (uint)(*(int*)((nint)_Getmycont((std._Iterator_base_aux*)_This) + 16)) ||
            (uint)(*(int*)((nint)_This + 4) + _Off * 4) <
            (uint)(*(int*)((nint)_Getmycont((std._Iterator_base_aux*)_This) + 12)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((nint)_This + 4) = *(int*)((nint)_This + 4) + _Off * 4;
        std._Vector_const_iterator* result = _This;
        return result;
    }

    /// <summary>
    /// The hosting wrapper keeps a GCHandle slot at offset 200. Its target is the managed control
    /// returned here.
    /// </summary>
    internal static unsafe MyUserControl GetUserControl(Microsoft.VisualC.MFC.CWinFormsControl<MyUserControl>* _This)
    {
        MyUserControl result = GetHandleTarget((gcroot<MyUserControl>*)((nint)_This + 200));
        return result;
    }

    /// <summary>
    /// Passes the range, the destination and the helper at offset 8 of the vector on to acc, and
    /// returns acc's result.
    /// </summary>
    internal static unsafe CItemForStorage** MoveIntoRawStorage(std.vector* _This, CItemForStorage** _First, CItemForStorage** _Last,
        CItemForStorage** _Ptr)
    {
        CItemForStorage** result = acc(_First, _Last, _Ptr, (std.NativeCopyHelper*)((nint)_This + 8));
        return result;
    }

    /// <summary>
    /// Returns its own first argument. The second parameter is not read, the same as in the other
    /// PassThrough helpers below.
    /// </summary>
    internal static unsafe std.ck* GetAllocatorRef(std.ck* _This, std.NativeCopyHelper* _A)
    {
        return _This;
    }

    internal static unsafe void ClearNodePointer(std._Tree_nod._Node** _Ptr)
    {
    }

    /// <summary>
    /// When both pointers are the same address the swap is skipped, so a byte is never swapped with
    /// itself.
    /// </summary>
    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        if ((nint)_Left != (nint)_Right)
        {
            sbyte b = *_Left;
            *_Left = *_Right;
            *_Right = b;
        }
    }

    internal static unsafe std.cm* PassThroughCm(std.cm* _This, std.NativeRangeHelper* _Al)
    {
        return _This;
    }

    internal static unsafe std.NodeAllocator* PassThroughNodeAllocator(std.NodeAllocator* _This, std.NativeRangeHelper* _Al)
    {
        return _This;
    }

    internal static unsafe void NoOpNodeAction(std._Tree_nod._Node* _Ptr)
    {
    }

    internal static unsafe void AllocatePointerCopy(std._Tree_nod._Node** _Ptr, std._Tree_nod._Node** _Val)
    {
        var void1 = (void*)_Ptr;
        var void2 = @new(4u, void1);
        if (void2 != null)
        {
            *(int*)void2 = *(int*)_Val;
        }
    }

    internal static unsafe std.ck* PassThroughCk(std.ck* _This, std.NativeRangeHelper* _A)
    {
        return _This;
    }

    /// <summary>
    /// The slot holds a GCHandle as a 4-byte value. Casting it back and reading Target gives the
    /// managed control, or null while no target has been set. The handle must still be allocated at
    /// this point.
    /// </summary>
    internal static unsafe MyUserControl GetHandleTarget(gcroot<MyUserControl>* _This)
    {
        MyUserControl result;
        nint value = new IntPtr(*(int*)_This);
        GCHandle gchandle = (GCHandle)value;
        result = (MyUserControl)gchandle.Target;
        return result;
    }

    /// <summary>
    /// Dereferences the iterator storage to obtain the raw element pointer. The tag passed along
    /// carries no data.
    /// </summary>
    internal static unsafe CItemForStorage** UnwrapIterator(CItemForStorage*** _It)
    {
        CItemForStorage** result = UnwrapCheckedIterator(_It, default(std._Unchanged_checked_iterator_base_type_tag));
        return result;
    }

    /// <summary>
    /// Tag helpers like this one and MakeScalarTag, MakeMoveTag and PickRandomAccessTag return
    /// either the given pointer or an empty default value, and do not read the iterator arguments.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* PickIteratorTag(std.random_access_iterator_tag* _This,
        CItemForStorage*** _It1, CItemForStorage*** _It2)
    {
        std.random_access_iterator_tag* result = _This;
        return result;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag MakeScalarTag(CItemForStorage*** _It1, CItemForStorage*** _It2)
    {
        var item = default(std._Scalar_ptr_iterator_tag);
        return item;
    }

    /// <summary>
    /// Counts elements as the byte distance shifted right by 2, since each element is a 4-byte
    /// pointer. It then copies them to _Dest with memmove_s and returns the position just past the
    /// copied block. Example: First 0x100 and Last 0x110 give 4 elements and 16 bytes, and the
    /// result is _Dest + 16. An empty range copies nothing and returns _Dest.
    /// </summary>
    internal static unsafe CItemForStorage** MoveRangeForward(CItemForStorage** _First, CItemForStorage** _Last,
        CItemForStorage** _Dest, std.random_access_iterator_tag _Cat1,
        std._Scalar_ptr_iterator_tag _Cat2, std._Range_checked_iterator_tag _Cat3)
    {
        var num = (int)((nint)_Last - (nint)_First >> 2);
        CItemForStorage** result;
        var ptr = (CItemForStorage**)((nint)_Dest + num * 4);
        if (num > 0)
        {
            memmove_s((void*)_Dest, (uint)(num * 4), (void*)_First, (uint)(num * 4));
        }

        result = ptr;
        return result;
    }

    internal static unsafe void FillRange(CItemForStorage** _First, uint _Count, CItemForStorage** _Val,
        std.NativeCopyHelper* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004,
        std._Range_checked_iterator_tag __unnamed005)
    {
        acg(_First, _Count, _Val);
    }

    internal static unsafe void NoOpRangeDeallocate(CItemForStorage** _First, CItemForStorage** _Last, std.NativeCopyHelper* _Al,
        std._Scalar_ptr_iterator_tag _TFunc)
    {
    }

    /// <summary>
    /// Writes the 4-byte value at _Val into each slot from _First up to, but not including, _Last.
    /// Equal pointers write nothing.
    /// </summary>
    internal static unsafe void FillRangeLoop(CItemForStorage** _First, CItemForStorage** _Last, CItemForStorage** _Val)
    {
        while ((nint)_First != (nint)_Last)
        {
            *(int*)_First = *(int*)_Val;
            _First = (CItemForStorage**)((nint)_First + 4);
        }
    }

    internal static unsafe std._Undefined_move_tag MakeMoveTag(CItemForStorage*** _I)
    {
        var item = default(std._Undefined_move_tag);
        return item;
    }

    internal static unsafe CItemForStorage** UnwrapCheckedIterator(CItemForStorage*** _It, std._Unchanged_checked_iterator_base_type_tag _Tag)
    {
        CItemForStorage** ptr = (CItemForStorage**)*(int*)_It;
        return ptr;
    }

    internal static unsafe CItemForStorage** MoveRangeUninit(CItemForStorage** _First, CItemForStorage** _Last,
        CItemForStorage** _Dest, std.NativeCopyHelper* _Al, std._Undefined_move_tag _Tfunc,
        std._Range_checked_iterator_tag _Must_be_range_checked)
    {
        var result = acl(_First, _Last, _Dest, _Al);
        return result;
    }

    /// <summary>
    /// Treats _Dest as the end of the target area. The block is placed in the num elements just
    /// before _Dest, and the start of that block is returned. memmove_s copies correctly even when
    /// source and target overlap.
    /// </summary>
    internal static unsafe CItemForStorage** MoveRangeBackward(CItemForStorage** _First, CItemForStorage** _Last,
        CItemForStorage** _Dest, std.random_access_iterator_tag _Cat1,
        std._Scalar_ptr_iterator_tag _Cat2, std._Range_checked_iterator_tag _Cat3)
    {
        var num = (int)((nint)_Last - (nint)_First >> 2);
        var ptr = (CItemForStorage**)((nint)_Dest - num * 4);
        if (num > 0)
        {
            memmove_s((void*)ptr, (uint)(num * 4), (void*)_First, (uint)(num * 4));
        }

        var result = ptr;
        return result;
    }

    internal static unsafe std.random_access_iterator_tag* PickRandomAccessTag(std.random_access_iterator_tag* result,
        CItemForStorage*** _It)
    {
        std.random_access_iterator_tag* result2 = result;
        return result2;
    }

    /// <summary>
    /// Count-driven version of FillRangeLoop. It writes _Count copies of the value, so a count of 0
    /// writes nothing.
    /// </summary>
    internal static unsafe void FillCount(CItemForStorage** _First, uint _Count, CItemForStorage** _Val,
        std._Range_checked_iterator_tag __unnamed003)
    {
        while (0u < _Count)
        {
            *(int*)_First = *(int*)_Val;
            _Count--;
            _First = (CItemForStorage**)((nint)_First + 4);
        }
    }

    /// <summary>
    /// Performs the same copy and returns the same end pointer as MoveRangeForward, but keeps the
    /// element count in an unsigned variable.
    /// </summary>
    internal static unsafe CItemForStorage** MoveRangeUnsigned(CItemForStorage** _First, CItemForStorage** _Last,
        CItemForStorage** _Dest, std.NativeCopyHelper* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004,
        std._Range_checked_iterator_tag __unnamed005)
    {
        var num = (uint)(int)((nint)_Last - (nint)_First >> 2);
        CItemForStorage** result;
        var ptr = (CItemForStorage**)((nint)_Dest + (int)(num * 4u));
        if (num > 0u)
        {
            memmove_s((void*)_Dest, num * 4u, (void*)_First, num * 4u);
        }

        result = ptr;
        return result;
    }

    internal static unsafe void DumpNoOp(CObject* _This, CDumpContext* dc)
    {
    }

    internal static unsafe void NoOpObject(CObject* _This)
    {
    }

    /// <summary>
    /// The rectangle is read as four ints: left, top, right and bottom at offsets 0, 4, 8 and 12.
    /// Width is right minus left, so left 10 and right 110 give 100.
    /// </summary>
    internal static unsafe int GetRectWidth(CRect* _This)
    {
        var result = *(int*)((nint)_This + 8) - *(int*)_This;
        return result;
    }

    /// <summary>
    /// Resize messages go on to Default unchanged. The type and size arguments are not read.
    /// </summary>
    internal static unsafe void HandleResize(CWnd* _This, uint nType, int cx, int cy)
    {
        Default(_This);
    }

    /// <summary>
    /// Height is bottom at offset 12 minus top at offset 4. For example, top 20 and bottom 70 give
    /// 50.
    /// </summary>
    internal static unsafe int GetRectHeight(CRect* _This)
    {
        var result = *(int*)((nint)_This + 12) - *(int*)((nint)_This + 4);
        return result;
    }

    /// <summary>
    /// Offset 32 holds the window handle, the same field that GetSafeHwnd and EnableWnd read. The
    /// client rectangle is written into lpRect.
    /// </summary>
    internal static unsafe void GetClientRectOf(CWnd* _This, tagRECT* lpRect)
    {
        GetClientRect(*(int*)((nint)_This + 32), lpRect);
    }

    internal static unsafe CRect* CloneRect(CRect* _This)
    {
        return _This;
    }

    internal static unsafe void delete(void* _Where, void* vararg0)
    {
    }

    /// <summary>
    /// Placement form: it returns the caller's storage unchanged. This is why AllocatePointerCopy
    /// writes directly into the slot it was given.
    /// </summary>
    internal static unsafe void* @new(uint __unnamed000, void* _Where)
    {
        var result = _Where;
        return result;
    }

    internal static unsafe void ForwardGetMinMaxInfo(CWnd* _This, tagMINMAXINFO* lpMMI)
    {
        Default(_This);
    }

    /// <summary>
    /// Always returns 0.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        var result = 0;
        return result;
    }

    internal static unsafe void* AllocateBytes(uint nSize)
    {
        var result = @new(nSize);
        return result;
    }

    internal static unsafe void ArchiveNoOp(CObject* _This, CArchive* ar)
    {
    }

    internal static unsafe void CleanupExceptionLink(AFX_EXCEPTION_LINK* _This)
    {
        AfxTryCleanup();
    }

    internal static unsafe CArchive* WriteArchiveValue(CArchive* _This, int i)
    {
        var result = auq(_This, i);
        return result;
    }

    /// <summary>
    /// Bit 0 of the int at offset 24 decides the mode: clear means storing and set means loading.
    /// IsArchiveLoading tests the same bit the other way round, so exactly one of the two returns
    /// 1.
    /// </summary>
    internal static unsafe int IsArchiveStoring(CArchive* _This)
    {
        int result;
        if ((*(int*)((nint)_This + 24) & 1) == 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    internal static unsafe CArchive* ReadArchiveValue(CArchive* _This, int* i)
    {
        var result = aur(_This, i);
        return result;
    }

    internal static unsafe int IsArchiveLoading(CArchive* _This)
    {
        int result;
        if ((*(int*)((nint)_This + 24) & 1) != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    internal static unsafe void NoOpObjectCleanup(CObject* _This)
    {
    }

    internal static unsafe CObject* PassThroughObject(CObject* _This)
    {
        return _This;
    }

    /// <summary>
    /// Hands p to the one-argument delete overload, not to the empty placement delete above.
    /// </summary>
    internal static unsafe void FreeMemory(void* p)
    {
        delete(p);
    }

    /// <summary>
    /// Stores p as the target of the GCHandle kept at offset 4 and writes the handle kind into the
    /// first 4 bytes. InitControlHandle must have allocated that handle first.
    /// </summary>
    internal static unsafe void SetHandleTarget(CControlCreationInfoEx* _This, object p, CControlCreationInfo.HandleKind hk)
    {
        var gchandle =
            (GCHandle)((IntPtr)(*(int*)((nint)_This + 4)));
        gchandle.Target = p;
        *(int*)_This = (int)hk;
    }

    /// <summary>
    /// Initializes the base structure through ary, then allocates a GCHandle with no target and
    /// keeps its 4-byte value at offset 4. SetHandleTarget and FreeControlHandle both use that
    /// value.
    /// </summary>
    internal static unsafe CControlCreationInfoEx* InitControlHandle(CControlCreationInfoEx* _This)
    {
        ary((CControlCreationInfo*)_This);
        var value = (nint)GCHandle.Alloc(null);
        *(int*)((nint)_This + 4) = (int)((IntPtr)value);

        return _This;
    }

    /// <summary>
    /// Frees the handle created by InitControlHandle and then zeroes the slot.
    /// </summary>
    internal static unsafe void FreeControlHandle(CControlCreationInfoEx* _This)
    {
        var gchandle =
            (GCHandle)((IntPtr)(*(int*)((nint)_This + 4)));
        gchandle.Free();
        *(int*)((nint)_This + 4) = 0;
    }

    internal static unsafe void ReleaseWndWrapper(Microsoft.VisualC.MFC.bl* _This)
    {
        arz((CWnd*)_This);
    }

    internal static unsafe CRuntimeClass* GetRuntimeClassPtr()
    {
        var result = arw();
        return result;
    }

    internal static unsafe void ResetPluginTarget(CPlugin* _This)
    {
        ars((CCmdTarget*)_This);
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeUserControlHandle(gcroot<MyUserControl>* _This)
    {
        nint value = new IntPtr(*(int*)_This);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Free();
        *(int*)_This = 0;
    }

    /// <summary>
    /// Each gcroot slot follows one lifecycle: Alloc creates a handle with a null target, Set
    /// assigns the managed object, Get reads it back, and Free releases the handle and zeroes the
    /// 4-byte slot.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe gcroot<MiddleMan>* AllocMiddleManHandle(gcroot<MiddleMan>* _This)
    {
        nint nintValue = (nint)GCHandle.Alloc(null);
        var handle = (IntPtr)nintValue;
        *(int*)_This = (int)handle.ToPointer();

        return _This;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeMiddleManHandle(gcroot<MiddleMan>* _This)
    {
        nint value = new IntPtr(*(int*)_This);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Free();
        *(int*)_This = 0;
    }

    /// <summary>
    /// Replaces the target of the existing handle without allocating a new one, and returns the
    /// slot so calls can chain.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe gcroot<MiddleMan>* SetMiddleManTarget(gcroot<MiddleMan>* _This, MiddleMan t)
    {
        nint value = new IntPtr(*(int*)_This);
        GCHandle gchandle = (GCHandle)value;
        gchandle.Target = t;
        gcroot<MiddleMan>* result = _This;
        return result;
    }

    internal static unsafe MiddleMan GetMiddleManTarget(gcroot<MiddleMan>* _This)
    {
        nint value = new IntPtr(*(int*)_This);
        GCHandle gchandle = (GCHandle)value;
        MiddleMan result = (MiddleMan)gchandle.Target;
        return result;
    }

    /// <summary>
    /// Reads the same handle and target as GetMiddleManTarget.
    /// </summary>
    internal static unsafe MiddleMan GetMiddleManTargetCopy(gcroot<MiddleMan>* _This)
    {
        nint value = new IntPtr(*(int*)_This);
        GCHandle gchandle = (GCHandle)value;
        MiddleMan result = (MiddleMan)gchandle.Target;
        return result;
    }

    /// <summary>
    /// The map comes from abe alone; _This is not read.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetMessageMap(Microsoft.VisualC.MFC.CWinFormsControl<MyUserControl>* _This)
    {
        AFX_MSGMAP* cMyUserControltheMessageMap = abe();
        return cMyUserControltheMessageMap;
    }

    [DebuggerStepThrough]
    internal static unsafe gcroot<MyUserControl>* AllocUserControlHandle(gcroot<MyUserControl>* _This)
    {
        nint nintValue = (nint)GCHandle.Alloc(null);
        var handle = (IntPtr)nintValue;
        *(int*)_This = (int)handle.ToPointer();

        return _This;
    }

    [DebuggerStepThrough]
    internal static unsafe gcroot<MyUserControl>* SetUserControlTarget(gcroot<MyUserControl>* _This, MyUserControl t)
    {
        nint nintValue = new IntPtr(*(int*)_This);
        var gchandle = (GCHandle)nintValue;
        gchandle.Target = t;

        gcroot<MyUserControl>* result = _This;
        return result;
    }

    /// <summary>
    /// Window handle of the hosted managed control, reached through the slot at offset 200. With
    /// Windows Forms, reading Control.Handle creates the window if it does not exist yet.
    /// </summary>
    internal static unsafe HWND__* GetControlHandle(Microsoft.VisualC.MFC.CWinFormsControl<MyUserControl>* _This)
    {
        var result = GetUserControl(_This).Handle.ToPointer();
        return (HWND__*)result;
    }

    /// <summary>
    /// EnableWnd passes 1 and DisableWnd passes 0 to EnableWindow, both using the handle at offset
    /// 32.
    /// </summary>
    internal static unsafe void EnableWnd(CWnd* _This)
    {
        EnableWindow(*(int*)((nint)_This + 32), 1);
    }

    internal static unsafe void DisableWnd(CWnd* _This)
    {
        EnableWindow(*(int*)((nint)_This + 32), 0);
    }

    internal static unsafe void DoDataExchange(CWnd* _This, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Writes cx at offset 0 and cy at offset 4, then returns the same structure.
    /// </summary>
    internal static unsafe CSize* InitSize(CSize* _This, int initCX, int initCY)
    {
        *(int*)_This = initCX;
        *(int*)((nint)_This + 4) = initCY;
        var result = _This;
        return result;
    }

    /// <summary>
    /// Fills temp with the rectangle's width and height and returns temp. For example, (5,5,25,15)
    /// gives 20 by 10.
    /// </summary>
    internal static unsafe CSize* SizeFromRect(CRect* _This, CSize* temp)
    {
        InitSize(temp, *(int*)((nint)_This + 8) - *(int*)_This, *(int*)((nint)_This + 12) - *(int*)((nint)_This + 4));
        var size = temp;
        return size;
    }

    /// <summary>
    /// The first two ints of the rectangle are left and top. Reinterpreting the pointer therefore
    /// yields the top-left point without copying.
    /// </summary>
    internal static unsafe CPoint* RectAsPoint(CRect* _This)
    {
        var result = (CPoint*)_This;
        return result;
    }

    internal static unsafe CSize* PassThroughSize(CSize* temp)
    {
        return temp;
    }

    internal static unsafe CPoint* PassThroughPoint(CPoint* temp)
    {
        return temp;
    }

    internal static unsafe CRect* CopyRectFrom(CRect* temp, tagRECT* srcRect)
    {
        CopyRect((tagRECT*)temp, srcRect);
        return temp;
    }

    /// <summary>
    /// Converts the rectangle into position and size for MoveWindow: x = left, y = top, width =
    /// right − left, height = bottom − top. For example, (10,20,110,70) moves the window to (10,20)
    /// with size 100 by 50.
    /// </summary>
    internal static unsafe void MoveWindowRect(CWnd* _This, tagRECT* lpRect, int bRepaint)
    {
        MoveWindow(_This, *(int*)lpRect, *(int*)((nint)lpRect + 4), *(int*)((nint)lpRect + 8) - *(int*)lpRect,
            *(int*)((nint)lpRect + 12) - *(int*)((nint)lpRect + 4), bRepaint);
    }

    internal static unsafe void GetWindowRectOf(CWnd* _This, tagRECT* lpRect)
    {
        GetWindowRect(*(int*)((nint)_This + 32), lpRect);
    }

    /// <summary>
    /// The template id is narrowed to 16 bits before it is passed to Create.
    /// </summary>
    internal static unsafe int CreateDialogFromId(CDialog* _This, uint nIDTemplate, CWnd* pParentWnd)
    {
        var result = Create(_This, (ushort)nIDTemplate, pParentWnd);
        return result;
    }

    /// <summary>
    /// A null window pointer yields a null handle instead of reading offset 32.
    /// </summary>
    internal static unsafe HWND__* GetSafeHwnd(CWnd* _This)
    {
        int itemValue;
        if (_This == null)
        {
            itemValue = 0;
        }
        else
        {
            itemValue = *(int*)((nint)_This + 32);
        }
        HWND__* result = (HWND__*)itemValue;
        return result;
    }

    internal static unsafe IUnknown* PassThroughUnknown(IUnknown* temp)
    {
        return temp;
    }

    internal static unsafe ATL.IAtlStringMgr* GetStringManager()
    {
        var result = AfxGetStringManager();
        return result;
    }

    internal static unsafe AFX_MSGMAP* GetMessageMapApp(CNET_MediaVisualizerApp* _This)
    {
        AFX_MSGMAP* cNET_MediaVisualizerApptheMessageMap = agu();
        return cNET_MediaVisualizerApptheMessageMap;
    }

    internal static unsafe void InitInstanceApp(CNET_MediaVisualizerApp* _This)
    {
        ati((CWinApp*)_This);
    }

    /// <summary>
    /// Runs the base InitInstance, then atg, then enables control containers. It returns 1 no
    /// matter what those calls did.
    /// </summary>
    internal static unsafe int InitAppInstance(CNET_MediaVisualizerApp* _This)
    {
        InitInstance((CWinApp*)_This);
        atg();
        AfxEnableControlContainer(null);

        int result = 1;
        return result;
    }

    /// <summary>
    /// One specific HRESULT becomes an MFC memory exception; it is the value the temp-buffer
    /// allocators pass when malloc returns null. Every other value is raised as an OLE exception
    /// that carries hr. Both branches throw through MFC.
    /// </summary>
    internal static void ThrowOnHResult(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        else
        {
            AfxThrowOleException(hr);
        }
    }

    /// <summary>
    /// Deletes the critical section and always returns 0.
    /// </summary>
    internal static unsafe int DestroyCriticalSection(CComCriticalSection* _This)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)_This);
        int result = 0;
        return result;
    }

    internal static unsafe CAtlReleaseManagedClassFactories* PassThroughFactories(CAtlReleaseManagedClassFactories* temp)
    {
        return temp;
    }

    /// <summary>
    /// Takes the SAFEARRAY pointer from the VARIANT's data field at offset 8 and rebuilds the
    /// object from it. The variant type field is not checked.
    /// </summary>
    internal static unsafe int ReadVariantObject(CBlob* _This, CObject** pObj, tagVARIANT* pVar)
    {
        tagSAFEARRAY* itemValue = (tagSAFEARRAY*)*(int*)((nint)pVar + 8);
        int result = SafeArrayToObject(_This, pObj, itemValue);

        return result;
    }

    /// <summary>
    /// Clears the VARIANT, sets its type field to 8209, and stores the array built by
    /// ObjectToSafeArray at offset 8. It returns 1 in every case.
    /// </summary>
    internal static unsafe int WriteVariantObject(CBlob* _This, CObject* pObj, tagVARIANT* pVar)
    {
        VariantInit(pVar);
        *(short*)pVar = 8209;
        *(int*)((nint)pVar + 8) = (int)ObjectToSafeArray(_This, pObj);

        int result = 1;
        return result;
    }

    internal static unsafe void* SerializeToBuffer(CObjectTransporter* _This, CObject* pobj, int* len)
    {
        void* result = (void*)ObjectToBuffer((CBlob*)_This, pobj, len);
        return result;
    }

    /// <summary>
    /// Any nonzero result from BufferToObject becomes true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DeserializeFromBuffer(CObjectTransporter* _This, CObject** pobj, void* pbuf, int len)
    {
        bool result;
        if (BufferToObject((CBlob*)_This, pobj, (byte*)pbuf, len) != 0)
        {
            bool flag = true;
            result = flag;
        }
        else
        {
            bool flag = false;
            result = flag;
        }

        bool flag2 = result;
        return flag2;
    }

    internal static unsafe CRuntimeClass* GetTransporterRuntimeClass()
    {
        CRuntimeClass* result = atn();
        return result;
    }

    /// <summary>
    /// Reads an object of the item-collection runtime class from the archive, stores its pointer
    /// through pOb, and returns the archive so reads can chain.
    /// </summary>
    internal static unsafe CArchive* SerializeItemCollection(CArchive* ar, CItemForStorageCollection** pOb)
    {
        var num = ReadObject(ar, GetItemCollectionThisClass());
        *(int*)pOb = (int)num;

        return ar;
    }

    /// <summary>
    /// Registers the runtime class with MFC while the init structure is being constructed.
    /// </summary>
    internal static unsafe AFX_CLASSINIT* InitClassInit(AFX_CLASSINIT* _This, CRuntimeClass* pNewClass)
    {
        AfxClassInit(pNewClass);
        return _This;
    }

    /// <summary>
    /// Clears one item record. That means seven narrow strings at offsets 4, 8, 12, 24, 28, 32 and
    /// 36, the 64-bit value at 16, the int at 40 and the wide string at 44. The first 4 bytes are
    /// left alone.
    /// </summary>
    internal static unsafe void ResetItemStorage(CItemForStorage* _This)
    {
        Empty((CSimpleStringT<sbyte>*)((nint)_This + 4));
        Empty((CSimpleStringT<sbyte>*)((nint)_This + 8));
        Empty((CSimpleStringT<sbyte>*)((nint)_This + 12));
        *(long*)((nint)_This + 16) = 0L;
        Empty((CSimpleStringT<sbyte>*)((nint)_This + 24));
        Empty((CSimpleStringT<sbyte>*)((nint)_This + 28));
        Empty((CSimpleStringT<sbyte>*)((nint)_This + 32));
        Empty((CSimpleStringT<sbyte>*)((nint)_This + 36));
        *(int*)((nint)_This + 40) = 0;
        Empty((CSimpleStringT<char>*)((nint)_This + 44));
    }

    /// <summary>
    /// Copies the same fields that ResetItemStorage clears, at the same offsets. Narrow strings go
    /// through amw and the wide string through arb. A null target returns false and copies nothing;
    /// offset 0 is not copied.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CopyItemStorage(CItemForStorage* _This, CItemForStorage* to)
    {
        bool result;
        if (to == null)
        {
            result = false;
        }
        else
        {
            amw((NativeAssignHelper*)((nint)to + 4), (NativeAssignHelper*)((nint)_This + 4));
            amw((NativeAssignHelper*)((nint)to + 8), (NativeAssignHelper*)((nint)_This + 8));
            amw((NativeAssignHelper*)((nint)to + 12), (NativeAssignHelper*)((nint)_This + 12));
            *(long*)((nint)to + 16) = *(long*)((nint)_This + 16);
            amw((NativeAssignHelper*)((nint)to + 24), (NativeAssignHelper*)((nint)_This + 24));
            amw((NativeAssignHelper*)((nint)to + 28), (NativeAssignHelper*)((nint)_This + 28));
            amw((NativeAssignHelper*)((nint)to + 32), (NativeAssignHelper*)((nint)_This + 32));
            amw((NativeAssignHelper*)((nint)to + 36), (NativeAssignHelper*)((nint)_This + 36));
            *(int*)((nint)to + 40) = *(int*)((nint)_This + 40);
            arb((CStringW*)((nint)to + 44), (CStringW*)((nint)_This + 44));
            result = true;
        }

        return result;
    }

    internal static unsafe int GetItemSourceParam(CItemForStorage* _This)
    {
        int result = *(int*)((nint)_This + 40);
        return result;
    }

    internal static unsafe void SetItemSourceParam(CItemForStorage* _This, int source_param)
    {
        *(int*)((nint)_This + 40) = source_param;
    }

    /// <summary>
    /// The 64-bit value at offset 16 is the field that ResetItemStorage zeroes and CopyItemStorage
    /// copies as a whole. The int at offset 40 is handled the same way by the source-parameter
    /// accessors.
    /// </summary>
    internal static unsafe long GetItemDateTime(CItemForStorage* _This)
    {
        long result = *(long*)((nint)_This + 16);
        return result;
    }

    internal static unsafe void SetItemDateTime(CItemForStorage* _This, long date_time)
    {
        *(long*)((nint)_This + 16) = date_time;
    }

    /// <summary>
    /// Buffers obtained from AllocGdipBuffer are released here through GdipFree.
    /// </summary>
    internal static unsafe void ReleaseGdipBuffer(void* in_pVoid)
    {
        GdipFree(in_pVoid);
    }

    internal static unsafe void* AllocGdipBuffer(uint in_size)
    {
        var result = GdipAlloc(in_size);
        return result;
    }

    internal static unsafe void ReleaseGdipBufferCopy(void* in_pVoid)
    {
        GdipFree(in_pVoid);
    }

    /// <summary>
    /// Saves the native image held at offset 4 through GDI+. The status is passed through
    /// SetStatus, and SetStatus's result is returned.
    /// </summary>
    internal static unsafe Status SaveImageToStream(Image* _This, IStream* stream, _GUID* clsidEncoder, EncoderParameters* encoderParams)
    {
        Status result;
        result = SetStatus(_This, GdipSaveImageToStream(*(int*)((nint)_This + 4), stream, clsidEncoder, encoderParams));
        return result;
    }

    /// <summary>
    /// Offset 4 holds the native image pointer that SaveImageToStream and CopyPictureStorage read.
    /// </summary>
    internal static unsafe void SetNativeImage(Gdiplus.Image* _This, Gdiplus.GpImage* nativeImage)
    {
        *(int*)((nint)_This + 4) = (int)nativeImage;
    }

    internal static unsafe void DisposeBitmapImage(Bitmap* _This)
    {
        aji((Image*)_This);
    }

    /// <summary>
    /// GDI+ reports the encoder count and the byte size first. A buffer of that size is then passed
    /// to GetImageEncoders.
    /// </summary>
    internal static unsafe Status GetEncoderCountSize(uint* numEncoders, uint* size)
    {
        Status result = GdipGetImageEncodersSize(numEncoders, size);
        return result;
    }

    internal static unsafe Status GetImageEncoders(uint numEncoders, uint size, ImageCodecInfo* encoders)
    {
        Status result = GdipGetImageEncoders(numEncoders, size, encoders);
        return result;
    }

    /// <summary>
    /// Copies the item fields first and returns false if that fails. It then copies the int at
    /// offset 56 and stores at offset 60 a full-size clone of the source bitmap with the same pixel
    /// format. The two records therefore hold separate image objects.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CopyPictureStorage(CPictureForStorage* _This, CPictureForStorage* to)
    {
        bool result;
        if (to == null)
        {
            result = false;
        }
        else if (!CopyItemStorage((CItemForStorage*)_This, (CItemForStorage*)to))
        {
            result = false;
        }
        else
        {
            *(int*)((nint)to + 56) = *(int*)((nint)_This + 56);
            *(int*)((nint)to + 60) = (int)Clone(*(int*)((nint)_This + 60), 0, 0, (int)GetWidth(*(int*)((nint)_This + 60)),
                (int)GetHeight(*(int*)((nint)_This + 60)), GetPixelFormat(*(int*)((nint)_This + 60)));
            result = true;
        }

        return result;
    }

    internal static unsafe CRuntimeClass* GetPictureRuntimeClass()
    {
        var result = atn();
        return result;
    }

    /// <summary>
    /// Reads an object of the picture runtime class from the archive and stores its pointer through
    /// pOb.
    /// </summary>
    internal static unsafe CArchive* SerializePicture(CArchive* ar, CPictureForStorage** pOb)
    {
        var num = ReadObject(ar, GetPictureThisClass());
        *(int*)pOb = (int)num;

        return ar;
    }

    /// <summary>
    /// Writes a length prefix with flag 0, then the characters as one byte each. A 5-character
    /// string writes the prefix followed by 5 bytes.
    /// </summary>
    internal static unsafe CArchive* SerializeAnsiString(CArchive* _This, NativeAssignHelper* str)
    {
        AfxWriteStringLength(_This, (uint)GetLength((CSimpleStringT<sbyte>*)str), 0);
        Write(_This, (void*)ams((CSimpleStringT<sbyte>*)str), (uint)GetLength((CSimpleStringT<sbyte>*)str));

        var result = _This;
        return result;
    }

    /// <summary>
    /// Writes a length prefix with flag 1, then the characters as length × 2 bytes. Five characters
    /// write 10 bytes.
    /// </summary>
    internal static unsafe CArchive* SerializeWideString(CArchive* _This, CStringW* str)
    {
        AfxWriteStringLength(_This, (uint)GetLength((CSimpleStringT<char>*)str), 1);
        Write(_This, (void*)ans((CSimpleStringT<char>*)str), (uint)(GetLength((CSimpleStringT<char>*)str) * 2));

        var result = _This;
        return result;
    }

    /// <summary>
    /// A temp buffer keeps its data pointer in the first 4 bytes, with an inline area starting at
    /// offset 4. The pointer is zeroed before the allocation step chooses inline or heap storage.
    /// </summary>
    internal static unsafe CTempBuffer<sbyte>* InitByteBuffer(CTempBuffer<sbyte>* _This, uint nElements)
    {
        *(int*)_This = 0;

        AllocByteBuffer(_This, nElements);
        return _This;
    }

    /// <summary>
    /// Heap storage is freed only when the pointer no longer refers to the inline area at offset 4.
    /// Inline storage needs no release.
    /// </summary>
    internal static unsafe void ReleaseByteBuffer(CTempBuffer<sbyte>* _This)
    {
        if (!(*(int*)_This == (nint)_This + 4))
        {
            FreeByteBuffer(_This);
        }
    }

    internal static unsafe sbyte* GetByteBufferData(CTempBuffer<sbyte>* _This)
    {
        sbyte* result = (sbyte*)*(int*)_This;
        return result;
    }

    internal static unsafe CTempBuffer<char>* InitCharBuffer(CTempBuffer<char>* _This, uint nElements)
    {
        *(int*)_This = 0;

        AllocCharBuffer(_This, nElements);
        return _This;
    }

    internal static unsafe void ReleaseCharBuffer(CTempBuffer<char>* _This)
    {
        if (!(*(int*)_This == (nint)_This + 4))
        {
            FreeCharBuffer(_This);
        }
    }

    internal static unsafe char* GetCharBufferData(CTempBuffer<char>* _This)
    {
        char* result = (char*)*(int*)_This;
        return result;
    }

    internal static unsafe sbyte* AllocByteBuffer(CTempBuffer<sbyte>* _This, uint nElements)
    {
        // AtlMultiplyThrow converts elements to bytes; for a byte buffer the factor is 1, so the
        // counts are equal.
        var result = EnsureByteCapacity(_This, AtlMultiplyThrow(nElements, 1u));
        return result;
    }

    internal static unsafe void FreeByteBuffer(CTempBuffer<sbyte>* _This)
    {
        FreeMemoryBlock((void*)*(int*)_This);
    }

    internal static unsafe char* AllocCharBuffer(CTempBuffer<char>* _This, uint nElements)
    {
        // Char elements are 2 bytes each. For example, 100 chars need 200 bytes, which is above
        // 128, so the buffer goes to the heap.
        var result = EnsureCharCapacity(_This, AtlMultiplyThrow(nElements, 2u));
        return result;
    }

    internal static unsafe void FreeCharBuffer(CTempBuffer<char>* _This)
    {
        FreeMemoryBlock((void*)*(int*)_This);
    }

    /// <summary>
    /// Requests above 128 bytes go to the heap, and 128 or fewer use the inline area. For example,
    /// 100 bytes stays inline while 129 bytes allocates.
    /// </summary>
    internal static unsafe sbyte* EnsureByteCapacity(CTempBuffer<sbyte>* _This, uint nBytes)
    {
        if (nBytes > 128u)
        {
            AllocByteBufferHeap(_This, nBytes);
        }
        else
        {
            *(int*)_This = (int)((nint)_This + 4);
        }

        sbyte* memory = (sbyte*)*(int*)_This;
        return memory;
    }

    internal static unsafe char* EnsureCharCapacity(CTempBuffer<char>* _This, uint nBytes)
    {
        if (nBytes > 128u)
        {
            AllocCharBufferHeap(_This, nBytes);
        }
        else
        {
            *(int*)_This = (int)((nint)_This + 4);
        }

        char* result = (char*)*(int*)_This;
        return result;
    }

    /// <summary>
    /// A null result from malloc raises a memory exception through ThrowOnHResult. The buffer
    /// pointer is stored only when the allocation succeeds.
    /// </summary>
    internal static unsafe void AllocByteBufferHeap(CTempBuffer<sbyte>* _This, uint nBytes)
    {
        var ptr = (sbyte*)MallocBytes(nBytes);
        if (ptr == null)
        {
            ThrowOnHResult(-2147024882);
        }

        *(int*)_This = (int)ptr;
    }

    internal static unsafe void AllocCharBufferHeap(CTempBuffer<char>* _This, uint nBytes)
    {
        var ptr = (char*)MallocBytes(nBytes);
        if (ptr == null)
        {
            ThrowOnHResult(-2147024882);
        }

        *(int*)_This = (int)ptr;
    }

    internal static unsafe void* MallocBytes(uint nBytes)
    {
        var result = malloc(nBytes);
        return result;
    }

    internal static unsafe void FreeMemoryBlock(void* p)
    {
        free(p);
    }

    /// <summary>
    /// Multiplies in 64 bits so that overflow can be seen. For example, 65536 × 65536 = 4294967296
    /// exceeds the 32-bit maximum, returns the nonzero code and leaves *piResult unchanged.
    /// Otherwise the product is stored and 0 is returned.
    /// </summary>
    internal static unsafe int MulUnsignedChecked(uint* piResult, uint iLeft, uint iRight)
    {
        int result;
        var num = (ulong)iLeft * (ulong)iRight;
        if (num > 4294967295uL)
        {
            result = -2147024809;
        }
        else
        {
            *piResult = (uint)num;
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Reinterprets the unsigned value as an int with the same bits and writes it through auq, as
    /// WriteArchiveValue does. Values above int.MaxValue become negative ints.
    /// </summary>
    internal static unsafe CArchive* WriteArchiveUnsigned(CArchive* _This, uint u)
    {
        var result = auq(_This, (int)u);
        return result;
    }
}
