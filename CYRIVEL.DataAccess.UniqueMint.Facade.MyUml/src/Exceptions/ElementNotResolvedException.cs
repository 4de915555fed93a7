/*
 * Raised when an intermediate object cannot be resolved into an element of the given type; the
 * message shows only the type's short name.
 */
using System;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions
{
    public class ElementNotResolvedException : BaseElementException
    {
        public ElementNotResolvedException(Identifier guid, MetaInfo? metaInfo, Type type) : base(guid, metaInfo, "The intermediate model object could not be resolved into an element of type '" + type.Name + "'.")
        {
        }
    }
}
