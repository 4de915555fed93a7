/*
 * Element exception whose constructors take the message first and hand it on, with identifier,
 * meta info and an optional inner exception, in the base's order.
 */
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions {
    public class ConverterElementException: BaseElementException {
        public ConverterElementException(string message, Identifier identifier, IReadOnlyMetaInfo metaInfo)
            : base(identifier, metaInfo, message) { }

        public ConverterElementException(string message, Identifier identifier, IReadOnlyMetaInfo metaInfo, Exception innerException)
            : base(identifier, metaInfo, message, innerException) { }
    }
}
