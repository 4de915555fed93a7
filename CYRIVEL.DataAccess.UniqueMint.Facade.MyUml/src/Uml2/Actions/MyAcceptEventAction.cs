/*
 * Exposes an accept-event action held in the intermediate object store as a typed model element.
 * The only thing it adds to the base action is the set of triggers the action owns.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    #region Imported
    using CYRIVEL.DataAccess.UniqueMint.Facades;
    using CYRIVEL.DataModels.MyUml.Uml2.Classes;
    #endregion

    #region Partial
    internal class MyAcceptEventAction : MyAction, IMyAcceptEventAction
    {
        #region Constructors
        public MyAcceptEventAction(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion

        #region Properties
        public IEnumerable<CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors.IMyTrigger> Triggers
        {
            // Each read calls GetOwnedTriggers on this element again and caches nothing, so a
            // trigger added later appears on the next read.
            get { return this.GetOwnedTriggers(); }
        }
        #endregion

    }
    #endregion
}
