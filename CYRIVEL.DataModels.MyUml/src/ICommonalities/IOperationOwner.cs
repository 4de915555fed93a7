/*
 * A mixin for elements that own operations, exposed as a read-only sequence.
 */
using System.Collections.Generic;

using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface IOperationOwner
    {
        IEnumerable<IMyOperation> OwnedOperations { get; }
    }
}
