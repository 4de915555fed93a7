using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// Occurrence at one end of a message; it adds nothing beyond the occurrence base.
    /// </summary>
    internal class MyMessageOccurrenceSpecification : MyOccurrenceSpecification, IMyMessageOccurrenceSpecification
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyMessageOccurrenceSpecification"/> class.
        /// </summary>
        /// <param name="intermediateObject">The intermediate object.</param>
        /// <param name="factory"></param>
        public MyMessageOccurrenceSpecification(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
    }
}
