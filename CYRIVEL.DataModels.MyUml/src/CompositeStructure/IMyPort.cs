/*
 * A port is a property that also acts as a connection end. It carries read-only provided and
 * required interface lists and a settable redefined port.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure
{
    public interface IMyPort :
        IMyProperty,
        IConnectionEnd
    {
        /// <summary>
        /// The attribute pairs this flag with the key IsConjugated and the text "false".
        /// </summary>
        [PropertyBagItemAttribute("IsConjugated", "false")]
        bool IsConjugated { get; set; }
        IEnumerable<IMyInterface> ProvidedInterfaces { get; }
        IEnumerable<IMyInterface> RequiredInterfaces { get; }
        IMyPort RedefinedPort { get; set; }
    }
}
