/*
 * Element exception with the fixed Messages.Exception_InvalidRepository text, built from an
 * identifier and meta info or from an intermediate object.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions {
    public class InvalidRepositoryException: BaseElementException {
        /// <summary>
        /// A null object gives a null identifier and a fresh MetaInfo.
        /// </summary>
        public InvalidRepositoryException(IIntermediateObject intermediateObject)
            : this(intermediateObject?.Identifier, intermediateObject != null ? intermediateObject.MetaInfo : new MetaInfo()) { }

        public InvalidRepositoryException(Identifier guid, MetaInfo metaInfo)
            : base(guid, metaInfo, string.Format(Messages.Exception_InvalidRepository)) { }
    }
}
