/*
 * Derives identifier strings by passing input text to GuidGenerator.GetGuid with a different
 * decoded second argument per method, so the same text gives separate values for the general,
 * primary, secondary and tertiary cases. ResolvePrefixedName stands apart: it rewrites a name from
 * a second string and shares no state with the others.
 */
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace App.DataUtilities
{
    internal static class GuidNameHelper
    {
        internal static string ComputeGuid(string i)
        {
            return GuidGenerator.GetGuid(i, StringDecoder.GetString246());
        }

        /// <summary>
        /// Only two decoded values of i are rewritten, and only when j starts with the matching
        /// prefix and holds the marker after index 0; the text before the first marker, minus the
        /// leading part, is appended to a new decoded prefix. For example, with the marker at index
        /// 5 the first branch keeps j's characters 1 to 4. Otherwise i comes back unchanged.
        /// </summary>
        internal static string ResolvePrefixedName(string i, string j)
        {
            if (i == StringDecoder.GetString262())
            {
                if (j.StartsWith(StringDecoder.GetString134(), System.StringComparison.Ordinal) && j.IndexOf(StringDecoder.GetString263(), System.StringComparison.Ordinal) > 0)
                {
                    var typeRefFromName = j.Substring(1, j.IndexOf(StringDecoder.GetString263(), System.StringComparison.Ordinal) - 1);

                    i = StringDecoder.GetString264() + typeRefFromName;
                }
            }
            else if (i == StringDecoder.GetString265())
            {
                if (j.StartsWith(StringDecoder.GetString266(), System.StringComparison.Ordinal) && j.IndexOf(StringDecoder.GetString263(), System.StringComparison.Ordinal) > 0)
                {
                    var sourceAssociationName = j.Substring((StringDecoder.GetString267()).Length, j.IndexOf(StringDecoder.GetString263(), System.StringComparison.Ordinal) - (StringDecoder.GetString267()).Length);

                    i = StringDecoder.GetString268() + sourceAssociationName;
                }
            }

            return i;
        }

        public static string GuidForPrimaryKey(string i)
        {
            return GuidGenerator.GetGuid(i, StringDecoder.GetString243());
        }

        public static string GuidForSecondaryKey(string i)
        {
            return GuidGenerator.GetGuid(i, StringDecoder.GetString244());
        }

        public static string GuidForTertiaryKey(string i)
        {
            return GuidGenerator.GetGuid(i, StringDecoder.GetString245());
        }
    }
}
