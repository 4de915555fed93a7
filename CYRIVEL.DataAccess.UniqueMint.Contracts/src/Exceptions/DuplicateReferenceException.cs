/*
 * Element exception whose message is Messages.Exception_DuplicateReference filled with the
 * reference name and reference guid as arguments 0 and 1.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions {
    public class DuplicateReferenceException: BaseElementException {
        public DuplicateReferenceException(string referenceName, string referenceGuid, Identifier guid, MetaInfo metaInfo)
            : base(guid, metaInfo, string.Format(Messages.Exception_DuplicateReference, referenceName, referenceGuid)) { }
    }
}
