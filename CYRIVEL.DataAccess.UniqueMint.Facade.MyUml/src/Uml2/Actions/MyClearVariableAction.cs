/*
 * Sealed facade for clearing a variable; it declares no members of its own, so all behavior comes
 * from the variable-action base.
 */
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal sealed class MyClearVariableAction : MyVariableAction, IMyClearVariableAction
    {
        public MyClearVariableAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}
    }
}
