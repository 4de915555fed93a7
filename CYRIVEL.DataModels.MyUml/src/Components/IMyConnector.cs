using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Components
{
    /// <summary>
    /// Uml 2. A connector specifies links that enable communication between two or more instances.
    /// </summary>
    public interface IMyConnector : IMyNamedElement, IConnection
    {
        /// <summary>
        /// 
        /// </summary>
        IEnumerable<IMyConnectorEnd> Ends { get; }

        /// <summary>
        /// 
        /// </summary>
        [PropertyBagItem("Kind", "None")]
        ConnectorKind Kind { get; set; }
    }

    /// <summary>
    /// Used to determine the semantics of a connector.
    /// </summary>
    public enum ConnectorKind : int
    {
        /// <summary>
        /// Used for application purposes where the semantic is not significant.
        /// </summary>
        None = 0,
        /// <summary>
        /// The connector specifies links between instances within a context. The set of possible links corresponds
        /// to the the set of possible links as specified by the connected classifiers. In other words the links of 
        /// the connectable elements attached to the connectors ends must conform to the connector typing.
        /// </summary>
        Assembly,
        /// <summary>
        /// In Rhapsody a delegation connector relates two ports, your ports for instance, with the type of your
        /// system instance roles.
        /// </summary>
        Delegation,
    }
}
