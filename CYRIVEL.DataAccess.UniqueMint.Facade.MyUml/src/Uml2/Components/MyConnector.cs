using System.Collections.Generic;
using System.Linq;

using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Components;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Components
{
    using ICommonalities;

    /// <summary>
    /// Connector adapter whose ends are owned connector end elements.
    /// </summary>
    class MyConnector : ConnectionBase, IMyConnector
    {
        #region Constructors
        /// <summary>
        /// Kind is read from the MyUml property namespace; a missing or empty value falls back to
        /// ConnectorKind.Unspecified.
        /// </summary>
        public MyConnector(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyConnector Members

        /// <summary>
        /// Gets the ends of the connector.
        /// </summary>
        /// <value>
        /// The ends.
        /// </value>
        public IEnumerable<IMyConnectorEnd> Ends => OwnedElements.OfType<IMyConnectorEnd>();

        /// <summary>
        /// Gets and sets an indication of the role played by the connector.
        /// </summary>
        /// <value>
        /// The kind.
        /// </value>
        public ConnectorKind Kind { get { return IntermediateObject.GetPropertyValue("Kind", "MyUml", "").ToEnum(ConnectorKind.None); } set { SetPropertyValue("Kind", "MyUml", value.ToInvariantString()); } }
        #endregion
    }
}
