/*
 * A named element that points to one collaboration through a settable Type reference.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure
{
    public interface IMyCollaborationUse :
        IMyNamedElement
    {
        IMyCollaboration Type { get; set; }
    }
}
