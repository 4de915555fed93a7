/*
 * Sealed facade for destroying a link; it declares no members, inheriting input values and all
 * write-link behavior from its bases.
 */
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal sealed class MyDestroyLinkAction : MyWriteLinkAction, IMyDestroyLinkAction
    {
        public MyDestroyLinkAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}
    }
}
