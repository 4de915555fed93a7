/*
 * An extension end property whose settable Type is declared as a stereotype.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;

namespace CYRIVEL.DataModels.MyUml.Uml2.Profiles
{
    public interface IMyExtensionEnd :
        IMyProperty,
        IMyDeploymentTarget
    {
        IMyStereotype Type { get; set; }
    }
}
