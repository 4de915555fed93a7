/*
 * A mixin for elements that own triggers, exposed as a read-only sequence.
 */
using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface ITriggerOwner
    {
        IEnumerable<IMyTrigger> OwnedTriggers { get; }
    }
}
