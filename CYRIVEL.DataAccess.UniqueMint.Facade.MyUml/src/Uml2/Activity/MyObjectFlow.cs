/*
 * Exposes an object flow from the intermediate object store as a typed activity edge, adding no
 * members of its own and passing both construction arguments straight to the base edge.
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
    internal class MyObjectFlow : MyActivityEdge, IMyObjectFlow
    {
        #region Constructors
        public MyObjectFlow(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion
    }
    #endregion
}
