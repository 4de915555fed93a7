/*
 * Control flow edge with no members of its own. Endpoints, guard and owning activity all come from
 * the activity edge base.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal class MyControlFlow : MyActivityEdge, IMyControlFlow
    {
        public MyControlFlow(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
    }
}
