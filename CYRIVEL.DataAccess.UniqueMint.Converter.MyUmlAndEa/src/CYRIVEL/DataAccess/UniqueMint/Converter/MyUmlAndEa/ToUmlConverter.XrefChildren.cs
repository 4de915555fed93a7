/*
 * Turns the cross-reference entries of an owning element into intermediate UML elements:
 * property-typed objects in one method and parameter-typed objects in the other. Both methods walk
 * the selected xref entries, split each packed value into separate entries and parse each one with
 * PropertyString. For each parsed entry they yield an optional classifier reference, any
 * profile-mapped tag elements, the built object, and then a reference linking it to the parent. A
 * classifier that cannot be resolved is recorded on the parent through AddError, and conversion
 * continues. Both methods are lazy iterators, so no work is done and no error is recorded until
 * the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using App.Resources;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter : ConverterBase
    {
        /// <summary>
        /// Selects xref entries by property type. The value matched depends on the connector end:
        /// Src uses one value, and every other ConnectorEnd value uses the other, not only the
        /// destination end.
        /// </summary>
        private IEnumerable<IIntermediateElement> ConvertChildren(Identifier parent, ICollection<IIntermediateObject> xRefEntries, ConnectorEnd sourceOrDest)
        {
            var filter = new PropertyTypeFilter
            {
                propertyType = sourceOrDest != ConnectorEnd.Src ? StringDecoder.Text1049() : StringDecoder.Text1048()
            };
            // Results are yielded as they are produced, so each xref entry is fully processed
            // before the next one is read.
            foreach (var xRefEntry in xRefEntries.Where(filter.MatchesPropertyType))
            {
                var entries = xRefEntry.GetPropertyValue(StringDecoder.Text326(), StringDecoder.Text148(), StringDecoder.Text1());
                // The raw value holds several entries joined by either of two separators.
                // RemoveEmptyEntries drops the empty pieces, so consecutive or trailing separators
                // produce no objects.
                foreach (var entry in entries.Split(new[] {StringDecoder.Text1033(), StringDecoder.Text1047()}, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Each piece is parsed into named fields. Get can return null for an absent
                    // field, which is why notes use a fallback and the identifier and classifier
                    // checks use IsNullOrEmpty.
                    var propertyString = new PropertyString(entry);
                    var guid = propertyString.Get(StringDecoder.Text1059());
                    // With no stored identifier, one is derived from a fixed prefix, the single
                    // entry and the owning entry's id. Identical entries in the same list with no
                    // id of their own therefore get the same value.
                    if (string.IsNullOrEmpty(guid))
                    {
                        guid = GuidGenerator.GetGuid(new[] {StringDecoder.Text1147(), entry, xRefEntry.Identifier.Id});
                    }

                    // This identifier, stored or derived, also becomes the source of the final
                    // parent reference.
                    var intermediateObject = new IntermediateObjectBuilder((Identifier) guid);
                    intermediateObject.MetaInfo.AddOrUpdateInfoTag(StringDecoder.Text377(), AllUmlTypes.Property.ToString());
                    var elementName = propertyString.Get(StringDecoder.Text163());
                    var classifierId = propertyString.Get(StringDecoder.Text1148());
                    // Records whether a classifier reference was yielded, so the free-text type
                    // name is tagged only when no resolvable classifier exists.
                    var hasReference = false;
                    if (!string.IsNullOrEmpty(classifierId))
                    {
                        // Only a classifier found in SourceRepository produces a reference. An
                        // unresolved id is reported against the parent rather than the new
                        // property, and the property is still built and yielded.
                        if (SourceRepository.GetObject((Identifier) classifierId) != null)
                        {
                            hasReference = true;
                            yield return new IntermediateReference((Identifier) guid, (Identifier) classifierId, StringDecoder.Text236());
                        }
                        else
                        {
                            AddError(parent, new MissingReferenceErrorInfo(Category.Error, StringDecoder.Text236(), classifierId));
                        }
                    }

                    var typeTag = propertyString.Get(StringDecoder.Text891());
                    var firstFlag = propertyString.Get(StringDecoder.Text1149());
                    var secondFlag = propertyString.Get(StringDecoder.Text1150());
                    var thirdFlag = propertyString.Get(StringDecoder.Text2());
                    var visibility = propertyString.Get(StringDecoder.Text851());
                    var typeName = propertyString.Get(StringDecoder.Text1151());
                    var defaultValue = propertyString.Get(StringDecoder.Text314());
                    var multiplicity = propertyString.Get(StringDecoder.Text180());
                    // The fallback keeps the notes property from ever being set to null.
                    var notes = propertyString.Get(StringDecoder.Text547()) ?? StringDecoder.Text1();

                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text163(), StringDecoder.Text146(), elementName);
                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text169(), StringDecoder.Text146(), notes);
                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text180(), StringDecoder.Text181(), multiplicity);
                    // For example, an entry whose classifier id resolves gets a reference and no
                    // type-name tag. An entry with no classifier id, or one that does not resolve,
                    // and a non-empty type name gets the tag instead.
                    if (!hasReference && !string.IsNullOrEmpty(typeName))
                    {
                        intermediateObject.AddOrUpdateTag(StringDecoder.Text237(), typeName);
                    }
                    intermediateObject.AddOrUpdateTag(StringDecoder.Text444(), typeTag);
                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text255(), StringDecoder.Text146(), defaultValue);
                    // All three flags pass through AdjustVisibilityValueKinds before being stored.
                    // The third becomes a property and the first two become tags.
                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text2(), StringDecoder.Text146(), AdjustVisibilityValueKinds(thirdFlag));
                    intermediateObject.AddOrUpdateTag(StringDecoder.Text1031(), AdjustVisibilityValueKinds(firstFlag));
                    intermediateObject.AddOrUpdateTag(StringDecoder.Text1032(), AdjustVisibilityValueKinds(secondFlag));
                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text172(), StringDecoder.Text146(), visibility);
                    // Every object built here is stored with the Part kind, whatever the entry
                    // contains.
                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text213(), StringDecoder.Text181(), PropertyKinds.Part.ToString());

                    // Profile-mapped tag elements are yielded before the object they are derived
                    // from.
                    foreach (var element in GetClassifierProfileMappedTagsList(intermediateObject, StringDecoder.Text665(), StringDecoder.Text1152(), null, true))
                    {
                        yield return element;
                    }

                    // ToIntermediateObject is called only after every property and tag is set. The
                    // parent reference is always the last element yielded for each entry.
                    yield return intermediateObject.ToIntermediateObject();
                    yield return new IntermediateReference(intermediateObject.Identifier, parent, StringDecoder.Text286());
                }
            }
        }

        /// <summary>
        /// Mirrors ConvertChildren but builds parameters. Entries are selected by HasFtAndDyValues
        /// instead of a connector-end filter, and extra settings are read from other entries in the
        /// same collection.
        /// </summary>
        private IEnumerable<IIntermediateElement> ConvertRelatedElements(Identifier parent, ICollection<IIntermediateObject> xRefEntries)
        {
            foreach (var xRefEntry in xRefEntries.Where(CachedDelegates.Instance.HasFtAndDyValues))
            {
                var entries = xRefEntry.GetPropertyValue(StringDecoder.Text326(), StringDecoder.Text148(), StringDecoder.Text1());
                foreach (var entry in entries.Split(new[] {StringDecoder.Text1033(), StringDecoder.Text1047()}, StringSplitOptions.RemoveEmptyEntries))
                {
                    var propertyString = new PropertyString(entry);
                    var parameterGuid = propertyString.Get(StringDecoder.Text1059());
                    if (string.IsNullOrEmpty(parameterGuid))
                    {
                        // The prefix differs from the one in ConvertChildren, so a property and a
                        // parameter derived from the same entry text and xref id get different
                        // identifiers.
                        parameterGuid = GuidGenerator.GetGuid(new[] {StringDecoder.Text259(), entry, xRefEntry.Identifier.Id});
                    }

                    var intermediateObject = new IntermediateObjectBuilder((Identifier) parameterGuid);
                    // Scans the whole xRefEntries collection, not just the current entry, for
                    // entries tied to this parameter's guid and carrying a fixed name, and joins
                    // their GetDhValue results. This full scan runs once for every parsed entry.
                    // If nothing matches, joinedValues is empty and the regex loop below changes
                    // nothing.
                    var joinedValues = string.Join(StringDecoder.Text1(), xRefEntries
                        .Where(s => s.GetPropertyValue(StringDecoder.Text366(), StringDecoder.Text148(), StringDecoder.Text1()) == parameterGuid
                                    && s.GetPropertyValue(StringDecoder.Text163(), StringDecoder.Text148(), StringDecoder.Text1()) == StringDecoder.Text502())
                        .Select<IIntermediateObject, string>(CachedDelegates.Instance.GetDhValue));
                    intermediateObject.MetaInfo.AddOrUpdateInfoTag(StringDecoder.Text377(), AllUmlTypes.Parameter.ToString());
                    var elementName = propertyString.Get(StringDecoder.Text163());
                    var classifierId = propertyString.Get(StringDecoder.Text1148());
                    // Unlike ConvertChildren, no flag is kept here, so the type-name tag is set
                    // even when a classifier reference was yielded.
                    if (!string.IsNullOrEmpty(classifierId))
                    {
                        if (SourceRepository.GetObject((Identifier) classifierId) != null)
                        {
                            yield return new IntermediateReference((Identifier) parameterGuid, (Identifier) classifierId, StringDecoder.Text236());
                        }
                        else
                        {
                            AddError(parent, new MissingReferenceErrorInfo(Category.Error, StringDecoder.Text236(), classifierId));
                        }
                    }

                    var elementId = propertyString.Get(StringDecoder.Text1153());
                    var typeTag = propertyString.Get(StringDecoder.Text891());
                    var flag = propertyString.Get(StringDecoder.Text1149());
                    var typeName = propertyString.Get(StringDecoder.Text1151());
                    var defaultValue = propertyString.Get(StringDecoder.Text255());
                    var multiplicity = propertyString.Get(StringDecoder.Text180());
                    var notes = propertyString.Get(StringDecoder.Text547()) ?? StringDecoder.Text1();

                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text163(), StringDecoder.Text146(), elementName);
                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text169(), StringDecoder.Text146(), notes);
                    intermediateObject.AddOrUpdateTag(StringDecoder.Text237(), typeName);
                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text470(), StringDecoder.Text146(), elementId);
                    intermediateObject.AddOrUpdateTag(StringDecoder.Text444(), typeTag);
                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text255(), StringDecoder.Text146(), defaultValue);
                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text180(), StringDecoder.Text181(), multiplicity);
                    // Visibility is always Public here; none of the parsed fields affect it.
                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text172(), StringDecoder.Text146(), VisibilityKinds.Public.ToString());
                    // These two properties start with a default value so they exist even when
                    // joinedValues supplies no override. The regex loop may replace them.
                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text215(), StringDecoder.Text146(), StringDecoder.Text1());
                    intermediateObject.AddOrUpdateProperty(StringDecoder.Text174(), StringDecoder.Text146(), StringDecoder.Text1());

                    // Each match yields a name/value pair checked against four fixed names, and
                    // any other name is ignored. Because every setter is AddOrUpdate, a later
                    // match with the same name overwrites an earlier one. The last two names set a
                    // tag only for one specific value and never clear an existing tag.
                    foreach (Match match in PropertyRegex.Matches(joinedValues))
                    {
                        var name = match.Groups[StringDecoder.Text163()].Value;
                        var value = match.Groups[StringDecoder.Text314()].Value;
                        if (name == StringDecoder.Text650())
                        {
                            intermediateObject.AddOrUpdateProperty(StringDecoder.Text215(), StringDecoder.Text146(), value);
                        }
                        else if (name == StringDecoder.Text651())
                        {
                            intermediateObject.AddOrUpdateProperty(StringDecoder.Text174(), StringDecoder.Text146(), value);
                        }
                        else if (name == StringDecoder.Text119())
                        {
                            if (value == StringDecoder.Text113())
                            {
                                intermediateObject.AddOrUpdateTag(StringDecoder.Text652(), StringDecoder.Text185());
                            }
                        }
                        else if (name == StringDecoder.Text654())
                        {
                            if (value == StringDecoder.Text35())
                            {
                                intermediateObject.AddOrUpdateTag(StringDecoder.Text653(), StringDecoder.Text185());
                            }
                        }
                    }

                    // Profile-mapped tags are produced only when the adjusted first flag equals
                    // the same value that the regex branches store in their tags.
                    if (AdjustVisibilityValueKinds(flag) == StringDecoder.Text185())
                    {
                        foreach (var element in GetClassifierProfileMappedTagsList(intermediateObject, StringDecoder.Text1031()))
                        {
                            yield return element;
                        }
                    }

                    // The yield order matches ConvertChildren: reference, tags, object, then the
                    // parent link.
                    yield return intermediateObject.ToIntermediateObject();
                    yield return new IntermediateReference(intermediateObject.Identifier, parent, StringDecoder.Text286());
                }
            }
        }
    }
}
