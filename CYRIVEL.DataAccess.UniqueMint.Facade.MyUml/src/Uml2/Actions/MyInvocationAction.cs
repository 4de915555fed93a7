/*
 * Abstract base for invocation actions, adding argument pins and a port reference to the base
 * action.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal abstract class MyInvocationAction : MyAction, IMyInvocationAction
    {
        protected MyInvocationAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}

        /// <summary>
        /// Read-only here: arguments are taken from outgoing "ActionArgument" references and this
        /// facade offers no way to add them.
        /// </summary>
        public IEnumerable<IMyInputPin> Arguments => GetOutReferences<IMyInputPin>("ActionArgument");
        public IMyPort OnPort
        {
            get => GetNullableSingleReference<IMyPort>("ActionOnPort");
            set => AddReference("ActionOnPort", value);
        }
    }
}
