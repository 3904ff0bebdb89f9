using System.Linq;
using FentaNex.Collections.Generic;
using Xunit;

namespace ME.EShop.Tests
{
    public class CollectionsTests
    {
        [Fact]
        public void SkipLast_DropsTheLastElements()
        {
            Assert.Equal(new[] { 1, 2, 3 }, new[] { 1, 2, 3, 4, 5 }.SkipLast(2).ToArray());
            Assert.Empty(new[] { 1, 2 }.SkipLast(5));
        }
    }
}
