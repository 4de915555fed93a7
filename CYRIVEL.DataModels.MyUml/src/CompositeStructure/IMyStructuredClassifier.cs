/*
 * A classifier with internal structure and diagrams. It exposes its roles, parts and owned
 * connectors as read-only sequences, so changes must go through implementing classes.
 */
using System.Collections.Generic;

using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Components;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure
{
    public interface IMyStructuredClassifier :
        IMyClassifier,
        IDiagramOwner
    {
        IEnumerable<IMyConnectableElement> Roles { get; }

        IEnumerable<IMyProperty> Parts { get; }
        
        IEnumerable<IMyConnector> OwnedConnectors { get; }
    }
}
