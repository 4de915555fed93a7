/*
 * Facade for calling a behavior, exposing the called behavior as a single reference named
 * "Behavior", read and written under that same name, on top of the inherited arguments and port.
 */
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal class MyCallBehaviorAction : MyCallAction, IMyCallBehaviorAction
    {
        public MyCallBehaviorAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}

        public IMyBehavior Behavior
        {
            get => GetNullableSingleReference<IMyBehavior>("Behavior");
            set => AddReference("Behavior", value);
        }
    }
}
