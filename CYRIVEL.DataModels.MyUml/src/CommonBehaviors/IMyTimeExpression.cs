using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    ///
    ///</summary>    
    public interface IMyTimeExpression : IMyTypedElement
    {

        ///<summary>
        ///
        ///</summary>
        IEnumerable<IMyObservation> Observations { get; }

        /// <summary>
        /// 
        /// </summary>
        [PropertyBagItem("Expression", "")]
        string Expression { get; set; }
    }
}
