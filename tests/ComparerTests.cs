/*
 * Runs one sort check against both MyComparer classes, the client one and the data one, so both
 * must order names alike.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Security.Tests
{
    public class ComparerTests
    {
        public static IEnumerable<object[]> Comparers()
        {
            yield return new object[] { new GalmeDex.Produktkatalog.Client.MyComparer() };
            yield return new object[] { new GalmeDex.Produktkatalog.Data.MyComparer() };
        }

        [Theory]
        [MemberData(nameof(Comparers))]
        public void NumbersSortByValueAndEqualNumbersByText(IComparer<object> comparer)
        {
            // 100000000000 is larger than an int can hold, yet it must still sort after
            // 99999999999; "A 1" and "B 1" tie on the number and are ordered by text.
            var names = new[] { "Teil 100000000000", "Teil 10", "Teil 99999999999", "Teil 2", "B 1", "A 1" };

            Assert.Equal(new[] { "A 1", "B 1", "Teil 2", "Teil 10", "Teil 99999999999", "Teil 100000000000" }, names.OrderBy(n => (object)n, comparer));
        }
    }
}
