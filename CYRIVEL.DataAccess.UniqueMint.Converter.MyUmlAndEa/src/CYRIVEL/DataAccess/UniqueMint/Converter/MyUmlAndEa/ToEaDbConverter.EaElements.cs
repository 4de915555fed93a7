/*
 * Converts intermediate model objects into cross-reference (xref) records for the EA database
 * output, and returns each result as a stream of intermediate elements. CreateEaElements is the
 * shared builder: it makes one xref object with a generated identifier, plus two references from
 * that object back to its owner. NewAssociationToMyUmlConstraintNote and NewOperationParameter
 * gather values from the source object, its tags and the SourceRepository. They compose note and
 * description text and pass the results to CreateEaElements one or more times. All three methods
 * are iterators, so repository lookups and element creation run only when the caller enumerates
 * the result.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Strings;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    public partial class ToEaDbConverter : ConverterBase
    {
        /// <summary>
        /// Builds one xref object owned by intermediateObject and yields it, followed by two
        /// references from it to the owner. The arguments are positional strings, so callers put
        /// values such as the owning parameter id into whichever slot (name, behavior or supplier)
        /// that kind of xref needs.
        /// </summary>
        private IEnumerable<IIntermediateElement> CreateEaElements(
            IReadOnlyIntermediateObject intermediateObject,
            EaTable eaTable,
            string name,
            string behavior,
            string supplier,
            string description,
            string type,
            string partition
        )
        {
            // A null or empty type falls back to the xref type for the given table, so callers can
            // pass null and still get a typed record.
            if (string.IsNullOrEmpty(type))
            {
                type = eaTable.GetXrefType();
            }

            // The identifier is computed from the table key, the owner id and every descriptive
            // input except partition, which is not passed here.
            var guid = GuidGenerator.GetGuid(
                StringTableMapping.XrefTable,
                name,
                behavior,
                supplier,
                intermediateObject.Identifier.Id,
                description,
                eaTable.ToInvariantString(),
                type
            );

            var metaInfoBuilder = new MetaInfoBuilder();
            // The EA table tag is always t_xref, whatever table the eaTable argument names;
            // eaTable only affects the default type and the guid inputs.
            metaInfoBuilder.AddOrUpdateInfoTag(StringTableMapping.X_EATable, EaTable.t_xref.ToInvariantString());
            metaInfoBuilder.AddOrUpdateInfoTag(
                StringTableMapping.Element_Guid,
                StringTableMiscellaneous.NoGuidReferenceBasedOn
            );
            // Notes metadata is copied from the owner only when it is present, so an owner without
            // it gives the xref no X_Notes tag at all.
            if (intermediateObject.MetaInfo.Keys.Contains(StringTableMapping.X_Notes))
            {
                metaInfoBuilder.AddOrUpdateInfoTag(StringTableMapping.X_Notes, intermediateObject.MetaInfo.GetInfoTag(StringTableMapping.X_Notes));
            }

            // All the properties below use the same interpretation key; Client, Namespace and
            // Wxtra are set to empty strings rather than left out.
            var newXrefObject = new IntermediateObjectBuilder(metaInfoBuilder, (Identifier)guid);
            newXrefObject.AddOrUpdateProperty(
                StringTableMapping.Name,
                StringTableMapping.Interpretation,
                name
            );
            newXrefObject.AddOrUpdateProperty(
                StringTableMapping.Client,
                StringTableMapping.Interpretation,
                string.Empty
            );
            newXrefObject.AddOrUpdateProperty(
                StringTableMapping._Type,
                StringTableMapping.Interpretation,
                type
            );
            newXrefObject.AddOrUpdateProperty(
                StringTableMapping.Behavior,
                StringTableMapping.Interpretation,
                behavior
            );
            newXrefObject.AddOrUpdateProperty(
                StringTableMapping.Supplier,
                StringTableMapping.Interpretation,
                supplier
            );
            newXrefObject.AddOrUpdateProperty(
                StringTableMapping.Link,
                StringTableMapping.Interpretation,
                intermediateObject.Identifier.Id
            );
            newXrefObject.AddOrUpdateProperty(
                StringTableMapping.Namespace,
                StringTableMapping.Interpretation,
                string.Empty
            );
            // Visibility starts as the public value and is written again further down when a
            // partition is given.
            newXrefObject.AddOrUpdateProperty(
                StringTableMapping.Visibility,
                StringTableMapping.Interpretation,
                StringTableMapping.Xref_PublicValue_Source
            );
            newXrefObject.AddOrUpdateProperty(
                StringTableMapping.Access,
                StringTableMapping.Interpretation,
                StringTableMiscellaneous.NoAccessValue
            );
            newXrefObject.AddOrUpdateProperty(
                StringTableMapping.Wxtra,
                StringTableMapping.Interpretation,
                string.Empty
            );
            newXrefObject.AddOrUpdateProperty(
                StringTableMapping.Description,
                StringTableMapping.Interpretation,
                description
            );

            // Any non-null partition, even an empty string, is written to the same Visibility key
            // that was set above.
            if (partition != null)
            {
                newXrefObject.AddOrUpdateProperty(StringTableMapping.Visibility, StringTableMapping.Interpretation, partition);
            }


            // The object is yielded before its references, so a consumer that processes elements
            // in order sees the xref before anything that points from it.
            yield return newXrefObject.ToIntermediateObject();

            // Both references point from the new xref to the owner and differ only in their role
            // key.
            yield return new IntermediateReference((Identifier)guid, intermediateObject.Identifier, StringTableMapping.DestClassifierGuid);
            yield return new IntermediateReference((Identifier)guid, intermediateObject.Identifier, StringTableMapping.DestStyleGuid);
        }

        /// <summary>
        /// Emits note and metatype xrefs on connectorIntermObject that describe a template
        /// parameter substitution constraint. It emits nothing when there is neither a target out
        /// reference nor a rendezvous target tag.
        /// </summary>
        private IEnumerable<IIntermediateElement> NewAssociationToMyUmlConstraintNote(IIntermediateObject templParamSubstIntermObject, IIntermediateObject connectorIntermObject)
        {
            var rendTemplParamSubstGuid = templParamSubstIntermObject.GetTagValue(StringTableMapping.RendezvousTemplParamSubstGuid, null);
            // LastOrDefault picks the last out reference if the repository returns several, and
            // null if it returns none.
            var poolingConstraintSourceGuid = SourceRepository.GetOutReferences(templParamSubstIntermObject, StringTableMyUmlSource.AssocSourceTemplateParameterSubstitution).LastOrDefault();
            var rendConstrLinkGuid = templParamSubstIntermObject.GetTagValue(StringTableMapping.RendezvousGuid, StringTableMiscellaneous.EaParameterType);
            var rendConstrTargetGuid = templParamSubstIntermObject.GetTagValue(StringTableMapping.RendezvousConstrTargetGuid, null);
            var poolingConstraintTargetGuid = SourceRepository.GetOutReferences(templParamSubstIntermObject, StringTableMyUmlSource.AssocTargetTemplateParameterSubstitutionMetaTargetType).LastOrDefault();
            // The branch runs only when a target is known from the out reference, from the
            // RendezvousConstrTargetGuid tag, or from both.
            if ((poolingConstraintTargetGuid != null) || (rendConstrTargetGuid != null))
            {
                if (poolingConstraintTargetGuid != null)
                {
                    // When the target object is found, the Name read from it with a null default
                    // replaces the tag value that goes into the note.
                    var targetIntermObj = SourceRepository.GetObject(poolingConstraintTargetGuid);
                    if (targetIntermObj != null)
                    {
                        rendConstrTargetGuid = targetIntermObj.GetPropertyValue(StringTableMapping.Name, StringTableMyUmlSource.PropertyInterpretationAsText, null);
                    }
                }

                // The source side works the same way: the Name of a found source object replaces
                // the rendezvous substitution tag value.
                if (poolingConstraintSourceGuid != null)
                {
                    var sourceIntermObj = SourceRepository.GetObject(poolingConstraintSourceGuid);
                    if (sourceIntermObj != null)
                    {
                        rendTemplParamSubstGuid = sourceIntermObj.GetPropertyValue(StringTableMapping.Name, StringTableMyUmlSource.PropertyInterpretationAsText, null);
                    }
                }

                // The pattern arguments, in order, are the substitution id, the target (name or
                // tag), the link tag and the source (name or tag).
                var notes = string.Format(
                    StringTablePatterns.EaTemplateConstraintNote,
                    templParamSubstIntermObject.Identifier.Id,
                    rendConstrTargetGuid,
                    rendConstrLinkGuid,
                    rendTemplParamSubstGuid
                );

                // The note xref is always emitted inside this branch; passing null as type lets
                // CreateEaElements pick the default type for t_object.
                foreach (var intermediateElement in CreateEaElements(
                    connectorIntermObject,
                    EaTable.t_object,
                    StringTableMapping.XrefType_Note,
                    templParamSubstIntermObject.Identifier.Id,
                    StringTableMapping.XrefSupplier,
                    notes,
                    null,
                    null
                ))
                    yield return intermediateElement;

                // A metatype xref for a side is emitted only when that side came from an out
                // reference; a target known only from the tag gets the note but no metatype
                // record.
                if (poolingConstraintTargetGuid != null)
                {
                    foreach (var intermediateElement in CreateEaElements(
                        connectorIntermObject,
                        EaTable.t_object,
                        StringTableMapping.XrefType_Metatype,
                        StringTableMapping.destMetaType,
                        templParamSubstIntermObject.Identifier.Id,
                        poolingConstraintTargetGuid.Id,
                        StringTableMiscellaneous.NoDirection,
                        null
                    ))
                        yield return intermediateElement;
                }

                if (poolingConstraintSourceGuid != null)
                {
                    foreach (var intermediateElement in CreateEaElements(
                        connectorIntermObject,
                        EaTable.t_object,
                        StringTableMapping.XrefType_Metatype,
                        StringTableMapping.sourceMetaType,
                        templParamSubstIntermObject.Identifier.Id,
                        poolingConstraintSourceGuid.Id,
                        StringTableMiscellaneous.NoDirection,
                        null
                    ))
                        yield return intermediateElement;
                }
            }
        }

        /// <summary>
        /// Emits the xref records for one operation parameter on ownerObject. The first is an
        /// optional takes-from record whose notes carry type and collection flags. The second is a
        /// note record whose description lists the parameter's fields as tagged fragments.
        /// </summary>
        private IEnumerable<IIntermediateElement> NewOperationParameter(
            IIntermediateObject parameter,
            List<IntermediateReference> outReferences,
            IIntermediateObject ownerObject
        )
        {
            var paramName = parameter.GetPropertyValue(StringTableMapping.Name, StringTableMyUmlSource.PropertyInterpretationAsText, null);
            var paramGuid = parameter.GetTagValue(StringTableMapping.RendezvousGuid, StringTableMiscellaneous.EaParameterType);
            // outReferences is used only here, to resolve the scope value, which later goes into
            // the Style fragment.
            var paramScope = this.GetReferencedValue(parameter, outReferences, StringTableMiscellaneous.EaParameterType, false);
            var paramDefault = parameter.GetPropertyValue(StringTableMapping.ExpressionDefault, StringTableMyUmlSource.PropertyInterpretationAsText, StringTableMiscellaneous.EaParameterType);
            var paramKind = parameter.GetPropertyValue(StringTableMapping.ExpressionKind, StringTableMyUmlSource.PropertyInterpretationAsText, StringTableMiscellaneous.EaParameterType);
            var paramSequence = parameter.GetPropertyValue(StringTableMapping.OpSeq, StringTableMyUmlSource.PropertyInterpretationAsNumeric, StringTableMiscellaneous.EaParameterType);
            var paramType = parameter.GetPropertyValue(StringTableMapping.ExpressionType, StringTableMyUmlSource.PropertyInterpretationAsText, StringTableMiscellaneous.EaParameterType);
            var paramClassifier = parameter.GetPropertyValue(StringTableMapping.ExpressionClassifier, StringTableMyUmlSource.PropertyInterpretationAsText, StringTableMiscellaneous.EaParameterType);
            var paramConst = parameter.GetPropertyValue(StringTableMapping.ExpressionConst, StringTableMyUmlSource.PropertyInterpretationAsText, StringTableMiscellaneous.EaParameterType);
            // Each flag is true only when the tag equals the true literal exactly; any other value
            // counts as false.
            var isParamAllowDuplicatesSet = parameter.GetTagValue(StringTableMapping.ProcOptionAllowDuplicates, StringTableMiscellaneous.EaParameterType) == StringTableTypes.bool_true;
            var isParamIsOrderedSet = parameter.GetTagValue(StringTableMapping.ProcOptionIsOrdered, StringTableMiscellaneous.EaParameterType) == StringTableTypes.bool_true;

            // Fragments are added in a fixed order: class id, name, type None, destination,
            // description, visibility and scope, then the optional position, kind, style and
            // const. The description fragment carries paramGuid, and the visibility fragment
            // carries the default expression.
            var takesPart = new List<string>();
            takesPart.Add(StringTableMapping.ClassidXref + parameter.Identifier + StringTableMapping.EndTag);
            takesPart.Add(StringTableMapping.NameXref + paramName + StringTableMapping.EndTag);
            takesPart.Add(StringTableMapping.TypeXref + StringTableMapping.None + StringTableMapping.EndTag);
            // Only the first _Type out reference of the parameter is used; it decides the
            // destination fragments and the extra reference emitted at the end.
            var pReleaseRef = this.SourceRepository.GetOutReferences(
                parameter.Identifier,
                StringTableMapping._Type
            ).FirstOrDefault();
            // With a type reference, the fragments name its target and set the endpoint to None;
            // without one, only an Unspecified endpoint is written.
            if (pReleaseRef != null)
            {
                takesPart.Add(StringTableMapping.DestClassXref + pReleaseRef.Target + StringTableMapping.EndTag);
                takesPart.Add(StringTableMapping.DestEndpointXref + StringTableMapping.None + StringTableMapping.EndTag);
            }
            else
            {
                takesPart.Add(StringTableMapping.DestEndpointXref + StringTableTypes.Unspecified + StringTableMapping.EndTag);
            }
            takesPart.Add(StringTableMapping.DescriptionXref + paramGuid + StringTableMapping.EndTag);
            takesPart.Add(StringTableMapping.VisibilityXref + paramDefault + StringTableMapping.EndTag);

            // Parameters with the pattern-element candidate stereotype get scope None; all others
            // get the public value.
            takesPart.Add(StringTableMapping.ScopeXref + (parameter.HasStereotype(this.SourceRepository, StringTableMyUmlSource.CandidateToBePatternElement) ? StringTableMapping.None : StringTableMapping.Xref_PublicValue_Source) + StringTableMapping.EndTag);

            // Each optional fragment is left out when its value is null or empty, so the text
            // lists only the values that were read.
            if (!string.IsNullOrEmpty(paramSequence))
            {
                takesPart.Add(StringTableMapping.PosXref + paramSequence + StringTableMapping.EndTag);
            }
            if (!string.IsNullOrEmpty(paramKind))
            {
                takesPart.Add(StringTableMapping.KindXref + paramKind + StringTableMapping.EndTag);
            }
            if (!string.IsNullOrEmpty(paramScope))
            {
                takesPart.Add(StringTableMapping.StyleXref + paramScope + StringTableMapping.EndTag);
            }
            if (!string.IsNullOrEmpty(paramConst))
            {
                takesPart.Add(StringTableMapping.IsConstXref + paramConst + StringTableMapping.EndTag);
            }

            // The fragments are joined and wrapped in the collection item pattern; this text
            // becomes the description of the note xref below.
            var takesData = string.Format(
                StringTablePatterns.EaTemplateCollectionItemInfo,
                string.Join(StringTableMiscellaneous.EaParameterType, takesPart)
            );

            // Notes start from a fixed value, gain the type text when either classifier or type is
            // set, then gain one marker for each collection flag that is set. For example, with
            // only IsOrdered set, just the ordered marker is appended after the type text.
            var notes = StringTableMiscellaneous.EaParameterType;
            if (!string.IsNullOrEmpty(paramClassifier) || !string.IsNullOrEmpty(paramType))
            {
                notes += string.Format(StringTablePatterns.EaTemplateParameterTypeInNotes, paramClassifier, paramType);
            }

            if (isParamAllowDuplicatesSet)
            {
                notes += StringTablePatterns.CollEntriesParamIsAllowDuplicatesSetInNotes;
            }
            if (isParamIsOrderedSet)
            {
                notes += StringTablePatterns.CollEntriesParamIsOrderedInNotesSet;
            }

            // The takes-from xref is emitted only when notes is non-empty; paramGuid is passed as
            // partition, so it becomes the record's Visibility.
            if (!string.IsNullOrEmpty(notes))
            {
                foreach (var intermediateElement in CreateEaElements(
                    ownerObject,
                    EaTable.t_connector,
                    StringTableMapping.TakesFromXrefType,
                    StringTableMiscellaneous.EaParameterType,
                    parameter.Identifier.Id,
                    notes,
                    StringTableMiscellaneous.NoDirection,
                    paramGuid
                ))
                    yield return intermediateElement;
            }

            // The note xref is always emitted; takesData is among its identifier inputs because it
            // is passed as the description.
            foreach (var intermediateElement in CreateEaElements(
                ownerObject,
                EaTable.t_connector,
                StringTableMapping.XrefType_Note,
                parameter.Identifier.Id,
                StringTableMapping.XrefSupplier,
                takesData,
                StringTableMiscellaneous.ParameterDirection,
                paramGuid
            ))
            {
                // Only the xref object gets the extra _Type reference, not the two references that
                // CreateEaElements yields after it, and only when the parameter has a type
                // reference.
                var xrefToStub = intermediateElement as IIntermediateObject;
                if (xrefToStub != null && pReleaseRef != null)
                {
                    yield return new IntermediateReference(xrefToStub.Identifier, pReleaseRef.Target, StringTableMapping._Type);
                }

                // The _Type reference is yielded before the object it starts from, which is the
                // reverse of the order CreateEaElements uses for its own references.
                yield return intermediateElement;
            }
        }
    }

}
