/*
 * Element exception carrying the fixed Messages.Exception_ObjectNotFound text plus the element's
 * identifier and meta info.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions {
    public class ObjectNotFoundException: BaseElementException {
        public ObjectNotFoundException(Identifier guid, MetaInfo metaInfo)
            : base(guid, metaInfo, string.Format(Messages.Exception_ObjectNotFound)) { }
    }
}
