using System;
using System.Collections.Generic;
using App.Resources;

namespace Hashing
{
    /// <summary>
    /// Provides a set of functions to change a public string into the opposite.
    /// </summary>
    /// <remarks>
    /// Examples could be between a testclass identifier and a URL or vice versa
    /// </remarks>
    internal static class NameMapper
    {
        // This function should distinghuish between numbers and strings ("URL").
        public static string ToPrimaryName(string d)
        {
            foreach (var tuple in _testClassMapping)
            {
                if (tuple.Item2 == d)
                {
                    return tuple.Item1;
                }
            }

            // Unknown non-numeric input falls back to the first pair's primary name, while text
            // that parses as an int is returned unchanged.
            return !int.TryParse(d, out _) ? _testClassMapping[0].Item1 : d;  // a number was found: return the number as it is.
        }

        public static string ToSecondaryName(string d)
        {
            foreach (var tuple in _testClassMapping)
            {
                if (tuple.Item1 == d)
                {
                    return tuple.Item2;
                }
            }
            
            // Mirror of ToPrimaryName: unknown non-numeric input maps to the first pair's
            // secondary name, and int-parsable input passes through.
            return !int.TryParse(d, out _) ? _testClassMapping[0].Item2 : d;  // a number was found: return the number as it is.
        }

        /// <summary>
        /// Pair order matters: lookups return the first match, and the first pair is the fallback
        /// for unknown input.
        /// </summary>
        private static List<Tuple<string, string>> _testClassMapping = new List<Tuple<string, string>>
        {
            Tuple.Create(StringDecoder.Text113(), StringDecoder.Text134()),
            Tuple.Create(StringDecoder.Text114(), StringDecoder.Text135()),
            Tuple.Create(StringDecoder.Text136(), StringDecoder.Text137()),
            Tuple.Create(StringDecoder.Text138(), StringDecoder.Text139()),
            Tuple.Create(StringDecoder.Text140(), StringDecoder.Text141()),
            Tuple.Create(StringDecoder.Text142(), StringDecoder.Text143()),
        };
    }
}
