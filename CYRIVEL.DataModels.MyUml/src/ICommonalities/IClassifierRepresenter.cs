/*
 * A mixin for elements that stand for another named element through a settable reference.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface IClassifierRepresenter
    {
        IMyNamedElement Represents { get; set; }
    }
}
