/*
 * Element exception whose message is Messages.Exception_NoSingleReference with the reference name
 * as its only argument.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions {
    public class NoSingleReferenceException: BaseElementException {
        public NoSingleReferenceException(string referenceName, Identifier guid, MetaInfo metaInfo)
            : base(guid, metaInfo, string.Format(Messages.Exception_NoSingleReference, referenceName)) { }
    }
}
