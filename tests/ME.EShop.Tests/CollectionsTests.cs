/*
 * Checks the extension methods and collection types from FentaNex.Collections.Generic on small
 * in-memory inputs. Each test builds its own data and asserts on it, with no state shared between
 * tests.
 */
using System;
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
            // SkipLast(2) on five items keeps the first three. Asking to skip more items than
            // exist gives an empty sequence and does not throw.
            Assert.Equal(new[] { 1, 2, 3 }, new[] { 1, 2, 3, 4, 5 }.SkipLast(2).ToArray());
            Assert.Empty(new[] { 1, 2 }.SkipLast(5));
        }

        [Fact]
        public void SafeDictionary_UnknownKeyGivesDefault_NullKeyIsHeld()
        {
            var dict = new SafeDictionary<string, int> { ["a"] = 1 };
            // An unknown key reads as the default int, 0. A null key is stored as a real entry, so
            // Count is 2 ("a" and null), and AddNoOverwrite on the existing "a" throws.
            Assert.Equal(0, dict["x"]);
            dict[null] = 5;
            Assert.Equal(5, dict[null]);
            Assert.Equal(2, dict.Count);
            Assert.Throws<ArgumentException>(() => dict.AddNoOverwrite("a", 2));
        }

        [Fact]
        public void Mnozina_ByID_CountsSameIDOnce()
        {
            // The selector takes the digit in the second character, so "a1" and "b1" share ID 1
            // and "c2" has ID 2, which gives two members. "x1" has ID 1, so only "c2" stays
            // outside the other list.
            var set = new[] { "a1", "b1", "c2" }.ToMnozina(s => s[1] - '0');
            Assert.Equal(2, set.Count);
            Assert.Equal(new[] { "c2" }, set.ThatIsNotIn(new[] { "x1" }, s => s[1] - '0'));
            Assert.Throws<ArgumentException>(() => new Mnozina<string>().AddRangeNoOverwrite(new[] { "a", "a" }));
        }

        [Fact]
        public void MultiDictionary_KeepsAllValuesPerKey()
        {
            // Grouping by first letter puts "ab" and "ac" under "a", in input order, and "b" under
            // "b". A missing key gives an empty list.
            var multi = new[] { "ab", "b", "ac" }.ToMultiDictionary(s => s.Substring(0, 1));
            Assert.Equal(new[] { "ab", "ac" }, multi["a"]);
            Assert.Empty(multi["x"]);
            // After its only value is removed, key "b" no longer shows up in the converted
            // dictionary.
            multi.Remove("b", "b");
            Assert.Equal(new[] { "a" }, multi.ToSafeDictionaryValuesToArrays().Keys.ToArray());
        }

        [Fact]
        public void CreateNewUniqueString_AppendsFirstFreeNumber()
        {
            // "a" and "a(1)" are both taken, so the first free suffix number is 2.
            Assert.Equal("a(2)", new[] { "a", "a(1)" }.CreateNewUniqueString("a", "(", ")"));
        }
    }
}
