/*
 * Turns link-describing target objects into deferred references between intermediate UML objects,
 * and provides helpers for building and classifying such objects. CollectLinkReferences reads a
 * type value, a kind value and an identifier string from the target, then picks one branch by the
 * type value. Most branches add an IntermediateReference to a caller-owned list. Some go through
 * AddReferenceOrReportMissing, which looks the target up in SourceRepository and records a
 * missing-reference error in ModelErrors instead of the reference. Three branches only store
 * name/identifier pairs for later resolution. Pin-like branches also call CheckPinDirection, which
 * reports direction mismatches through AddError.
 */
using App.Resources;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter : ConverterBase
    {
        /// <summary>
        /// Fills the four caller-supplied lists and returns nothing. A type value that matches no
        /// branch leaves every list unchanged. References are always keyed by the source object's
        /// identifier, except in the Query case further down.
        /// </summary>
        private
            void CollectLinkReferences(IIntermediateObject sourceUmlObject, IIntermediateObject targetUmlObject, List<IntermediateReference> postProcessingReferences,
                List<KeyValuePair<string, string>> attributeReferences, List<KeyValuePair<string, string>> simpleElementReferences,
                List<KeyValuePair<string, string>> complexElementReferences)
        {
            // All three reads pass Text148 as the second argument and string.Empty as the
            // fallback. Later branches therefore test for empty strings rather than relying on the
            // property existing.
            string eaType = targetUmlObject.GetPropertyValueEx(StringDecoder.Text325(), StringDecoder.Text148(), string.Empty);
            string eaKind = targetUmlObject.GetPropertyValueEx(StringDecoder.Text236(), StringDecoder.Text148(), string.Empty);
            // This string is used in two ways. Multi-target branches parse it as a list with
            // XrefHelper. Single-target branches cast the whole string to one Identifier.
            string eaGuids = targetUmlObject.GetPropertyValueEx(StringDecoder.Text326(), StringDecoder.Text148(), string.Empty);

            if (eaType == StringDecoder.Text327())
            {
                // Parsed entries equal to Identifier._invalid are filtered out before the lookup,
                // so unparseable parts of the list never reach the repository check or the error
                // list.
                foreach (var elementRef in XrefHelper.XRefDescription2Guids(eaGuids).Where(x => x != Identifier._invalid))
                {
                    // Each remaining identifier produces either a reference or a missing-reference
                    // error, never both.
                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, elementRef, StringDecoder.Text285());
                }
            }
            else if (eaType == StringDecoder.Text328())
            {
                foreach (var elementRef in XrefHelper.XRefDescription2Guids(eaGuids).Where(x => x != Identifier._invalid))
                {
                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, elementRef, StringDecoder.Text282());
                }
            }
            else if (eaType == StringDecoder.Text329())
            {
                // The empty check guards the Identifier cast below. With an empty string the
                // branch adds nothing and runs no direction check.
                if (!string.IsNullOrEmpty(eaGuids))
                {
                    Identifier typeIdentifier = (Identifier)eaGuids;

                    // Uses the repository check, so a dangling identifier yields a
                    // MissingReferenceErrorInfo carrying the Text351 connector type.
                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, typeIdentifier, StringDecoder.Text351());

                    // Runs after the reference step even when the target was reported missing. In
                    // that case GetObject returns null inside CheckPinDirection, so no direction
                    // error is added on top.
                    CheckPinDirection(sourceUmlObject, typeIdentifier, eaType, StringDecoder.Text352());
                }
            }
            else if (eaType == StringDecoder.Text330())
            {
                if (!string.IsNullOrEmpty(eaGuids))
                {
                    Identifier typeEaGuid = (Identifier)eaGuids;

                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, typeEaGuid, StringDecoder.Text353());

                    CheckPinDirection(sourceUmlObject, typeEaGuid, eaType, StringDecoder.Text352());
                }
            }
            else if (eaType == StringDecoder.Text43())
            {
                if (!string.IsNullOrEmpty(eaGuids))
                {
                    Identifier typeEaGuid = (Identifier)eaGuids;

                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, typeEaGuid, StringDecoder.Text354());

                    CheckPinDirection(sourceUmlObject, typeEaGuid, eaType, StringDecoder.Text352());
                }
            }
            else if (eaType == StringDecoder.Text331())
            {
                if (!string.IsNullOrEmpty(eaGuids))
                {
                    Identifier typeEaGuid = (Identifier)eaGuids;

                    // Unlike the neighbouring pin branches, this one calls AddReference directly
                    // without a repository lookup. A missing target is therefore neither reported
                    // here nor direction-checked, because CheckPinDirection skips null objects.
                    postProcessingReferences.AddReference(sourceUmlObject.Identifier, typeEaGuid, StringDecoder.Text355());

                    CheckPinDirection(sourceUmlObject, typeEaGuid, eaType, StringDecoder.Text352());
                }
            }
            else if (eaType == StringDecoder.Text332())
            {
                if (!string.IsNullOrEmpty(eaGuids))
                {
                    Identifier typeEaGuid = (Identifier)eaGuids;

                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, typeEaGuid, StringDecoder.Text356());

                    CheckPinDirection(sourceUmlObject, typeEaGuid, eaType, StringDecoder.Text352());
                }
            }
            else if (eaType == StringDecoder.Text333())
            {
                if (!string.IsNullOrEmpty(eaGuids))
                {
                    // Adds the reference unconditionally once the string is non-empty. No
                    // repository check and no direction check are made.
                    postProcessingReferences.AddReference(sourceUmlObject.Identifier, (Identifier)eaGuids, StringDecoder.Text357());
                }
            }
            else if (eaType == StringDecoder.Text334())
            {
                if (!string.IsNullOrEmpty(eaGuids))
                {
                    Identifier typeEaGuid = (Identifier)eaGuids;

                    postProcessingReferences.AddReference(sourceUmlObject.Identifier, typeEaGuid, StringDecoder.Text358());

                    CheckPinDirection(sourceUmlObject, typeEaGuid, eaType, StringDecoder.Text352());
                }
            }
            else if (eaType == StringDecoder.Text335())
            {
                if (!string.IsNullOrEmpty(eaGuids))
                {
                    Identifier typeEaGuid = (Identifier)eaGuids;

                    postProcessingReferences.AddReference(sourceUmlObject.Identifier, typeEaGuid, StringDecoder.Text359());

                    // This is the only branch that expects Text106 instead of Text352. A
                    // referenced object with no direction value defaults to Text352 and so is
                    // reported as wrong here.
                    CheckPinDirection(sourceUmlObject, typeEaGuid, eaType, StringDecoder.Text106());
                }
            }
            else if (eaType == StringDecoder.Text336())
            {
                if (!string.IsNullOrEmpty(eaGuids))
                {
                    Identifier typeEaGuid = (Identifier)eaGuids;

                    postProcessingReferences.AddReference(sourceUmlObject.Identifier, typeEaGuid, StringDecoder.Text360());

                    CheckPinDirection(sourceUmlObject, typeEaGuid, eaType, StringDecoder.Text352());
                }
            }
            else if (eaType == StringDecoder.Text337())
            {
                // Both conditions must hold. A matching type with any other kind value adds
                // nothing.
                if (eaKind == StringDecoder.Text361() && !string.IsNullOrEmpty(eaGuids))
                {
                    postProcessingReferences.AddReference(sourceUmlObject.Identifier, (Identifier)eaGuids, StringDecoder.Text362());
                }
            }
            else if (eaType == StringDecoder.Text338())
            {
                // Same kind gate as the branch above, but the value is parsed as a list and each
                // entry goes through the repository check.
                if (eaKind == StringDecoder.Text361())
                {
                    foreach (var elementRef in XrefHelper.XRefDescription2Guids(eaGuids).Where(x => x != Identifier._invalid))
                    {
                        AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, elementRef, StringDecoder.Text363());
                    }
                }
            }
            else if (eaType == StringDecoder.Text339())
            {
                foreach (var elementRef in XrefHelper.XRefDescription2Guids(eaGuids).Where(x => x != Identifier._invalid))
                {
                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, elementRef, StringDecoder.Text364());
                }
            }
            else if (eaType == StringDecoder.Text340())
            {
                foreach (var elementRef in XrefHelper.XRefDescription2Guids(eaGuids).Where(x => x != Identifier._invalid))
                {
                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, elementRef, StringDecoder.Text365());
                }
            }
            else if (eaType == StringDecoder.Text341())
            {
                // The Query test does not depend on elementRef, so the same path is taken for
                // every entry in the list.
                foreach (var elementRef in XrefHelper.XRefDescription2Guids(eaGuids).Where(x => x != Identifier._invalid))
                {
                    // When the source object's Text232 tag equals the Query type, the reference
                    // starts from the target's Text366 property rather than from the source
                    // object.
                    if (sourceUmlObject.MetaInfo.GetInfoTag(StringDecoder.Text232()) == AllEaTypes.Query.ToInvariantString())
                    {
                        // This value is read again on every loop iteration. An empty value drops
                        // every entry of this list silently.
                        var targetLocation = targetUmlObject.GetPropertyValueEx(StringDecoder.Text366(), StringDecoder.Text148(), string.Empty);

                        if (!string.IsNullOrEmpty(targetLocation))
                        {
                            // This reference is added with no repository check, so a missing
                            // elementRef is not reported here.
                            postProcessingReferences.Add(new IntermediateReference((Identifier)targetLocation, elementRef, StringDecoder.Text367()));
                        }
                    }
                    else
                    {
                        AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, elementRef, StringDecoder.Text368());
                    }
                }
            }
            else if (eaType == StringDecoder.Text342())
            {
                foreach (var elementRef in XrefHelper.XRefDescription2Guids(eaGuids).Where(x => x != Identifier._invalid))
                {
                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, elementRef, StringDecoder.Text369());
                }
            }
            else if (eaType == StringDecoder.Text343())
            {
                foreach (var elementRef in XrefHelper.XRefDescription2Guids(eaGuids).Where(x => x != Identifier._invalid))
                {
                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, elementRef, StringDecoder.Text370());
                }
            }
            else if (eaType == StringDecoder.Text344())
            {
                foreach (var elementRef in XrefHelper.XRefDescription2Guids(eaGuids).Where(x => x != Identifier._invalid))
                {
                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, elementRef, StringDecoder.Text371());
                }
            }
            else if (eaType == StringDecoder.Text279())
            {
                foreach (var elementRef in XrefHelper.XRefDescription2Guids(eaGuids).Where(x => x != Identifier._invalid))
                {
                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, elementRef, StringDecoder.Text372());
                }
            }
            else if (eaType == StringDecoder.Text345())
            {
                if (!string.IsNullOrEmpty(eaGuids))
                {
                    // The name comes from the same Text366 property used as a location in the
                    // Query case. The pair keeps the raw, unparsed eaGuids string as its value, so
                    // resolution happens wherever these lists are consumed.
                    string attributeName = targetUmlObject.GetPropertyValueEx(StringDecoder.Text366(), StringDecoder.Text148(), string.Empty);

                    if (!string.IsNullOrEmpty(attributeName))
                    {
                        // The pair is added only when both the name and the identifier string are
                        // non-empty. Duplicate names are kept, since the target is a list.
                        attributeReferences.Add(new KeyValuePair<string, string>(attributeName, eaGuids));
                    }
                }
            }
            else if (eaType == StringDecoder.Text346())
            {
                if (!string.IsNullOrEmpty(eaGuids))
                {
                    string simpleElementName = targetUmlObject.GetPropertyValueEx(StringDecoder.Text366(), StringDecoder.Text148(), string.Empty);

                    if (!string.IsNullOrEmpty(simpleElementName))
                    {
                        simpleElementReferences.Add(new KeyValuePair<string, string>(simpleElementName, eaGuids));
                    }
                }
            }
            else if (eaType == StringDecoder.Text347())
            {
                if (!string.IsNullOrEmpty(eaGuids))
                {
                    string complexElementName = targetUmlObject.GetPropertyValueEx(StringDecoder.Text366(), StringDecoder.Text148(), string.Empty);

                    if (!string.IsNullOrEmpty(complexElementName))
                    {
                        complexElementReferences.Add(new KeyValuePair<string, string>(complexElementName, eaGuids));
                    }
                }
            }
            else if (eaType == StringDecoder.Text348())
            {
                // Requires the kind value Text373, not the Text361 used by the earlier kind-gated
                // branches.
                if (eaKind == StringDecoder.Text373() && !string.IsNullOrEmpty(eaGuids))
                {
                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, (Identifier)eaGuids, StringDecoder.Text374());
                }
            }
            else if (eaType == StringDecoder.Text349())
            {
                foreach (var elementRef in XrefHelper.XRefDescription2Guids(eaGuids).Where(x => x != Identifier._invalid))
                {
                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, elementRef, StringDecoder.Text375());
                }
            }
            else if (eaType == StringDecoder.Text350())
            {
                foreach (var elementRef in XrefHelper.XRefDescription2Guids(eaGuids).Where(x => x != Identifier._invalid))
                {
                    AddReferenceOrReportMissing(sourceUmlObject, postProcessingReferences, elementRef, StringDecoder.Text376());
                }
            }
        }

        /// <summary>
        /// Central existence check for most branches of CollectLinkReferences. Exactly one of two
        /// outcomes happens: either an error is recorded against the source or a reference is
        /// appended to the list.
        /// </summary>
        private void AddReferenceOrReportMissing(IIntermediateObject sourceUmlObject, List<IntermediateReference> postProcessingReferences, Identifier elementRef, string umlConnectorType)
        {
            if (SourceRepository.GetObject(elementRef) == null)
            {
                // The error is keyed by the source's identifier and records the connector type and
                // the raw Id of the target that could not be found.
                ModelErrors.Add(sourceUmlObject.Identifier, new MissingReferenceErrorInfo(umlConnectorType, elementRef.Id));
            }
            else
            {
                postProcessingReferences.AddReference(sourceUmlObject.Identifier, elementRef, umlConnectorType);
            }
        }

        /// <summary>
        /// The third parameter receives the caller's eaType value and is passed through into the
        /// error info. ExpectedDirection is compared by plain string equality.
        /// </summary>
        private void CheckPinDirection(IIntermediateObject sourceUmlObject, Identifier targetIdentifier, string GUID_NAME_SIDE1_SIDE2, string ExpectedDirection)
        {
            // Returns silently when the target is absent, so direction is only judged for objects
            // present in SourceRepository.
            var targetUmlObject = SourceRepository.GetObject(targetIdentifier);

            if (targetUmlObject != null)
            {
                // The direction value may come from the target itself or from objects it
                // references, because the lookup is handed SourceRepository to follow those
                // references.
                var eaGuidDirection = IntermediateObjectEaExtensions.FindValueInReferencedObjects(targetUmlObject, StringDecoder.Text27(), StringDecoder.Text1(), SourceRepository);

                // Substituting Text352 treats "no direction found" as that direction. With Text352
                // expected, a missing value passes; with Text106 expected, it fails.
                if (string.IsNullOrEmpty(eaGuidDirection))
                {
                    eaGuidDirection = StringDecoder.Text352();
                }

                if (eaGuidDirection != ExpectedDirection)
                {
                    // The error records the expected value, the direction actually found or
                    // defaulted, and the target's Text163 property (empty if absent), so a
                    // maintainer can identify the offending object.
                    var wpdEi = new WrongPinDirectionErrorInfo(GUID_NAME_SIDE1_SIDE2, ExpectedDirection, eaGuidDirection, targetUmlObject.GetPropertyValue(StringDecoder.Text163(), StringDecoder.Text148(), string.Empty));

                    AddError(sourceUmlObject.Identifier, wpdEi);
                }
            }
        }

        /// <summary>
        /// Returns false only for null or empty input, with both outputs set to empty. Any other
        /// input returns true.
        /// </summary>
        private static bool SplitPathPair(string input, out string part1, out string part2)
        {
            part1 = string.Empty;

            part2 = string.Empty;

            if (string.IsNullOrEmpty(input))
            {
                return false;
            }

            // The search is ordinal, so it is not affected by culture. Only the first occurrence
            // is used, and later occurrences stay inside part2.
            int separatorIndex = input.IndexOf(StringDecoder.Text216(), StringComparison.Ordinal);

            if (separatorIndex >= 0)
            {
                part1 = input.Substring(0, separatorIndex);
                // part2 starts two characters after the separator's index, whatever the
                // separator's length. For input "ab" followed by the separator at index 2, part1
                // is "ab" and part2 begins at index 4.
                part2 = input.Substring(separatorIndex + 2);
            }
            else
            {
                // Without a separator, both parts receive the whole input. A single path therefore
                // acts as both halves of the pair.
                part1 = input;
                part2 = input;
            }

            return true;
        }

        /// <summary>
        /// Returns an unbuilt builder so callers can add further properties before finishing it.
        /// The meta info always carries the UML type, the _noneEaTable table tag and the default
        /// AllEaTypes value.
        /// </summary>
        private static IntermediateObjectBuilder CreateUmlObjectBuilder(Identifier sourceIdentifier, AllUmlTypes umlElementType, bool isReference = false)
        {
            MetaInfoBuilder sourceMetaInfo = new MetaInfoBuilder();

            sourceMetaInfo.AddOrUpdateInfoTag(StringDecoder.Text377(), umlElementType.ToInvariantString());

            // Reference placeholders skip the Text378 tag. This is the only meta difference the
            // isReference flag makes.
            if (!isReference)
            {
                sourceMetaInfo.AddOrUpdateInfoTag(StringDecoder.Text378(), StringDecoder.Text185());

            }
            // This is the same Text288 tag that ReadUmlTypeInfo reads back as sourceTable, so
            // objects built here report _noneEaTable as their table.
            sourceMetaInfo.AddOrUpdateInfoTag(StringDecoder.Text288(), _noneEaTable);
            sourceMetaInfo.AddOrUpdateInfoTag(StringDecoder.Text232(), default(AllEaTypes).ToInvariantString());

            IntermediateObjectBuilder targetObject = new IntermediateObjectBuilder(sourceMetaInfo, sourceIdentifier);

            // All four properties share the Text146 second argument except the last, which uses
            // Text181. Only the Text172 property gets a non-empty value, _publicVisibilityKind.
            targetObject.AddOrUpdateProperty(StringDecoder.Text163(), StringDecoder.Text146(), string.Empty);
            targetObject.AddOrUpdateProperty(StringDecoder.Text169(), StringDecoder.Text146(), string.Empty);
            targetObject.AddOrUpdateProperty(StringDecoder.Text172(), StringDecoder.Text146(), _publicVisibilityKind);
            targetObject.AddOrUpdateProperty(StringDecoder.Text180(), StringDecoder.Text181(), string.Empty);

            return targetObject;
        }

        /// <summary>
        /// Reads the table and type tags and derives the UML type from the meta info, without
        /// changing the builder.
        /// </summary>
        private void ReadUmlTypeInfo(MetaInfoBuilder sourceMetaInfo, out string sourceTable, out string sourceType, out AllUmlTypes umlElementType)
        {
            sourceTable = sourceMetaInfo.GetInfoTag(StringDecoder.Text288());
            // The fallback to the Text232 tag applies only when the Text379 tag returns null. An
            // empty string from Text379 is kept as is.
            sourceType = sourceMetaInfo.GetInfoTag(StringDecoder.Text379()) ?? sourceMetaInfo.GetInfoTag(StringDecoder.Text232());

            umlElementType = sourceMetaInfo.GetUmlType();

            // A Pin whose Text167 tag equals Text380 is reclassified as a Port. Every other type
            // is returned as GetUmlType gave it.
            if (umlElementType == AllUmlTypes.Pin && sourceMetaInfo.GetInfoTag(StringDecoder.Text167()) == StringDecoder.Text380())
            {
                umlElementType = AllUmlTypes.Port;
            }
        }
    }
}
