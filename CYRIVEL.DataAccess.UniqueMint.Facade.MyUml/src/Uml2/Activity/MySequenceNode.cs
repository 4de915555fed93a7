/*
 * Exposes a sequence node, a structured activity node whose executable nodes are listed on demand
 * from the nodes it contains.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    #region Imported
    using CYRIVEL.DataModels.MyUml.Uml2.Classes;
    using CYRIVEL.DataAccess.UniqueMint.Facades;
    #endregion

    #region Partial
    internal class MySequenceNode : MyStructuredActivityNode, IMySequenceNode
    {
        #region Constructors
        public MySequenceNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion

        #region Properties
        public IEnumerable<IMyExecutableNode> ExecutableNodes
        {
            // Filters the inherited Nodes to those implementing IMyExecutableNode, keeping the
            // order Nodes yields, and re-evaluates on each read.
            get { return Nodes.OfType<IMyExecutableNode>(); }
        }
        #endregion

    }
    #endregion
}
