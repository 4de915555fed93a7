/*
 * An interaction constraint that adds integer MinInt and MaxInt bounds to a plain constraint.
 */
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;


namespace CYRIVEL.DataModels.MyUml.Uml2.Interactions
{
    public interface IMyInteractionConstraint : IMyConstraint
    {
        [PropertyBagItem("MinInt", "0")]
        int MinInt { get; set; }

        /// <summary>
        /// The attribute texts are "0" for MinInt and "1" for MaxInt.
        /// </summary>
        [PropertyBagItem("MaxInt", "1")]
        int MaxInt { get; set; }
    }
}
