using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// General ordering between two occurrences; Before and After live only on this wrapper
    /// instance and are not read from or written to storage.
    /// </summary>
    internal class MyGeneralOrdering : MyNamedElement, IMyGeneralOrdering
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyGeneralOrdering"/> class.
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="factory"></param>
        public MyGeneralOrdering(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Properties
        /// <summary>
        /// Gets or sets the before.
        /// </summary>
        /// <value>The before.</value>
        public IMyOccurrenceSpecification Before { get; set; }

        /// <summary>
        /// Gets or sets the after.
        /// </summary>
        /// <value>The after.</value>
        public IMyOccurrenceSpecification After { get; set; }
        #endregion
    }
}
