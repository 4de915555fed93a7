/*
 * A mixin for elements that own diagrams and may have one composite diagram.
 */
using System.Collections.Generic;

using CYRIVEL.DataModels.MyUml.DiagramInterchange;

namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface IDiagramOwner
    {
        IEnumerable<IMyDiagram> OwnedDiagrams { get; }
        /// <summary>
        /// Stored under the key HasCompositeDiagram in the MyUmlExt namespace, with the text
        /// "false".
        /// </summary>
        [PropertyBagItemAttribute("HasCompositeDiagram", "false", Namespace ="MyUmlExt")]
        bool HasCompositeDiagram { get; set; }
        IMyDiagram CompositeDiagram { get; set; }
    }
}
