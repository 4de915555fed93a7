/*
 * Plain exception that carries only a message, with no element identifier or meta info.
 */
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions {
    public class DuplicateGuidException: Exception {
        public DuplicateGuidException(string message) : base(message) { }
    }
}
