/*
 * Converts intermediate-model objects into EA connector elements for the t_connector table.
 * ConvertLinkedObjects follows an argument's value reference to a value object. It gathers that
 * object's name, ids and type properties, plus an optional fragment object, into tagged-value
 * strings, merges them into one properties string and yields the connector elements built from it.
 * ConvertGeneralizations does the same for a template parameter against its classifier, then
 * yields a second connector set when a template timeline reference exists. Both methods are lazy
 * iterators, so nothing is read from SourceRepository until the result is enumerated.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.EaDb;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    public partial class ToEaDbConverter : ConverterBase
    {
        #region private/internal methods

        private IEnumerable<IIntermediateElement> ConvertLinkedObjects(IIntermediateObject argument, IIntermediateObject ownerObject)
        {
            // Only the first value reference counts; any further references in that group are
            // ignored.
            var argumentRef = SourceRepository.GetOutReferences(argument.Identifier, InternalStrings.ValueReference_GroupName).FirstOrDefault();
            // A missing reference or a reference without a target ends the iterator with no
            // elements instead of throwing.
            if (argumentRef == null || argumentRef.Target == null)
            {
                yield break;
            }

            var valueObject = SourceRepository.GetObject(argumentRef.Target);
            // A target that cannot be resolved to an object also yields nothing.
            if (valueObject == null)
            {
                yield break;
            }

            var value = valueObject.GetPropertyValue(InternalStrings.GenericElement_Name, InternalStrings.GenericElement_PropId);
            // These reads pass the empty literal as their last argument. The later IsNullOrEmpty
            // checks drop the matching entry when a value comes back empty.
            var ownerId = valueObject.GetTagValue(InternalStrings.OdmElement_OdmId, InternalStrings.LiteralString_Empty);
            var realizationId = valueObject.GetTagValue(InternalStrings.RealizationId, InternalStrings.LiteralString_Empty);
            var argumentType = valueObject.GetPropertyValue(InternalStrings.GenericElement_Type, InternalStrings.GenericElement_PropId, InternalStrings.LiteralString_Empty);
            var ownerType = valueObject.GetPropertyValue(InternalStrings.GenericElement_OwnerType, InternalStrings.GenericElement_PropId, InternalStrings.LiteralString_Empty);
            var fragmentType = valueObject.GetPropertyValue(InternalStrings.FragmentGeneric_Name, InternalStrings.FragmentGeneric_PropId, InternalStrings.LiteralString_Empty);

            // The fragment is found through the argument's own out references, not the value
            // object's, and only the first target is used.
            var tmpOutReferences = SourceRepository.GetOutReferences(argument.Identifier, InternalStrings.FragmentGeneric_GroupName);
            var fragmentObjRef = tmpOutReferences.Select(r => r.Target).FirstOrDefault();
            IIntermediateObject fragmentIntermObject = null;
            if (fragmentObjRef != null)
            {
                fragmentIntermObject = SourceRepository.GetObject(fragmentObjRef);
            }

            // Entries are appended in a fixed order and later joined with no separator: label,
            // data type, literal marker, then the optional fragment type, owner type, type,
            // fragment and fragment operator id, with the owner id placed before the operator id.
            var additionalInfo = new List<string>();
            additionalInfo.Add(InternalStrings.TaggedValue_Label + valueObject.Identifier + InternalStrings.TaggedValue_End);
            additionalInfo.Add(InternalStrings.TaggedValue_DataType + value + InternalStrings.TaggedValue_End);
            additionalInfo.Add(InternalStrings.TaggedValue_LiteralString);
            if (!string.IsNullOrEmpty(fragmentType))
            {
                additionalInfo.Add(InternalStrings.TaggedValue_FragmentType + fragmentType + InternalStrings.TaggedValue_End);
            }
            if (!string.IsNullOrEmpty(ownerType))
            {
                additionalInfo.Add(InternalStrings.TaggedValue_OwnerType + ownerType + InternalStrings.TaggedValue_End);
            }
            if (!string.IsNullOrEmpty(argumentType))
            {
                additionalInfo.Add(InternalStrings.TaggedValue_Type + argumentType + InternalStrings.TaggedValue_End);
            }

            // A resolved fragment object wins, and its name is used. The realization id is the
            // fallback, and when both are absent no fragment entry is written.
            if (fragmentIntermObject != null)
            {
                var fragmentName = fragmentIntermObject.GetPropertyValue(InternalStrings.GenericElement_Name, InternalStrings.GenericElement_PropId);
                additionalInfo.Add(InternalStrings.TaggedValue_Fragment + fragmentName + InternalStrings.TaggedValue_End);
            }
            else if (!string.IsNullOrEmpty(realizationId))
            {
                additionalInfo.Add(InternalStrings.TaggedValue_Fragment + realizationId + InternalStrings.TaggedValue_End);
            }

            // The owner id entry is always added, even when the tag read returned an empty value.
            additionalInfo.Add(InternalStrings.TaggedValue_OwnerId + ownerId + InternalStrings.TaggedValue_End);
            if (fragmentIntermObject != null)
            {
                var fragmentoperatorId = fragmentIntermObject.Identifier.Id;
                additionalInfo.Add(InternalStrings.TaggedValue_FragmentOperatorId + fragmentoperatorId + InternalStrings.TaggedValue_End);
            }

            // All entries become one string inserted into the properties template. With no
            // fragment and empty optional types, the list holds four entries: label, data type,
            // literal marker and owner id.
            var fragmentFormat = string.Format(InternalStrings.TaggedValue_FragmentProperties, string.Join(InternalStrings.LiteralString_Empty, additionalInfo));

            // Kommunikationslinie
            foreach (var element in CreateEaElements(ownerObject, EaTable.t_connector, InternalStrings.Connector_SubTypeInformation, valueObject.Identifier.Id, InternalStrings.Connector_Direction_SourceToDest, fragmentFormat, InternalStrings.EaObject_Stereotype_ValueLifeline, ownerId))
            {
                yield return element;
            }
        }

        private IEnumerable<IIntermediateElement> ConvertGeneralizations(IIntermediateObject templParamIntermObject, IIntermediateObject classifierIntermObject, List<IntermediateReference> outReferences)
        {
            var value = templParamIntermObject.GetPropertyValue(InternalStrings.GenericElement_Name, InternalStrings.GenericElement_PropId);
            var ownerId = templParamIntermObject.GetTagValue(InternalStrings.OdmElement_OdmId, InternalStrings.LiteralString_Empty);
            // The signature id may come back empty, in which case the signature entry below
            // collapses to the empty literal.
            var signatureId = GetReferencedValue(templParamIntermObject, outReferences, InternalStrings.LiteralString_Empty, false);

            // Unlike the argument lookups, which use the first reference, this takes the last
            // template reference.
            var templateTimelines = SourceRepository.GetOutReferences(templParamIntermObject, InternalStrings.Template_GroupName).LastOrDefault();
            IIntermediateObject templateTimelinesIntermObject = (templateTimelines != null) ? SourceRepository.GetObject(templateTimelines) : null;
            // The timeline type is the referenced template object's name. Without a resolved
            // object, it falls back to the parameter's RefId tag.
            var templateTimelineType = templateTimelinesIntermObject != null
                ? templateTimelinesIntermObject.GetPropertyValue(InternalStrings.GenericElement_Name, InternalStrings.GenericElement_PropId)
                : templParamIntermObject.GetTagValue(InternalStrings.TemplateParameter_RefId, InternalStrings.LiteralString_Empty);

            string signatureLine;
            // Each optional line collapses to the empty literal so the template placeholder still
            // receives a value.
            if (!string.IsNullOrEmpty(signatureId))
            {
                signatureLine = $"{InternalStrings.TaggedValue_SignatureId}{signatureId}{InternalStrings.TaggedValue_End}";
            }
            else
            {
                signatureLine = InternalStrings.LiteralString_Empty;
            }

            string templateTimelineTypeLine;
            if (!string.IsNullOrEmpty(templateTimelineType))
            {
                templateTimelineTypeLine = $"{InternalStrings.TaggedValue_TemplateTimelineType}{templateTimelineType}{InternalStrings.TaggedValue_End}";
            }
            else
            {
                templateTimelineTypeLine = InternalStrings.LiteralString_Empty;
            }

            // Arguments fill the template's placeholders in positional order: identifier, name,
            // signature line, owner id, timeline type line.
            var templateParameterLine = string.Format(InternalStrings.TaggedValue_TemplateParameterProperties,
                templParamIntermObject.Identifier, value, signatureLine, ownerId , templateTimelineTypeLine
            );

            // This first connector set passes null as its stereotype, unlike the value-lifeline
            // stereotype used for linked objects.
            foreach (var element in CreateEaElements(classifierIntermObject, EaTable.t_connector, InternalStrings.Connector_SubTypeInformation, templParamIntermObject.Identifier.Id, InternalStrings.Connector_Direction_SourceToDest, templateParameterLine, null, ownerId))
            {
                yield return element;
            }

            // The second set runs only when a template reference exists and is yielded after the
            // first set. It passes the parameter id and the timeline reference id together with
            // the template-parameter stereotype.
            if (templateTimelines != null)
            {
                // Verweis von Time-Line von Template-Parameter auf die Time-Line im Classifier wird in einem
                // separaten Step erstellt, da ansonsten LifeLine-Parts fehlen würden (z.B. beim ersten Ein- und Austritt)
                foreach (var element in CreateEaElements(classifierIntermObject, EaTable.t_connector, InternalStrings.Connector_ExtensionRealized, InternalStrings.LiteralString_EmptyWithUnderScore, templParamIntermObject.Identifier.Id, templateTimelines.Id, InternalStrings.EaObject_Stereotype_TemplateParameter, null))
                {
                    yield return element;
                }
            }
        }

        #endregion
    }
}
