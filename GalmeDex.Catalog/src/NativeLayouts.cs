/*
 * Declares the value types that stand in for native layouts. Nearly all of them are empty structs
 * whose StructLayout Size alone fixes how many bytes they take, so a field of such a type covers
 * that many bytes although the type declares no members. Namespaces only group these types and add
 * nothing to their layout. A type's size comes from its own attribute, never from types nested
 * inside it. Two enums hold the interactor messages and an empty geometry error code. ObjectInput
 * is the one struct built from fields: it places two of the 8-byte handle blocks one after the
 * other.
 */
using System.Runtime.InteropServices;

// The module's own native layouts, each an opaque block of its size: 8 bytes for a handle or a
// pointer (and where nothing tells more), 1 for an empty tag or allocator, 24 for a vector or an
// exception, 32 for a string (16-byte buffer, length, capacity), the size in the name for
// NativeBlockNN and NativeWordN.

/// <summary>
/// Messages that the host sends to the interactor.
/// </summary>
internal enum eInteractorMessage
{
    /// <summary>
    /// No values are given, so Start is 0 and Close is 1. Inserting a member above them or
    /// reordering them changes the numbers behind both messages.
    /// </summary>
    Start,
    Close
}

/// <summary>
/// With LayoutKind.Sequential and no fields, the Size value is the whole layout. An empty struct
/// without it would be 1 byte, so dropping or changing the attribute shrinks every field of this
/// type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CNOI_BaseRefCount { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CNOI_BasisMacroPlacement { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CNOI_Database { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CNOI_DBObject { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CNOI_FreeAttribute { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CNOI_FreeAttributeSet { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CNOI_GeoBRep3D { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CNOI_GeoLine3D { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CNOI_GeoPolyhedron3D { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CNOI_Geometry { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CNOI_PresentationStyle { }
/// <summary>
/// Size 1 is the smallest a struct can be in C#, so the 1-byte blocks here and below are as small
/// as an empty type allows.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct __clr_placement_new_t { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BasisMacroPlacementRef { }
/// <summary>
/// These blocks sit outside any namespace, so they can be named from any file without a using
/// directive, unless a type of the same name in the current namespace hides them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct co { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct cq { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct cy { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DatabaseRef { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FreeAttributeRef { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FreeAttributeSetRef { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GeoBRep3DRef { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GeoLine3DRef { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GeometryRef { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kz { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lb { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lc { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lf { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lg { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lq { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lw { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mp { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ObjectInputWrapperHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PresentationStyleRef { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ViewModelHandle { }

namespace NativeLayouts
{
    /// <summary>
    /// Types in this namespace need a using directive for NativeLayouts, or a qualified name,
    /// before code outside the namespace can refer to them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Container_base0 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Facet_base { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Fake_allocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Fake_proxy_ptr_impl { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Iterator_base0 { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _One_then_variadic_args_t { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Zero_then_variadic_args_t { }
    /// <summary>
    /// All of the 24-byte types from here down share one size, but each is a distinct type, so a
    /// field of one cannot be assigned from another.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct bad_alloc { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct bad_array_new_length { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct bad_cast { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct bad_exception { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct bn { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct bt { }
    /// <summary>
    /// This block is 32 bytes, the same as CStringBase and WStringBase below, yet it is its own
    /// type and does not convert to either.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct cg { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct CStringAlloc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct cv { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CyHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct da { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DbObjectRef { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct dg { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct dm { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct domain_error { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct dp { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ds { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct dt { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct du { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct dv { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct dw { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct dx { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct dy { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct dz { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ea { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ee { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ef { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct eg { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct eh { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ei { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ej { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ek { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct exception { }
    /// <summary>
    /// The 16-byte blocks are twice the 8-byte size, and the 64-byte ones eight times it. Their
    /// sizes are fixed by the attribute alone.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct hf { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct hg { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] internal struct hi { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] internal struct hk { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hl { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct hn { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ho { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hs { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ib { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ig { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ih { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ik { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct io { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct ip { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct jf { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct jz { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kr { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct le { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct lh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct li { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct lj { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct logic_error { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct lu { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct lz { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ma { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mb { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct mc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mn { }
    /// <summary>
    /// The NativeBlock and NativeWord types carry their byte count in the name, so a new size needs
    /// a new type rather than a changed Size on an existing one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativeBlock16A { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativeBlock16B { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeBlock24C { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeBlock24D { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeBlock24F { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeBlock24G { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeBlock24H { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeBlock24I { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] internal struct NativeBlock64B { }
    /// <summary>
    /// At 4 bytes, this is the only block in this namespace smaller than 8 bytes that is not a
    /// 1-byte tag.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct NativeWord4 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeWord8 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PolyhedronRef { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct runtime_error { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct StringCf { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct StringCg { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct WStringAlloc { }

    /// <summary>
    /// The outer Size of 32 sets this struct's size. The nested 16-byte _Bxty is only a type
    /// declaration, not a field, so it takes none of those 32 bytes unless some other code declares
    /// a field of it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct CStringBase
    {
        [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _Bxty { }
    }

    /// <summary>
    /// The layout is the same as CStringBase, but the two are separate types, and each nested _Bxty
    /// is a different type as well.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct WStringBase
    {
        [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _Bxty { }
    }
}

namespace boost
{
    /// <summary>
    /// This namespace only groups the types in C#. Its name has no effect on layout or marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ExceptionCn { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ExceptionInfoCi { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ExceptionInfoCj { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ExceptionInfoCk { }
    /// <summary>
    /// exception_ptr takes 16 bytes, twice the 8-byte handle size used for most references in this
    /// file.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct exception_ptr { }
}

namespace boost.detail
{
    /// <summary>
    /// shared_count is 8 bytes, while sp_counted_base below is 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct shared_count { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct sp_any_pointer { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct sp_counted_base { }
}

namespace boost.exception_detail
{
    /// <summary>
    /// Both blocks in this namespace are 8 bytes, the handle size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ErrorInfoRef { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct error_info_container { }
}

namespace boost.optional_ns
{
    /// <summary>
    /// Both the outer struct and its nested init_tag are 1-byte empty tags. The nesting does not
    /// place init_tag inside the outer struct's byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct in_place_init_t
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct init_tag { }
    }

    /// <summary>
    /// This struct declares its own init_tag, which is a separate type from the init_tag inside
    /// in_place_init_t although the name is the same.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct in_place_init_if_t
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct init_tag { }
    }
}

namespace Allplan.Geometry
{
    /// <summary>
    /// GeoErrorCode is 4 bytes, the same as the default int underlying eGeometryErrorCode below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct GeoErrorCode { }

    /// <summary>
    /// The enum has no named members, but any int can still be cast to it. Its default value is 0.
    /// </summary>
    internal enum eGeometryErrorCode
    {
    }
}

namespace Allplan.IFW.Framework
{
    /// <summary>
    /// BaseEnum is 8 bytes, unlike the 4-byte enum and error code above, so the two are not
    /// interchangeable in a layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BaseEnum { }
}

namespace Allplan.IFW.Input
{
    /// <summary>
    /// The outer struct is 1 byte, while its nested eInputMode is 8. The nested type adds nothing
    /// to the outer size, so a field of BaseInputModeDefines never holds an input mode.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal struct BaseInputModeDefines
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct eInputMode { }
    }
}

namespace GalmeDex.Catalog
{
    /// <summary>
    /// The interactor's native state: the GC handles of its managed side.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ObjectInput
    {
        /// <summary>
        /// ObjectInput sets no Size, so its size follows from its fields in order:
        /// ObjectInputWrapper at offset 0 and ViewModel at offset 8, 16 bytes in all. Swapping
        /// these two lines swaps their offsets.
        /// </summary>
        internal ObjectInputWrapperHandle ObjectInputWrapper;
        internal ViewModelHandle ViewModel;
    }

    /// <summary>
    /// GeometryComponent is an 8-byte opaque block like the handle types above it, with no fields
    /// of its own.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GeometryComponent { }
}
