using System;
using System.Linq;
using Collections;
using Xunit;

namespace Melvemex.Tests
{
    public class CollectionTests
    {
        [Fact]
        public void Get_RejectsMissingOrNullValues_TryGetDoesNot()
        {
            var dictionary = new ValueDictionary();
            dictionary.SetDictionaryValue("present", 5);
            dictionary.SetDictionaryValue("empty", null);
            object value;

            dictionary.GetDictionaryValue("present", out value);
            Assert.Equal(5, value);
            Assert.Throws<ArgumentException>(() => dictionary.GetDictionaryValue("absent", out value));
            Assert.Throws<ArgumentNullException>(() => dictionary.GetDictionaryValue("empty", out value));
            Assert.Throws<ArgumentException>(() => dictionary.SetDictionaryValue("", 1));
            Assert.Throws<ArgumentNullException>(() => dictionary.SetDictionaryValue(null, 1));
            Assert.False(dictionary.TryGetDictionaryValue(null, out value));
            Assert.False(dictionary.TryGetDictionaryValue("absent", out value));
        }

        [Fact]
        public void Clone_CopiesEntriesButSharesTheValueObjects()
        {
            var dictionary = new ValueDictionary();
            var shared = new System.Text.StringBuilder("a");
            dictionary.SetDictionaryValueGeneric("key", shared);

            var clone = (ValueDictionary)dictionary.Clone();
            clone.SetDictionaryValue("other", 1);
            System.Text.StringBuilder fromClone;
            clone.GetDictionaryValueGeneric("key", out fromClone);

            Assert.Same(shared, fromClone);
            Assert.False(dictionary.ContainsKey("other"));
        }

        [Fact]
        public void DistinctByComparison_KeepsTheFirstOfEachEqualGroup()
        {
            var words = new[] { "Pipe", "duct", "PIPE", "Duct", "tray" };

            Assert.Equal(new[] { "Pipe", "duct", "tray" },
                words.Distinct((a, b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase)).ToArray());
        }
    }
}
