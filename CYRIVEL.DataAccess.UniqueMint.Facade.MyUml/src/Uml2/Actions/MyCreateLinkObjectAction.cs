/*
 * Facade for creating a link object, extending create-link with a single result output pin read
 * and set under the reference name "Result", as other result-bearing actions do.
 */
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal class MyCreateLinkObjectAction : MyCreateLinkAction, IMyCreateLinkObjectAction
    {
        public MyCreateLinkObjectAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}

        public IMyOutputPin Result
        {
            get => GetNullableSingleReference<IMyOutputPin>("Result");
            set => AddReference("Result", value);
        }
    }
}
