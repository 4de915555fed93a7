using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml
{
    /// <summary>
    /// Helpers for the sequence diagram layout of <see cref="FacadeExtensions"/>.
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// A node heads a lifeline when it shows a lifeline, an actor or a property (a part
        /// drawn inside its classifier).
        /// </summary>
        internal static bool IsOfLifelineKind(IMyGraphNode graphNode)
        {
            var element = graphNode.Element;
            return element is IMyProperty || element?.UmlType == AllUmlTypes.Lifeline || element?.UmlType == AllUmlTypes.Actor;
        }
    }
}
