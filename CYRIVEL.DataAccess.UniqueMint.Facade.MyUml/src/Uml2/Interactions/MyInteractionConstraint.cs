/*
 * Exposes the interaction constraint's MinInt and MaxInt bounds as integers kept as text in the
 * intermediate object. Both follow one pattern. The setter writes the value as an invariant
 * string. The getter returns 0 for a null value and otherwise returns whatever int.TryParse
 * produces.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    internal class MyInteractionConstraint : MyConstraint, IMyInteractionConstraint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyInteractionConstraint"/> class.
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="factory"></param>
        public MyInteractionConstraint(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Properties
        public int MinInt
        {
            get 
            { 
                var property = this.IntermediateObject.GetProperty("MinInt", "MyUml");
                if (property.Value == null) return 0;
                // The TryParse result is ignored, so tmp stays 0 when parsing fails. Text such as
                // "abc", or an overflowing "99999999999", reads back as 0, the same as a stored 0.
                int.TryParse(property.Value, out var tmp);
                return tmp;
            }
            set
            {
                this.SetPropertyValue("MinInt", "MyUml", value.ToInvariantString());
            }
        }

        public int MaxInt
        {
            get 
            {
                var property = this.IntermediateObject.GetProperty("MaxInt", "MyUml");
                if (property.Value == null) return 0;
                // Parsed the same way as MinInt. Nothing here keeps MaxInt at or above MinInt.
                int.TryParse(property.Value, out var tmp);
                return tmp;
            }
            set
            {
                this.SetPropertyValue("MaxInt", "MyUml", value.ToInvariantString());
            }
        }
        #endregion
    }
}
