/*
 * An occurrence specification with a settable link to an execution specification.
 */
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;


namespace CYRIVEL.DataModels.MyUml.Uml2.Interactions
{
    public interface IMyExecutionOccurrenceSpecification :
        IMyOccurrenceSpecification
    {
        IMyExecutionSpecification Execution { get; set; }
    }
}
