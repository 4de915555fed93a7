/*
 * Wraps a structured activity node, an action that also serves as an activity group and as owner
 * of nodes and edges. Its containing activity, nodes and edges come from extension queries over
 * this element on each read. MustIsolate is stored as text and parsed to a boolean. The loop,
 * sequence and expansion region classes build on it.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    #region Imported
    using CYRIVEL.DataAccess.UniqueMint.Facades;
    using CYRIVEL.DataModels.MyUml.Uml2.Classes;
    #endregion

    #region Partial
    internal class MyStructuredActivityNode : CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions.MyAction, IMyStructuredActivityNode, IMyActivityGroup, IActivityNodeAndEdgesOwner
    {
        #region Constructors
        public MyStructuredActivityNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion

        #region Properties
        public IMyActivity InActivity
        {
            // Takes the nearest ancestor that is an activity, which may be several levels up when
            // structured nodes are nested.
            get { return this.GetFirstAncestorOfType<IMyActivity>(); }
        }

        public IEnumerable<IMyActivityEdge> Edges
        {
            // Edges and Nodes are recomputed by their queries each time, so callers see edits
            // without refreshing.
            get { return this.GetActivityEdges(); }
        }

        public IEnumerable<IMyActivityNode> Nodes
        {
            get { return this.GetActivityNodes(); }
        }

        public bool MustIsolate
        {
            get
            {
                // A flag that was never stored reads as false.
                var property = IntermediateObject.GetProperty("MustIsolate", "MyUml");
                if (property.Value == null)
                {
                    return false;
                }

                // TryParse ignores letter case, and text that is not a boolean leaves result
                // false, matching the loop node's test-first flag.
                bool.TryParse(property.Value, out bool result);
                return result;
            }

            set { SetPropertyValue("MustIsolate", "MyUml", value.ToInvariantString()); }
        }
        #endregion

    }
    #endregion
}
