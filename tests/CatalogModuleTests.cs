/*
 * xUnit facts that call Module1's entry points and helpers directly through unsafe pointers: the
 * interactor start and close, reference-counted handles, the open-mode translation, vector growth
 * and the character end-marker checks. Each test builds its own stack values, so the tests share
 * no state.
 */
using GalmeDex.Catalog;
using NativeLayouts;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Module1 as the plug-in joins it; a host object is a long that the stand-in host uses as its
    /// reference count, and marks with -1 once the count has fallen to zero.
    /// </summary>
    public unsafe class CatalogModuleTests
    {
        [Fact]
        public void TheStartKeepsTheViewModelAndTheCloseFreesBothSlots()
        {
            ObjectInput input = default(ObjectInput);

            Assert.True(Module1.DispatchInteractorMessage(eInteractorMessage.Start, &input));
            Assert.NotNull(Module1.GetViewModel(&input.ViewModel).ProductModel);

            Assert.True(Module1.DispatchInteractorMessage(eInteractorMessage.Close, &input));
            // After Close, both pointer slots of the input must read zero.
            Assert.Equal(0L, *(long*)&input.ObjectInputWrapper);
            Assert.Equal(0L, *(long*)&input.ViewModel);

            // An unknown message number gives false rather than an exception.
            Assert.False(Module1.DispatchInteractorMessage((eInteractorMessage)99, &input));
        }

        [Fact]
        public void ADbObjectRefHoldsOneReferenceAndANullObjectNone()
        {
            long count = 0;
            DbObjectRef handle, empty;

            Module1.ConstructDbObjectRef(&handle, (CNOI_DBObject*)&count);
            Module1.ConstructDbObjectRef(&empty, null);
            // Constructing from the counter's address raises it to 1, while the null object leaves
            // the handle's pointer at zero.
            Assert.Equal(1, count);
            Assert.Equal(0L, *(long*)&empty);

            Module1.DestroyDbObjectRef(&handle);
            Module1.DestroyDbObjectRef(&empty);
            // Destroying the handle drops the count from 1 to 0, which the host marks as -1;
            // destroying the empty handle changes nothing.
            Assert.Equal(-1, count);
        }

        [Fact]
        public void ResettingAPolyhedronRefMovesTheReferenceAndKeepsTheSameObject()
        {
            long first = 0, second = 0;
            PolyhedronRef handle;
            *(long*)&handle = 0;

            Module1.ResetPolyhedronRef(&handle, (CNOI_GeoPolyhedron3D*)&first);
            // Resetting to the object already held keeps its count at 1, not 2.
            Module1.ResetPolyhedronRef(&handle, (CNOI_GeoPolyhedron3D*)&first);
            Assert.Equal(1, first);

            Module1.ResetPolyhedronRef(&handle, (CNOI_GeoPolyhedron3D*)&second);
            // Switching to the second object releases the first (1 to 0, marked -1) and takes one
            // reference on the second.
            Assert.Equal(new[] { -1L, 1L }, new[] { first, second });
        }

        [Theory]
        [InlineData(0, 6)]
        [InlineData(3, 0)]
        [InlineData(11, 8)]
        public void TranslateOpenMode(int mode, int translated)
        {
            Assert.Equal(translated, Module1.TranslateOpenMode(mode));
        }

        [Fact]
        public void AVectorGrowsByHalfByTheRequestOrUpToItsLimit()
        {
            ulong limit = ulong.MaxValue / 24;
            long* block = stackalloc long[3];
            block[0] = 0x1000;
            block[2] = 0x1000 + 10 * 24;
            // The capacity is 10 elements of 24 bytes, so asking for 11 gives 10 + 10/2 = 15,
            // while asking for 20, which is above 15, gives 20.
            Assert.Equal(15uL, Module1.CalculateBlock24IGrowth((NativeBlock24I*)block, 11));
            Assert.Equal(20uL, Module1.CalculateBlock24IGrowth((NativeBlock24I*)block, 20));

            block[0] = 0;
            block[2] = (long)(limit * 24);
            // The capacity already sits at the limit, so growth by half would pass it and the
            // result is held at the limit.
            Assert.Equal(limit, Module1.CalculateBlock24IGrowth((NativeBlock24I*)block, 1));
        }

        [Fact]
        public void OnlyTheEndMarkerMapsToZero()
        {
            // -1 and 65535 are the narrow and wide end-of-file markers; every other value passes
            // through unchanged.
            Assert.Equal(new[] { 0, 65 }, new[] { Module1.CharNotEof(-1), Module1.CharNotEof(65) });
            Assert.Equal(new ushort[] { 0, 65 }, new[] { Module1.WideNotEof(65535), Module1.WideNotEof(65) });
        }

        [Fact]
        public void IntPowerGoesThroughTheCLibrary()
        {
            // 2 to the 10th power is 1024.
            Assert.Equal(1024.0, Module1.IntPower(2, 10));
        }
    }
}
