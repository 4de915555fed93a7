using CYRIVEL.DataAccess.UniqueMint.Contracts;
using System;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.ModelStores
{
    /// <summary>
    /// A store of intermediate objects, their ownership and their reference links. Lookups by
    /// identifier (Get, Remove, GetOwned, InEdges, OutEdges) throw ArgumentException for an
    /// identifier that is not stored; they do not return null. Edge and ownership queries return an
    /// empty sequence when nothing matches, so callers never need a null check on those results.
    /// The name-filtered edge overloads also throw when the group name is not known to the
    /// IModelView. AddOrUpdate reports whether anything actually changed, which lets callers skip
    /// follow-up work for unaltered objects. The store is IDisposable, so its owner must dispose
    /// it.
    /// </summary>
    public interface IModelStore : IDisposable
    {
        /// <returns>True for newly added or updated (changed) and false for unaltered</returns>
        bool AddOrUpdate(IIntermediateObject intermediateObject);

        /// <summary>
        /// Remove specific <see cref="IIntermediateObject"/>. Throws an
        /// <see cref="ArgumentException"/> in case it is in-existent
        /// </summary>
        bool Remove(Identifier identifier);

        /// <summary>
        /// Clear all stored <see cref="IIntermediateObject"/> from the internal database
        /// </summary>
        bool Clear();

        /// <summary>
        /// Retrieve a specific <see cref="IIntermediateObject"/>. Throws an
        /// <see cref="ArgumentException"/> in case it is not present in the internal database.
        /// </summary>
        IIntermediateObject Get(Identifier identifier);

        /// <summary>
        /// Retrieve a list of <see cref="Identifier"/>, representing the owned objects by the given parent-owner
        /// guid. If the parent does not own anything, it would result in an empty list. Throws a
        /// <see cref="ArgumentException"/> in case the argument Guid does not exist in the internal database.
        /// </summary>
        IEnumerable<Identifier> GetOwned(Identifier parent);

        /// <summary>
        /// Retrieve a list of <see cref="IntermediateReference"/>, representing the incoming references to the given
        /// guid. If there are none, an empty list would be the result. Throws an
        /// <see cref="ArgumentException"/> in case the given guid argument is not stored in the internal database.
        /// </summary>
        IEnumerable<IntermediateReference> InEdges(Identifier identifier);

        /// <summary>
        /// Retrieve a list of <see cref="IntermediateReference"/>, representing the incoming references to the given
        /// guid by a specific name. If there are none, an empty list would be the result. Throws an
        /// <see cref="ArgumentException"/> in case the given guid argument is not stored in the internal database or
        /// the name is invalid and not found in the <see cref="IModelView"/> instance.
        /// </summary>
        IEnumerable<IntermediateReference> InEdges(Identifier identifier, string groupName);

        /// <summary>
        /// Retrieve a list of <see cref="IntermediateReference"/>, representing the outgoing references to the given
        /// guid. If there are none, an empty list would be the result. Throws an
        /// <see cref="ArgumentException"/> in case the given guid argument is not stored in the internal database.
        /// </summary>
        IEnumerable<IntermediateReference> OutEdges(Identifier identifier);

        /// <summary>
        /// Retrieve a list of <see cref="IntermediateReference"/>, representing the outgoing references to the given
        /// guid by a specific name. If there are none, an empty list would be the result. Throws an
        /// <see cref="ArgumentException"/> in case the given guid argument is not stored in the internal database or
        /// the name is invalid and not found in the <see cref="IModelView"/> instance.
        /// </summary>
        IEnumerable<IntermediateReference> OutEdges(Identifier identifier, string groupName);

        /// <summary>
        /// Add an <see cref="IntermediateReference"/> to the model store
        /// </summary>
        void AddReference(IntermediateReference reference);

        /// <summary>
        /// Remove an <see cref="IntermediateReference"/> from the model store
        /// </summary>
        void RemoveReference(IntermediateReference reference);

        /// <summary>
        /// Returns the amount of stored <see cref="IIntermediateObject"/> instances in the model store. This amount will
        /// always be either zero or a positive value.
        /// </summary>
        long ElementCount { get; }
    }
}
