/*
 * A mixin for directed links with a settable source and target named element.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface IDirectable
    {
        IMyNamedElement Source { get; set; }
        IMyNamedElement Target { get; set; }
    }
}
