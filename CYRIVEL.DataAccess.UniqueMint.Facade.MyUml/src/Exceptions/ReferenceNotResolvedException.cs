/*
 * Reports that a named reference could not be resolved to the given type; the message shows only
 * the type's short name.
 */
using System;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions
{
    public class ReferenceNotResolvedException : BaseElementException
    {
        public ReferenceNotResolvedException(string referenceName, Identifier guid, MetaInfo? metaInfo, Type type)
            : base(guid, metaInfo, $"The reference '{referenceName}' of type '{type.Name}' could not be resolved.")
        {
        }
    }
}
