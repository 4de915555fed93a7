using System.Collections.Generic;
using System.Linq;

using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Components;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;

using AggregationKinds = CYRIVEL.DataModels.MyUml.Uml2.Classes.AggregationKinds;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CompositeStructure
{
    /// <summary>
    /// Base for classifiers with internal structure; all members are lazy queries over owned
    /// elements.
    /// </summary>
    abstract class MyStructuredClassifier : MyClassifier, IMyStructuredClassifier
    {
        /// <summary>
        /// Abstract, so only derived adapters supply the intermediate object and factory.
        /// </summary>
        public MyStructuredClassifier(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region IMyStructuredClassifier Members

        /// <summary>
        /// Gets the roles the classifier's classifiers play within it when participating in one or more of the classifier's collaboration uses. 
        /// </summary>
        public IEnumerable<IMyConnectableElement> Roles => OwnedElements.OfType<IMyConnectableElement>();

        /// <summary>
        /// Gets the parts of a structured classifier.
        /// </summary>
        public IEnumerable<IMyProperty> Parts => OwnedElements.OfType<IMyProperty>().Where(x => x.AggregationKind == AggregationKinds.Composite);

        /// <summary>
        /// Gets the connectors owned by this structured classifier.
        /// </summary>
        public IEnumerable<IMyConnector> OwnedConnectors => OwnedElements.OfType<IMyConnector>();

        #endregion
    }
}
