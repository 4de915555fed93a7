/*
 * Matches intermediate objects, tags and references against the rules of a Map. Each method walks
 * the rules in list order and takes the first rule whose conditions all hold. Two methods test
 * external-side conditions and return UML-side values: tracker id and stereotypes. Two test
 * UML-side conditions and return external-side values. If no rule matches, the out values fall
 * back to ConverterKeys.DefaultString or empty sequences and the method returns false. No state is
 * kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Converter.Configuration;
using CYRIVEL.DataAccess.UniqueMint.Extensions;

namespace Converter
{
    internal static class MappingExtensions
    {
        /// <summary>
        ///     Gets the tracker and item type, orientated mapping
        /// </summary>
        public static bool TryGetRuleForObject(this Map map, IIntermediateObject iro, out string tracker,
            out IEnumerable<string> itemTypes, out IEnumerable<PropertyItem> properties)
        {
            // The object's AlmType tag is compared with the rule's tracker id entry, so a rule can
            // only match objects of that type.
            var type = iro.MetaInfo.GetInfoTag(ConverterKeys.AlmType);
            foreach (var rule in map.MappingRules)
            {
                var match = true;
                // Every external property must hold. A rule with no external properties matches
                // any object, so earlier rules take priority.
                foreach (var externalProperty in rule.MatchingRule.ExternalProperties)
                {
                    if (externalProperty.Name == ConverterKeys.CodeBeamerTrackerId)
                    {
                        if (externalProperty.Value == type)
                            continue;

                        match = false;
                        break;
                    }

                    // Any other name is read from the configuration property group, with
                    // DefaultString when it is absent. For example, a rule entry Status=Open
                    // matches only when the object's Status value in that group is exactly "Open".
                    if (iro.GetPropertyValue(externalProperty.Name, ConverterKeys.ConfigPropertyGroup, ConverterKeys.DefaultString) == externalProperty.Value)
                        continue;

                    match = false;
                    break;
                }

                if (match)
                {
                    // If the matched rule has no tracker id entry, FirstOrDefault leaves tracker
                    // null rather than DefaultString.
                    tracker = rule.MatchingRule.MyUmlProperties
                        .Where(e => e.Name == ConverterKeys.CodeBeamerTrackerId)
                        .Select(e => e.Value).FirstOrDefault();
                    // The query is lazy and runs over the rule's own collection each time the
                    // caller enumerates it.
                    itemTypes = rule.MatchingRule.MyUmlProperties
                        .Where(e => e.Name == ConverterKeys.Stereotypes)
                        .Select(e => e.Value);
                    properties = rule.Properties;
                    return true;
                }
            }

            // default/error
            tracker = ConverterKeys.DefaultString;
            itemTypes = Enumerable.Empty<string>();
            properties = Enumerable.Empty<PropertyItem>();
            return false;
        }

        /// <summary>
        ///     Gets the tracker and item type, orientated mapping
        /// </summary>
        public static bool TryGetRuleForModelObject(this Map map, IModelReader modelReader, IIntermediateObject iro, out string tracker,
            out IEnumerable<ExternalPropertyItem> externalIdFields, out IEnumerable<PropertyItem> properties, out string itemType)
        {
            // Here the CodeBeamerItemType tag, not AlmType, is what the tracker id entry is
            // compared with.
            var type = iro.MetaInfo.GetInfoTag(ConverterKeys.CodeBeamerItemType);
            foreach (var rule in map.MappingRules)
            {
                var match = true;
                foreach (var myUmlProperty in rule.MatchingRule.MyUmlProperties)
                {
                    if (myUmlProperty.Name == ConverterKeys.CodeBeamerTrackerId)
                    {
                        if (myUmlProperty.Value == type)
                            continue;

                        match = false;
                        break;
                    }

                    // UML properties other than the tracker id and stereotypes play no part in
                    // matching.
                    if (myUmlProperty.Name != ConverterKeys.Stereotypes)
                        continue;

                    // Stereotypes are checked by fully qualified name through the model reader.
                    // Every stereotype entry in the rule must be present on the object.
                    if (iro.HasStereotypeByFqn(modelReader, myUmlProperty.Value))
                        continue;

                    match = false;
                    break;
                }

                if (match)
                {
                    tracker = rule.MatchingRule.ExternalProperties
                        .Where(e => e.Name == ConverterKeys.CodeBeamerTrackerId)
                        .Select(e => e.Value).FirstOrDefault();
                    // This keeps every external property except the tracker id, so the
                    // CodeBeamerType entry is included too.
                    externalIdFields = rule.MatchingRule.ExternalProperties
                        .Where(e => e.Name != ConverterKeys.CodeBeamerTrackerId);
                    properties = rule.Properties;
                    // If the rule has no CodeBeamerType entry, itemType is null rather than
                    // DefaultString.
                    itemType = rule.MatchingRule.ExternalProperties
                        .Where(e => e.Name == ConverterKeys.CodeBeamerType)
                        .Select(e => e.Value).FirstOrDefault();
                    return true;
                }
            }

            tracker = ConverterKeys.DefaultString;
            externalIdFields = Enumerable.Empty<ExternalPropertyItem>();
            properties = Enumerable.Empty<PropertyItem>();
            itemType = ConverterKeys.DefaultString;
            return false;
        }
        
        /// <summary>
        ///     Gets the first matching tracker in the map for the stereotype.
        /// </summary>
        public static bool TryGetRuleForTag(this Map map, string stereotypeName, List<string> allStereotypes, out string tracker)
        {
            foreach (var rule in map.MappingRules)
            {
                var match = true;
                foreach (var myUmlProperty in rule.MatchingRule.MyUmlProperties)
                {
                    // Here the tracker id entry is compared with stereotypeName, while the
                    // stereotype entries are checked against the whole list.
                    if (myUmlProperty.Name == ConverterKeys.CodeBeamerTrackerId)
                    {
                        if (myUmlProperty.Value == stereotypeName)
                            continue;

                        match = false;
                        break;
                    }

                    if (myUmlProperty.Name != ConverterKeys.Stereotypes)
                        continue;

                    // List.Contains uses exact string equality. Every stereotype entry in the rule
                    // must appear in allStereotypes.
                    if (allStereotypes.Contains(myUmlProperty.Value))
                        continue;

                    match = false;
                    break;
                }

                if (match)
                {
                    // The tracker out value is filled from the CodeBeamerType external entry, not
                    // from a tracker id.
                    tracker = rule.MatchingRule.ExternalProperties
                        .Where(e => e.Name == ConverterKeys.CodeBeamerType)
                        .Select(e => e.Value).FirstOrDefault();
                    return true;
                }
            }

            tracker = ConverterKeys.DefaultString;
            return false;
        }

        /// <summary>
        ///     Gets the tracker, orientated mapping
        /// </summary>
        public static bool TryGetRuleForReference(this Map map, IntermediateReference intermediateReference, out string tracker,
            out IEnumerable<string> itemTypes)
        {
            // The prefix is removed by its length alone, without checking its text. A GroupName
            // shorter than the prefix makes Substring throw ArgumentOutOfRangeException.
            var referenceName = intermediateReference.GroupName.Substring(ConverterKeys.CbRefPrefix.Length);
            // Only the CodeBeamerType external entry decides the match here; the rule's other
            // conditions are not tested.
            var rule = map.MappingRules.FirstOrDefault(b =>
                b.MatchingRule.ExternalProperties.Any(e => (e.Name == ConverterKeys.CodeBeamerType) && (e.Value == referenceName)));
            if(rule != null)
            {
                tracker = rule.MatchingRule.MyUmlProperties
                    .Where(e => e.Name == ConverterKeys.CodeBeamerTrackerId)
                    .Select(e => e.Value).FirstOrDefault();
                itemTypes = rule.MatchingRule.MyUmlProperties
                    .Where(e => e.Name == ConverterKeys.Stereotypes)
                    .Select(e => e.Value);
                return true;
            }

            tracker = ConverterKeys.DefaultString;
            itemTypes = Enumerable.Empty<string>();
            return false;
        }
    }
}
