/*
 * General facade error carrying a caller-supplied message, the element identifier and optional
 * meta info. The second constructor also wraps an underlying cause.
 */
using System;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions
{
    public class FacadeElementException : BaseElementException
    {
        public FacadeElementException(string message, Identifier guid, MetaInfo? metaInfo) : base(guid, metaInfo, message)
        {
        }

        public FacadeElementException(string message, Identifier guid, MetaInfo? metaInfo, Exception innerException) : base(guid, metaInfo, message, innerException)
        {
        }
    }
}
