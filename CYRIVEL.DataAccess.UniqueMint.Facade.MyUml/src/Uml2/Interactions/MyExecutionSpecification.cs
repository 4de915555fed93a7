using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// Execution specification; Start and Finish are plain in-memory properties, so they are not
    /// read from or written to the stored references.
    /// </summary>
    internal class MyExecutionSpecification : MyInteractionFragment, IMyExecutionSpecification
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyExecutionSpecification"/> class.
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="factory"></param>
        public MyExecutionSpecification(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Properties
        /// <summary>
        /// Gets or sets the start.
        /// </summary>
        /// <value>The start.</value>
        public IMyOccurrenceSpecification Start { get; set; }

        /// <summary>
        /// Gets or sets the finish.
        /// </summary>
        /// <value>The finish.</value>
        public IMyOccurrenceSpecification Finish { get; set; }
        #endregion
    }
}
