// Stand-ins for the C++ runtime, boost and host functions that the native half of the plug-in's
// module holds. They are not the real ones: they do the plain work on the layouts that Module1
// reads (unmanaged memory, reference counts, string length and buffer, vector push and free) and
// nothing more; the rest have empty bodies.
// Layouts as the stand-ins read them: a vector is three pointers (first, last, end of capacity);
// a string is a 16-byte buffer, its length at 16 and its capacity at 24, and lives outside the
// buffer when its capacity does not fit there; a boost count keeps its use count at offset 8.
using System;
using System.Runtime.InteropServices;
using NativeLayouts;

internal partial class Module1
{
    internal static unsafe void* AllocateObject(ulong _Bytes)
    {
        return (void*)Marshal.AllocHGlobal((IntPtr)(long)_Bytes);
    }

    internal static unsafe void* AllocateLargeAligned(ulong _Bytes)
    {
        return AllocateObject(_Bytes);
    }

    internal static unsafe void* AllocateArrayBytes(ulong _Bytes)
    {
        return AllocateObject(_Bytes);
    }

    internal static ulong PointerArrayBytes(ulong _Count)
    {
        if (_Count > ulong.MaxValue / 8)
        {
            ThrowLengthError();
        }
        return _Count * 8;
    }

    internal static unsafe void DeallocateBytes(void* _Ptr, ulong _Bytes)
    {
        Marshal.FreeHGlobal((IntPtr)_Ptr);
    }

    internal static unsafe void delete(void* _Ptr, ulong _Size)
    {
        DeallocateBytes(_Ptr, _Size);
    }

    internal static void FreeEk(long _Ptr)
    {
        Marshal.FreeHGlobal((IntPtr)_Ptr);
    }

    internal static unsafe void* @new(ulong _Size, void* _Where)
    {
        return PlacementNew(_Size, _Where, default(__clr_placement_new_t));
    }

    /// <summary>
    /// The length error of the C++ runtime.
    /// </summary>
    internal static void ThrowLengthError()
    {
        // The C++ runtime throws std::length_error here; this stub throws a managed
        // OverflowException instead.
        throw new OverflowException("length too long");
    }

    internal static void ThrowNativeBlock24CLengthError()
    {
        ThrowLengthError();
    }

    internal static void ThrowLuLengthError()
    {
        ThrowLengthError();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsConstantEvaluated()
    {
        return false;
    }

    /// <summary>
    /// In the MSVC runtime, destroying an exception frees the message copy it owns; this stub does
    /// nothing.
    /// </summary>
    internal static unsafe void DestroyException(exception* _This)
    {
    }

    #region Reference counts

    internal static unsafe void AddSharedReference(boost.detail.sp_counted_base* _Count)
    {
        // boost increments the use count atomically; this stub uses a plain, non-atomic increment.
        ++*(int*)((byte*)_Count + 8);
    }

    internal static unsafe void ReleaseSharedReference(boost.detail.sp_counted_base* _Count)
    {
        // boost disposes of the owned object and drops the weak count when the use count reaches
        // zero; this stub only decrements and frees nothing.
        --*(int*)((byte*)_Count + 8);
    }

    internal static unsafe void CopyExceptionCn(boost.ExceptionCn* _This, boost.ExceptionCn* _Other)
    {
        *(long*)_This = *(long*)_Other;
        ConstructSharedCount((boost.detail.shared_count*)((long*)_This + 1), (boost.detail.shared_count*)((long*)_Other + 1));
    }

    internal static unsafe void DestroyExceptionCn(boost.ExceptionCn* _This)
    {
        DestroySharedCount((boost.detail.shared_count*)((long*)_This + 1));
    }

    /// <summary>
    /// An error info container keeps its count in its first eight bytes.
    /// </summary>
    internal static unsafe void AddErrorInfoReference(boost.exception_detail.ErrorInfoRef* _This)
    {
        if (*(long*)_This != 0)
        {
            ++*(long*)*(long*)_This;
        }
    }

    internal static unsafe void ReleaseErrorInfo(boost.exception_detail.ErrorInfoRef* _This)
    {
        if (*(long*)_This != 0)
        {
            // boost's release deletes the error info container when its count reaches zero; this
            // stub only decrements.
            --*(long*)*(long*)_This;
        }
    }

    internal static unsafe void bvm(cq* _This, cy* _Ptr)
    {
        ResetPolyhedronRef((PolyhedronRef*)_This, (CNOI_GeoPolyhedron3D*)_Ptr);
    }

    #endregion

    #region Strings

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCStringBaseLarge(CStringBase* _This)
    {
        return ((ulong*)_This)[3] > 15;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWStringBaseLarge(WStringBase* _This)
    {
        return ((ulong*)_This)[3] > 7;
    }

    internal static unsafe ulong NarrowLength(sbyte* _Ptr)
    {
        ulong length = 0;
        while (_Ptr[length] != 0)
        {
            length++;
        }
        return length;
    }

    internal static unsafe ulong WideLength(char* _Ptr)
    {
        ulong length = 0;
        while (_Ptr[length] != 0)
        {
            length++;
        }
        return length;
    }

    internal static ulong ConvertWideLength(ulong _Length)
    {
        return _Length;
    }

    internal static unsafe void ConstructCStringBase(CStringBase* _This)
    {
        ResetText(_This, 15);
    }

    internal static unsafe void ConstructWStringBase(WStringBase* _This)
    {
        ResetText(_This, 7);
    }

    internal static unsafe StringCf* AssignStringCfCount(StringCf* _This, sbyte* _Ptr, ulong _Count)
    {
        AssignText(_This, _Ptr, _Count, 1, 15);
        return _This;
    }

    internal static unsafe cg* AssignWideText(cg* _This, char* _Ptr, ulong _Count)
    {
        AssignText(_This, _Ptr, _Count, 2, 7);
        return _This;
    }

    internal static unsafe ds* GetCgAllocator(cg* _This)
    {
        return (ds*)_This;
    }

    internal static unsafe void FreeCg(cg* _This)
    {
        if (IsWStringBaseLarge((WStringBase*)_This))
        {
            DeallocateBytes((void*)*(long*)_This, 0);
        }
        ResetText(_This, 7);
    }

    internal static unsafe void TakeCgContents(cg* _This, cg* _Right)
    {
        Buffer.MemoryCopy(_Right, _This, 32, 32);
        ResetText(_Right, 7);
    }

    internal static unsafe void bzu(ds* _Al)
    {
    }

    /// <summary>
    /// Copies the text with its terminator into the buffer, or into a new block when it does not
    /// fit there; a block held before is freed.
    /// </summary>
    private static unsafe void AssignText(void* _This, void* _Ptr, ulong _Count, ulong _CharSize, ulong _BufferCapacity)
    {
        ulong* text = (ulong*)_This;
        void* old = text[3] > _BufferCapacity ? (void*)text[0] : null;
        void* target = _This;
        ulong capacity = _BufferCapacity;
        if (_Count > _BufferCapacity)
        {
            target = AllocateObject((_Count + 1) * _CharSize);
            // MSVC rounds a new string capacity up and grows it by half; this stub sets the
            // capacity to exactly the requested length.
            capacity = _Count;
        }
        Buffer.MemoryCopy(_Ptr, target, (_Count + 1) * _CharSize, _Count * _CharSize);
        ((byte*)target)[_Count * _CharSize] = 0;
        ((byte*)target)[_Count * _CharSize + _CharSize - 1] = 0;
        if (old != null)
        {
            DeallocateBytes(old, 0);
        }
        if (target != _This)
        {
            text[0] = (ulong)target;
        }
        text[2] = _Count;
        text[3] = capacity;
    }

    private static unsafe void ResetText(void* _This, ulong _BufferCapacity)
    {
        ulong* text = (ulong*)_This;
        text[0] = text[1] = text[2] = 0;
        text[3] = _BufferCapacity;
    }

    internal static unsafe char** ForwardWidePtrCopy(char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void PlaceWidePtrCopy(char** _Location, char** _Value)
    {
        *_Location = *_Value;
    }

    #endregion

    #region Vectors

    internal static unsafe void ConstructBlock24IValue(ee* _This)
    {
        ConstructVector(_This);
    }

    internal static unsafe void ConstructBlock24HValue(ef* _This)
    {
        ConstructVector(_This);
    }

    internal static unsafe void ConstructBlock24GValue(eg* _This)
    {
        ConstructVector(_This);
    }

    internal static unsafe void ConstructBlock24FValue(eh* _This)
    {
        ConstructVector(_This);
    }

    internal static unsafe void ConstructLjValue(lj* _This)
    {
        ConstructVector(_This);
    }

    internal static unsafe void ConstructJzValue(jz* _This)
    {
        ConstructVector(_This);
    }

    internal static unsafe void ConstructJzValue(jz* _This, long _First, long _Last, long _End)
    {
        SetVector(_This, _First, _Last, _End);
    }

    internal static unsafe void ConstructMcValue(mc* _This)
    {
        ConstructVector(_This);
    }

    internal static unsafe void ConstructMcValue(mc* _This, long _First, long _Last, long _End)
    {
        SetVector(_This, _First, _Last, _End);
    }

    /// <summary>
    /// Pushes a copy of the inner vector.
    /// </summary>
    internal static unsafe void EmplaceBackNativeBlock24I(NativeBlock24I* _This, NativeBlock24G* _Value)
    {
        long* value = (long*)_Value;
        ulong bytes = (ulong)(value[1] - value[0]);
        long* copy = (long*)PushBack(_This, _Value, 24);
        copy[0] = (long)AllocateObject(bytes);
        Buffer.MemoryCopy((void*)value[0], (void*)copy[0], bytes, bytes);
        copy[1] = copy[2] = copy[0] + (long)bytes;
    }

    internal static unsafe void EmplaceBackNativeBlock24H(NativeBlock24H* _This, NativeWord4* _Value)
    {
        PushBack(_This, _Value, 4);
    }

    internal static unsafe void EmplaceBackNativeBlock24G(NativeBlock24G* _This, int* _Value)
    {
        PushBack(_This, _Value, 4);
    }

    /// <summary>
    /// Pushes a copy of the handle, which holds its own reference.
    /// </summary>
    internal static unsafe void EmplaceBackNativeBlock24F(NativeBlock24F* _This, CyHandle* _Value)
    {
        PushBack(_This, _Value, 8);
        if (*(long*)_Value != 0)
        {
            AddReference((CNOI_BaseRefCount*)*(long*)_Value);
        }
    }

    internal static unsafe void FreeNativeBlock24I(NativeBlock24I* _This)
    {
        for (long* inner = (long*)((long*)_This)[0]; inner != (long*)((long*)_This)[1]; inner += 3)
        {
            FreeNativeBlock24G((NativeBlock24G*)inner);
        }
        FreeVector(_This);
    }

    internal static unsafe void FreeNativeBlock24H(NativeBlock24H* _This)
    {
        FreeVector(_This);
    }

    internal static unsafe void FreeNativeBlock24G(NativeBlock24G* _This)
    {
        FreeVector(_This);
    }

    internal static unsafe void FreeNativeBlock24F(NativeBlock24F* _This)
    {
        for (long* handle = (long*)((long*)_This)[0]; handle != (long*)((long*)_This)[1]; handle++)
        {
            DestroyCyHandle((CyHandle*)handle);
        }
        FreeVector(_This);
    }

    internal static unsafe void FreeIb(ib* _This)
    {
        FreeVector(_This);
    }

    internal static unsafe void FreeNativeBlock24C(NativeBlock24C* _This)
    {
        FreeVector(_This);
    }

    internal static unsafe void FreeLu(lu* _This)
    {
        FreeVector(_This);
    }

    internal static unsafe void TakeJzContents(jz* _This, jz* _Right)
    {
        Buffer.MemoryCopy(_Right, _This, 24, 24);
        ConstructVector(_Right);
    }

    internal static unsafe void dov(lu* _This, GalmeDex.Catalog.GeometryComponent** _Ptr)
    {
        *(long*)_This = (long)_Ptr;
    }

    internal static unsafe void ReallocateNativeBlock24C(NativeBlock24C* _This, ulong _Newcapacity)
    {
        Reallocate(_This, _Newcapacity * 8);
    }

    internal static unsafe void ReallocateLu(lu* _This, ulong _Newcapacity)
    {
        Reallocate(_This, _Newcapacity * 8);
    }

    internal static unsafe ulong Block24ICapacity(NativeBlock24I* _This)
    {
        return Capacity(_This) / 24;
    }

    internal static unsafe ulong Block24HCapacity(NativeBlock24H* _This)
    {
        return Capacity(_This) / 4;
    }

    internal static unsafe ulong IbCapacity(ib* _This)
    {
        return Capacity(_This) / 8;
    }

    internal static unsafe ulong Block24IMaxSize(NativeBlock24I* _This)
    {
        return ulong.MaxValue / 24;
    }

    internal static unsafe ulong Block24HMaxSize(NativeBlock24H* _This)
    {
        return ulong.MaxValue / 4;
    }

    internal static unsafe ulong IbMaxSize(ib* _This)
    {
        return ulong.MaxValue / 8;
    }

    internal static unsafe ulong MaxSizeNativeBlock24C(NativeBlock24C* _This)
    {
        return ulong.MaxValue / 8;
    }

    internal static unsafe ulong MaxSizeLu(lu* _This)
    {
        return ulong.MaxValue / 8;
    }

    internal static unsafe ip* GetIbAllocator(ib* _This)
    {
        return (ip*)_This;
    }

    private static unsafe void ConstructVector(void* _This)
    {
        SetVector(_This, 0, 0, 0);
    }

    private static unsafe void SetVector(void* _This, long _First, long _Last, long _End)
    {
        long* vector = (long*)_This;
        vector[0] = _First;
        vector[1] = _Last;
        vector[2] = _End;
    }

    private static unsafe ulong Capacity(void* _This)
    {
        long* vector = (long*)_This;
        return (ulong)(vector[2] - vector[0]);
    }

    /// <summary>
    /// Grows by half when full and copies the element's bytes to the end; returns the new slot.
    /// </summary>
    private static unsafe void* PushBack(void* _This, void* _Value, ulong _Size)
    {
        long* vector = (long*)_This;
        if (vector[1] == vector[2])
        {
            ulong count = Capacity(_This) / _Size;
            Reallocate(_This, Math.Max(count + count / 2, count + 1) * _Size);
        }
        void* slot = (void*)vector[1];
        Buffer.MemoryCopy(_Value, slot, _Size, _Size);
        vector[1] += (long)_Size;
        return slot;
    }

    private static unsafe void Reallocate(void* _This, ulong _Bytes)
    {
        long* vector = (long*)_This;
        if (_Bytes <= Capacity(_This))
        {
            return;
        }
        long used = vector[1] - vector[0];
        void* block = AllocateObject(_Bytes);
        if (vector[0] != 0)
        {
            Buffer.MemoryCopy((void*)vector[0], block, (long)_Bytes, used);
            DeallocateBytes((void*)vector[0], Capacity(_This));
        }
        SetVector(_This, (long)block, (long)block + used, (long)block + (long)_Bytes);
    }

    private static unsafe void FreeVector(void* _This)
    {
        if (*(long*)_This != 0)
        {
            DeallocateBytes((void*)*(long*)_This, Capacity(_This));
        }
        ConstructVector(_This);
    }

    #endregion

    #region Handles and containers

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualCo(co* _This, void* _Other)
    {
        return *(long*)_This == (long)_Other;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualFreeAttributeRef(FreeAttributeRef* _This, void* _Other)
    {
        return *(long*)_This == (long)_Other;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualLf(lf* _This, void* _Other)
    {
        return *(long*)_This == (long)_Other;
    }

    internal static unsafe void CopyBaseEnum(Allplan.IFW.Framework.BaseEnum* _This, Allplan.IFW.Framework.BaseEnum* _Other)
    {
        *(long*)_This = *(long*)_Other;
    }

    internal static unsafe void AssignBaseEnum(Allplan.IFW.Framework.BaseEnum* _This, Allplan.IFW.Framework.BaseEnum* _Other)
    {
        *(long*)_This = *(long*)_Other;
    }

    internal static unsafe void DestroyBaseEnum(Allplan.IFW.Framework.BaseEnum* _This)
    {
    }

    internal static unsafe void cbs(ej* _Al, long _Count)
    {
    }

    internal static unsafe void DestroyHg(hg* _This)
    {
    }

    internal static unsafe void DestroyHi(hi* _This)
    {
    }

    internal static unsafe void dox(hk* _This, hn* _Result, ho* _Val)
    {
    }

    internal static unsafe void doz(hi* _This, NativeBlock16A* _Result, hs* _Val)
    {
    }

    internal static unsafe void dpb(hg* _This, NativeBlock16B* _Result, hl* _Val)
    {
    }

    internal static unsafe void dpc(NativeBlock24D* _This, GeoLine3DRef* _Val)
    {
    }

    internal static unsafe void doe(NativeBlock24D* _This)
    {
    }

    #endregion
}
