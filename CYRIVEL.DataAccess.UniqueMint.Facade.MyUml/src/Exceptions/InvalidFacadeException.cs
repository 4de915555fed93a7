/*
 * Fixed-message error for intermediate objects that have no structural information to build a
 * facade element; only the identifier and meta info vary.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions
{
    public class InvalidFacadeException : BaseElementException
    {
        public InvalidFacadeException(Identifier guid, MetaInfo? metaInfo) : base(guid, metaInfo, "The intermediate model object does not contain any structural information to be converted into a valid facade element.")
        {
        }
    }
}
