/*
 * Base for state-machine vertices. It finds the enclosing state machine by walking up the
 * ancestors. It narrows the inherited incoming and outgoing connections to transitions, so vertex
 * code does not see other kinds of connections.
 */
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.StateMachines
{
    abstract class MyVertex : MyNamedElement, IMyVertex
    {
        // constructor
        #region Constructor
        protected MyVertex(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyVertex interface implementation
        public IMyStateMachine StateMachine
        {
            // Ancestors are searched, not just the direct owner, so a vertex nested inside regions
            // or composite states still reaches its machine.
            get { return RecursiveQueries.GetFirstAncestorOfType<IMyStateMachine>(this); }
        }
        /// <summary>
        /// Gets the Outgoings, which is the list of outgoing Transitions-objects
        /// </summary>
        public IEnumerable<IMyTransition> Outgoings
        {
            get
            {
                // Connections that are not transitions are dropped by OfType rather than causing
                // an error.
                return base.Outgoings.OfType<IMyTransition>();
            }
        }

        /// <summary>
        /// Gets the Incomings, which is the list of incoming Transitions-objects
        /// </summary>
        public IEnumerable<IMyTransition> Incomings
        {
            get
            {
                return base.Incomings.OfType<IMyTransition>();
            }
        }
        #endregion
    }
}
