using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.StateMachines
{
    /// <summary>
    /// Class MyUML Final State.
    /// </summary>
    /// <seealso cref="MyState" />
    /// <seealso cref="MyFacadeElement" />
    /// <seealso cref="T:IFinalState" />
    /// <seealso cref="IMyFinalState" />
    internal class MyFinalState : MyState, IMyFinalState
    {
        /// <summary>
        /// Adds no state; a final state is a MyState with its own interface.
        /// </summary>
        public MyFinalState(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
    }
}
