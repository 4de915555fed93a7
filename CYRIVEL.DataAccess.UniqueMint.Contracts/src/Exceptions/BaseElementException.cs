/*
 * Abstract base for exceptions tied to one model element. It keeps the element's Identifier and
 * meta info, and builds its message by formatting Messages.GuidHint with the caller's text, the
 * identifier's Id and the meta info.
 */
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions {
    public abstract class BaseElementException: Exception {
        public Identifier        Guid     { get; internal set; }
        public IReadOnlyMetaInfo MetaInfo { get; internal set; }

        /// <summary>
        /// A null message or a null identifier becomes an empty string in the text. A null metaInfo
        /// is replaced by a new MetaInfo, so the MetaInfo property is never null, while Guid may
        /// stay null.
        /// </summary>
        protected BaseElementException(
            Identifier guid,
            IReadOnlyMetaInfo metaInfo, string message)
            : base(string.Format(Messages.GuidHint, message ?? string.Empty, (guid?.Id ?? string.Empty), (metaInfo ?? new MetaInfo()))) {
            Guid     = guid;
            MetaInfo = metaInfo ?? new MetaInfo();
        }

        protected BaseElementException(
            Identifier guid,
            IReadOnlyMetaInfo metaInfo,
            string message, Exception innerException)
            : base(string.Format(Messages.GuidHint, message ?? string.Empty, (guid?.Id ?? string.Empty), (metaInfo ?? new MetaInfo())),
                innerException) {
            Guid     = guid;
            MetaInfo = metaInfo ?? new MetaInfo();
        }
    }
}
