/*
 * A mixin for state-machine elements that contain regions, listed read-only as SubRegions.
 */
using System.Collections.Generic;

using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;

namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface IRegionOwner
    {
        IEnumerable<IMyRegion> SubRegions { get; }
    }
}
