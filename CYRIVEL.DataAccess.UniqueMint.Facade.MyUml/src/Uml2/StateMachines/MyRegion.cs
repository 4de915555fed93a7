using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.StateMachines
{
    /// <summary>
    /// Class MyUML Regions.
    /// </summary>
    /// <seealso cref="MyNamedElement" />
    /// <seealso cref="T:IRegion" />
    /// <seealso cref="IMyRegion" />
    internal class MyRegion : MyNamedElement, IMyRegion
    {
        /// <summary>
        /// All region queries work from this region through ownership, not stored references.
        /// </summary>
        public MyRegion(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        /// <summary>
        /// Gets the sub vertexes.
        /// </summary>
        /// <value>The sub vertexes.</value>
        public IEnumerable<IMyVertex> SubVertexes => ElementsQueries.GetOwnedVertexes(this);

        /// <summary>
        /// Gets the sub states.
        /// </summary>
        /// <value>The sub states.</value>
        public IEnumerable<IMyState> SubStates => ElementsQueries.GetSubStates(this);

        /// <summary>
        /// Gets the sub pseudo states.
        /// </summary>
        /// <value>The sub pseudo states.</value>
        public IEnumerable<IMyPseudostate> SubPseudoStates => ElementsQueries.GetSubPseudoStates(this);

        /// <summary>
        /// Gets the state machine that contains this region.
        /// </summary>
        /// <value>The state machine.</value>
        public IMyStateMachine StateMachine => RecursiveQueries.GetFirstAncestorOfType<IMyStateMachine>(this);

        /// <summary>
        /// Optional.
        /// Gets the state that owns this region.
        /// </summary>
        /// <value>The state.</value>
        public IMyState State => Owner as IMyState;
    }
}
