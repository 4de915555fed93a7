/*
 * A typed element that connectors can attach to; Ends lists the connector ends currently attached
 * to it.
 */
using System.Collections.Generic;

using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure
{
    public interface IMyConnectableElement :
        IMyTypedElement
    {
        IEnumerable<IMyConnectorEnd> Ends { get; }
    }
}
