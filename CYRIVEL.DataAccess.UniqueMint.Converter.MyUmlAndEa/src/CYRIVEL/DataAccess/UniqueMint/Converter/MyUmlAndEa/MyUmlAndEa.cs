/*
 * Turns intermediate model objects into elements bound for EA database tables. EnumerateElements
 * walks an owner's tags and picks a GUID and a target table from the owner's table. Each tag
 * becomes a tagged-value object with name, value and description properties, plus a reference that
 * ties it to its owner. EnumerateReferencedElements packs a connector's properties and tags into a
 * semicolon-delimited key=value string and hands it to CreateEaElements as a t_xref row. Both are
 * lazy iterators, so nothing is read or built until the caller enumerates them. Small extensions
 * in Hashing filter reference lists by group name.
 */
using Hashing;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    public partial class ToEaDbConverter : ConverterBase
    {
        #region Elements

        /// <summary>
        /// For each kept tag of ownerObject, yields one tagged-value object followed by exactly one
        /// reference. That reference is normally to ownerObject itself; for connector role tags it
        /// is to the owner's owner instead.
        /// </summary>
        private IEnumerable<IIntermediateElement> EnumerateElements(IIntermediateObject ownerObject,
            EaTable ownerTable)
        {
            // TAGGEDVALUES
            foreach (var tag in ownerObject.Tags)
            {
                // Connector and classifier indicator tags are skipped here;
                // EnumerateReferencedElements reads the connector before and after prefix tags
                // through GetTagValue.
                if (tag.Name.StartsWith(Keywords.TagOnClassifierIndicatorPrefix, StringComparison.Ordinal)
                    || tag.Name.StartsWith(Keywords.TagOnConnectorAfterIndicatorPrefix, StringComparison.Ordinal)
                    || tag.Name.StartsWith(Keywords.TagOnConnectorBeforeIndicatorPrefix, StringComparison.Ordinal)
                )
                    continue;

                var tagExt = tag as IntermediateTagExt;
                // An extended tag carries its own Guid. Otherwise the GUID is derived from the tag
                // name's prefix and the owner id, so the same tag on the same owner maps to the
                // same row again.
                var tagGuid = (tagExt == null) ? GuidGenerator.GetTaggedValueGuid(TaggedValueMap.GuidPrefix(tag.Name), ownerObject.Identifier.Id) : tagExt.Guid;
                // Fallback when the first derivation gives null or empty: the tag name, value,
                // owner id and public base are hashed together instead.
                if (string.IsNullOrEmpty(tagGuid))
                    tagGuid = GuidGenerator.GetGuid(tag.Name, tag.Value, ownerObject.Identifier.Id, TaggedValueMap.ExternalGuidBasePublic);

                var taggedValueObject = new IntermediateObjectBuilder(tagGuid);
                var notes = "";
                var isRef = false;
                EaTable targetTable;
                switch (ownerTable)
                {
                    case EaTable.t_package:
                    case EaTable.t_attribute:
                    case EaTable.t_object:
                    case EaTable.t_connector:
                    case EaTable.t_attributeconstraint:
                        // yield break ends the whole iterator, not just this tag, so for these
                        // owner tables the method yields nothing at all, whatever tags follow.
                        yield break;
                    case EaTable.t_diagram:
                        targetTable = EaTable.t_diagrammodelobjects;
                        break;
                    case EaTable.t_diagramevents:
                        targetTable = EaTable.t_eventproperties;
                        break;
                    case EaTable.t_operation:
                        targetTable = EaTable.t_operationtag;
                        break;
                    case EaTable.t_roletag:
                        targetTable = EaTable.t_roletag;
                        // A role tag whose owner has the TagOnConnector info tag is stored in
                        // t_xref. The notes template is the target form when the owner has
                        // outgoing TagOnConnector references, otherwise the source form.
                        if (ownerObject.MetaInfo.GetInfoTag(Keywords.TagOnConnector) != null)
                        {
                            // context object is connector
                            targetTable = EaTable.t_xref;
                            notes = EaxTemplates.t_xref_Notes_FormatSource;
                            if (SourceRepository.GetOutReferences(ownerObject.Identifier, Keywords.TagOnConnector).Any())
                            {
                                notes = EaxTemplates.t_xref_Notes_FormatTarget;
                            }
                            var owner = SourceRepository.GetOwner(ownerObject.Identifier);
                            yield return new IntermediateReference(taggedValueObject.Identifier, owner,
                                Keywords.FeatureReferenceRole);
                            // Stops the default reference to ownerObject at the end, so each tag
                            // still gets only one owner reference.
                            isRef = true;
                        }
                        break;
                    case EaTable.t_umlpattern:
                        targetTable = EaTable.t_xref;
                        // Starts Property as an empty string. The t_xref branch below overwrites
                        // it only when notes is non-empty.
                        taggedValueObject.AddOrUpdateProperty(Properties.Property, PropertyTypes.String, "");
                        break;
                    default:
                        targetTable = EaTable.t_xref;
                        break;
                }
                // Records the chosen table as an info tag, so later stages know which EA table
                // this object maps to.
                taggedValueObject.MetaInfo.AddOrUpdateInfoTag(Keywords.MapEaTableTag, targetTable.ToInvariantString());

                // Defaults to the short name; an extended tag with NoTruncate switches to the full
                // Name below.
                var name = tag.SimpleName;
                // Final identity of the emitted object: the builder's identifier, replaced by
                // tagGuid for extended tags.
                var uniqueTaggedValueGuid = taggedValueObject.Identifier;
                switch (targetTable)
                {
                    case EaTable.t_diagrammodelobjects:
                    case EaTable.t_eventproperties:
                    case EaTable.t_operationtag:
                    case EaTable.t_roletag:
                        {
                            taggedValueObject.AddOrUpdateProperty(Properties.PropertyName, PropertyTypes.String, tag.SimpleName);


                            var description = "";
                            var value = tag.Value;
                            if (tag is IntermediateTagExt)
                            {
                                description = ((IntermediateTagExt)tag).Notes;
                                // A Notes value equal to the ShortDescriptionToLong marker means
                                // the full text sits in value. They swap, so the description holds
                                // the text and the value holds the marker.
                                if (description == EaTemplates.ShortDescriptionToLong)
                                {
                                    description = value;
                                    value = EaTemplates.ShortDescriptionToLong;
                                }
                                if (((IntermediateTagExt)tag).NoTruncate)
                                {
                                    name = tag.Name;
                                }
                                uniqueTaggedValueGuid = tagGuid;
                            }
                            // Values over 255 characters move into the description, and the value
                            // becomes the marker. A 300-character value ends up with anonydesc
                            // holding all 300 characters and Property holding only the marker.
                            if (!string.IsNullOrEmpty(value) && value.Length > 255)
                            {
                                description = value;
                                value = EaTemplates.ShortDescriptionToLong;
                            }
                            // ReSharper disable once StringLiteralTypo
                            taggedValueObject.AddOrUpdateProperty(Properties.anonydesc, PropertyTypes.String, description);
                            // ReSharper disable once StringLiteralTypo
                            taggedValueObject.AddOrUpdateProperty(Properties.Property, PropertyTypes.String, value);
                            // ReSharper disable once StringLiteralTypo
                            taggedValueObject.AddOrUpdateProperty(Properties.PropertyName, PropertyTypes.String, name);
                            break;
                        }
                    // In t_xref rows the description is folded into anonydesc, and notes, when
                    // present, go to Property.
                    case EaTable.t_xref:
                        {
                            var description = "";
                            var value = tag.Value;
                            if (tag is IntermediateTagExt)
                            {
                                description = ((IntermediateTagExt)tag).Notes;
                                // For extended tags, BaseClass replaces any notes template chosen
                                // for role tags. An empty BaseClass therefore leaves Property
                                // unset.
                                notes = ((IntermediateTagExt)tag).BaseClass;
                                if (description == EaTemplates.ShortDescriptionToLong)
                                {
                                    description = value;
                                    value = EaTemplates.ShortDescriptionToLong;
                                }
                                uniqueTaggedValueGuid = tagGuid;
                                if (((IntermediateTagExt) tag).NoTruncate)
                                {
                                    name = tag.Name;
                                }
                            }
                            // Example: value "A" with description "B" gives "A, description=B";
                            // with no description only "A" is stored.
                            var allInfo = value;
                            // ReSharper disable once StringLiteralTypo
                            if (!string.IsNullOrEmpty(description))
                                allInfo += ", description=" + description;
                            taggedValueObject.AddOrUpdateProperty(Properties.anonydesc, PropertyTypes.String, allInfo);
                            if (!string.IsNullOrEmpty(notes))
                                taggedValueObject.AddOrUpdateProperty(Properties.Property, PropertyTypes.String, notes);
                            // ReSharper disable once StringLiteralTypo
                            taggedValueObject.AddOrUpdateProperty(Properties.PropertyName, PropertyTypes.String, name);
                            break;
                        }
                }

                // Builds the object and re-identifies it, so the yielded object and its reference
                // use uniqueTaggedValueGuid.
                var finalTaggedValueObject = taggedValueObject.ToIntermediateObject().WithIdentifier(uniqueTaggedValueGuid);
                yield return finalTaggedValueObject;
                // Role tags on connectors already yielded their reference, to the owner's owner,
                // in the switch above.
                if (!isRef)
                {
                    yield return new IntermediateReference(finalTaggedValueObject.Identifier, ownerObject.Identifier,
                        Keywords.FeatureReferenceRole);
                }
            }
        }

        /// <summary>
        /// Emits the t_xref elements describing one connector. connectorObject is the owner passed
        /// to CreateEaElements, and intermediateObject supplies every value written into the
        /// string.
        /// </summary>
        private IEnumerable<IIntermediateElement> EnumerateReferencedElements(IIntermediateObject connectorObject,
            IIntermediateObject intermediateObject, string xrefType)
        {
            if (connectorObject == null)
                yield break;

            // Target of the MakeUnique reference, or null when there is none; SingleOrDefault
            // throws if there is more than one.
            var uniqueId = SourceRepository.GetOutReferences(intermediateObject.Identifier, Keywords.MakeUnique).Select(x => x.Target).SingleOrDefault();

            // <b>set property</b>
            var sourceGuid = intermediateObject.GetPropertyValue(Properties.act_str, PropertyTypes.String);
            var targetGuid = intermediateObject.GetPropertyValue(Properties.bct_str, PropertyTypes.String);
            var stereoType = intermediateObject.GetPropertyValue(Properties.ST, PropertyTypes.String);
            var preTagsValue = intermediateObject.GetTagValue(Keywords.TagOnConnectorBeforeIndicatorPrefix);
            var postTagsValue = intermediateObject.GetTagValue(Keywords.TagOnConnectorAfterIndicatorPrefix);
            var direction = intermediateObject.GetPropertyValue(Properties.Cx, PropertyTypes.String);
            var notes = NormalizeFlag(intermediateObject.GetPropertyValue(Properties.bo, PropertyTypes.String));
            var preTagsRaw = NormalizeFlag(intermediateObject.GetTagValue(MetaInfoTags.Stereotypes));
            var postTagsRaw = NormalizeFlag(intermediateObject.GetTagValue(MetaInfoTags.Invariants));
            var connectionString = intermediateObject.GetPropertyValue(Properties.LineStyle, PropertyTypes.String);


            // The string always opens and closes with ";" and always holds DUID and
            // TYPE=ASSOCIATION. Every other key appears only when its value is non-empty, in the
            // fixed order written here, so BTAGS comes last. Example: with nothing optional set it
            // is ";DUID=<id>;TYPE=ASSOCIATION;;".
            var idText = new StringBuilder();
            idText.Append(";");
            idText.AppendFormat("DUID={0};", intermediateObject.Identifier.Id);
            if (!string.IsNullOrEmpty(sourceGuid))
                idText.AppendFormat("SOURCE={0};", sourceGuid);
            idText.Append("TYPE=ASSOCIATION;");
            if (!string.IsNullOrEmpty(stereoType))
                idText.AppendFormat("STEREO={0};", stereoType);
            if (!string.IsNullOrEmpty(targetGuid))
                idText.AppendFormat("TARGET={0};", targetGuid);
            if (!string.IsNullOrEmpty(direction))
                idText.AppendFormat("DIRECTION={0};", direction);
            if (!string.IsNullOrEmpty(notes))
                idText.AppendFormat("NOTES={0};", notes);
            if (!string.IsNullOrEmpty(preTagsRaw))
                idText.AppendFormat("BTAGSRAW={0};", preTagsRaw);
            // UNIQUEID is written only when a MakeUnique reference exists and its target is not
            // Identifier.Empty.
            if (uniqueId != null && uniqueId != Identifier.Empty)
                idText.AppendFormat("UNIQUEID={0};", uniqueId.Id);
            if (!string.IsNullOrEmpty(postTagsValue))
                idText.AppendFormat("ATAGS={0};", postTagsValue);
            if (!string.IsNullOrEmpty(postTagsRaw))
                idText.AppendFormat("ATAGSRAW={0};", postTagsRaw);
            if (!string.IsNullOrEmpty(connectionString))
                idText.AppendFormat("CONNECTION={0};", connectionString);
            if (!string.IsNullOrEmpty(preTagsValue))
                idText.AppendFormat("BTAGS={0};", preTagsValue);
            idText.Append(";");


            // Delegates row creation to CreateEaElements and forwards each element it yields
            // unchanged.
            foreach (var element in CreateEaElements(connectorObject, EaTable.t_xref,
                Keywords.IntermediateType,
                intermediateObject.Identifier.Id, Stereotypes.none, idText.ToString(), xrefType, null))
            {
                yield return element;
            }
        }
        private enum ConnectorEnd
        {
            Source,Target
        }
        #endregion
    }
}

namespace Hashing
{
    /// <summary>
    /// Filters are exact, case-sensitive matches on GroupName, evaluated lazily; an empty list or
    /// an unmatched group gives an empty sequence.
    /// </summary>
    static class ReferenceListExtensions
    {
        /// <summary>
        /// Sources of the references in the group, in list order; duplicates are kept.
        /// </summary>
        public static IEnumerable<Identifier> GetSourceIdentifiers(this List<IntermediateReference> d, string groupName)
        {
            return d.Where(x => x.GroupName == groupName).Select(x => x.Source);
        }
        public static IEnumerable<IntermediateReference> FilterByGroup(this List<IntermediateReference> d, string groupName)
        {
            return d.Where(x => x.GroupName == groupName);
        }
        /// <summary>
        /// Targets of the references in the group, in list order; duplicates are kept.
        /// </summary>
        public static IEnumerable<Identifier> GetTargetIdentifiers(this List<IntermediateReference> d, string groupName)
        {
            return d.Where(x => x.GroupName == groupName).Select(x => x.Target);
        }

    }
}
