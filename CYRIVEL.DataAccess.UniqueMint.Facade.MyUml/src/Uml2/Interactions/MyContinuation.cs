using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// Continuation fragment with no state of its own beyond the inherited fragment properties.
    /// </summary>
    internal class MyContinuation : MyInteractionFragment, IMyContinuation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyContinuation"/> class.
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="factory"></param>
        public MyContinuation(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
    }
}
