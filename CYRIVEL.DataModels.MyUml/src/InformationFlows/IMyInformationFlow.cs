/*
 * A directed relationship for information flows, listing the conveyed classifiers and the
 * relationships and connectors that realize the flow.
 */
using System.Collections.Generic;

using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.InformationFlows
{
    public interface IMyInformationFlow :
        IMyDirectedRelationship
    {
        IEnumerable<IMyClassifier> ConveyedClassifiers { get; }
        IEnumerable<IMyRelationship> Realizations { get; }
        IEnumerable<Components.IMyConnector> RealizingConnectors { get; }
    }
}
