using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// Destruction occurrence; it adds nothing to the message occurrence it derives from.
    /// </summary>
    internal class MyDestructionOccurrenceSpecification : MyMessageOccurrenceSpecification, IMyDestructionOccurrenceSpecification
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyDestructionOccurrenceSpecification"/> class.
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="factory"></param>
        public MyDestructionOccurrenceSpecification(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
    }
}
