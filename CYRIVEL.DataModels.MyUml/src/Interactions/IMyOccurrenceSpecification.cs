/*
 * An interaction fragment placed on one settable covered lifeline. It exposes read-only lists of
 * the general orderings linked to it on either side.
 */
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.Interactions
{
    public interface IMyOccurrenceSpecification :
        IMyInteractionFragment
    {
        IMyLifeline Covered { get; set; }
        IEnumerable<IMyGeneralOrdering> ToBefores { get; }
        IEnumerable<IMyGeneralOrdering> ToAfters { get; }
    }
}
