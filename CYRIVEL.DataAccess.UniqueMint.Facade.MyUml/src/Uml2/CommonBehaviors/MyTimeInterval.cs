/*
 * Represents a time interval whose bounds are two time expressions. They are stored as the
 * separate references "ExpressionMin" and "ExpressionMax" rather than as values on this object.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
    internal class MyTimeInterval : MyInterval, IMyTimeInterval
    {
        #region Constructors

        public MyTimeInterval(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        #endregion

        #region Scalar & lookup properties

        /// <summary>
        /// Min and Max are independent references, so nothing here keeps Min below Max. Either
        /// getter returns null when its reference is absent.
        /// </summary>
        public IMyTimeExpression Min
        {
            set { AddReference("ExpressionMin", value); }

            get { return GetNullableSingleReference<IMyTimeExpression>("ExpressionMin"); }
        }

        public IMyTimeExpression Max
        {
            set { AddReference("ExpressionMax", value); }

            get { return GetNullableSingleReference<IMyTimeExpression>("ExpressionMax"); }
        }

        #endregion
    }
}
