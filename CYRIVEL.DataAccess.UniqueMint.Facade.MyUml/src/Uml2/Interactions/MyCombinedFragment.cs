/*
 * Exposes a combined fragment's interaction operator as an enum, stored as text in the
 * intermediate object under the "InteractionOperator" and "MyUml" keys. The setter stores the
 * operator's integer value, and the getter converts the text back. When the property is missing,
 * or ToEnum is handed its Undefined fallback, the result is Undefined.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    internal class MyCombinedFragment : MyInteractionFragment, IMyCombinedFragment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyCombinedFragment"/> class.
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="factory"></param>
        public MyCombinedFragment(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Properties
        public InteractionOperatorKind InteractionOperator
        {
            get 
            { 
                var property = this.IntermediateObject.GetProperty("InteractionOperator", "MyUml");
                // A missing property comes back as IntermediateProperty.Empty, and that case maps
                // straight to Undefined without any conversion.
                return property != IntermediateProperty.Empty
                    ? property.Value.ToEnum<InteractionOperatorKind>(InteractionOperatorKind.Undefined)
                    : InteractionOperatorKind.Undefined; 
            }
            set
            {
                // The int cast stores the underlying number rather than the member name: a member
                // whose value is 2 is saved as "2".
                this.SetPropertyValue("InteractionOperator", "MyUml", ((int)value).ToInvariantString());
            }
        }
        #endregion
    }
}
