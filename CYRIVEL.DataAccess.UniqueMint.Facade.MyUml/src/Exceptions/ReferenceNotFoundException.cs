/*
 * Reports that a named reference is missing from the intermediate model for the element with the
 * given identifier.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions
{
    public class ReferenceNotFoundException : BaseElementException
    {
        public ReferenceNotFoundException(string referenceName, Identifier guid, MetaInfo? metaInfo)
            : base(guid, metaInfo, $"The reference '{referenceName}' could not be found in the intermediate model.")
        {
        }
    }
}
