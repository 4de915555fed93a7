/*
 * Presents a state machine as a behavior that lists its nested regions, vertices, states and
 * pseudostates. Each list is produced on every read by the same ElementsQueries calls that MyState
 * uses. A machine and a composite state therefore expose their contents in the same way. The class
 * holds no state of its own, and nothing in it can be set.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.StateMachines
{
    class MyStateMachine : CommonBehaviors.MyBehavior, IMyStateMachine
    {
        // constructor
        #region Constructor
        public MyStateMachine(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyStateMachine interface implementation

        public IEnumerable<CYRIVEL.DataModels.MyUml.Uml2.StateMachines.IMyRegion> SubRegions
        {
            get
            {
                // The machine itself is passed as the root, so only its own contents are queried,
                // not the contents of other machines.
                var q = ElementsQueries.GetSubRegions(this);
                return q;
            }
        }

        public IEnumerable<IMyVertex> SubVertexes
        {
            get
            {
                var q = ElementsQueries.GetOwnedVertexes(this);
                return q;
            }
        }

        public IEnumerable<IMyState> SubStates
        {
            get
            {
                var q = ElementsQueries.GetSubStates(this);
                return q;
            }
        }

        public IEnumerable<IMyPseudostate> SubPseudoStates
        {
            get
            {
                var q = ElementsQueries.GetSubPseudoStates(this);
                return q;
            }
        }
        #endregion
    }
}
