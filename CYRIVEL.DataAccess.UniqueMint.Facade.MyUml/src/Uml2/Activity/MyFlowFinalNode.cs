/*
 * Exposes a flow final node from the intermediate object store as a typed activity node that is
 * also a final node and a control node, adding no members and handing both arguments to the base
 * node.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    #region Imported
    using CYRIVEL.DataModels.MyUml.Uml2.Classes;
    using CYRIVEL.DataAccess.UniqueMint.Facades;
    #endregion

    #region Partial
    internal class MyFlowFinalNode : MyActivityNode, IMyFlowFinalNode, IMyFinalNode, IMyControlNode
    {
        #region Constructors
        public MyFlowFinalNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion
    }
    #endregion
}
