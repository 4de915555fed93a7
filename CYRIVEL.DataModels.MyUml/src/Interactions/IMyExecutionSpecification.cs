/*
 * An interaction fragment that spans from a settable Start to a settable Finish occurrence
 * specification.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;


namespace CYRIVEL.DataModels.MyUml.Uml2.Interactions
{
    public interface IMyExecutionSpecification :
        IMyInteractionFragment
    {
        IMyOccurrenceSpecification Start { get; set; }
        IMyOccurrenceSpecification Finish { get; set; }
    }
}
