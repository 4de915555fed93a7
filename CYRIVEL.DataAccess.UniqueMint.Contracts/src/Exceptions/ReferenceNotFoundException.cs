/*
 * Element exception whose message is Messages.Exception_ReferenceNotFound with the reference name
 * as argument 0.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions {
    public class ReferenceNotFoundException: BaseElementException {
        public ReferenceNotFoundException(string referenceName, Identifier guid, MetaInfo metaInfo)
            : base(guid, metaInfo, string.Format(Messages.Exception_ReferenceNotFound, referenceName)) { }
    }
}
