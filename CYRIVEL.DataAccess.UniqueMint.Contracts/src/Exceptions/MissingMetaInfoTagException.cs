/*
 * Element exception naming a missing meta info tag: the tag name fills argument 0 of
 * Messages.Exception_MissingMetaInfoTag, and the second constructor also keeps an inner exception.
 */
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions {
    public class MissingMetaInfoTagException: BaseElementException {
        public MissingMetaInfoTagException(string tagName, Identifier guid, IReadOnlyMetaInfo metaInfo)
            : base(guid, metaInfo, string.Format(Messages.Exception_MissingMetaInfoTag, tagName)) { }

        public MissingMetaInfoTagException(string tagName, Identifier guid, IReadOnlyMetaInfo metaInfo, Exception innerException)
            : base(guid, metaInfo, string.Format(Messages.Exception_MissingMetaInfoTag, tagName), innerException) { }
    }
}
