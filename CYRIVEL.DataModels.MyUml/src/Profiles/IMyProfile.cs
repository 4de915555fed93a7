/*
 * A package that owns diagrams and a read-only sequence of the stereotypes the profile defines.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.Profiles
{
    public interface IMyProfile :
        IMyPackage,
        IDiagramOwner
    {
        IEnumerable<IMyStereotype> OwnedStereotypes { get; }
    }
}
