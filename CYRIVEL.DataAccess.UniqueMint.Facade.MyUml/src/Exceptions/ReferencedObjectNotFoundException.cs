/*
 * Reports that the target of a named reference is not among the element's referenced intermediate
 * objects.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions
{
    public class ReferencedObjectNotFoundException : BaseElementException
    {
        public ReferencedObjectNotFoundException(string referenceName, Identifier guid, MetaInfo? metaInfo)
            : base(guid, metaInfo, $"The intermediate '{referenceName}' reference could not be found in the referenced intermediate objects.")
        {
        }
    }
}
