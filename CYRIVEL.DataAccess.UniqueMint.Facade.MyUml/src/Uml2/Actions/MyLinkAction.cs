/*
 * Abstract base for link actions whose input values are all input pins among the owned elements.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal abstract class MyLinkAction : MyAction, IMyLinkAction
    {
        public MyLinkAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}

        /// <summary>
        /// Filters OwnedElements lazily with OfType, so the result reflects ownership at
        /// enumeration time and keeps its order.
        /// </summary>
        public IEnumerable<IMyInputPin> InputValues => OwnedElements.OfType<IMyInputPin>();
    }
}
