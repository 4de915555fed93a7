using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// Execution occurrence; its Execution link is held only in this wrapper instance and is not
    /// written to the stored object.
    /// </summary>
    internal class MyExecutionOccurrenceSpecification : MyOccurrenceSpecification, IMyExecutionOccurrenceSpecification
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyExecutionOccurrenceSpecification"/> class.
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="factory"></param>
        public MyExecutionOccurrenceSpecification(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Properties
        /// <summary>
        /// Gets or sets the execution.
        /// </summary>
        /// <value>The execution.</value>
        public IMyExecutionSpecification Execution { get; set; }
        #endregion
    }
}
