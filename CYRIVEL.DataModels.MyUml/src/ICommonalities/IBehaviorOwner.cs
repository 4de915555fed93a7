/*
 * A mixin for any element that owns behaviors, exposed as a read-only sequence.
 */
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface IBehaviorOwner
    {
        IEnumerable<IMyBehavior> OwnedBehaviors { get; }
    }
}
