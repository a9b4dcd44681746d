/*
 * Checks that ToCsvString joins items with bare commas and gives an empty string for an empty
 * list.
 */
using System.Collections.Generic;
using Xunit;

namespace Utilities.Extensions.Tests
{
    public class IEnumerableExTests
    {
        [Fact]
        public void ToCsvStringJoinsItemsWithCommas()
        {
            Assert.Equal("7,8,9,10", new List<int> { 7, 8, 9, 10 }.ToCsvString());
            Assert.Equal("", new List<int>().ToCsvString());
        }
    }
}
