/*
 * Facade for creating a link; it adds nothing to the write-link base and is itself extended by the
 * link-object variant.
 */
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal class MyCreateLinkAction : MyWriteLinkAction, IMyCreateLinkAction
    {
        public MyCreateLinkAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}
    }
}
