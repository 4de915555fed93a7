using System.Collections.Generic;
using System.Linq;

using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Components;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CompositeStructure
{
    /// <summary>
    /// Collaboration adapter whose roles, parts and connectors are all computed from its owned
    /// elements each time they are read.
    /// </summary>
    class MyCollaboration : MyBehavioredClassifier, IMyCollaboration
    {
        public MyCollaboration(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }


        #region IMyCollaboration Members

        /// <summary>
        /// Gets the roles the collaboration's classifiers play within it when participating in one or more of the collaboration's collaboration uses. If the collaboration is a classifier (is not owned by a structured classifier), then the roles are the collaboration's owned properties or ports.
        /// </summary>
        public IEnumerable<IMyConnectableElement> Roles => OwnedElements.OfType<IMyConnectableElement>();

        /// <summary>
        /// If the collaboration is not owned by a structured classifier, then the parts are the Collaboration’s owned properties that are being composed within it...
        /// </summary>
        public IEnumerable<IMyProperty> Parts => OwnedElements.OfType<IMyProperty>().Where(x => x.AggregationKind ==  AggregationKinds.Composite);

        /// <summary>
        /// Connectors are filtered from owned elements, so there is no separate connector store to
        /// keep in step.
        /// </summary>
        public IEnumerable<IMyConnector> OwnedConnectors => OwnedElements.OfType<IMyConnector>();

        /// <summary>
        /// Same sequence as Roles, exposed under a second name.
        /// </summary>
        public IEnumerable<IMyConnectableElement> CollaborationRoles => Roles;

        #endregion
    }
}
