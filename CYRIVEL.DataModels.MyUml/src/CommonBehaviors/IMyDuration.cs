using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    ///
    ///</summary>    
    public interface IMyDuration : IMyTypedElement
    {
        /// <summary>
        /// 
        /// </summary>
        IEnumerable<IMyObservation> Observations { get; }

        /// <summary>
        /// Expression specified as a string. The expression is assigned to the UML attribute.
        /// </summary>
        [PropertyBagItem("Expression", "")]
        string Expression { get; set; }
    }
}
