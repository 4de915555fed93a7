/*
 * Information-flow relationship whose conveyed classifiers and realizing connectors are read from
 * outgoing references. Its realizations are found by scanning the source's connections for
 * relationships that list this flow among their abstractions.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Components;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.InformationFlows;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.InformationFlows
{
    internal sealed class MyInformationFlow : MyDirectedRelationship, IMyInformationFlow
    {
        public MyInformationFlow(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        public IEnumerable<IMyClassifier> ConveyedClassifiers => GetOutReferences<IMyClassifier>("ConveyedInformationFlowItem");
        public IEnumerable<IMyRelationship> Realizations
        {
            get
            {
                // When the source cannot hold connections, an empty collection is returned instead
                // of null.
                if (Source is IConnectable connectable)
                {
                    // Matching uses Equals, so a relationship counts as a realization when any one
                    // of its abstractions equals this flow.
                    return connectable.Connections.OfType<IMyRelationship>().Where(x => x.Abstractions.Any(y => y.Equals(this)));
                }
                return new System.Collections.ObjectModel.Collection<IMyRelationship>();
            }
        }
        public IEnumerable<IMyConnector> RealizingConnectors => GetOutReferences<IMyConnector>("RealizingConnector");
    }
}
