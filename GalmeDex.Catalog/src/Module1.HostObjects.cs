/*
 * Helpers for native objects and the interactor's managed state, with most work done on 8-byte
 * slots whose first word holds a pointer and is read or written as a long. The Ref types hold
 * counted references: the Assign helpers call AddReference on the new pointer before
 * ReleaseReference on the old one, the Init and Copy helpers zero the slot before assigning, and
 * the Release helpers drop one reference from a nonzero slot. Allocation helpers size pointer
 * arrays at 8 bytes per element and build elements in place through @new. The ViewModel and
 * ObjectInputWrapper instances are kept reachable from the native ObjectInput through GCHandle
 * values stored in its slots; eno creates them on Start and frees them on Close. Many members only
 * return an argument unchanged.
 */
using global::System;
using global::System.Diagnostics;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Security;

internal partial class Module1
{
	/// <summary>
	/// Reads the slot's first 8 bytes as a long and returns true only when it is zero. The other
	/// IsNull helpers below run the same test on their own slot types.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		IsNullCy(cy* a)
    {
		long* num = (long*)a;
		int result;
		if (*num == 0)
			result = 1;
		else
			result = 0;
		return result != 0;
    }

    /// <summary>
    /// The new pointer gains its reference before the old one loses its own. If other_pRep is
    /// already in the slot, a count of 1 goes to 2 and then back to 1, so the object is never
    /// released to zero in between. A null other_pRep just releases the old value and leaves the
    /// slot at zero.
    /// </summary>
    internal unsafe static void
		AssignPresentationStyle(PresentationStyleRef* a, CNOI_PresentationStyle* other_pRep)
    {
		if (other_pRep != null) 
			AddReference((CNOI_BaseRefCount*)other_pRep);
		if (*(long*)a != 0L) 
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
		*(long*)a = (long)other_pRep;
    }

    [return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		IsNullCo(co* a)
    {
		long* num = (long*)a;
		int result;
		if (*num == 0)
			result = 1;
		else
			result = 0;
		return result != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		IsNullKz(kz* a)
    {
		long* num = (long*)a;
		int result;
		if (*num == 0)
			result = 1;
		else
			result = 0;
		return result != 0;
    }

    /// <summary>
    /// Returns a. When the two pointers differ, it runs FreeCg on a, then ReleaseDsSource on the
    /// two allocators, then TakeCgContents from _Right into a, in that order.
    /// </summary>
    internal unsafe static NativeLayouts.cg*
		MoveAssignContainer(NativeLayouts.cg* a, NativeLayouts.cg* _Right)
    {
		NativeLayouts.cg* result;
		// Self-assignment returns at once, so FreeCg never runs on a container that is also the
		// source of the contents.
		if ((nint)a == (nint)ReturnCgArg(_Right))
        {
			result = a;
		}
		else
		{
			// Both allocators are read before FreeCg runs on a.
			NativeLayouts.ds* val = GetCgAllocator(a);
			NativeLayouts.ds* val2 = GetCgAllocator(_Right);
			FreeCg(a);
			ReleaseDsSource(val, val2);
			TakeCgContents(a, _Right);
			result = a;
		}
		return result;
	}

	/// <summary>
	/// The slot is zeroed first because AssignGeometryRef releases any nonzero value it finds.
	/// Without this step, uninitialised memory would reach ReleaseReference. The pointer in other
	/// gains one reference and is now shared by both slots.
	/// </summary>
	internal unsafe static GeometryRef*
		InitGeometryRefFromGeoBRep3DRef(GeometryRef* a, GeoBRep3DRef* other)
    {
		*(long*)a = 0L;
		AssignGeometryRef(a, (CNOI_Geometry*)(*(long*)other));
		return a;
    }

	internal unsafe static GeometryRef*
		InitGeometryRefFromCq(GeometryRef* a, cq* other)
    {
		*(long*)a = 0L;
		AssignGeometryRef(a, (CNOI_Geometry*)(*(long*)other));
		return a;
    }

	/// <summary>
	/// Uses the same zero-then-assign pattern, going through ReplaceGeoBRep3DPointer, which treats
	/// the slot as a GeometryRef.
	/// </summary>
	internal unsafe static GeoBRep3DRef*
		InitGeoBRep3DRefFromGeometryRef(GeoBRep3DRef* a, GeometryRef* other)
    {
		*(long*)a = 0L;
		ReplaceGeoBRep3DPointer(a, (CNOI_GeoBRep3D*)(*(long*)other));
		return a;
    }

	/// <summary>
	/// Unlike the other Init helpers, this one passes the raw pointer read from other to bvm
	/// instead of to an Assign helper.
	/// </summary>
	internal unsafe static cq*
		InitCqFromGeometryRef(cq* a, GeometryRef* other)
    {
		*(long*)a = 0L;
		bvm(a, (cy*)(*(long*)other));
		return a;
    }

	/// <summary>
	/// Returns its argument unchanged. The Return, PassThrough and Identity helpers in this class
	/// work the same way, sometimes with extra arguments that they ignore.
	/// </summary>
	internal unsafe static co*
		ReturnCoPtr(co* _Ptr)
    {
		return _Ptr;
    }

	internal unsafe static co*
		ReturnCoArg(co* _Arg)
    {
		return _Arg;
    }

	internal unsafe static NativeLayouts.ip*
		ReturnIpArg(NativeLayouts.ip* _Arg)
    {
		return _Arg;
    }

	internal unsafe static NativeLayouts.ip*
		IdentityIp(NativeLayouts.ip* _Arg)
    {
		return _Arg;
    }

	/// <summary>
	/// Swaps in the 8-byte value at _New_val with plain reads and writes and returns the old
	/// pointer. _New_val itself is left unchanged.
	/// </summary>
	internal unsafe static co*
		ExchangeCoPointer(co** _Val, void** _New_val)
    {
		co* result = (co*)*(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return result;
    }

	/// <summary>
	/// The tag argument is unused, and _Val1 only goes through IdentityIp.
	/// </summary>
	internal unsafe static NativeLayouts.jf*
		EmplaceThreeCoArgs(NativeLayouts.jf* _This, NativeLayouts._One_then_variadic_args_t __unnamed000, NativeLayouts.ip* _Val1, co** _Val2, co** _Val3, co** _Val4)
    {
		IdentityIp(_Val1);
		// The pointers are read from _Val4, then _Val3, then _Val2. They are passed on as ptr,
		// num, result, which keeps ConstructJzValue's argument order as _Val2, _Val3, _Val4.
		long result = *(long*)ReturnCoPtrArg(_Val4);
		long num = *(long*)ReturnCoPtrArg(_Val3);
		long ptr = *(long*)ReturnCoPtrArg(_Val2);
		ConstructJzValue((NativeLayouts.jz*)_This, ptr, num, result);
		return _This;
	}

	/// <summary>
	/// The result of ReturnIpPtr is discarded. The same address is then built by ConstructJzValue
	/// with no extra arguments.
	/// </summary>
	internal unsafe static NativeLayouts.jf*
		ValueInitJf(NativeLayouts.jf* _This, NativeLayouts._Zero_then_variadic_args_t A_0)
    {
		ReturnIpPtr((NativeLayouts.ip*)_This);
		ConstructJzValue((NativeLayouts.jz*)_This);
		return _This;
    }

	internal unsafe static NativeLayouts.cg*
		ReturnCgArg(NativeLayouts.cg* _Val)
    {
		return _Val;
    }

	/// <summary>
	/// Only _Right reaches bzu; _Left is ignored.
	/// </summary>
	internal unsafe static void
		ReleaseDsSource(NativeLayouts.ds* _Left, NativeLayouts.ds* _Right)
    {
		bzu(_Right);
    }

	/// <summary>
	/// Zeroes a and then assigns, so a ends up with one new reference to the object that other
	/// points to, and other is left unchanged.
	/// </summary>
	[SpecialName]
	internal unsafe static FreeAttributeSetRef*
		CopyFreeAttributeSetRef(FreeAttributeSetRef* a, FreeAttributeSetRef* other)
    {
		*(long*)a = 0L;
		AssignFreeAttributeSet(a, (CNOI_FreeAttributeSet*)(*(long*)other));
		return a;
    }

	/// <summary>
	/// Drops one reference if the slot is nonzero. The slot is not reset, so a second call would
	/// drop a second reference.
	/// </summary>
	internal unsafe static void
		ReleaseFreeAttributeSetRef(FreeAttributeSetRef* a)
    {
		if (*(long*)a != 0L) 
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
    }

	/// <summary>
	/// The negation of EqualFreeAttributeRef. op is passed through as an untyped pointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		NotEqualFreeAttributeRef(FreeAttributeRef* a, void* op)
    {
		int result;
		if (!EqualFreeAttributeRef(a, op))
			result = 1;
		else
			result = 0;
		return result != 0;
    }

	[SpecialName]
	internal unsafe static FreeAttributeRef*
		CopyFreeAttributeRef(FreeAttributeRef* a, FreeAttributeRef* other)
    {
		*(long*)a = 0L;
		AssignFreeAttribute(a, (CNOI_FreeAttribute*)(*(long*)other));
		return a;
    }

	internal unsafe static void
		ReleaseFreeAttributeRef(FreeAttributeRef* a)
    {
		if (*(long*)a != 0L) 
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
    }

	internal unsafe static void
		ReleaseLb(lb* a)
    {
		if (*(long*)a != 0L) 
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
    }

	internal unsafe static void
		ReleaseLc(lc* a)
    {
		if (*(long*)a != 0L) 
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
    }

	/// <summary>
	/// Forwards to FreeNativeBlock24C.
	/// </summary>
	internal unsafe static void
		ClearNativeBlock24C(NativeLayouts.NativeBlock24C* a)
    {
		FreeNativeBlock24C(a);
    }

	internal unsafe static NativeLayouts.le*
		ReturnLe(NativeLayouts.le* a)
    {
		return a;
    }

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		NotEqualLf(lf* a, void* op)
    {
		int result;
		if (!EqualLf(a, op))
			result = 1;
		else
			result = 0;
		return result != 0;
    }

	internal unsafe static void
		ReleaseLf(lf* a)
    {
		if (*(long*)a != 0L) 
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
    }

	/// <summary>
	/// This is the counted assignment that ReplaceGeoBRep3DPointer and ReplaceGeoLine3DPointer also
	/// rely on. Add-before-release keeps self-assignment from dropping the count to zero.
	/// </summary>
	internal unsafe static void
		AssignGeometryRef(GeometryRef* a, CNOI_Geometry* other_pRep)
    {
		if (other_pRep != null)
			AddReference((CNOI_BaseRefCount*)other_pRep);
		if (*(long*)a != 0L)
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
		*(long*)a = (long)other_pRep;
	}

	/// <summary>
	/// The casts take for granted that a GeoBRep3DRef slot and a GeometryRef slot share one pointer
	/// at offset 0, so the geometry assignment applies to both.
	/// </summary>
	internal unsafe static void
		ReplaceGeoBRep3DPointer(GeoBRep3DRef* a, CNOI_GeoBRep3D* other_pRep)
    {
		AssignGeometryRef((GeometryRef*)a, (CNOI_Geometry*)other_pRep);
	}

	internal unsafe static void
		ReleaseLg(lg* a)
    {
		if (*(long*)a != 0L) 
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
    }

	internal unsafe static NativeLayouts.ip*
		ReturnIpPtr(NativeLayouts.ip* _Arg)
    {
		return _Arg;
    }

	/// <summary>
	/// Reinterprets the first 8 bytes of the argument as a FreeAttributeSetRef pointer. No
	/// reference is added.
	/// </summary>
	internal unsafe static FreeAttributeSetRef*
		LoadFreeAttributeSetRefFromKr(NativeLayouts.kr* a)
    {
		return (FreeAttributeSetRef*)*(long*)a;
    }

	/// <summary>
	/// Uses the same add-then-release order as AssignGeometryRef, for free-attribute sets.
	/// </summary>
	internal unsafe static void
		AssignFreeAttributeSet(FreeAttributeSetRef* a, CNOI_FreeAttributeSet* other_pRep)
    {
		if (other_pRep != null)
			AddReference((CNOI_BaseRefCount*)other_pRep);
		if (*(long*)a != 0L)
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
		*(long*)a = (long)other_pRep;
    }

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		IsNullFreeAttributeSetRef(FreeAttributeSetRef* a)
    {
		long* num = (long*)a;
		int result;
		if (*num == 0)
			result = 1;
		else
			result = 0;
		return result != 0;
    }

	/// <summary>
	/// Uses the same add-then-release order for single free attributes.
	/// </summary>
	internal unsafe static void
		AssignFreeAttribute(FreeAttributeRef* a, CNOI_FreeAttribute* other_pRep)
    {
		if (other_pRep != null)
			AddReference((CNOI_BaseRefCount*)other_pRep);
		if (*(long*)a != 0L)
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
		*(long*)a = (long)other_pRep;
    }

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		IsNullLb(lb* a)
    {
		long* num = (long*)a;
		int result;
		if (*num == 0)
			result = 1;
		else
			result = 0;
		return result != 0;
    }

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		IsNullLf(lf* a)
    {
		long* num = (long*)a;
		int result;
		if (*num == 0)
			result = 1;
		else
			result = 0;
		return result != 0;
    }

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		IsNullLg(lg* a)
    {
		long* num = (long*)a;
		int result;
		if (*num == 0)
			result = 1;
		else
			result = 0;
		return result != 0;
    }

	/// <summary>
	/// A reinterpreting cast at the same address, with no offset and no check. CastLhToLe and
	/// CastLhToLeAlt are identical.
	/// </summary>
	internal unsafe static NativeLayouts.le*
		GetLeFromNativeBlock24C(NativeLayouts.NativeBlock24C* a)
    {
		return CastLhToLe((NativeLayouts.lh*)a);
    }

	/// <summary>
	/// The byte count is 8 per slot: 5 refs give 40 bytes. The first argument is not used.
	/// </summary>
	internal unsafe static void
		DeallocateFreeAttributeSetRefs(NativeLayouts.le* a, FreeAttributeSetRef* _Ptr, ulong _Count)
    {
		ulong num = _Count * 8uL;
		DeallocateBytes((void*)_Ptr, num);
    }

	internal unsafe static NativeLayouts.le*
		CastLhToLe(NativeLayouts.lh* a)
    {
		return (NativeLayouts.le*)a;
    }

	internal unsafe static co*
		ReturnCoForCopy(co* _Arg)
    {
		return _Arg;
    }

	internal unsafe static co*
		ReturnCoForMove(co* _Arg)
    {
		return _Arg;
    }

	/// <summary>
	/// Reads the pointer held by other and builds a's slot from it through ConstructDbObjectRef.
	/// </summary>
	internal unsafe static co*
		CopyConstructCo(co* a, co* other)
    {
		return (co*)ConstructDbObjectRef((NativeLayouts.DbObjectRef*)a, (CNOI_DBObject*)*(long*)other);
    }

	internal unsafe static co**
		ReturnCoPtrArg(co** _Arg)
    {
		return _Arg;
    }

	internal unsafe static NativeLayouts._Zero_then_variadic_args_t*
		ReturnZeroTagPtr(NativeLayouts._Zero_then_variadic_args_t* _Arg)
    {
		return _Arg;
    }

	internal unsafe static ulong*
		ReturnUlongPtr(ulong* _Arg)
    {
		return _Arg;
    }

	/// <summary>
	/// _Val1 only goes through ReturnLeArg. The object is built by ConstructLjValue with no
	/// arguments, at the same address.
	/// </summary>
	internal unsafe static NativeLayouts.lh*
		ConstructLhFromLe(NativeLayouts.lh* _This, NativeLayouts._One_then_variadic_args_t __unnamed000, NativeLayouts.le* _Val1)
    {
		ReturnLeArg(_Val1);
		ConstructLjValue((NativeLayouts.lj*)_This);
		return _This;
	}

	/// <summary>
	/// Treats a nonzero slot as a pointer to a NativeBlock24C and runs FreeNativeBlock24C on it.
	/// The slot is not reset.
	/// </summary>
	internal unsafe static void
		ReleaseLi(NativeLayouts.li* a)
    {
		if (*(long*)a != 0L) 
			FreeNativeBlock24C((NativeLayouts.NativeBlock24C*)*(long*)a);
    }

	/// <summary>
	/// The request is checked against MaxSizeNativeBlock24C. Above that limit
	/// ThrowNativeBlock24CLengthError is called, and ReallocateNativeBlock24C is reached only if
	/// that call returns.
	/// </summary>
	internal unsafe static void
		ReserveNativeBlock24C(NativeLayouts.NativeBlock24C* a, ulong _Newcapacity)
    {
		if (_Newcapacity > MaxSizeNativeBlock24C(a)) 
			ThrowNativeBlock24CLengthError();
		ReallocateNativeBlock24C(a, _Newcapacity);
	}

	/// <summary>
	/// Does nothing; its three arguments are ignored.
	/// </summary>
	internal unsafe static void
		NoOpIbConstruct(NativeLayouts.ib* a, co* A_1, co* A_2)
    {
    }

	/// <summary>
	/// Grows by half the current capacity, but never returns less than _Newsize. With capacity 10
	/// and maximum 100, asking for 12 gives 15 and asking for 20 gives 20. With capacity 90, the
	/// maximum of 100 is returned.
	/// </summary>
	internal unsafe static ulong
		GrowCapacity(NativeLayouts.ib* a, ulong _Newsize)
    {
		ulong num = IbCapacity(a);
		ulong num2 = IbMaxSize(a);
		ulong result;
		ulong num3;
		// Testing num against num2 - num / 2 avoids computing num + num / 2 when that sum would
		// pass the maximum. For 90, 90 > 100 - 45 holds, so num2 is used.
		if (num > num2 - num / 2uL)
        {
			result = num2;
		}
        else
        {
			num3 = num + num / 2uL;
			if (num3 < _Newsize)
            {
				result = _Newsize;
			}
            else
            {
				result = num3;
			}
		}
		return result;
	}

	internal unsafe static NativeLayouts.le*
		GetLeBaseFromNativeBlock24C(NativeLayouts.NativeBlock24C* a)
    {
		return CastLhToLeAlt((NativeLayouts.lh*)a);
    }

	/// <summary>
	/// Returns a fixed constant whatever A_0 is. MaxSizeLz returns the same value.
	/// </summary>
	internal unsafe static ulong
		MaxSizeLe(NativeLayouts.le* A_0)
    {
		return 2305843009213693951uL;
    }

	internal unsafe static NativeLayouts.le*
		CastLhToLeAlt(NativeLayouts.lh* a)
    {
		return (NativeLayouts.le*)a;
    }

	/// <summary>
	/// Returns the old value at _Val after writing the value from _New_val. The source is left
	/// unchanged.
	/// </summary>
	internal unsafe static ulong
		ExchangeUlong(ulong* _Val, ulong* _New_val)
    {
		ulong result = *_Val;
		*_Val = *_New_val;
		return result;
    }

	/// <summary>
	/// The first argument is ignored. The element is built at _Ptr from a through PlacementNewCo.
	/// </summary>
	internal unsafe static void
		ConstructCoAt(NativeLayouts.ip* __unnamed000, co* _Ptr, co* a)
    {
		PlacementNewCo(_Ptr, ReturnCoForCopy(a));
    }

	internal unsafe static co*
		DereferenceCo(co** _It)
    {
		return (co*)*(long*)_It;
    }

	/// <summary>
	/// ReturnCoForMove returns its argument unchanged, so this builds the element exactly as
	/// ConstructCoAt does.
	/// </summary>
	internal unsafe static void
		ConstructCoAtMove(NativeLayouts.ip* __unnamed000, co* _Ptr, co* a)
    {
		PlacementNewCoMove(_Ptr, ReturnCoForMove(a));
    }

	internal unsafe static NativeLayouts.le*
		ReturnLeArg(NativeLayouts.le* _Arg)
    {
		return _Arg;
    }

	internal unsafe static FreeAttributeSetRef**
		ReturnFreeAttributeSetRefPtrArg(FreeAttributeSetRef** _Arg)
    {
		return _Arg;
    }

	/// <summary>
	/// Loads the pointer stored at _It. DereferenceFreeAttributeSetRefSentinel does the same for
	/// _Se.
	/// </summary>
	internal unsafe static FreeAttributeSetRef*
		DereferenceFreeAttributeSetRef(FreeAttributeSetRef** _It)
    {
		return (FreeAttributeSetRef*)*(long*)_It;
    }

	internal unsafe static FreeAttributeSetRef*
		DereferenceFreeAttributeSetRefSentinel(FreeAttributeSetRef** _Se)
    {
		return (FreeAttributeSetRef*)*(long*)_Se;
    }

	internal unsafe static FreeAttributeSetRef*
		ReturnFreeAttributeSetRefArg(FreeAttributeSetRef* _Ptr)
    {
		return _Ptr;
    }

	/// <summary>
	/// Ignores the first argument and releases the element's reference without freeing its storage.
	/// </summary>
	internal unsafe static void
		DestroyFreeAttributeSetRefAt(NativeLayouts.le* __unnamed000, FreeAttributeSetRef* _Ptr)
    {
		DestroyFreeAttributeSetRef(_Ptr);
    }

	/// <summary>
	/// Reads the element count through the pointer before allocating.
	/// </summary>
	internal unsafe static FreeAttributeSetRef*
		AllocateFreeAttributeSetRefs(NativeLayouts.le* _Al, ulong* _Count)
    {
		return AllocateFreeAttributeSetRefsRaw(_Al, *_Count);
	}

	internal unsafe static FreeAttributeSetRef*
		AllocateFreeAttributeSetRefsRaw(NativeLayouts.le* a, ulong _Count)
	{
		// PointerArrayBytes turns the count into a byte size, and AllocateArrayBytes returns that
		// block cast to the element type.
		return (FreeAttributeSetRef*)AllocateArrayBytes(PointerArrayBytes(_Count));
    }

	internal unsafe static co*
		PlacementNewCo(co* _Location, co* a)
    {
		return CopyConstructCo((co*)@new(8uL, _Location), ReturnCoForCopy(a));
    }

	internal unsafe static co*
		PlacementNewCoMove(co* _Location, co* a)
    {
		return CopyConstructCo((co*)@new(8uL, _Location), ReturnCoForMove(a));
    }

	internal unsafe static FreeAttributeSetRef**
		ReturnFreeAttributeSetRefPtrArgB(FreeAttributeSetRef** _Arg)
    {
		return _Arg;
    }

	/// <summary>
	/// Passing 0 leaves bit 1 clear, so only the reference is released and the 8 bytes stay in
	/// place for the array that owns them.
	/// </summary>
	internal unsafe static void
		DestroyFreeAttributeSetRef(FreeAttributeSetRef* _Location)
    {
		ReleaseFreeAttributeSetRefStorage(_Location, 0u);
    }

	internal unsafe static void*
		ReleaseFreeAttributeSetRefStorage(FreeAttributeSetRef* a, uint A_1)
    {
		ReleaseFreeAttributeSetRef(a);
		// Only when bit 1 of A_1 is set is the slot's own 8 bytes deleted as well. The pointer a
		// is returned either way.
		if ((A_1 & 1u) != 0u)
        {
			delete(a, 8uL);
		}
		return a;
	}

	internal unsafe static FreeAttributeSetRef*
		ReturnFreeAttributeSetRefArgB(FreeAttributeSetRef* _Arg)
    {
		return _Arg;
    }

	internal unsafe static void
		ConstructFreeAttributeSetRefAt(NativeLayouts.le* __unnamed000, FreeAttributeSetRef* _Ptr, FreeAttributeSetRef* a)
    {
		ConstructFreeAttributeSetRefInPlace(_Ptr, ReturnFreeAttributeSetRefArgB(a));
    }

	/// <summary>
	/// CopyFreeAttributeSetRef zeroes the new slot before assigning, so the element starts with a
	/// fresh reference of its own.
	/// </summary>
	internal unsafe static FreeAttributeSetRef*
		ConstructFreeAttributeSetRefInPlace(FreeAttributeSetRef* _Location, FreeAttributeSetRef* a)
    {
		return CopyFreeAttributeSetRef((FreeAttributeSetRef*)@new(8uL, (void*)_Location), ReturnFreeAttributeSetRefArgB(a));
    }

	/// <summary>
	/// This delete overload does nothing, and PlacementNew returns _Where without allocating.
	/// </summary>
	internal unsafe static void
		delete(void* A_0, void* A_1, __clr_placement_new_t A_2)
    {
    }

	internal unsafe static void*
		PlacementNew(ulong __unnamed000, void* _Where, __clr_placement_new_t __unnamed002)
    {
		return _Where;
	}

	/// <summary>
	/// Returns the raw pointer without adding a reference.
	/// </summary>
	internal unsafe static CNOI_FreeAttribute*
		GetFreeAttribute(FreeAttributeRef* a)
	{
		return (CNOI_FreeAttribute*)*(long*)a;
	}

	internal unsafe static void
		ReleaseLq(lq* a)
    {
		if (*(long*)a != 0L) 
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		IsNullLq(lq* a)
    {
		long* num = (long*)a;
		int result;
		if (*num == 0)
			result = 1;
		else
			result = 0;
		return result != 0;
    }

	/// <summary>
	/// Tears down through the exception layout; DestroyDomainError below goes through this helper
	/// in turn.
	/// </summary>
	internal unsafe static void
		DestroyLogicError(NativeLayouts.logic_error* a)
    {
		DestroyException((NativeLayouts.exception*)a);
    }

	internal unsafe static void
		DestroyDomainError(NativeLayouts.domain_error* a)
    {
		DestroyLogicError((NativeLayouts.logic_error*)a);
    }

	/// <summary>
	/// The input-mode value is handled through BaseEnum: release calls DestroyBaseEnum and
	/// assignment calls AssignBaseEnum.
	/// </summary>
	internal unsafe static void
		ReleaseInputMode(Allplan.IFW.Input.BaseInputModeDefines.eInputMode* a)
    {
		DestroyBaseEnum((Allplan.IFW.Framework.BaseEnum*)a);
    }

	internal unsafe static Allplan.IFW.Input.BaseInputModeDefines.eInputMode*
		AssignInputMode(Allplan.IFW.Input.BaseInputModeDefines.eInputMode* a, Allplan.IFW.Input.BaseInputModeDefines.eInputMode* A_1)
    {
		AssignBaseEnum((Allplan.IFW.Framework.BaseEnum*)a, (Allplan.IFW.Framework.BaseEnum*)A_1);
		return a;
	}

	/// <summary>
	/// CopyInputMode and CopyInputModeAlt do the same thing, a CopyBaseEnum into a that returns a.
	/// </summary>
	[SpecialName]
	internal unsafe static Allplan.IFW.Input.BaseInputModeDefines.eInputMode*
		CopyInputMode(Allplan.IFW.Input.BaseInputModeDefines.eInputMode* a, Allplan.IFW.Input.BaseInputModeDefines.eInputMode* A_1)
    {
		CopyBaseEnum((Allplan.IFW.Framework.BaseEnum*)a, (Allplan.IFW.Framework.BaseEnum*)A_1);
		return a;
	}

	internal unsafe static Allplan.IFW.Input.BaseInputModeDefines.eInputMode*
		CopyInputModeAlt(Allplan.IFW.Input.BaseInputModeDefines.eInputMode* a, Allplan.IFW.Input.BaseInputModeDefines.eInputMode* A_1)
    {
		CopyBaseEnum((Allplan.IFW.Framework.BaseEnum*)a, (Allplan.IFW.Framework.BaseEnum*)A_1);
		return a;
	}

    [return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		IsNullBasisMacroPlacementRef(BasisMacroPlacementRef* a)
    {
		long* num = (long*)a;
		int result;
		if (*num == 0)
			result = 1;
		else
			result = 0;
		return result != 0;
    }

	internal unsafe static void
		ReleaseBasisMacroPlacementRef(BasisMacroPlacementRef* a)
    {
		if (*(long*)a != 0L) 
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
    }

	/// <summary>
	/// Stores p first and then adds one reference to it if it is nonzero. The slot's previous
	/// pointer is not read.
	/// </summary>
	internal unsafe static BasisMacroPlacementRef*
		AssignBasisMacroPlacement(BasisMacroPlacementRef* a, CNOI_BasisMacroPlacement* p)
    {
		*(long*)a = (long)p;
		if (*(long*)a != 0L) 
			AddReference((CNOI_BaseRefCount*)*(long*)a);
		return a;
    }

	/// <summary>
	/// The slot is not zeroed first, so AssignGeometryRef releases whatever a holds. a must
	/// therefore hold zero or a valid pointer.
	/// </summary>
	internal unsafe static GeoLine3DRef*
		CopyGeoLine3DRef(GeoLine3DRef* a, GeoLine3DRef* other)
    {
		ReplaceGeoLine3DPointer(a, (CNOI_GeoLine3D*)*(long*)other);
		return a;
    }

	internal unsafe static void
		ReplaceGeoLine3DPointer(GeoLine3DRef* a, CNOI_GeoLine3D* other_pRep)
    {
		AssignGeometryRef((GeometryRef*)a, (CNOI_Geometry*)other_pRep);
	}

	internal unsafe static void
		ReleaseLw(lw* a)
    {
		if (*(long*)a != 0L) 
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
    }

	/// <summary>
	/// Zeroes a and then takes a new counted reference to other's database.
	/// </summary>
	[SpecialName]
	internal unsafe static DatabaseRef*
		CopyDatabaseRef(DatabaseRef* a, DatabaseRef* other)
    {
		*(long*)a = 0L;
		AssignDatabaseRef(a, (CNOI_Database*)(*(long*)other));
		return a;
    }

	internal unsafe static void
		ReleaseDatabaseRef(DatabaseRef* a)
    {
		if (*(long*)a != 0L) 
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
    }

	/// <summary>
	/// The slot must already hold a handle from AllocObjectInputHandle. This changes that handle's
	/// target without allocating a new one.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ObjectInputWrapperHandle*
		BindObjectInputWrapper(ObjectInputWrapperHandle* a, GalmeDex.Catalog.ObjectInputWrapper t)
    {
		IntPtr value = new IntPtr(*(long*)a);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return a;
    }

	/// <summary>
	/// Frees the handle and zeroes the slot. A second call on the same slot would convert
	/// IntPtr.Zero to a GCHandle, which throws InvalidOperationException.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void
		FreeObjectInputHandle(ObjectInputWrapperHandle* a)
    {
		IntPtr value = new IntPtr(*(long*)a);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(long*)a = 0L;
    }

	/// <summary>
	/// GCHandle.Alloc with no type gives a normal handle, which keeps t from being collected until
	/// it is freed. The handle's value is stored in the slot's 8 bytes.
	/// </summary>
	internal unsafe static ObjectInputWrapperHandle*
		AllocObjectInputHandle(ObjectInputWrapperHandle* a, GalmeDex.Catalog.ObjectInputWrapper t)
    {
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)a = (long)intPtr.ToPointer();
		return a;
    }

    /// <summary>
    /// Casts the handle's target to ViewModel. A null target gives null, and a target of another
    /// type throws InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
	internal unsafe static GalmeDex.Catalog.ViewModel
		GetViewModel(ViewModelHandle* a)
    {
		IntPtr value = new IntPtr(*(long*)a);
		GCHandle gCHandle = (GCHandle)value;
		return (GalmeDex.Catalog.ViewModel)gCHandle.Target;
    }

	/// <summary>
	/// Does the same as GetViewModel.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static GalmeDex.Catalog.ViewModel
		ReadViewModel(ViewModelHandle* a)
    {
		IntPtr value = new IntPtr(*(long*)a);
		GCHandle gCHandle = (GCHandle)value;
		return (GalmeDex.Catalog.ViewModel)gCHandle.Target;
    }

	/// <summary>
	/// Retargets an existing handle, so the slot must hold one from AllocViewModelHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ViewModelHandle*
		SetViewModel(ViewModelHandle* a, GalmeDex.Catalog.ViewModel t)
    {
		IntPtr value = new IntPtr(*(long*)a);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return a;
    }

	/// <summary>
	/// Zeroes the slot after Free, so the slot no longer holds the freed handle value.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void
		FreeViewModelHandle(ViewModelHandle* a)
    {
		IntPtr value = new IntPtr(*(long*)a);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(long*)a = 0L;
    }

	/// <summary>
	/// Keeps the view model alive through a normal handle until FreeViewModelHandle is called on
	/// the same slot.
	/// </summary>
	internal unsafe static ViewModelHandle*
		AllocViewModelHandle(ViewModelHandle* a, GalmeDex.Catalog.ViewModel t)
    {
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)a = (long)intPtr.ToPointer();
		return a;
    }

	internal unsafe static void
		ReleaseLu(NativeLayouts.lu* a)
    {
		FreeLu(a);
    }

	/// <summary>
	/// The negation of EqualCo.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		NotEqualCo(co* a, void* op)
    {
		int result;
		if (!EqualCo(a, op))
			result = 1;
		else
			result = 0;
		return result != 0;
    }

	/// <summary>
	/// Follows the same order as MoveAssignContainer: a self check, then FreeIb on a, then
	/// ReleaseIpSource, then TakeJzContents from _Right.
	/// </summary>
	internal unsafe static NativeLayouts.ib*
		AssignIbRef(NativeLayouts.ib* a, NativeLayouts.ib* _Right)
    {
		NativeLayouts.ib* result;
		if ((nint)a == (nint)ReturnIbArg(_Right))
        {
			result = a;
		}
		else
		{
			NativeLayouts.ip* val = GetIbAllocator(a);
			NativeLayouts.ip* val2 = GetIbAllocator(_Right);
			FreeIb(a);
			ReleaseIpSource(val, val2);
			// Both containers are cast to the same layout so that TakeJzContents can move the
			// contents.
			TakeJzContents((NativeLayouts.jz*)a, (NativeLayouts.jz*)_Right);
			result = a;
		}
		return result;
	}

	/// <summary>
	/// char* here points to UTF-16 text, which is handed on unchanged to AssignWideText.
	/// </summary>
	internal unsafe static NativeLayouts.cg*
		AssignFromCString(NativeLayouts.cg* a, char* _Ptr)
    {
		return AssignWideText(a, _Ptr);
    }

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		IsNullLw(lw* a)
    {
		long* num = (long*)a;
		int result;
		if (*num == 0)
			result = 1;
		else
			result = 0;
		return result != 0;
    }

	internal unsafe static void
		AssignDatabaseRef(DatabaseRef* a, CNOI_Database* other_pRep)
    {
		if (other_pRep != null)
			AddReference((CNOI_BaseRefCount*)other_pRep);
		if (*(long*)a != 0L)
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
		*(long*)a = (long)other_pRep;
    }

	internal unsafe static NativeLayouts.lz*
		GetLzFromLu(NativeLayouts.lu* a)
    {
		return CastMaToLz((NativeLayouts.ma*)a);
    }

	internal unsafe static NativeLayouts.lz*
		GetLzFromLuAlt(NativeLayouts.lu* a)
    {
		return CastMaToLzAlt((NativeLayouts.ma*)a);
    }

	internal unsafe static NativeLayouts.lz*
		ReturnLzArg(NativeLayouts.lz* a, NativeLayouts.lz* _Al)
    {
		return a;
    }

	internal unsafe static NativeLayouts.cg*
		AssignWideText(NativeLayouts.cg* a, char* _Ptr)
    {
		// The length comes from WideLength on _Ptr, passes through ConvertWideLength, and goes to
		// the three-argument overload.
		return AssignWideText(a, _Ptr, ConvertWideLength(WideLength(_Ptr)));
    }

	internal unsafe static NativeLayouts.lz*
		CastMaToLz(NativeLayouts.ma* a)
    {
		return (NativeLayouts.lz*)a;
    }

	internal unsafe static NativeLayouts.lz*
		CastMaToLzAlt(NativeLayouts.ma* a)
    {
		return (NativeLayouts.lz*)a;
    }

	/// <summary>
	/// Works like DeallocateFreeAttributeSetRefs: 8 bytes per component pointer, so 4 pointers free
	/// 32 bytes.
	/// </summary>
	internal unsafe static void
		DeallocateComponents(NativeLayouts.lz* a, GalmeDex.Catalog.GeometryComponent** _Ptr, ulong _Count)
    {
		ulong num = _Count * 8uL;
		DeallocateBytes((void*)_Ptr, num);
    }

	/// <summary>
	/// Forwards the message and data to eno.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		DispatchInteractorMessage(eInteractorMessage message, GalmeDex.Catalog.ObjectInput* data)
    {
		return eno(message, data);
    }

	/// <summary>
	/// The interactor's message handler: the start creates the view model and the interactor's
	/// managed side and keeps them in GC handles; the close frees both.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		eno(eInteractorMessage message, GalmeDex.Catalog.ObjectInput* data)
    {
		switch (message)
		{
			case eInteractorMessage.Start:
				// The view model is allocated before the wrapper, and both handles are stored in
				// the ObjectInput passed in.
				AllocViewModelHandle(&data->ViewModel, new GalmeDex.Catalog.ViewModel());
				AllocObjectInputHandle(&data->ObjectInputWrapper, new GalmeDex.Catalog.ObjectInputWrapper());
				return true;
			case eInteractorMessage.Close:
				// The handles are freed in the reverse order of their allocation, and each slot is
				// zeroed by its Free helper.
				FreeObjectInputHandle(&data->ObjectInputWrapper);
				FreeViewModelHandle(&data->ViewModel);
				return true;
			default:
				// Any other message is left unhandled and reported as false.
				return false;
		}
    }

	internal unsafe static NativeLayouts.lz*
		ReturnLzPtr(NativeLayouts.lz* _Arg)
    {
		return _Arg;
    }

	/// <summary>
	/// Swaps the component-array pointer with plain reads and writes and returns the old one.
	/// </summary>
	internal unsafe static GalmeDex.Catalog.GeometryComponent**
		ExchangeComponentPtr(GalmeDex.Catalog.GeometryComponent*** _Val, void** _New_val)
    {
		GalmeDex.Catalog.GeometryComponent** result = (GalmeDex.Catalog.GeometryComponent**)*(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return result;
    }

	/// <summary>
	/// The pointers are read from _Val4 back to _Val2 but passed to ConstructMcValue in the order
	/// _Val2, _Val3, _Val4. _Val1 only goes through ReturnLzC.
	/// </summary>
	internal unsafe static NativeLayouts.ma*
		EmplaceThreeComponentArgs(NativeLayouts.ma* _This, NativeLayouts._One_then_variadic_args_t __unnamed000, NativeLayouts.lz* _Val1, GalmeDex.Catalog.GeometryComponent*** _Val2, GalmeDex.Catalog.GeometryComponent*** _Val3, GalmeDex.Catalog.GeometryComponent*** _Val4)
    {
		ReturnLzC(_Val1);
		long result = *(long*)ReturnComponentsPtr(_Val4);
		long num = *(long*)ReturnComponentsPtr(_Val3);
		long ptr = *(long*)ReturnComponentsPtr(_Val2);
		ConstructMcValue((NativeLayouts.mc*)_This, ptr, num, result);
		return _This;
	}

	internal unsafe static NativeLayouts.ma*
		EmplaceComponentOne(NativeLayouts.ma* _This, NativeLayouts._One_then_variadic_args_t __unnamed000, NativeLayouts.lz* _Val1)
    {
		ReturnLzC(_Val1);
		ConstructMcValue((NativeLayouts.mc*)_This);
		return _This;
    }

	/// <summary>
	/// The result of ReturnLzB is discarded, and ConstructMcValue runs with no extra arguments.
	/// </summary>
	internal unsafe static NativeLayouts.ma*
		ValueInitComponents(NativeLayouts.ma* _This, NativeLayouts._Zero_then_variadic_args_t A_0)
    {
		ReturnLzB((NativeLayouts.lz*)_This);
		ConstructMcValue((NativeLayouts.mc*)_This);
		return _This;
    }

	internal unsafe static NativeLayouts.ib*
		ReturnIbArg(NativeLayouts.ib* _Val)
    {
		return _Val;
    }

	internal unsafe static void
		ReleaseIpSource(NativeLayouts.ip* _Left, NativeLayouts.ip* _Right)
    {
		ReturnIpArg(_Right);
    }

	/// <summary>
	/// Does nothing; the range and the allocator are ignored.
	/// </summary>
	internal unsafe static void
		NoOpComponentRange(GalmeDex.Catalog.GeometryComponent** _First, GalmeDex.Catalog.GeometryComponent** _Last, NativeLayouts.lz* _Al)
    {
    }

	/// <summary>
	/// A nonzero slot is treated as a pointer and passed to FreeLu. The slot keeps its value.
	/// </summary>
	internal unsafe static void
		ReleaseMb(NativeLayouts.mb* a)
    {
		if (*(long*)a != 0L) 
			FreeLu((NativeLayouts.lu*)*(long*)a);
    }

	/// <summary>
	/// Checked against MaxSizeLu, the same way ReserveNativeBlock24C checks its limit.
	/// </summary>
	internal unsafe static void
		ReserveLu(NativeLayouts.lu* a, ulong _Newcapacity)
    {
		if (_Newcapacity > MaxSizeLu(a)) 
			ThrowLuLengthError();
		ReallocateLu(a, _Newcapacity);
    }

	internal unsafe static NativeLayouts.lz*
		ReturnLzB(NativeLayouts.lz* a)
    {
		return a;
    }

	internal unsafe static ulong
		MaxSizeLz(NativeLayouts.lz* A_0)
    {
		return 2305843009213693951uL;
    }

	internal unsafe static NativeLayouts.lz*
		ReturnLzC(NativeLayouts.lz* _Arg)
    {
		return _Arg;
    }

	internal unsafe static GalmeDex.Catalog.GeometryComponent***
		ReturnComponentsPtr(GalmeDex.Catalog.GeometryComponent*** _Arg)
    {
		return _Arg;
    }

	internal unsafe static GalmeDex.Catalog.GeometryComponent***
		ReturnComponentsPtrAlt(GalmeDex.Catalog.GeometryComponent*** _Arg)
    {
		return _Arg;
    }

	internal unsafe static GalmeDex.Catalog.GeometryComponent**
		DereferenceComponents(GalmeDex.Catalog.GeometryComponent*** _It)
    {
		return (GalmeDex.Catalog.GeometryComponent**)(*(long*)_It);
    }

	internal unsafe static GalmeDex.Catalog.GeometryComponent**
		DereferenceComponentsSentinel(GalmeDex.Catalog.GeometryComponent*** _Se)
    {
		return (GalmeDex.Catalog.GeometryComponent**)(*(long*)_Se);
    }

	/// <summary>
	/// Loads the pointer stored at _Val and returns it through a pass-through.
	/// </summary>
	internal unsafe static GalmeDex.Catalog.GeometryComponent**
		ResolveComponentPtr(GalmeDex.Catalog.GeometryComponent*** _Val)
    {
		return ReturnComponentPtr((GalmeDex.Catalog.GeometryComponent**)*(long*)_Val);
    }

	internal unsafe static GalmeDex.Catalog.GeometryComponent**
		AllocateComponents(NativeLayouts.lz* _Al, ulong* _Count)
	{
		return AllocateComponentsRaw(_Al, *_Count);
	}

	/// <summary>
	/// The byte size comes from PointerArrayBytes, as for FreeAttributeSetRef arrays.
	/// </summary>
	internal unsafe static GalmeDex.Catalog.GeometryComponent**
		AllocateComponentsRaw(NativeLayouts.lz* a, ulong _Count)
    {
		return (GalmeDex.Catalog.GeometryComponent**)AllocateArrayBytes(PointerArrayBytes(_Count));
    }

	internal unsafe static GalmeDex.Catalog.GeometryComponent***
		ReturnComponentsPtrB(GalmeDex.Catalog.GeometryComponent*** _Arg)
    {
		return _Arg;
    }

	internal unsafe static GalmeDex.Catalog.GeometryComponent**
		ReturnComponentPtr(GalmeDex.Catalog.GeometryComponent** _Val)
    {
		return _Val;
    }

	internal unsafe static GalmeDex.Catalog.GeometryComponent**
		PassThroughComponentPointer(GalmeDex.Catalog.GeometryComponent** _Arg)
    {
		return _Arg;
    }

	internal unsafe static GalmeDex.Catalog.GeometryComponent**
		ReturnComponentPtrAlt(GalmeDex.Catalog.GeometryComponent** _Ptr)
    {
		return _Ptr;
    }

	internal unsafe static GalmeDex.Catalog.GeometryComponent**
		ReturnComponentPtrB(GalmeDex.Catalog.GeometryComponent** _Arg)
    {
		return _Arg;
    }

	internal unsafe static void
		ConstructComponentAt(NativeLayouts.lz* __unnamed000, GalmeDex.Catalog.GeometryComponent** _Ptr, GalmeDex.Catalog.GeometryComponent** a)
    {
		PlacementNewComponent(_Ptr, ReturnComponentPtrB(a));
    }

    internal unsafe static GalmeDex.Catalog.GeometryComponent**
		PlacementNewComponent(GalmeDex.Catalog.GeometryComponent** _Location, GalmeDex.Catalog.GeometryComponent** a)
    {
		GalmeDex.Catalog.GeometryComponent** ptr = (GalmeDex.Catalog.GeometryComponent**)@new(8uL, _Location);
		*(long*)ptr = *(long*)ReturnComponentPtrB(a);
		return ptr;
    }

    internal unsafe static NativeLayouts.cg*
		ReturnCgPtr(NativeLayouts.cg* _Val)
    {
		return _Val;
    }

	/// <summary>
	/// Does nothing; both allocators are ignored.
	/// </summary>
	internal unsafe static void
		NoOpSwapDs(NativeLayouts.ds* _Left, NativeLayouts.ds* _Right)
    {
    }

	internal static double
		GetDoubleMax()
    {
		return double.MaxValue;
    }

	/// <summary>
	/// The negative of double.MaxValue, the lowest finite double.
	/// </summary>
	internal static double
		GetDoubleMin()
    {
		return -GetDoubleMax();
    }

	/// <summary>
	/// Forwards teardown through a cast to DestroyHg. DestroyNativeBlock64B does the same through
	/// DestroyHi.
	/// </summary>
	internal unsafe static void
		DestroyHf(NativeLayouts.hf* a)
    {
		DestroyHg((NativeLayouts.hg*)a);
    }

	internal unsafe static void
		DestroyNativeBlock64B(NativeLayouts.NativeBlock64B* a)
    {
		DestroyHi((NativeLayouts.hi*)a);
    }

	internal unsafe static void
		ReleaseMp(mp* a)
    {
		if (*(long*)a != 0L) 
			ReleaseReference((CNOI_BaseRefCount*)*(long*)a);
    }

    /// <summary>
    /// Reads the first 8 bytes of the argument as the component-array pointer.
    /// </summary>
    internal unsafe static GalmeDex.Catalog.GeometryComponent**
		GetComponentsFromLu(NativeLayouts.lu* a)
    {
		return PassThroughComponentPointer((GalmeDex.Catalog.GeometryComponent**)*(long*)a);
    }

	/// <summary>
	/// Forwards to dov; any bookkeeping beyond that is left to dov.
	/// </summary>
	internal unsafe static void
		SetComponentsOnLu(NativeLayouts.lu* a, GalmeDex.Catalog.GeometryComponent** _Val)
    {
		dov(a, _Val);
    }

	/// <summary>
	/// _Val goes through PassThroughHo before dox. The second argument b is returned, not a, and
	/// the next two helpers follow the same shape.
	/// </summary>
	internal unsafe static NativeLayouts.hn*
		ConstructHnFromHo(NativeLayouts.hk* a, NativeLayouts.hn* b, NativeLayouts.ho* _Val)
	{
		dox(a, b, PassThroughHo(_Val));
        return b;
    }

	internal unsafe static NativeLayouts.NativeBlock16A*
		ConstructNativeBlock16AFromHs(NativeLayouts.hi* a, NativeLayouts.NativeBlock16A* b, NativeLayouts.hs* _Val)
    {
		doz(a, b, PassThroughHs(_Val));
		return b;
	}

	internal unsafe static NativeLayouts.NativeBlock16B*
		ConstructNativeBlock16BFromHl(NativeLayouts.hg* a, NativeLayouts.NativeBlock16B* b, NativeLayouts.hl* _Val)
    {
		dpb(a, b, PassThroughHl(_Val));
		return b;
    }

	internal unsafe static NativeLayouts.ho*
		PassThroughHo(NativeLayouts.ho* _Arg)
    {
		return _Arg;
    }

	internal unsafe static NativeLayouts.hs*
		PassThroughHs(NativeLayouts.hs* _Arg)
    {
		return _Arg;
    }

	internal unsafe static NativeLayouts.hl*
		PassThroughHl(NativeLayouts.hl* _Arg)
    {
		return _Arg;
    }

	/// <summary>
	/// Forwards the line reference to dpc.
	/// </summary>
	internal unsafe static void
		AssignNativeBlock24DFromGeoLine3DRef(NativeLayouts.NativeBlock24D* a, GeoLine3DRef* _Val)
    {
		dpc(a, _Val);
    }

	internal unsafe static void
		ResetNativeBlock24D(NativeLayouts.NativeBlock24D* a)
    {
		doe(a);
    }

	/// <summary>
	/// Returns the pointer stored in the first 8 bytes, without adding a reference.
	/// </summary>
	internal unsafe static cy*
		GetCyFromMn(NativeLayouts.mn* a)
    {
		return (cy*)*(long*)a;
    }

	internal unsafe static NativeLayouts.ih*
		ReturnIhPtr(NativeLayouts.ih* a)
    {
		return a;
    }

	internal unsafe static NativeLayouts.ik*
		ReturnIkPtr(NativeLayouts.ik* a)
    {
		return a;
    }

	internal unsafe static NativeLayouts.io*
		ReturnIoPtr(NativeLayouts.io* a)
    {
		return a;
    }

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool
		IsNullGeometryRef(GeometryRef* a)
    {
		long* num = (long*)a;
		int result;
		if (*num == 0)
			result = 1;
		else
			result = 0;
		return result != 0;
    }

    /// <summary>
    /// The same address is reinterpreted as a float pointer through IgToFloatPointer, with no
    /// offset.
    /// </summary>
    internal unsafe static float*
		GetFloatFromHk(NativeLayouts.hk* a)
    {
		return IgToFloatPointer((NativeLayouts.ig*)a);
    }

    internal unsafe static float*
		IgToFloatPointer(NativeLayouts.ig* a)
    {
		return (float*)a;
    }
}
