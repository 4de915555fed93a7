/*
 * An abstraction connection naming, through a settable UtilizedElement, the element that an
 * artifact's manifestation uses.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Deployments
{
    public interface IMyManifestation :
        IMyAbstraction,
        IConnection
    {
        IMyNamedElement UtilizedElement { get; set; }
    }
}
