/*
 * Abstract base shared by the call-behavior and call-operation facades; it adds nothing to the
 * invocation action and only forwards construction.
 */
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal abstract class MyCallAction : MyInvocationAction, IMyCallAction
    {
        protected MyCallAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}
    }
}
