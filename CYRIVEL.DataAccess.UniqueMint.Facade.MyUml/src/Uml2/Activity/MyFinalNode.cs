/*
 * Exposes a final node from the intermediate object store as a typed activity node that also
 * counts as a control node, adding no members and passing both construction arguments straight to
 * the base node.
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
    internal class MyFinalNode : MyActivityNode, IMyFinalNode, IMyControlNode
    {
        #region Constructors
        public MyFinalNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion
    }
    #endregion
}
