/*
 * Facade for a broadcast-signal action that exposes the signal to send as a single reference.
 */
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal sealed class MyBroadcastSignalAction : MyInvocationAction, IMyBroadcastSignalAction
    {
        public MyBroadcastSignalAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}

        /// <summary>
        /// Kept under the generic reference name "Type", the same one the create-object action uses
        /// for its classifier.
        /// </summary>
        public IMySignal Signal
        {
            get => GetNullableSingleReference<IMySignal>("Type");
            set => AddReference("Type", value);
        }
    }
}
