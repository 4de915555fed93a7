/*
 * Facade for calling an operation, adding two single references to the inherited arguments and
 * port: the operation and a target input pin.
 */
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal class MyCallOperationAction : MyCallAction, IMyCallOperationAction
    {
        public MyCallOperationAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}

        public IMyOperation Operation
        {
            get => GetNullableSingleReference<IMyOperation>("Operation");
            set => AddReference("Operation", value);
        }

        public IMyInputPin Target
        {
            // The target pin lives under "ActionTarget", the same reference name the
            // destroy-object action reads.
            get => GetNullableSingleReference<IMyInputPin>("ActionTarget");
            set => AddReference("ActionTarget", value);
        }
    }
}
