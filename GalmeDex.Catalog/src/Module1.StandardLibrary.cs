/*
 * Supplies low-level helpers that work on native structures through raw pointers, most of them
 * reading or writing the first eight bytes of a structure as a pointer or count. Reference holders
 * for database objects, polyhedra, handles, shared counts and error-info containers pair an add
 * call on construction or reset with a release call on destruction, and skip both when the stored
 * pointer is zero. Narrow and wide string helpers choose between text held inside the string
 * object and text reached through a stored pointer, and size buffers at one or two bytes per
 * character through AllocateAligned and the Deallocate methods. Vector-style helpers compute a
 * growth of one and a half times the capacity and free elements by fixed element sizes, and
 * character helpers use -1 or 65535 as the end marker. Many methods return their argument
 * unchanged or cast a pair's address to its allocator part, so call chains often reduce to direct
 * memory writes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using NativeLayouts;

internal partial class Module1 {
    /// <summary>
    /// Imported from the native library hostref with cdecl; ConstructDbObjectRef and
    /// ResetPolyhedronRef call it for a non-zero pointer they store, and the destroy methods for
    /// DbObjectRef, PolyhedronRef and CyHandle balance it with ReleaseReference.
    /// </summary>
    [DllImport("hostref", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AddReference", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AddReference(CNOI_BaseRefCount* refCounted);

    /// <summary>
    /// Every caller in this class checks the stored value first, so from here only a non-zero
    /// pointer is passed to the native code.
    /// </summary>
    [DllImport("hostref", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReleaseReference", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseReference(CNOI_BaseRefCount* refCounted);

    /// <summary>
    /// Binds to pow in the C math library with cdecl; IntPower is its only caller in this class and
    /// widens both integers to double before the call.
    /// </summary>
    [DllImport("libm.so.6", CallingConvention = CallingConvention.Cdecl, EntryPoint = "pow", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double PowerOf(double x, double y);

    /// <summary>
    /// The exception part starts at badException's own address, so the cast hands DestroyException
    /// the same memory; DestroyBadAlloc, DestroyRuntimeError and DestroyBadCast work the same way.
    /// </summary>
    internal static unsafe void DestroyBadException(bad_exception* badException)
    {
        DestroyException((exception*)badException);
    }

    internal static unsafe void DestroyBadAlloc(bad_alloc* badAlloc)
    {
        DestroyException((exception*)badAlloc);
    }

    /// <summary>
    /// Destroys through the bad_alloc path, which ends at DestroyException like the other exception
    /// types here.
    /// </summary>
    internal static unsafe void DestroyBadArrayNewLength(bad_array_new_length* badLength)
    {
        DestroyBadAlloc((bad_alloc*)badLength);
    }

    /// <summary>
    /// Passes the byte count to AllocateObject unchanged; AllocateAligned returns null for zero
    /// before calling here, so on that path this method never sees a zero request.
    /// </summary>
    internal static unsafe void* AllocateBytes(ulong _Bytes)
    {
        return AllocateObject(_Bytes);
    }

    internal static unsafe void ContainerOrphanAll(_Container_base0* container_base0)
    {
    }

    internal static unsafe void ContainerSwapProxy(_Container_base0* container_base0, _Container_base0* container_base2)
    {
    }

    internal static unsafe void ContainerAllocProxy(_Container_base0* container_base0, _Fake_allocator* fake_allocator)
    {
    }

    internal static unsafe void IteratorAdopt(_Iterator_base0* iterator_base0, void* newAddr)
    {
    }

    /// <summary>
    /// Returns its first argument unchanged and reads neither of the other two arguments.
    /// </summary>
    internal static unsafe _Fake_proxy_ptr_impl* ConstructFakeProxy(_Fake_proxy_ptr_impl* fake_proxy_ptr_impl, _Fake_allocator* fake_allocator, _Container_base0* container_base0)
    {
        return fake_proxy_ptr_impl;
    }

    internal static unsafe void ReleaseFakeProxy(_Fake_proxy_ptr_impl* fake_proxy_ptr_impl)
    {
    }

    internal static unsafe void DestroyRuntimeError(runtime_error* runtimeError)
    {
        DestroyException((exception*)runtimeError);
    }

    internal static unsafe void DestroyBadCast(bad_cast* badCast)
    {
        DestroyException((exception*)badCast);
    }

    /// <summary>
    /// Compares the pointed-to values, not the addresses, and returns one of the two pointers; a
    /// tie gives _Left. Example: values 7 and 7 give _Left, values 9 and 4 give _Right.
    /// </summary>
    internal static unsafe ulong* MinByValue(ulong* _Left, ulong* _Right)
    {
        ulong* ptr;
        if (*_Right < *_Left)
        {
            ptr = _Right;
        }
        else
        {
            ptr = _Left;
        }
        return ptr;
    }

    /// <summary>
    /// Reads the first four bytes of errorCode as an int and compares them with the enum value
    /// converted to int; the int flag becomes the bool, marshalled as one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GeoErrorCodeDiffers(Allplan.Geometry.GeoErrorCode* errorCode, Allplan.Geometry.eGeometryErrorCode value)
    {
        int differs;
        if (*(int*)errorCode != (int)value)
        {
            differs = 1;
        }
        else
        {
            differs = 0;
        }
        return differs != 0;
    }

    /// <summary>
    /// Stores the pointer value itself into the first eight bytes of ci; the characters are not
    /// copied, so the text has to stay valid for as long as ci refers to it.
    /// </summary>
    internal static unsafe boost.ExceptionInfoCi* InitExceptionInfoCi(boost.ExceptionInfoCi* ci, sbyte* value)
    {
        *(long*)ci = (long)value;
        return ci;
    }

    /// <summary>
    /// Same eight-byte pointer store as InitExceptionInfoCi, applied to cj.
    /// </summary>
    internal static unsafe boost.ExceptionInfoCj* InitExceptionInfoCj(boost.ExceptionInfoCj* cj, sbyte* value)
    {
        *(long*)cj = (long)value;
        return cj;
    }

    /// <summary>
    /// Writes only the first four bytes of ck; any bytes after them keep their previous contents.
    /// </summary>
    internal static unsafe boost.ExceptionInfoCk* InitExceptionInfoCk(boost.ExceptionInfoCk* ck, int value)
    {
        *(int*)ck = value;
        return ck;
    }

    internal static unsafe boost.optional_ns.in_place_init_t* ConstructInPlaceInit(boost.optional_ns.in_place_init_t* in_place_init_t_, boost.optional_ns.in_place_init_t.init_tag init_tag)
    {
        return in_place_init_t_;
    }

    internal static unsafe boost.optional_ns.in_place_init_if_t* ConstructInPlaceInitIf(boost.optional_ns.in_place_init_if_t* in_place_init_if_t_, boost.optional_ns.in_place_init_if_t.init_tag init_tag)
    {
        return in_place_init_if_t_;
    }

    /// <summary>
    /// Zeroing the counter pointer gives an empty count that needs no release; the copying overload
    /// copies such a zero without calling AddSharedReference.
    /// </summary>
    internal static unsafe boost.detail.shared_count* ConstructSharedCount(boost.detail.shared_count* shared_count)
    {
        *(long*)shared_count = 0;
        return shared_count;
    }

    /// <summary>
    /// Only a non-null counter reaches ReleaseSharedReference; a default-constructed count is zero
    /// and is skipped.
    /// </summary>
    internal static unsafe void DestroySharedCount(boost.detail.shared_count* shared_count)
    {
        long ptr = *(long*)shared_count;
        if (ptr != 0)
        {
            ReleaseSharedReference((boost.detail.sp_counted_base*)ptr);
        }
    }

    /// <summary>
    /// Copies the counter pointer and then calls AddSharedReference on it, so each copy owns one
    /// share; a null source gives a null copy and no call.
    /// </summary>
    internal static unsafe boost.detail.shared_count* ConstructSharedCount(boost.detail.shared_count* target, boost.detail.shared_count* source)
    {
        long ptr;
        ptr = *(long*)source;
        *(long*)target = ptr;
        if (ptr != 0)
        {
            AddSharedReference((boost.detail.sp_counted_base*)ptr);
        }
        return target;
    }

    /// <summary>
    /// Exchanges the two counter pointers without calling AddSharedReference or
    /// ReleaseSharedReference, so the shares move and no count changes.
    /// </summary>
    internal static unsafe void SwapSharedCount(boost.detail.shared_count* shared_count1, boost.detail.shared_count* shared_count)
    {
        boost.detail.sp_counted_base* sourceDetail = (boost.detail.sp_counted_base*)(*(long*)shared_count);
        *(long*)shared_count = *(long*)shared_count1;
        *(long*)shared_count1 = (long)sourceDetail;
    }

    internal static void EnableSharedFromThisNoop(boost.detail.sp_any_pointer sp_any_pointer, boost.detail.sp_any_pointer sp_any_pointer2, boost.detail.sp_any_pointer sp_any_pointer3)
    {
    }

    /// <summary>
    /// The target is treated as an ExceptionCn at the same address, so CopyExceptionCn fills it
    /// from _ptr; the overload taking an exception_ptr source applies the same cast to both sides.
    /// </summary>
    internal static unsafe boost.exception_ptr* ConstructExceptionPtr(boost.exception_ptr* exception_ptr, boost.ExceptionCn* _ptr)
    {
        CopyExceptionCn((boost.ExceptionCn*)exception_ptr, _ptr);
        return exception_ptr;
    }

    /// <summary>
    /// Destroys through the same ExceptionCn view that both constructors fill.
    /// </summary>
    internal static unsafe void DestroyExceptionPtr(boost.exception_ptr* exception_ptr)
    {
        DestroyExceptionCn((boost.ExceptionCn*)exception_ptr);
    }

    internal static unsafe boost.exception_ptr* ConstructExceptionPtr(boost.exception_ptr* exception_ptr, boost.exception_ptr* objPtr)
    {
        CopyExceptionCn((boost.ExceptionCn*)exception_ptr, (boost.ExceptionCn*)objPtr);
        return exception_ptr;
    }

    /// <summary>
    /// Hands the element to EmplaceBackNativeBlock24I unchanged; the Block24H, Block24G and
    /// Block24F push methods follow the same pattern, with Block24F first passing value through
    /// ForwardCyHandle, which returns it as given.
    /// </summary>
    internal static unsafe void PushBackNativeBlock24I(NativeBlock24I* cr, NativeBlock24G* value)
    {
        EmplaceBackNativeBlock24I(cr, value);
    }

    internal static unsafe void DestroyNativeBlock24I(NativeBlock24I* cr)
    {
        FreeNativeBlock24I(cr);
    }

    internal static unsafe void PushBackNativeBlock24H(NativeBlock24H* ct, NativeWord4* value)
    {
        EmplaceBackNativeBlock24H(ct, value);
    }

    internal static unsafe void DestroyNativeBlock24H(NativeBlock24H* ct)
    {
        FreeNativeBlock24H(ct);
    }

    /// <summary>
    /// Zeroing cq first matters because ResetPolyhedronRef releases any non-zero pointer already in
    /// the slot; without it, whatever bytes cq held would go to ReleaseReference. The source
    /// pointer then gets one AddReference, so both holders own a share.
    /// </summary>
    internal static unsafe PolyhedronRef* CopyPolyhedronRef(PolyhedronRef* cq, PolyhedronRef* other)
    {
        *(long*)cq = 0;
        ResetPolyhedronRef(cq, (CNOI_GeoPolyhedron3D*)(*(long*)other));
        return cq;
    }

    /// <summary>
    /// Releases once for a non-zero pointer, balancing the AddReference that ResetPolyhedronRef
    /// made when the pointer was stored.
    /// </summary>
    internal static unsafe void DestroyPolyhedronRef(PolyhedronRef* cq)
    {
        long ptr = *(long*)cq;
        if (ptr != 0)
        {
            ReleaseReference((CNOI_BaseRefCount*)ptr);
        }
    }

    internal static unsafe void PushBackNativeBlock24G(NativeBlock24G* cs, int* value)
    {
        EmplaceBackNativeBlock24G(cs, value);
    }

    internal static unsafe void DestroyNativeBlock24G(NativeBlock24G* cs)
    {
        FreeNativeBlock24G(cs);
    }

    internal static unsafe void PushBackNativeBlock24F(NativeBlock24F* cx, CyHandle* value)
    {
        EmplaceBackNativeBlock24F(cx, ForwardCyHandle(value));
    }

    internal static unsafe void DestroyNativeBlock24F(NativeBlock24F* cx)
    {
        FreeNativeBlock24F(cx);
    }

    /// <summary>
    /// Releases the handle's pointer once when it is non-zero; DestroyCyHandleElement reaches this
    /// same path for a single element.
    /// </summary>
    internal static unsafe void DestroyCyHandle(CyHandle* cy)
    {
        long ptr = *(long*)cy;
        if (ptr != 0)
        {
            ReleaseReference((CNOI_BaseRefCount*)ptr);
        }
    }

    /// <summary>
    /// Returns the stored container pointer without calling AddErrorInfoReference, so the caller
    /// gets no share of its own.
    /// </summary>
    internal static unsafe boost.exception_detail.error_info_container* GetErrorInfoContainer(boost.exception_detail.ErrorInfoRef* cm)
    {
        return (boost.exception_detail.error_info_container*)(*(long*)cm);
    }

    /// <summary>
    /// ReleaseErrorInfo runs while the old pointer is still in place and AddErrorInfoReference runs
    /// after the new one is stored; moving the store or swapping these calls would apply each call
    /// to the wrong container.
    /// </summary>
    internal static unsafe void ResetErrorInfoRef(boost.exception_detail.ErrorInfoRef* p, boost.exception_detail.error_info_container* _Pnode)
    {
        ReleaseErrorInfo(p);
        *(long*)p = (long)_Pnode;
        AddErrorInfoReference(p);
    }

    /// <summary>
    /// The source pointer is read from cm1 before ResetErrorInfoRef releases cm's old container, so
    /// the value passed on is the one cm1 held at the start of the call.
    /// </summary>
    internal static unsafe boost.exception_detail.ErrorInfoRef* AssignErrorInfoRef(boost.exception_detail.ErrorInfoRef* cm, boost.exception_detail.ErrorInfoRef* cm1)
    {
        ResetErrorInfoRef(cm, (boost.exception_detail.error_info_container*)(*(long*)cm1));
        return cm;
    }

    /// <summary>
    /// Copies the container pointer and then calls AddErrorInfoReference on the copy;
    /// ReleaseErrorInfo does not run because p held nothing before.
    /// </summary>
    internal static unsafe boost.exception_detail.ErrorInfoRef* ConstructErrorInfoRef(boost.exception_detail.ErrorInfoRef* p, boost.exception_detail.ErrorInfoRef* other)
    {
        *(long*)p = *(long*)other;
        AddErrorInfoReference(p);
        return p;
    }

    /// <summary>
    /// Calls ReleaseErrorInfo with the holder itself, the same call ResetErrorInfoRef makes before
    /// storing a new container.
    /// </summary>
    internal static unsafe void DestroyErrorInfoRef(boost.exception_detail.ErrorInfoRef* p)
    {
        ReleaseErrorInfo(p);
    }

    /// <summary>
    /// A zero pointer marks an empty holder; the copying overload copies such a zero as well, and
    /// the reference calls receive the holder itself rather than the container.
    /// </summary>
    internal static unsafe boost.exception_detail.ErrorInfoRef* ConstructErrorInfoRef(boost.exception_detail.ErrorInfoRef* cm)
    {
        *(long*)cm = 0;
        return cm;
    }

    internal static unsafe void DestroyDbObjectRef(DbObjectRef* co)
    {
        long ptr = *(long*)co;
        if (ptr != 0)
        {
            ReleaseReference((CNOI_BaseRefCount*)ptr);
        }
    }

    /// <summary>
    /// The value is read back from co before the check, so AddReference gets exactly what was
    /// written; a null managedDataObj leaves co zero with no call, and DestroyDbObjectRef then also
    /// skips ReleaseReference.
    /// </summary>
    internal static unsafe DbObjectRef* ConstructDbObjectRef(DbObjectRef* co, CNOI_DBObject* managedDataObj)
    {
        *(long*)co = (long)managedDataObj;
        long ptr = *(long*)co;
        if (ptr != 0)
        {
            AddReference((CNOI_BaseRefCount*)ptr);
        }
        return co;
    }

    /// <summary>
    /// When IsCStringBaseLarge(dj) is true the first eight bytes of dj hold a pointer to the text;
    /// otherwise the characters are stored inside dj, starting at its address.
    /// </summary>
    internal static unsafe sbyte* CStringBasePtr(CStringBase* dj)
    {
        sbyte* sbytePtr1 = (sbyte*)dj;
        if (IsCStringBaseLarge(dj))
        {
            sbytePtr1 = UnfancyNarrow((sbyte*)(*(long*)dj));
        }
        return sbytePtr1;
    }

    internal static unsafe char* StringCgData(StringCg* cg)
    {
        return WStringBaseConstPtr((WStringBase*)cg);
    }

    internal static unsafe bn* ConstructWideIterator(bn* bn, char* _Parg, _Container_base0* charLocation)
    {
        ConstructWideIteratorBase((bt*)bn, _Parg, charLocation);
        return bn;
    }

    /// <summary>
    /// Builds a begin iterator from the string's text pointer and the string's own address;
    /// ConstructWideIteratorBase writes the text pointer into the iterator's first eight bytes,
    /// where WideIteratorPtr later reads it back.
    /// </summary>
    internal static unsafe bn* StringCgBegin(StringCg* cg, bn* bn)
    {
        bn* bnPtr;
        WStringBase* _Bx = AddressOfWStringBase((WStringBase*)cg);
        char* cPtr = UnfancyWideConst(WStringBaseConstPtr((WStringBase*)cg));
        ConstructWideIterator(bn, cPtr, (_Container_base0*)_Bx);
        bnPtr = bn;
        return bnPtr;
    }

    /// <summary>
    /// The string part sits at dm's own address, so the cast passes the same memory to
    /// DestroyWStringBase, which forwards it to DestroyWideBuffer; DestroyNarrowStringPair follows
    /// the same chain for narrow strings.
    /// </summary>
    internal static unsafe void DestroyWideStringPair(dm* dm)
    {
        DestroyWStringBase((WStringBase*)dm);
    }

    internal static unsafe void DestroyWStringBase(WStringBase* dn)
    {
        DestroyWideBuffer((WStringBase._Bxty*)dn);
    }

    internal static unsafe sbyte* StringCfData(StringCf* cf)
    {
        return CStringBaseConstPtr((CStringBase*)cf);
    }

    /// <summary>
    /// The length comes from NarrowLength(_Ptr), and ConvertLength returns it unchanged.
    /// </summary>
    internal static unsafe StringCf* AssignStringCf(StringCf* cf, sbyte* _Ptr)
    {
        return AssignStringCfCount(cf, _Ptr, ConvertLength(NarrowLength(_Ptr)));
    }

    internal static unsafe void DestroyNarrowStringPair(dp* dp)
    {
        DestroyCStringBase((CStringBase*)dp);
    }

    internal static unsafe void DestroyCStringBase(CStringBase* dj)
    {
        DestroyNarrowBuffer((CStringBase._Bxty*)dj);
    }

    internal static unsafe CStringAlloc* ConstructCStringAlloc(CStringAlloc* dq)
    {
        return dq;
    }

    internal static unsafe char* AddressOfWide(char* _Val)
    {
        return ReturnWidePtr(_Val);
    }

    internal static unsafe sbyte* AddressOfNarrow(sbyte* _Val)
    {
        return ReturnNarrowPtr(_Val);
    }

    /// <summary>
    /// AddReference on the new pointer runs before ReleaseReference on the old one, so resetting a
    /// holder to the object it already holds raises that object's count before lowering it, and the
    /// count never drops below its starting value during the call.
    /// </summary>
    internal static unsafe void ResetPolyhedronRef(PolyhedronRef* cq, CNOI_GeoPolyhedron3D* cNOI_GeoPolyhedron3D)
    {
        if (cNOI_GeoPolyhedron3D != null)
        {
            AddReference((CNOI_BaseRefCount*)cNOI_GeoPolyhedron3D);
        }
        // Only a non-zero old pointer is released; a holder zeroed by CopyPolyhedronRef skips this
        // step.
        if (*(long*)cq != 0)
        {
            ReleaseReference((CNOI_BaseRefCount*)(*(long*)cq));
        }
        *(long*)cq = (long)cNOI_GeoPolyhedron3D;
    }

    /// <summary>
    /// Empty means the first eight bytes are zero, the state CopyPolyhedronRef sets before its
    /// reset and the state a reset with null leaves behind.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPolyhedronRefEmpty(PolyhedronRef* cq)
    {
        int isEmpty;
        if (*(long*)cq == 0)
        {
            isEmpty = 1;
        }
        else
        {
            isEmpty = 0;
        }
        return isEmpty != 0;
    }

    /// <summary>
    /// IteratorAdopt has an empty body in this class, so the lasting effect is the text pointer
    /// written into bt's first eight bytes.
    /// </summary>
    internal static unsafe bt* ConstructWideIteratorBase(bt* bt, char* _Parg, _Container_base0* _Pstring)
    {
        *(long*)bt = (long)_Parg;
        IteratorAdopt((_Iterator_base0*)bt, _Pstring);
        return bt;
    }

    internal static unsafe WStringAlloc* StringCgAllocator(StringCg* cg)
    {
        return WidePairAllocator((dm*)cg);
    }

    internal static unsafe void DestroyWideBuffer(WStringBase._Bxty* _Bxty)
    {
    }

    /// <summary>
    /// Same rule as CStringBasePtr: when IsWStringBaseLarge(dn) is true the first eight bytes point
    /// to the text, otherwise the text starts at dn.
    /// </summary>
    internal static unsafe char* WStringBasePtr(WStringBase* dn)
    {
        char* _Ptr;
        char* cPtr = (char*)dn;
        if (IsWStringBaseLarge(dn))
        {
            cPtr = UnfancyWide((char*)(*(long*)dn));
        }
        _Ptr = cPtr;
        return _Ptr;
    }

    /// <summary>
    /// Gives the same result as WStringBasePtr for the same dn; StringCgData and StringCgBegin
    /// reach the text through this method.
    /// </summary>
    internal static unsafe char* WStringBaseConstPtr(WStringBase* dn)
    {
        char* _Ptr;
        char* cPtr = (char*)dn;
        if (IsWStringBaseLarge(dn))
        {
            cPtr = UnfancyWide((char*)(*(long*)dn));
        }
        _Ptr = cPtr;
        return _Ptr;
    }

    /// <summary>
    /// Converts a character count to bytes at two bytes each: 8 characters free 16 bytes.
    /// DeallocateWideCapacity adds one to the capacity first, so capacity 7 also frees 16 bytes.
    /// </summary>
    internal static unsafe void DeallocateWide(WStringAlloc* ds, char* _Ptr, ulong _Count)
    {
        DeallocateBytes(_Ptr, _Count * 2);
    }

    /// <summary>
    /// Returns the pointer to the larger value; as in MinByValue a tie gives _Left, so for equal
    /// values both methods return the same pointer.
    /// </summary>
    internal static unsafe ulong* MaxByValue(ulong* _Left, ulong* _Right)
    {
        ulong* ptr;
        if (*_Left < *_Right)
        {
            ptr = _Right;
        }
        else
        {
            ptr = _Left;
        }
        return ptr;
    }

    internal static unsafe CStringAlloc* StringCfAllocator(StringCf* cf)
    {
        return NarrowPairAllocator((dp*)cf);
    }

    internal static unsafe CStringAlloc* StringCfAllocatorConst(StringCf* cf)
    {
        return NarrowPairAllocatorConst((dp*)cf);
    }

    internal static unsafe void DestroyNarrowBuffer(CStringBase._Bxty* _Bxty)
    {
    }

    /// <summary>
    /// Gives the same result as CStringBasePtr for the same dj; StringCfData reaches it by casting
    /// the StringCf address.
    /// </summary>
    internal static unsafe sbyte* CStringBaseConstPtr(CStringBase* dj)
    {
        sbyte* sbytePtr;
        sbyte* sbytePtr1 = (sbyte*)dj;
        if (IsCStringBaseLarge(dj))
        {
            sbytePtr1 = UnfancyNarrow((sbyte*)(*(long*)dj));
        }
        sbytePtr = sbytePtr1;
        return sbytePtr;
    }

    /// <summary>
    /// Narrow characters take one byte each, so _Count is already the byte count;
    /// DeallocateNarrowCapacity passes capacity + 1, so capacity 15 frees 16 bytes.
    /// </summary>
    internal static unsafe void DeallocateNarrow(CStringAlloc* dq, sbyte* _Ptr, ulong _Count)
    {
        DeallocateBytes(_Ptr, _Count);
    }

    internal static int CharEof()
    {
        return -1;
    }

    /// <summary>
    /// Returns meta unchanged unless it equals CharEof(); for -1 the result is 0, since CharEof()
    /// returns -1 and the inner test against 0 does not hold.
    /// </summary>
    internal static int CharNotEof(int meta)
    {
        int num;
        int num1;
        if (meta != CharEof())
        {
            num = meta;
        }
        else
        {
            num = 0;
            if (CharEof() == 0)
            {
                num = 1;
            }
        }
        num1 = num;
        return num1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IntEquals(int _Left, int _Right)
    {
        return _Left == _Right;
    }

    /// <summary>
    /// Going through byte keeps every character in 0 to 255, so a character with all bits set gives
    /// 255 and stays distinct from CharEof's -1; IntToChar casts back, turning 255 into -1 as
    /// sbyte.
    /// </summary>
    internal static int CharToInt(sbyte ch)
    {
        return (byte)ch;
    }

    internal static sbyte IntToChar(int meta)
    {
        return (sbyte)meta;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CharEquals(sbyte _Left, sbyte _Right)
    {
        return _Left == _Right;
    }

    internal static ushort WideEof()
    {
        return ushort.MaxValue;
    }

    /// <summary>
    /// Same rule as CharNotEof with 65535 as the end marker: 65535 gives 0, and any other value
    /// comes back unchanged.
    /// </summary>
    internal static ushort WideNotEof(ushort meta)
    {
        ushort num;
        ushort num1;
        if (meta != WideEof())
        {
            num1 = meta;
        }
        else
        {
            num = 0;
            if (WideEof() == 0)
            {
                num = 1;
            }
            num1 = num;
        }
        return num1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool WideIntEquals(ushort _Left, ushort _Right)
    {
        return _Left == _Right;
    }

    /// <summary>
    /// Widens the UTF-16 code unit to ushort without change; the char and ushort sides share the
    /// same 0 to 65535 range.
    /// </summary>
    internal static ushort WideCharToInt([MarshalAs(UnmanagedType.U2)] char ch)
    {
        return ch;
    }

    [return: MarshalAs(UnmanagedType.U2)]
    internal static char WideIntToChar(ushort meta)
    {
        return (char)meta;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool WideCharEquals([MarshalAs(UnmanagedType.U2)] char _Left, [MarshalAs(UnmanagedType.U2)] char _Right)
    {
        return _Left == _Right;
    }

    internal static unsafe dt* Block24IAllocator(NativeBlock24I* cr)
    {
        return Block24IPairAllocator((dx*)cr);
    }

    /// <summary>
    /// Each NativeBlock24G element is freed as 24 bytes: 3 elements free 72 bytes.
    /// </summary>
    internal static unsafe void DeallocateBlock24G(dt* dt, NativeBlock24G* _Ptr, ulong _Count)
    {
        DeallocateBytes(_Ptr, 24 * _Count);
    }

    internal static unsafe du* Block24HAllocator(NativeBlock24H* ct)
    {
        return Block24HPairAllocator((dy*)ct);
    }

    /// <summary>
    /// Elements are counted at 8 bytes each here: 5 elements free 40 bytes. DeallocateCyHandles
    /// uses the same size, and DeallocateInts uses 4 bytes, so 5 ints free 20 bytes.
    /// </summary>
    internal static unsafe void DeallocateWord4(du* du, NativeWord4* _Ptr, ulong _Count)
    {
        DeallocateBytes(_Ptr, 8 * _Count);
    }

    /// <summary>
    /// Builds the result bit by bit: a clear 1 bit adds 4, a clear 2 bit adds 2, a set 8 bit adds 8
    /// and a set 4 bit adds 16. Example: mode 9 (bits 1 and 8) gives 2 | 8 = 10, and mode 0 gives
    /// 6. Bits above these four are dropped.
    /// </summary>
    internal static int TranslateOpenMode(int mode)
    {
        int num;
        int num1 = 0;
        if ((mode & 1) == 0)
        {
            num1 = num1 | 4;
        }
        if ((mode & 2) == 0)
        {
            num1 = num1 | 2;
        }
        if ((mode & 8) != 0)
        {
            num1 = num1 | 8;
        }
        if ((mode & 4) != 0)
        {
            num1 = num1 | 16;
        }
        num = num1;
        return num;
    }

    internal static unsafe dv* Block24GAllocator(NativeBlock24G* cs)
    {
        return Block24GPairAllocator((dz*)cs);
    }

    internal static unsafe void DeallocateInts(dv* dv, int* _Ptr, ulong _Count)
    {
        DeallocateBytes(_Ptr, 4 * _Count);
    }

    internal static unsafe dw* Block24FAllocator(NativeBlock24F* cx)
    {
        return Block24FPairAllocator((ea*)cx);
    }

    internal static unsafe void DeallocateCyHandles(dw* dw, CyHandle* _Ptr, ulong _Count)
    {
        DeallocateBytes(_Ptr, 8 * _Count);
    }

    /// <summary>
    /// Same mapping as TranslateOpenMode bit for bit, so mode 3 gives 0 and mode 12 gives 4 | 2 | 8
    /// | 16 = 30 here too; the two methods must stay in step.
    /// </summary>
    internal static int TranslateOpenModeWide(int mode)
    {
        int num;
        int num1 = 0;
        if ((mode & 1) == 0)
        {
            num1 = num1 | 4;
        }
        if ((mode & 2) == 0)
        {
            num1 = num1 | 2;
        }
        if ((mode & 8) != 0)
        {
            num1 = num1 | 8;
        }
        if ((mode & 4) != 0)
        {
            num1 = num1 | 16;
        }
        num = num1;
        return num;
    }

    /// <summary>
    /// The allocator part sits at the start of the pair, so the pair's own address is returned as
    /// the allocator; WidePairAllocatorConst and the narrow and block pair accessors return their
    /// argument the same way.
    /// </summary>
    internal static unsafe WStringAlloc* WidePairAllocator(dm* dm)
    {
        return (WStringAlloc*)dm;
    }

    internal static unsafe WStringAlloc* StringCgAllocatorConst(StringCg* cg)
    {
        return WidePairAllocatorConst((dm*)cg);
    }

    /// <summary>
    /// ContainerSwapProxy has an empty body in this class, so this call leaves both strings
    /// unchanged; SwapStringCfProxy behaves the same.
    /// </summary>
    internal static unsafe void SwapStringCgProxy(StringCg* cg, StringCg* cg1)
    {
        ContainerSwapProxy((_Container_base0*)cg, (_Container_base0*)cg1);
    }

    internal static unsafe void DeallocateWideCapacity(WStringAlloc* ds, char* _Old_ptr, ulong _Capacity)
    {
        DeallocateWide(ds, _Old_ptr, _Capacity + 1);
    }

    internal static unsafe WStringAlloc* CopyWStringAlloc(WStringAlloc* ds, WStringAlloc* _Al)
    {
        return ds;
    }

    internal static unsafe WStringAlloc* ConstructWStringAlloc(WStringAlloc* ds)
    {
        return ds;
    }

    internal static unsafe CStringAlloc* NarrowPairAllocator(dp* dp)
    {
        return (CStringAlloc*)dp;
    }

    internal static unsafe CStringAlloc* NarrowPairAllocatorConst(dp* dp)
    {
        return (CStringAlloc*)dp;
    }

    internal static unsafe void SwapStringCfProxy(StringCf* cf, StringCf* cf1)
    {
        ContainerSwapProxy((_Container_base0*)cf, (_Container_base0*)cf1);
    }

    /// <summary>
    /// Calls StringCfAllocator and drops its result; the dq passed in is what comes back.
    /// </summary>
    internal static unsafe CStringAlloc* StringCfGetAllocator(StringCf* cf, CStringAlloc* dq)
    {
        StringCfAllocator(cf);
        return dq;
    }

    internal static unsafe void DeallocateNarrowCapacity(CStringAlloc* dq, sbyte* _Old_ptr, ulong _Capacity)
    {
        DeallocateNarrow(dq, _Old_ptr, _Capacity + 1);
    }

    /// <summary>
    /// Both branches copy one character from _Right to _Left; IsConstantEvaluated() only decides
    /// whether AssignNarrowCharConstexpr performs the store.
    /// </summary>
    internal static unsafe void AssignNarrowChar(sbyte* _Left, sbyte* _Right)
    {
        if (IsConstantEvaluated())
        {
            AssignNarrowCharConstexpr(_Left, _Right);
        }
        else
        {
            *_Left = *_Right;
        }
    }

    /// <summary>
    /// Same two routes as AssignNarrowChar, copying one UTF-16 code unit.
    /// </summary>
    internal static unsafe void AssignWideChar(char* _Left, char* _Right)
    {
        if (IsConstantEvaluated())
        {
            AssignWideCharConstexpr(_Left, _Right);
        }
        else
        {
            *_Left = *_Right;
        }
    }

    internal static unsafe dt* Block24IPairAllocator(dx* dx)
    {
        return (dt*)dx;
    }

    internal static unsafe du* Block24HPairAllocator(dy* dy)
    {
        return (du*)dy;
    }

    internal static unsafe dv* Block24GPairAllocator(dz* dz)
    {
        return (dv*)dz;
    }

    internal static unsafe dw* Block24FPairAllocator(ea* ea)
    {
        return (dw*)ea;
    }

    internal static unsafe WStringAlloc* WidePairAllocatorConst(dm* dm)
    {
        return (WStringAlloc*)dm;
    }

    internal static unsafe void AssignNarrowCharConstexpr(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    internal static unsafe void AssignWideCharConstexpr(char* _Left, char* _Right)
    {
        *_Left = *_Right;
    }

    internal static unsafe char* UnwrapWideIterator(bn* bn)
    {
        return WideIteratorPtr(bn);
    }

    /// <summary>
    /// Both integers are widened to double before pow runs, so (2, 10) gives 1024.0 and (2, -1)
    /// gives 0.5; a negative exponent yields a fraction rather than zero.
    /// </summary>
    internal static double IntPower(int _Val, int exp)
    {
        return PowerOf(_Val, exp);
    }

    /// <summary>
    /// The allocator part is set up first, then ConstructBlock24IValue builds the rest at the same
    /// address.
    /// </summary>
    internal static unsafe dx* ConstructBlock24IPair(dx* dx, _Zero_then_variadic_args_t _Zero_then_variadic_args_t)
    {
        ConstructDt((dt*)dx);
        ConstructBlock24IValue((ee*)dx);
        return dx;
    }

    /// <summary>
    /// Same order as ConstructBlock24IPair: the allocator view through ConstructDu, then
    /// ConstructBlock24HValue at the same address; ConstructBlock24GPair and ConstructBlock24FPair
    /// repeat the pattern.
    /// </summary>
    internal static unsafe dy* ConstructBlock24HPair(dy* dy, _Zero_then_variadic_args_t _Zero_then_variadic_args_t)
    {
        ConstructDu((du*)dy);
        ConstructBlock24HValue((ef*)dy);
        return dy;
    }

    internal static unsafe cv* ForwardCv(cv* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Compares the stored addresses, not the characters they point to, and returns the pointer
    /// holding the larger address; a tie gives _Left. MaxWidePtr does the same for wide pointers.
    /// </summary>
    internal static unsafe sbyte** MaxNarrowPtr(sbyte** _Left, sbyte** _Right)
    {
        sbyte** sbytePtr;
        if (*_Left < *_Right)
        {
            sbytePtr = _Right;
        }
        else
        {
            sbytePtr = _Left;
        }
        return sbytePtr;
    }

    /// <summary>
    /// Reads the count through the pointer and passes it on, so AllocateNarrow gets *_Count with no
    /// change; AllocateWideCount does the same for wide strings.
    /// </summary>
    internal static unsafe sbyte* AllocateNarrowCount(CStringAlloc* dq, ulong* _Count)
    {
        return AllocateNarrow(dq, *_Count);
    }

    internal static unsafe sbyte* UnfancyNarrow(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe dz* ConstructBlock24GPair(dz* dz, _Zero_then_variadic_args_t _Zero_then_variadic_args_t)
    {
        ConstructDv((dv*)dz);
        ConstructBlock24GValue((eg*)dz);
        return dz;
    }

    internal static unsafe CyHandle* ForwardCyHandle(CyHandle* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ea* ConstructBlock24FPair(ea* ea, _Zero_then_variadic_args_t _Zero_then_variadic_args_t)
    {
        ConstructDw((dw*)ea);
        ConstructBlock24FValue((eh*)ea);
        return ea;
    }

    internal static unsafe char** MaxWidePtr(char** _Left, char** _Right)
    {
        char** chrPtr;
        if (*_Left < *_Right)
        {
            chrPtr = _Right;
        }
        else
        {
            chrPtr = _Left;
        }
        return chrPtr;
    }

    internal static unsafe char* AllocateWideCount(WStringAlloc* ds, ulong* _Count)
    {
        return AllocateWide(ds, *_Count);
    }

    internal static unsafe char* UnfancyWide(char* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe da* ForwardDa(da* _Val)
    {
        return _Val;
    }

    internal static unsafe char* UnfancyWideConst(char* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe WStringBase* AddressOfWStringBase(WStringBase* _Val)
    {
        return _Val;
    }

    internal static unsafe WStringAlloc* ForwardWStringAlloc(WStringAlloc* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The allocator argument is passed through but not stored; only ConstructWStringBase
    /// initialises the string part.
    /// </summary>
    internal static unsafe dm* ConstructWidePairWithAlloc(dm* dm, _One_then_variadic_args_t _One_then_variadic_args_t, WStringAlloc* _Val1)
    {
        ForwardWStringAllocArg(_Val1);
        ConstructWStringBase((WStringBase*)dm);
        return dm;
    }

    /// <summary>
    /// Constructs the allocator view and then the string base, both at dm's address;
    /// ConstructNarrowPair follows the same two steps for narrow strings.
    /// </summary>
    internal static unsafe dm* ConstructWidePair(dm* dm, _Zero_then_variadic_args_t _Zero_then_variadic_args_t)
    {
        ConstructWStringAlloc((WStringAlloc*)dm);
        ConstructWStringBase((WStringBase*)dm);
        return dm;
    }

    internal static unsafe CStringBase* AddressOfCStringBase(CStringBase* _Val)
    {
        return _Val;
    }

    internal static ulong ConvertLength(ulong _Len)
    {
        return _Len;
    }

    internal static unsafe CStringAlloc* ForwardCStringAlloc(CStringAlloc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe dp* ConstructNarrowPairWithAlloc(dp* dp, _One_then_variadic_args_t _One_then_variadic_args_t, CStringAlloc* _Val1)
    {
        ForwardCStringAllocArg(_Val1);
        ConstructCStringBase((CStringBase*)dp);
        return dp;
    }

    internal static unsafe dp* ConstructNarrowPair(dp* dp, _Zero_then_variadic_args_t _Zero_then_variadic_args_t)
    {
        ConstructCStringAlloc((CStringAlloc*)dp);
        ConstructCStringBase((CStringBase*)dp);
        return dp;
    }

    internal static unsafe dg* ForwardDg(dg* _Val)
    {
        return _Val;
    }

    internal static unsafe char* ReturnWidePtr(char* _Val)
    {
        return _Val;
    }

    internal static unsafe sbyte* ReturnNarrowPtr(sbyte* _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroyWord4Range(NativeWord4* _First, NativeWord4* _Last, du* _Al)
    {
    }

    internal static unsafe void DestroyIntRange(int* _First, int* _Last, dv* _Al)
    {
    }

    /// <summary>
    /// Both branches write the eight-byte pointer read from value into the slot; only the route
    /// taken depends on IsConstantEvaluated().
    /// </summary>
    internal static unsafe void ConstructWidePtrSlot(char** _Obj, char** value)
    {
        if (IsConstantEvaluated())
        {
            char** chrPtr = ForwardWidePtr(value);
            PlaceWidePtr(AddressOfWidePtr(_Obj), chrPtr);
        }
        else
        {
            long* _0Obj = (long*)PlacementNew(8, AddressOfWidePtr(_Obj), default(__clr_placement_new_t));
            *_0Obj = *(long*)ForwardWidePtr(value);
        }
    }

    /// <summary>
    /// Same two routes as ConstructWidePtrSlot for a narrow pointer slot;
    /// ConstructNarrowPtrSlotMove and ConstructWidePtrSlotCopy differ only in which Forward and
    /// Place helpers they call.
    /// </summary>
    internal static unsafe void ConstructNarrowPtrSlot(sbyte** _Obj, sbyte** value)
    {
        if (IsConstantEvaluated())
        {
            sbyte** sbytePtr = ForwardNarrowPtr(value);
            PlaceNarrowPtr(AddressOfNarrowPtr(_Obj), sbytePtr);
        }
        else
        {
            long* slot = (long*)PlacementNew(8, AddressOfNarrowPtr(_Obj), default(__clr_placement_new_t));
            *slot = *(long*)ForwardNarrowPtr(value);
        }
    }

    /// <summary>
    /// Like ConstructWidePairWithAlloc, the allocator is passed through ForwardWStringAllocMove,
    /// which returns it as given, and only the string base is constructed at dm.
    /// </summary>
    internal static unsafe dm* ConstructWidePairMoveAlloc(dm* dm, _One_then_variadic_args_t _One_then_variadic_args_t, WStringAlloc* _Val1)
    {
        ForwardWStringAllocMove(_Val1);
        ConstructWStringBase((WStringBase*)dm);
        return dm;
    }

    internal static unsafe void DestroyWidePtrSlot(char** _Obj)
    {
    }

    internal static unsafe void ConstructNarrowPtrSlotMove(sbyte** _Obj, sbyte** value)
    {
        if (IsConstantEvaluated())
        {
            sbyte** sbytePtr = ForwardNarrowPtrMove(value);
            PlaceNarrowPtrMove(AddressOfNarrowPtr(_Obj), sbytePtr);
        }
        else
        {
            long* _0Obj = (long*)PlacementNew(8, AddressOfNarrowPtr(_Obj), default(__clr_placement_new_t));
            *_0Obj = *(long*)ForwardNarrowPtrMove(value);
        }
    }

    internal static unsafe dp* ConstructNarrowPairMoveAlloc(dp* dp, _One_then_variadic_args_t _One_then_variadic_args_t, CStringAlloc* _Val1)
    {
        ForwardCStringAllocMove(_Val1);
        ConstructCStringBase((CStringBase*)dp);
        return dp;
    }

    internal static unsafe void DestroyNarrowPtrSlot(sbyte** _Obj)
    {
    }

    /// <summary>
    /// Reads the first eight bytes of ed and calls cbs only when they are non-zero, passing the
    /// allocator view of ed and that same eight-byte value.
    /// </summary>
    internal static unsafe void DestroyNativeWord8(NativeWord8* ed)
    {
        if (*(long*)ed != 0)
        {
            ej* _Al = NativeWord8Allocator((ei*)ed);
            long _Count = *(long*)ed;
            cbs(_Al, _Count);
        }
    }

    internal static unsafe dt* ConstructDt(dt* dt)
    {
        return dt;
    }

    internal static unsafe du* ConstructDu(du* du)
    {
        return du;
    }

    /// <summary>
    /// Reads back the first eight bytes that ConstructWideIteratorBase wrote, so StringCgBegin
    /// followed by UnwrapWideIterator yields the string's text pointer.
    /// </summary>
    internal static unsafe char* WideIteratorPtr(bn* bn)
    {
        return UnfancyWideIterator((char*)(*(long*)bn));
    }

    internal static unsafe dv* ConstructDv(dv* dv)
    {
        return dv;
    }

    internal static unsafe dw* ConstructDw(dw* dw)
    {
        return dw;
    }

    /// <summary>
    /// Two bytes per character through WideByteCount, then AllocateAligned: 5 characters request 10
    /// bytes, 2048 characters request 4096 bytes and take the large path, and 0 characters give
    /// null.
    /// </summary>
    internal static unsafe char* AllocateWide(WStringAlloc* ds, ulong _Count)
    {
        return (char*)AllocateAligned(WideByteCount(_Count));
    }

    /// <summary>
    /// One byte per character through NarrowByteCount, so 4096 characters reach AllocateAligned's
    /// large path while 4095 do not, and zero gives null.
    /// </summary>
    internal static unsafe sbyte* AllocateNarrow(CStringAlloc* dq, ulong _Count)
    {
        return (sbyte*)AllocateAligned(NarrowByteCount(_Count));
    }

    internal static unsafe ej* NativeWord8Allocator(ei* ei)
    {
        return (ej*)ei;
    }

    /// <summary>
    /// Returned as ulong this is 9,223,372,036,854,775,807; NarrowMaxSize allows the full ulong
    /// range because each narrow character takes one byte.
    /// </summary>
    internal static unsafe ulong WideMaxSize(WStringAlloc* _)
    {
        return long.MaxValue;
    }

    internal static unsafe ulong NarrowMaxSize(CStringAlloc* _)
    {
        return ulong.MaxValue;
    }

    internal static long MaxDifference()
    {
        return long.MaxValue;
    }

    internal static unsafe int* ForwardIntPtr(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyWideIteratorRange(bn* _First, bn* _Last)
    {
    }

    internal static unsafe char** ForwardWidePtrPtr(char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeBlock24G* ForwardBlock24G(NativeBlock24G* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeWord4* ForwardWord4(NativeWord4* _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* ForwardInt(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe CyHandle* ForwardCyHandleArg(CyHandle* _Arg)
    {
        return _Arg;
    }

    internal static unsafe WStringAlloc* ForwardWStringAllocArg(WStringAlloc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructWidePtrSlotCopy(char** _Obj, char** value)
    {
        if (IsConstantEvaluated())
        {
            char** chrPtr = ForwardWidePtrCopy(value);
            PlaceWidePtrCopy(AddressOfWidePtr(_Obj), chrPtr);
        }
        else
        {
            long* slot = (long*)PlacementNew(8, AddressOfWidePtr(_Obj), default(__clr_placement_new_t));
            *slot = *(long*)ForwardWidePtrCopy(value);
        }
    }

    internal static unsafe CStringAlloc* ForwardCStringAllocArg(CStringAlloc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeBlock24G* UnfancyBlock24G(NativeBlock24G* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Frees a single element in place through FreeNativeBlock24G, the same call
    /// DestroyNativeBlock24G makes for a whole block.
    /// </summary>
    internal static unsafe void DestroyBlock24GElement(dt* allocator, NativeBlock24G* _Ptr)
    {
        FreeNativeBlock24G(_Ptr);
    }

    internal static unsafe CyHandle* UnfancyCyHandle(CyHandle* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyCyHandleElement(dw* allocator, CyHandle* _Ptr)
    {
        DestroyCyHandle(_Ptr);
    }

    internal static unsafe char** AddressOfWidePtr(char** _Val)
    {
        return _Val;
    }

    internal static unsafe char** ForwardWidePtr(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Writes the eight bytes stored at _Xargs into the address PlacementNew returns for _Location
    /// and returns that address; PlaceNarrowPtr and PlaceNarrowPtrMove repeat the same steps.
    /// </summary>
    internal static unsafe char** PlaceWidePtr(char** _Location, char** _Xargs)
    {
        char** chrPtr1 = (char**)PlacementNew(8, _Location, default(__clr_placement_new_t));
        char** chrPtr = ForwardWidePtr(_Xargs);
        char** _0Location = chrPtr1;
        *(long*)_0Location = *(long*)chrPtr;
        return _0Location;
    }

    internal static unsafe sbyte** AddressOfNarrowPtr(sbyte** _Val)
    {
        return _Val;
    }

    internal static unsafe sbyte** ForwardNarrowPtr(sbyte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe sbyte** PlaceNarrowPtr(sbyte** _Location, sbyte** _Xargs)
    {
        sbyte** sbytePtr1 = (sbyte**)PlacementNew(8, _Location, default(__clr_placement_new_t));
        sbyte** sbytePtr = ForwardNarrowPtr(_Xargs);
        sbyte** _0Location = sbytePtr1;
        *(long*)_0Location = *(long*)sbytePtr;
        return _0Location;
    }

    internal static unsafe WStringAlloc* ForwardWStringAllocMove(WStringAlloc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe sbyte** ForwardNarrowPtrMove(sbyte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe sbyte** PlaceNarrowPtrMove(sbyte** _Location, sbyte** _Xargs)
    {
        sbyte** sbytePtr1 = (sbyte**)PlacementNew(8, _Location, default(__clr_placement_new_t));
        sbyte** sbytePtr = ForwardNarrowPtrMove(_Xargs);
        sbyte** _0Location = sbytePtr1;
        *(long*)_0Location = *(long*)sbytePtr;
        return _0Location;
    }

    internal static unsafe CStringAlloc* ForwardCStringAllocMove(CStringAlloc* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the new pointer in the slot and returns the one it held before; no reference counts
    /// change, so the caller receives the old pointer as it was.
    /// </summary>
    internal static unsafe _Facet_base* ExchangeFacet(_Facet_base** _Val, void** _New_val)
    {
        _Facet_base* _Result;
        _Facet_base* _0Facet_base = (_Facet_base*)(*(long*)_Val);
        *(long*)_Val = *(long*)_New_val;
        _Result = _0Facet_base;
        return _Result;
    }

    internal static unsafe char* UnfancyWideIterator(char* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Zero bytes gives null without allocating. When IsConstantEvaluated() is false, requests of
    /// 4096 bytes or more go to AllocateLargeAligned and smaller ones to AllocateBytes; when
    /// IsConstantEvaluated() is true every request goes to AllocateBytes.
    /// </summary>
    internal static unsafe void* AllocateAligned(ulong _Bytes)
    {
        void* ptr;
        if (_Bytes == 0)
        {
            ptr = null;
        }
        else if (IsConstantEvaluated())
        {
            ptr = AllocateBytes(_Bytes);
        }
        else if (_Bytes >= 4096)
        {
            ptr = AllocateLargeAligned(_Bytes);
        }
        else
        {
            ptr = AllocateBytes(_Bytes);
        }
        return ptr;
    }

    /// <summary>
    /// Counts above 2^63 - 1 reach ThrowLengthError before the doubling, because doubling them
    /// would wrap past ulong's range; 2^63 × 2 wraps to 0. This bound equals WideMaxSize.
    /// </summary>
    internal static ulong WideByteCount(ulong _Count)
    {
        ulong num;
        if (_Count > long.MaxValue)
        {
            ThrowLengthError();
        }
        num = _Count * 2;
        return num;
    }

    /// <summary>
    /// With one byte per character no overflow check is needed, unlike WideByteCount, and the count
    /// comes back unchanged.
    /// </summary>
    internal static ulong NarrowByteCount(ulong _Count)
    {
        ulong num;
        num = _Count;
        return num;
    }

    /// <summary>
    /// FreeEk receives the stored value only when it is non-zero.
    /// </summary>
    internal static unsafe void DestroyEk(ek* ek)
    {
        long ptr = *(long*)ek;
        if (ptr != 0)
        {
            FreeEk(ptr);
        }
    }

    internal static unsafe void OrphanBlock24IRange(NativeBlock24I* cr, NativeBlock24G* _Pnew1, NativeBlock24G* _Pnew2)
    {
    }

    /// <summary>
    /// With c from Block24ICapacity and limit m from Block24IMaxSize: if c + c/2 fits within m, the
    /// result is the larger of c + c/2 and _Newsize, otherwise m. The test is written as a
    /// subtraction so the sum is only formed once it is known to fit. Example: c = 10 with _Newsize
    /// 11 gives 15; with _Newsize 20 gives 20.
    /// </summary>
    internal static unsafe ulong CalculateBlock24IGrowth(NativeBlock24I* cr, ulong _Newsize)
    {
        ulong num;
        ulong num1 = Block24ICapacity(cr);
        ulong num2 = Block24IMaxSize(cr);
        if (num1 <= num2 - num1 / 2)
        {
            ulong num3 = num1 + num1 / 2;
            if (num3 >= _Newsize)
            {
                num = num3;
            }
            else
            {
                num = _Newsize;
            }
        }
        else
        {
            // Example of the limit: c = 10 and m = 12 give 12 - 5 = 7, and since 10 > 7 the result
            // is 12 whatever _Newsize asks for.
            num = num2;
        }
        return num;
    }

    internal static unsafe void OrphanBlock24HRange(NativeBlock24H* ct, NativeWord4* _Pnew1, NativeWord4* _Pnew2)
    {
    }

    /// <summary>
    /// Same growth rule as CalculateBlock24IGrowth, using Block24HCapacity and Block24HMaxSize; the
    /// two must stay in step.
    /// </summary>
    internal static unsafe ulong CalculateBlock24HGrowth(NativeBlock24H* ct, ulong _Newsize)
    {
        ulong num;
        ulong num1 = Block24HCapacity(ct);
        ulong num2 = Block24HMaxSize(ct);
        if (num1 <= num2 - num1 / 2)
        {
            // Starting from capacity 0, c + c/2 is 0, so the first growth takes _Newsize exactly;
            // capacity 1 gives 1 + 0 = 1, so growth from there also follows _Newsize.
            ulong num3 = num1 + num1 / 2;
            if (num3 >= _Newsize)
            {
                num = num3;
            }
            else
            {
                num = _Newsize;
            }
        }
        else
        {
            num = num2;
        }
        return num;
    }

    internal static unsafe void OrphanBlock24GRange(NativeBlock24G* cs, int* _Pnew1, int* _Pnew2)
    {
    }
}
