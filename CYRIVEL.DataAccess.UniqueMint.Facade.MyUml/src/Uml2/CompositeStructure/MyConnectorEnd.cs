using System;

using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CompositeStructure
{
    using ICommonalities;

    /// <summary>
    /// Connector end adapter built on a property, so it inherits property behaviour as well.
    /// </summary>
    class MyConnectorEnd : MyProperty, IMyConnectorEnd
    {
        #region Constructors
        public MyConnectorEnd(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyConnectorEnd Members

        /// <summary>
        /// Gets and sets the endpoint of the connection
        /// </summary>
        public IMyConnectableElement Role
        {
            // Yields null when the connected element is not a connectable element.
            get { return ConnectedElement as IMyConnectableElement; }
            // Assigning Role always throws.
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Gets a reference to the property the connection end belongs to.
        /// </summary>
        /// <value>
        /// The part with port.
        /// </value>
        public IMyProperty PartWithPort { get { return GetNullableSingleReference<IMyProperty>(MyUmlIntermediateRoles.PartWithPort); } set { AddReference(MyUmlIntermediateRoles.PartWithPort, value); } }
        #endregion
    }
}
