/*
 * Builds intermediate elements that become EA database rows from the source repository's outgoing
 * references and owned objects. The diagram-object, diagram-link and attribute converters each
 * join values taken from outgoing references into one string with the Text278 separator. They then
 * pass that string to CreateColumnElements, which forwards it to CreateEaElements with Text466 and
 * two null arguments. ConvertReferences instead turns each owned object carrying the Text518
 * stereotype into a t_xref row object and records a reference to its owner in a list the caller
 * supplies. All methods are iterators, so repository reads and list additions happen only while
 * their results are enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Resources;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    public partial class ToEaDbConverter : ConverterBase
    {
        /// <summary>
        /// Collects the target ids of the builder's Text375 outgoing references into one wish list
        /// and yields the column elements built from it with behavior Text349. It yields nothing
        /// when no non-null reference exists.
        /// </summary>
        private IEnumerable<IIntermediateElement> ConvertDiagramObjects(
          IntermediateObjectBuilder newIntermediateObjectBuilder,
          EaTable eaTable)
        {
            string taggedValueWishList = string.Empty;

            // Each id is preceded by the Text278 separator. For example, two references with
            // target ids A and B build Text278()+A+Text278()+B, and the Trim below then strips
            // commas from both ends of that string.
            foreach (IntermediateReference reference in SourceRepository.GetOutReferences(newIntermediateObjectBuilder.Identifier, StringDecoder.Text375()))
            {
                // Null entries are skipped so that reading Target.Id cannot throw; they add
                // nothing to the list.
                if (reference is null)
                    continue;

                taggedValueWishList += StringDecoder.Text278() + reference.Target.Id;
            }

            if (string.IsNullOrEmpty(taggedValueWishList))  //Nothing to convert. -> exit
                yield break;

            // Let's remove the first comma ',', if it's existed
            taggedValueWishList = taggedValueWishList.Trim(',');

            // The wish list is passed as the supplier argument and Text280 as the description.
            foreach (IIntermediateElement item in this.CreateColumnElements(
                    newIntermediateObjectBuilder,
                    eaTable,
                    StringDecoder.Text349(),
                    taggedValueWishList,
                    StringDecoder.Text280()))
                yield return item;
        }

        /// <summary>
        /// Same steps as ConvertDiagramObjects, but it reads the Text376 references and passes
        /// Text350 as the behavior.
        /// </summary>
        private IEnumerable<IIntermediateElement> ConvertDiagramLinks(IntermediateObjectBuilder newIntermediateObject, EaTable EaTable)
        {
            string TaggedValueWishList = string.Empty;

            foreach (IntermediateReference IntermediateReference in SourceRepository.GetOutReferences(newIntermediateObject.Identifier, StringDecoder.Text376()))
            {
                if (IntermediateReference is null)
                {
                    continue;
                }

                TaggedValueWishList += StringDecoder.Text278() + IntermediateReference.Target.Id;
            }

            if (string.IsNullOrEmpty(TaggedValueWishList))  //Nothing to convert. -> exit
                yield break;

            // Let's remove the first comma ',', if it's existed
            TaggedValueWishList = TaggedValueWishList.Trim(',');

            foreach (IIntermediateElement Item in this.CreateColumnElements(
                newIntermediateObject,
                EaTable,
                StringDecoder.Text350(),
                TaggedValueWishList,
                StringDecoder.Text280()))
            {
                yield return Item;
            }
        }

        /// <summary>
        /// For each owned object with the Text518 stereotype, yields one t_xref row object keyed by
        /// that owned identifier. It also appends a Text286 reference from the row to
        /// newIntermediateObject to convertedReferenceList, so the caller's list only grows as far
        /// as this sequence is enumerated.
        /// </summary>
        private IEnumerable<IIntermediateElement> ConvertReferences(IIntermediateObject newIntermediateObject, List<IntermediateReference> convertedReferenceList)
        {
            foreach (Identifier IdentifierRow in SourceRepository.GetOwned(newIntermediateObject.Identifier))
            {
                IIntermediateObject IntermediateObject = SourceRepository.GetObject(IdentifierRow);

                // Owned objects without the stereotype produce neither a row nor a reference.
                if (!IntermediateObject.HasStereotype(SourceRepository, StringDecoder.Text518()))
                    continue;

                TxrefRow EaTxrefRow = new TxrefRow();

                MetaInfoBuilder meta = new MetaInfoBuilder();

                // The meta tags decide which table the built object belongs to, so they must be
                // set before the builder is created from meta.
                meta.AddOrUpdateInfoTag(StringDecoder.Text288(), EaTable.t_xref.ToInvariantString()); // Represent as a TXREF table rows.
                meta.AddOrUpdateInfoTag(StringDecoder.Text232(), StringDecoder.Text400());

                IntermediateObjectBuilder EaTxrefBuilder = new IntermediateObjectBuilder(meta, IdentifierRow); // Only type and key are defined in meta for TXREF rows.

                // The reference runs from the owned identifier to the owner, so the caller can
                // link each row back to the object it was converted from.
                convertedReferenceList.Add(
                        new IntermediateReference(
                            IdentifierRow,
                            newIntermediateObject.Identifier,
                            StringDecoder.Text286()));

                // The Text163 value is copied from the source object first; the Text163 call
                // further down runs after this copy for the same name and Text148 pair.
                IntermediateObject.CopyPropertyToProperty(
                    EaTxrefBuilder,
                    StringDecoder.Text163(),
                    StringDecoder.Text146(),
                    StringDecoder.Text236(),
                    StringDecoder.Text148());

                // Text814 stores the owner's id on the row, which ties the row to its owner
                // through a property as well as through the reference added above.
                EaTxrefBuilder.AddOrUpdateProperty(StringDecoder.Text814(), StringDecoder.Text148(), newIntermediateObject.Identifier.Id);

                // The TxrefRow only holds the ten values found by FindTagValue for this object; it
                // is never yielded itself, and its fields are copied into the builder below.
                EaTxrefRow.Name = this.FindTagValue(IntermediateObject, StringDecoder.Text971(), StringDecoder.Text1());
                EaTxrefRow.Visibility = this.FindTagValue(IntermediateObject, StringDecoder.Text972(), StringDecoder.Text1());
                EaTxrefRow.Namespace = this.FindTagValue(IntermediateObject, StringDecoder.Text973(), StringDecoder.Text1());
                EaTxrefRow.Requirement = this.FindTagValue(IntermediateObject, StringDecoder.Text974(), StringDecoder.Text1());
                EaTxrefRow.Constraint = this.FindTagValue(IntermediateObject, StringDecoder.Text975(), StringDecoder.Text1());
                EaTxrefRow.Behavior = this.FindTagValue(IntermediateObject, StringDecoder.Text976(), StringDecoder.Text1());
                EaTxrefRow.Partition = this.FindTagValue(IntermediateObject, StringDecoder.Text977(), StringDecoder.Text1());
                EaTxrefRow.Description = this.FindTagValue(IntermediateObject, StringDecoder.Text978(), StringDecoder.Text1());
                EaTxrefRow.Supplier = this.FindTagValue(IntermediateObject, StringDecoder.Text979(), StringDecoder.Text1());
                EaTxrefRow.Link = this.FindTagValue(IntermediateObject, StringDecoder.Text980(), StringDecoder.Text1());

                // Each value falls back to an empty string when it is null, so every one of the
                // ten properties is always set on the builder.
                EaTxrefBuilder.AddOrUpdateProperty(StringDecoder.Text163(),
                                                   StringDecoder.Text148(),
                                                   EaTxrefRow.Name ?? string.Empty);
                EaTxrefBuilder.AddOrUpdateProperty(StringDecoder.Text172(),
                                                   StringDecoder.Text148(),
                                                   EaTxrefRow.Visibility ?? string.Empty);
                EaTxrefBuilder.AddOrUpdateProperty(StringDecoder.Text807(),
                                                   StringDecoder.Text148(),
                                                   EaTxrefRow.Namespace ?? string.Empty);
                EaTxrefBuilder.AddOrUpdateProperty(StringDecoder.Text541(),
                                                   StringDecoder.Text148(),
                                                   EaTxrefRow.Requirement ?? string.Empty);
                EaTxrefBuilder.AddOrUpdateProperty(StringDecoder.Text598(),
                                                   StringDecoder.Text148(),
                                                   EaTxrefRow.Constraint ?? string.Empty);
                EaTxrefBuilder.AddOrUpdateProperty(StringDecoder.Text325(),
                                                   StringDecoder.Text148(),
                                                   EaTxrefRow.Behavior ?? string.Empty);
                EaTxrefBuilder.AddOrUpdateProperty(StringDecoder.Text812(),
                                                   StringDecoder.Text148(),
                                                   EaTxrefRow.Partition ?? string.Empty);
                EaTxrefBuilder.AddOrUpdateProperty(StringDecoder.Text326(),
                                                   StringDecoder.Text148(),
                                                   EaTxrefRow.Description ?? string.Empty);
                EaTxrefBuilder.AddOrUpdateProperty(StringDecoder.Text366(),
                                                   StringDecoder.Text148(),
                                                   EaTxrefRow.Supplier ?? string.Empty);
                EaTxrefBuilder.AddOrUpdateProperty(StringDecoder.Text816(),
                                                   StringDecoder.Text148(),
                                                   EaTxrefRow.Link ?? string.Empty);

                // Only the builder's converted object is yielded; one object is produced for each
                // owned object that passed the stereotype check.
                yield return EaTxrefBuilder.ToIntermediateObject();
            }
        }

        /// <summary>
        /// Fixes the element kind to Text466 and passes null for the last two arguments of
        /// CreateEaElements, so callers only choose table, behavior, supplier and description.
        /// </summary>
        private IEnumerable<IIntermediateElement> CreateColumnElements(
                    IntermediateObjectBuilder newIntermediateObject,
                    EaTable eaTable,
                    string behavior,
                    string supplier,
                    string description)
        {
            foreach (IIntermediateElement item in this.CreateEaElements(newIntermediateObject, eaTable, StringDecoder.Text466(), behavior, supplier, description, null, null))
                yield return item;
        }

        /// <summary>
        /// Unlike the diagram converters, it always targets t_attribute and takes the reference
        /// group and the behavior from the caller.
        /// </summary>
        private IEnumerable<IIntermediateElement> ConvertAttributes(IIntermediateObject intermediateObject, IntermediateObjectBuilder newIntermediateObject, string GroupName,
                                                   string BehaviorName)
        {
            // Null references are dropped, and the rest are turned into strings with ToString and
            // sorted ordinally. The sorting makes the joined list follow a culture-independent
            // order that does not depend on the order in which the repository returns the
            // references.
            List<String> TaggedValueAttributesList = SourceRepository.GetOutReferences(intermediateObject, GroupName)
                                                      .Where(x => x != null).Select(x => x.ToString())
                                                      .OrderBy(x => x, StringComparer.Ordinal).ToList();

            // Join places the separator only between items, so no trimming is needed here. An
            // empty list gives an empty string and nothing is yielded.
            string TaggedValueWishList = string.Join(StringDecoder.Text278(), TaggedValueAttributesList);

            if (string.IsNullOrEmpty(TaggedValueWishList))
                yield break;

            foreach (IIntermediateElement item in this.CreateColumnElements(newIntermediateObject, EaTable.t_attribute, BehaviorName, TaggedValueWishList, StringDecoder.Text280()))
                yield return item;
        }
    }
}
