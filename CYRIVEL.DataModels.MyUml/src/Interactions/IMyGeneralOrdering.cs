/*
 * A named ordering between two occurrence specifications, Before and After, both settable.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.Interactions
{
    public interface IMyGeneralOrdering : 
        IMyNamedElement
    {
        IMyOccurrenceSpecification Before { get; set; }
        IMyOccurrenceSpecification After { get; set; }
    }
}
