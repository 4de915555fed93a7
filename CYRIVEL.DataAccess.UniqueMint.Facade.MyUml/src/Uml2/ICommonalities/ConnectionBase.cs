/*
 * Abstract base for connection wrappers. It lists the connection's ends in a fixed order and the
 * information flows that abstract the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.InformationFlows;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.ICommonalities
{
    internal abstract class ConnectionBase : MyNamedElement, IConnection
    {
        protected ConnectionBase(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        /// <summary>
        /// Ends without an outgoing TargetConnectorEndOwner reference sort first because false
        /// orders before true. Ties are broken by ordinal Guid comparison, so the order does not
        /// depend on storage order.
        /// </summary>
        public IEnumerable<IConnectionEnd> OwnedEnds => OwnedElementsUnordered.OfType<IConnectionEnd>().OrderBy(o => ((IModelReader)Repository).GetOutReferences((Identifier)((MyNamedElement)o).Guid, "TargetConnectorEndOwner").Any()).ThenBy(o => ((MyNamedElement)o).Guid, StringComparer.Ordinal);
        public IEnumerable<IMyInformationFlow> Abstractions => GetOutReferences<IMyInformationFlow>("InformationFlowAbstraction");
    }
}
