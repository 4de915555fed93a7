namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    using CYRIVEL.DataAccess.UniqueMint.Contracts;

    /// <summary>
    /// Requests that the converter yields for elements that are to go away.
    /// </summary>
    internal static class DataAccessContext
    {
        /// <summary>
        /// A reference from the element to delete to the element that takes its place, grouped under the owner, that
        /// lets the deleted element exist only with it (ExistentialExistence). The reference holds no place for the
        /// range (first, count) of the owner's list that the caller clears.
        /// </summary>
        internal static IIntermediateElement CreateDeletionRequest(Identifier deleted, Identifier replacement, Identifier owner, int first, int count)
        {
            return new IntermediateReference(deleted, replacement, owner.Id, ReferenceConstraints.ExistentialExistence);
        }
    }
}
