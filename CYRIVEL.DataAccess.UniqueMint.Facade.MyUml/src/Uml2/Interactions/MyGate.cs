using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// Gate, a message end with no stored properties of its own beyond those inherited.
    /// </summary>
    internal class MyGate : MyMessageEnd, IMyGate
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyGate"/> class.
        /// </summary>
        /// <param name="intermediateObject">The intermediate object.</param>
        /// <param name="factory"></param>
        public MyGate(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
    }
}
