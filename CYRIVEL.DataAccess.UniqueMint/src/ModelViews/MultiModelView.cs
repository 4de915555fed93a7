/*
 * Presents several model views as one read-mostly view: lookups ask each sub view in collection
 * order, and list queries concatenate what every sub view returns. Single-value lookups such as
 * GetObject, GetOwner and GetOid take the first non-empty answer, so earlier sub views take
 * precedence over later ones. Write operations that this class supports are sent only to the sub
 * views that hold the identifier, or to all of them. The only shared state is the sub view
 * collection and the repository, which receives a synthetic root commit each time CurrentRevision
 * is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.IntermediateModels;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;

namespace CYRIVEL.DataAccess.UniqueMint.ModelViews
{
    public class MultiModelView : IModelView
    {
        /// <summary>
        /// Kept as the caller's reference, so later changes to that collection affect every query
        /// made after them.
        /// </summary>
        readonly ICollection<IModelView> _subViews;
        /// <summary>
        /// Used only by CurrentRoot, which stores the combined model and commit entries here.
        /// </summary>
        readonly IIntermediateRepository _repository;

        public MultiModelView(IIntermediateRepository repository, ICollection<IModelView> subViews)
        {
            _subViews = subViews;
            _repository = repository;
        }

        public IIntermediateObject GetObject(Identifier identifier)
        {
            // Select and FirstOrDefault run lazily, so sub views after the first one that returns
            // non-null are never queried.
            return
                _subViews
                    .Select(v => v.GetObject(identifier))
                    .FirstOrDefault(o => o != null);
        }

        public IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            // The result is deferred: sub views are queried only when the caller enumerates it,
            // and duplicates across sub views are kept.
            return
                _subViews
                    .SelectMany(v => v.GetElements(identifier));
        }

        public IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
        {
            return
                _subViews.SelectMany(v => v.GetOutReferences(identifier));
        }

        public IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
        {
            return
                _subViews.SelectMany(v => v.GetOutReferences(identifier, groupName));
        }

        public IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
        {
            return
                _subViews.SelectMany(v => v.GetInReferences(identifier));
        }

        public IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
        {
            return
                _subViews.SelectMany(v => v.GetInReferences(identifier, groupName));
        }


        public IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
        {
            // Delegates to the parameterless overload, so the result is the same for any options
            // value.
            return GetRootIdentifiers();
        }

        CommitEntry CurrentRoot
        {
            get
            {
                // Each access creates a new unique identifier, so every read produces a distinct
                // entry. Its child array holds each sub view's root identifiers mapped through
                // that view's own GetOid. For example, views with two and three roots give five
                // ObjectIds, in view order, and the reference array is empty.
                var modelEntry = new ModelEntry(new IntermediateObject(new MetaInfo(), Identifier.CreateUniqueVariable()),
                    _subViews.SelectMany(v => v.GetRootIdentifiers().Select(v.GetOid)).ToArray(), new IntermediateReference[0]);

                // The commit points at the combined model entry's ObjectId and carries empty
                // metadata.
                var commitEntry = new CommitEntry(modelEntry.ObjectId, ModelMetadata.Empty);
                // Both entries are stored in the repository before the commit is returned, so the
                // returned ObjectId can be resolved there.
                _repository.AddObject(modelEntry);
                _repository.AddObject(commitEntry);

                return commitEntry;
            }
        }

        public IEnumerable<Identifier> GetRootIdentifiers()
        {
            return
                _subViews.SelectMany(v => v.GetRootIdentifiers());
        }

        public IEnumerable<IIntermediateObject> GetRootObjects()
        {
            return
                GetRootIdentifiers().Select(GetObject);
        }

        public void AdviseObjectChange(Identifier identifier)
        {
            // Only sub views whose GetObject returns non-null for this identifier are notified;
            // each sub view is asked once.
            foreach (var view in _subViews.Where(v => v.GetObject(identifier) != null))
            {
                view.AdviseObjectChange(identifier);
            }
        }

        public ModelErrors GetModelErrors()
        {
            // The fold starts from an empty error set, so with no sub views the result is empty.
            var result = new ModelErrors();
            foreach (var view in _subViews)
            {
                var viewErrors = view.GetModelErrors();
                result = result.CombineWith(viewErrors);
            }

            return result;
        }

        public IEnumerable<Identifier> GetOwned(Identifier ownerId)
        {
            return
                _subViews.SelectMany(v => v.GetOwned(ownerId));
        }

        public Identifier GetOwner(Identifier child)
        {
            // As with GetObject, the first sub view that reports a non-null owner decides the
            // result.
            return
                _subViews.Select(v => v.GetOwner(child))
                    .FirstOrDefault(v => v != null);
        }

        public ICollection<IModelView> Profiles { get; set; }

        /// <summary>
        /// Enumerable.First throws InvalidOperationException when the collection is empty.
        /// Otherwise only the first sub view's metadata is exposed.
        /// </summary>
        public ModelMetadata Metadata => _subViews.First().Metadata;

        /// <summary>
        /// Each read goes through CurrentRoot and so adds two new entries to the repository.
        /// </summary>
        public ObjectId CurrentRevision => CurrentRoot.ObjectId;

        public long Version { get; set; }

        public void SwitchToRevision(ObjectId modelRevision)
        {
            throw new NotImplementedException();
        }

        public void AddObject(IIntermediateObject intermediateObject)
        {
            throw new NotImplementedException();
        }

        public void AddReference(Identifier source, string groupName, Identifier target)
        {
            throw new NotImplementedException();
        }

        public HashSet<Identifier> DeleteObject(Identifier identifier)
        {
            // Building the HashSet forces every sub view's deletion to run right away and removes
            // identifiers reported by more than one view.
            return new HashSet<Identifier>(_subViews.SelectMany(v => v.DeleteObject(identifier)));
        }

        public void DeleteReference(Identifier source, string groupName, Identifier target)
        {
            // The deletion is sent to every sub view, whether or not that view holds the source.
            foreach (var view in _subViews)
            {
                view.DeleteReference(source, groupName, target);
            }
        }

        public void DeleteReferences(Identifier source, string groupName)
        {
            foreach (var view in _subViews)
            {
                view.DeleteReferences(source, groupName);
            }
        }

        public void SetOwner(Identifier child, Identifier owner)
        {
            foreach (var v in _subViews)
            {
                // Only sub views that resolve the child to a non-empty ObjectId get the new owner,
                // which may be several of them.
                if (v.GetOid(child) != ObjectId.Empty)
                {
                    v.SetOwner(child, owner);
                }
            }
        }

        public IIntermediateObject CreateNewObject(MetaInfo metaInfo, Identifier identifier)
        {
            throw new NotImplementedException();
        }

        public IDictionary<Identifier, Identifier> CopyObjects(Identifier targetIdentifier, params Identifier[] identifiers)
        {
            throw new NotImplementedException();
        }

        public void Save(IWriteAdapter writeAdapter, SaveOptions saveOptions)
        {
            throw new NotImplementedException();
        }

        public void Save(IWriteAdapter writeAdapter)
        {
            throw new NotImplementedException();
        }

        public void Save(SaveOptions saveOptions)
        {
            throw new NotImplementedException();
        }

        public void Save()
        {
            throw new NotImplementedException();
        }

        public HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> except, Identifier targetOwner, bool ignoreDependencies = false)
        {
            throw new NotImplementedException();
        }

        public HashSet<Identifier> CopyToAdditive(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> except, Identifier targetOwner, bool ignoreDependencies = false)
        {
            throw new NotImplementedException();
        }

        public HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
        {
            throw new NotImplementedException();
        }

        public void SyncTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
        {
            throw new NotImplementedException();
        }

        public ObjectId GetOid(Identifier identifier)
        {
            // Precedence follows collection order: the first ObjectId that is not ObjectId.Empty
            // wins.
            return
               _subViews.Select(v => v.GetOid(identifier))
                   .FirstOrDefault(v => v != ObjectId.Empty);
        }

        /// <summary>
        /// A constant that does not depend on the sub views or their contents.
        /// </summary>
        public long ApproximateElementCount => -1;
    }
}
