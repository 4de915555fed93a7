namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    using System.Collections.Generic;
    using System.Linq;
    using App.Resources;
    using CYRIVEL.DataAccess.UniqueMint.Contracts;
    using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
    using CYRIVEL.DataModels.EaDb;

    /// <summary>
    /// Helpers that the other parts of ToEaDbConverter call.
    /// </summary>
    public partial class ToEaDbConverter
    {
        /// <summary>
        /// The EA rows of one MyUml object: its own row, marked with the EA table it goes to (GetTableKind), its
        /// tagged-value rows (EnumerateElements), the TXREF rows of its owned elements (ConvertReferences) with their
        /// owner links, and its outgoing references. Nothing is read until the result is enumerated.
        /// </summary>
        private IEnumerable<IIntermediateElement> GetConvertedElements(IIntermediateObject intermediateObject)
        {
            EaTable table = GetTableKind(intermediateObject.Identifier);
            IntermediateObjectBuilder builder = intermediateObject.ToBuilder();
            builder.MetaInfo.AddOrUpdateInfoTag(StringDecoder.Text288(), table.ToInvariantString());
            yield return builder.ToIntermediateObject();

            foreach (IIntermediateElement element in EnumerateElements(intermediateObject, table))
            {
                yield return element;
            }

            var ownedReferences = new List<IntermediateReference>();
            foreach (IIntermediateElement element in ConvertReferences(intermediateObject, ownedReferences))
            {
                yield return element;
            }

            foreach (IntermediateReference reference in ownedReferences.Concat(SourceRepository.GetOutReferences(intermediateObject.Identifier)))
            {
                yield return reference;
            }
        }

        /// <summary>
        /// A connector end points at its connector in one of the two groups that ConvertNamedElements follows back
        /// from the connector (source ends and target ends).
        /// </summary>
        private bool IsReferenceInGroup(IntermediateReference reference)
        {
            return reference.GroupName == StringDecoder.Text295() || reference.GroupName == StringDecoder.Text294();
        }

        /// <summary>
        /// The target id of the first reference in outReferences that starts at the object, or defaultValue when
        /// there is none. With remove set, that reference is taken out of the list, so it is not written as a
        /// reference of its own as well.
        /// </summary>
        private string GetReferencedValue(IIntermediateObject intermediateObject, List<IntermediateReference> outReferences, string defaultValue, bool remove)
        {
            IntermediateReference reference = outReferences.FirstOrDefault(x => x.Source == intermediateObject.Identifier);
            if (reference == null)
            {
                return defaultValue;
            }

            if (remove)
            {
                outReferences.Remove(reference);
            }

            return reference.Target.Id;
        }
    }
}
