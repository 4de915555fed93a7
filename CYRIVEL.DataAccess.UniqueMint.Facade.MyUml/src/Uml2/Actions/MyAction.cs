/*
 * Base facade for activity actions, wrapping an intermediate object through the executable-node
 * base; context and pins are computed by model queries on each read, not stored.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal class MyAction : MyExecutableNode, IMyAction
    {
        public MyAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}

        /// <summary>
        /// Searches ancestors for the first class, so only a class, never another kind of
        /// classifier, comes back.
        /// </summary>
        public IMyClassifier Context => RecursiveQueries.GetFirstAncestorOfType<IMyClass>(this);

        public IEnumerable<IMyInputPin> Inputs => ElementsQueries.GetOwnedInputPins(this);

        public IEnumerable<IMyOutputPin> Outputs => ElementsQueries.GetOwnedOutputPins(this);
    }
}
