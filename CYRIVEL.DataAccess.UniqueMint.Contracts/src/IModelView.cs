using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// A view is also a model reader, so any code reading through IModelReader can read a revision
    /// through it.
    /// </summary>
    public interface IModelView : IModelReader
    {
        /// <summary>
        /// Gets The latest revision of the current view.
        /// </summary>
        ObjectId CurrentRevision { get; }

        /// <summary>
        /// Gets or sets the version associated with the current view.
        /// </summary>
        long Version { get; set; }

        /// <summary>
        /// Changes the view onto the head of another branch.
        /// </summary>
        /// <param name="modelRevision">New revision for this model view.</param>
        void SwitchToRevision(ObjectId modelRevision);

        /// <summary>
        /// Explicitly adds a new object in the current model view.
        /// </summary>
        void AddObject(IIntermediateObject intermediateObject);

        /// <summary>
        /// Explicitly adds a new reference in the current model view.
        /// </summary>
        void AddReference(Identifier source, string groupName, Identifier target);

        /// <summary>
        /// Removes an existing object in the current model view.
        /// </summary>
        HashSet<Identifier> DeleteObject(Identifier identifier);

        /// <summary>
        /// Removes an existing reference in the current model view.
        /// </summary>
        void DeleteReference(Identifier source, string groupName, Identifier target);

        /// <summary>
        /// Removes existing references in the current model view.
        /// </summary>
        void DeleteReferences(Identifier source, string groupName);

        /// <summary>
        /// SetOwner moves an existing child under another owner; both must already exist in the
        /// view.
        /// </summary>
        void SetOwner(Identifier child, Identifier owner);

        /// <summary>
        /// The object created here exists only once it is passed to AddObject.
        /// </summary>
        IIntermediateObject CreateNewObject(MetaInfo metaInfo, Identifier identifier);

        /// <param name="targetIdentifier">The owner of the targets.</param>
        IDictionary<Identifier, Identifier> CopyObjects(Identifier targetIdentifier, params Identifier[] identifiers);

        /// <summary>
        /// The Save overloads differ only in which of the write adapter and save options they take.
        /// </summary>
        void Save(IWriteAdapter writeAdapter, SaveOptions saveOptions);

        void Save(IWriteAdapter writeAdapter);

        void Save(SaveOptions saveOptions);

        void Save();

        /// <summary>
        /// The CopyTo methods return the set of identifiers copied into the target view.
        /// </summary>
        HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner);

        /// <summary>
        /// Identifiers in exceptWith are left out of the copy; with ignoreDependencies true,
        /// elements the copied ones depend on are not copied with them.
        /// </summary>
        HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> exceptWith, Identifier targetOwner, bool ignoreDependencies=false);

        /// <summary>
        /// Unlike CopyTo, this variant is additive, so existing objects in the target view stay in
        /// place.
        /// </summary>
        HashSet<Identifier> CopyToAdditive(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> exceptWith,
            Identifier targetOwner, bool ignoreDependencies=false);

        /// <summary>
        /// Syncs the contained objects of an element to another <see cref="IModelView"/>. It will copy new objects, remove deleted objects and update changed objects contained in the source object.
        /// </summary>
        /// <param name="targetView">The <see cref="IModelView"/> that holds the target objects.</param>
        /// <param name="identifiers">The identifiers on the local model (from this <see cref="IModelView"/>) that will be synced to the remote model (in <paramref name="targetView"/>) .</param>
        /// <param name="targetOwner">The owner of the objects being synced. Will be used on the objects in the <paramref name="targetView"/>.</param>
        void SyncTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner);

        /// <summary>
        /// Maps an element identifier to the ObjectId of its stored entry in the current revision.
        /// </summary>
        ObjectId GetOid(Identifier identifier);
    }
}
