using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// Common base of all interaction fragments; it exists to share the named-element behaviour.
    /// </summary>
    internal abstract class MyInteractionFragment : MyNamedElement, IMyInteractionFragment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyInteractionFragment"/> class.
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="factory"></param>
        protected MyInteractionFragment(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
    }
}
