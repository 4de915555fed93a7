/*
 * Pulls identifiers and named regex groups out of cross-reference description text.
 * XRefDescription2Guids scans with one shared compiled pattern, while ParseClauseProperty hands a
 * fixed pattern to ParseDescription, which returns the groups as an XrefMatchDictionary that
 * callers read through ValueByKey with a fallback.
 */
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB
{
    public static class XrefHelper
    {
        private static readonly Regex _guidRegex = new Regex(StringDecoder.GetString281(), RegexOptions.Compiled);

        /// <summary>
        /// returns guids detected in the provided xrefDescription
        /// </summary>
        /// <param name="xRefDescription"></param>
        /// <returns></returns>
        public static IEnumerable<Identifier> XRefDescription2Guids(string xRefDescription)
        {
            // Every match is read in order; a match whose named group is empty or whitespace adds
            // nothing, so text without matches yields an empty collection.
            var identifiers = new Collection<Identifier>();

            //find guids in xRefDescription
            var matches = _guidRegex.Matches(xRefDescription);
            foreach (Match match in matches)
            {
                var guidString = match.Groups[StringDecoder.GetString279()].Value;
                if (!string.IsNullOrWhiteSpace(guidString))
                {
                    identifiers.Add(Identifier.Create(guidString));
                }
            }

            return identifiers;
        }

        public static XrefMatchDictionary ParseClauseProperty(string description)
        {
            return ParseDescription(description, StringDecoder.GetString280());
        }


        private static XrefMatchDictionary ParseDescription(string description, string pattern)
        {
            XrefMatchDictionary parsedGroups = new XrefMatchDictionary();

            // Only the first match is used; every group name of the pattern is added, including
            // the implicit group "0" for the whole match, and a group that took no part is stored
            // as an empty string. With no match the dictionary stays empty.
            var regex = new Regex(pattern);
            var match = regex.Match(description);
            if (match.Success)
            {
                var matchGroups = match.Groups;
                var groupNames = regex.GetGroupNames();

                foreach (var groupName in groupNames)
                {
                    parsedGroups.Add(groupName, matchGroups[groupName].Value);
                }
            }

            return parsedGroups;
        }
    }

    public class XrefMatchDictionary : Dictionary<string, string>
    {
        public string ValueByKey(string key, string @default)
        {
            if (this.ContainsKey(key))
            {
                return this[key] ?? @default;
            }
            else
            {
                return @default;
            }
        }
    }
}
