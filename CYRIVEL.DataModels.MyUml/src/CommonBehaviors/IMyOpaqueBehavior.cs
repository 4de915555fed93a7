using System.Collections.Generic;
using System.Collections;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    // Opaque Behavior
    /// <summary>
    ///
    ///</summary>    
    public interface IMyOpaqueBehavior : IMyBehavior
    {
        ///<summary>
        /// Implementations of the opaque behaviors. The order of elements corresponds to the order of the Languages.
        ///</summary>
        [PropertyBagItem("Body", "")]
        IEnumerable<string> Bodies { get; }


        ///<summary>
        /// Selectors for corresponding bodies. The order of elements corresponds to the order of the Bodies.
        ///</summary>
        [PropertyBagItem("Language", "")]
        IEnumerable<string> Languages { get; }

    }
}
