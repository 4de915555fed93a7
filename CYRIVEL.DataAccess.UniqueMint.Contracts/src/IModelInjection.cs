using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// The root of an injection to be additively injected into a <see cref="IModelView"/> using <see cref="IModelView.SyncTo"/>.
    /// </summary>
    public interface IModelInjection
    {
        /// <summary>
        /// Identifiers is a set and Elements a collection, so membership checks should use
        /// Identifiers.
        /// </summary>
        HashSet<Identifier> Identifiers { get; }
        ICollection<IIntermediateElement> Elements { get; }
        /// <summary>
        /// Root is the identifier where the injection is attached when synced into a view.
        /// </summary>
        Identifier Root { get; }
    }
}
