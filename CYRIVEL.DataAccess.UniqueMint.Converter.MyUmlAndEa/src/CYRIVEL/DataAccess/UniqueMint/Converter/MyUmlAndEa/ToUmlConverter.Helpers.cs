namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    using System.Text.RegularExpressions;
    using App.Resources;
    using CYRIVEL.DataAccess.UniqueMint.Contracts;

    /// <summary>
    /// Helpers that the other parts of ToUmlConverter call.
    /// </summary>
    public partial class ToUmlConverter
    {
        /// <summary>
        /// Keeps the cross-reference entries whose type is the one the connector end asks for (ConvertChildren).
        /// </summary>
        private sealed class PropertyTypeFilter
        {
            public string propertyType;

            public bool MatchesPropertyType(IIntermediateObject xRefEntry)
            {
                return xRefEntry.GetPropertyValue(StringDecoder.Text236(), StringDecoder.Text148(), StringDecoder.Text1()) == propertyType;
            }
        }

        /// <summary>
        /// The fully qualified name of a stereotype's metaclass as its tag holds it; an empty tag gives null.
        /// </summary>
        private static string FqName(string metaclass)
        {
            return string.IsNullOrEmpty(metaclass) ? null : metaclass;
        }

        /// <summary>
        /// The link a generalization-links match captures.
        /// </summary>
        private static string GetGroupValue(Match match)
        {
            return match.Groups[1].Value;
        }

        /// <summary>
        /// The captured link followed by the separator ToEaDbConverter puts after each constraint, so the joined
        /// matches read as the list they came from.
        /// </summary>
        private static string GetGroupValueWithSuffix(Match match)
        {
            return match.Groups[1].Value + StringDecoder.Text204();
        }
    }
}
