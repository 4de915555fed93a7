using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// Abstract base for the two ends of a message, such as gates and occurrences.
    /// </summary>
    internal abstract class MyMessageEnd : MyNamedElement, IMyMessageEnd
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyMessageEnd"/> class.
        /// </summary>
        /// <param name="intermediateObject">The intermediate object.</param>
        /// <param name="factory"></param>
        public MyMessageEnd(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
    }
}
