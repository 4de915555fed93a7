/*
 * Exposes a value pin from the intermediate object store as an input pin, adding no members of its
 * own and passing both construction arguments straight to the base pin.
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
    internal class MyValuePin : MyInputPin, IMyValuePin
    {
        #region Constructors
        public MyValuePin(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion
    }
    #endregion
}
