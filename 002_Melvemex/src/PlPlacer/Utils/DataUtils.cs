using System;
using System.Collections.Generic;
using System.Linq;

namespace PlPlacer.Utils
{
    /// <summary>
    /// The placeholder values the tracking records are tagged with ("%system%"), as its creator hands them in:
    /// each placeholder may hold several values, in the order given.
    /// </summary>
    public class DataUtils
    {
        private readonly List<KeyValuePair<string, string>> _placeholderValues;

        public DataUtils(IEnumerable<KeyValuePair<string, string>> placeholderValues)
        {
            _placeholderValues = placeholderValues?.ToList() ?? throw new ArgumentNullException(nameof(placeholderValues));
        }

        /// <summary>
        /// The values given for the placeholder, compared without regard to case; empty when it has none.
        /// </summary>
        public List<KeyValuePair<string, string>> GetPlaceholderValues(string placeholder)
        {
            return _placeholderValues.Where(entry => string.Equals(entry.Key, placeholder, StringComparison.OrdinalIgnoreCase)).ToList();
        }
    }
}
