/*
 * Builds a read-only, in-memory index over one stored revision of an object model and answers read
 * queries from it. The constructor walks the revision breadth-first through the repository,
 * resolving a commit to its model entry and each model entry to its children. During the walk it
 * records where each object identifier is stored and builds a reverse lookup of incoming
 * references. Reads by identifier go through that mapping and fetch the stored entry again from
 * the repository. Incoming-reference queries use only the lookup built at construction. Mutating
 * and saving members throw NotImplementedException.
 */
namespace CYRIVEL.DataAccess.UniqueMint.ModelViews
{
    using System.Collections.Generic;
    using System.Linq;
    using CYRIVEL.DataAccess.UniqueMint.Contracts;
    using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
    using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
    using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
    using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Every query works against the revision given at construction; the mapping and lookup are
    /// filled once there and never rebuilt.
    /// </summary>
    public class ReadOnlySelectiveView : IModelView, IModelReader
    {
        private readonly IIntermediateRepository _repository;
        /// <summary>
        /// May name either a commit entry or a model entry directly; the methods that read it try
        /// both.
        /// </summary>
        private ObjectId _currentRevision;

        public virtual ObjectId CurrentRevision
        {
            get
            {
                return _currentRevision;
            }
        }

        public long Version { get; set; }

        Identifier CurrentRoot { get; }

        /// <summary>
        /// Reverse index from a target identifier to the references that point at it, so
        /// in-reference queries need no repository reads.
        /// </summary>
        Lookup _lookup = new Lookup();
        /// <summary>
        /// Maps each object identifier to the ObjectId of the ModelEntry that stores it, not to the
        /// object itself.
        /// </summary>
        private Dictionary<Identifier, ObjectId> _mapping = new Dictionary<Identifier, ObjectId>();

        public ReadOnlySelectiveView(IIntermediateRepository repository, ObjectId currentRevision, ReferenceConstraints inFilter)
        {
            this._repository = repository;
            this._currentRevision = currentRevision;
            // Fills _mapping and _lookup; the inFilter only decides which declared references
            // enter the lookup and is not kept afterwards.
            LoadLookupForRevision(this._currentRevision, inFilter);
            CurrentRoot = GetCurrentRoot(_currentRevision);
            Profiles = new List<IModelView>();
        }

        /// <summary>
        /// Returns the identifier of the top model entry: taken directly when the revision is a
        /// model entry, or one hop through a commit. Any other shape yields null.
        /// </summary>
        private Identifier GetCurrentRoot(ObjectId currentRevision)
        {
            var obj = _repository.GetObject(currentRevision);
            var commitEntry = obj as CommitEntry;
            var rootObj = obj as ModelEntry;
            if (rootObj != null)
            {
                return rootObj.Object.Identifier;
            }

            if (commitEntry != null)
            {
                var re = _repository.GetObject(commitEntry.Object) as ModelEntry;
                if (re != null)
                {
                    return re.Object.Identifier;
                }
            }

            return null;
        }

        /// <summary>
        /// Breadth-first walk: a commit enqueues its model object, and a model entry enqueues all
        /// its children. If one identifier is reached twice, the entry seen later overwrites the
        /// earlier one in _mapping.
        /// </summary>
        private void LoadLookupForRevision(ObjectId rev, ReferenceConstraints inFilter)
        {
            var queue = new Queue<ObjectId>();
            queue.Enqueue(rev);
            while (queue.Count != 0)
            {
                var c = queue.Dequeue();
                var temp = _repository.GetObject(c);
                var commit = temp as CommitEntry;
                var model = temp as ModelEntry;

                if (commit != null)
                {                    
                    queue.Enqueue(commit.Object);
                }

                if (model != null)
                {
                    if (model.Object != null)
                    {
                        var id = model.Object.Identifier;
                        // Stores c, the id of the entry holding the object, so later reads can
                        // fetch the whole entry with its owner and declared references.
                        _mapping[id] = c;
                    }
                    // Runs even when the entry has no object, so its references still reach the
                    // lookup.
                    AddMbrefsToLookup(_lookup, model, inFilter);
                    foreach (var temp2 in model.Objects)
                    {
                        queue.Enqueue(temp2);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a model entry's references to the lookup under their targets; a null entry adds
        /// nothing.
        /// </summary>
        private static void AddMbrefsToLookup(Lookup lookup, ModelEntry root, ReferenceConstraints backFilter)
        {
            if (root == null)
            {
                return;
            }

            // we always store owner refs
            lookup.Add(root.OwnerReference);

            // we store declared references based on the backward filter
            foreach (var model in root.References)
            {
                // A reference is kept when its constraint flags share at least one bit with the
                // filter; a filter of zero therefore keeps no declared references, only owner
                // references.
                if ((model.Constraints & backFilter) != 0)
                {
                    lookup.Add(model);
                }
            }
        }

        /// <summary>
        /// A null identifier is replaced with a converted string before the dictionary lookup, so
        /// unknown and null identifiers both return null instead of throwing.
        /// </summary>
        public virtual IIntermediateObject GetObject(Identifier identifier)
        {
            ObjectId useRev;
            if (_mapping.TryGetValue(identifier??(Identifier)"", out useRev))
            {
                var entry = _repository.GetObject(useRev) as ModelEntry;
                return entry?.Object;
            }

            return null;
        }

        /// <summary>
        /// Returns the object first, then its owner reference unless that reference targets the
        /// current root, then every declared reference, including any that target the root.
        /// </summary>
        public virtual IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            ObjectId useRev;
            if (!_mapping.TryGetValue(identifier, out useRev))
            {
                return Enumerable.Empty<IIntermediateElement>();
            }

            var entry = _repository.GetObject(useRev) as ModelEntry;

            if (entry == null)
            {
                return Enumerable.Empty<IIntermediateElement>();
            }

            var toReturn = new List<IIntermediateElement>() { entry.Object };
            if (entry.OwnerReference != null && entry.OwnerReference.Target != CurrentRoot)
            {
                toReturn.Add(entry.OwnerReference);
            }

            toReturn.AddRange(entry.References);
            return toReturn;
        }

        /// <summary>
        /// Lazy iterator, so nothing is read until enumeration. Unlike GetElements, it also drops
        /// declared references whose target is the current root.
        /// </summary>
        public virtual IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
        {
            ObjectId useRev;
            if (_mapping.TryGetValue(identifier, out useRev))
            {
                var entry = _repository.GetObject(useRev) as ModelEntry;
                if (entry != null)
                {
                    if (entry.OwnerReference != null && entry.OwnerReference.Target != CurrentRoot)
                    {
                        yield return entry.OwnerReference;
                    }

                    foreach (var reference in entry.References)
                    {
                        if (reference.Target != CurrentRoot)
                        {
                            yield return reference;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the current revision to the model entry under it when it is a commit; otherwise
        /// the revision itself is already the model entry.
        /// </summary>
        ObjectId GetCurrentModelRevision()
        {
            var commit = _repository.GetObject(_currentRevision) as CommitEntry;
            if (commit != null)
            {
                return commit.Object;
            }

            return _currentRevision;
        }
        
        public virtual IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
        {
            foreach (var reference in this.GetOutReferences(identifier))
            {
                // Group names are compared with string equality, which is ordinal and
                // case-sensitive.
                if ((reference.GroupName == groupName))
                {
                    yield return reference;
                }
            }
        }

        public virtual IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
        {
            // Reflects only the lookup from construction: owner references plus declared
            // references admitted by the constraint filter.
            return _lookup.Get(identifier??(Identifier)"");
        }

        public virtual IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
        {
            foreach (var reference in this.GetInReferences(identifier))
            {
                if ((reference.GroupName == groupName))
                {
                    yield return reference;
                }
            }
        }

        public IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
        {
            // The options are ignored; the result is the same as the parameterless overload.
            return GetRootIdentifiers();
        }

        public virtual IEnumerable<Identifier> GetRootIdentifiers()
        {
            return GetRootObjects().Select((IIntermediateObject obj) => obj.Identifier);
        }

        public virtual IEnumerable<IIntermediateObject> GetRootObjects()
        {
            return GetRootObjectsInternal();
        }

        /// <summary>
        /// Root objects are the direct children of the top model entry, reached through a commit
        /// when needed.
        /// </summary>
        private IEnumerable<IIntermediateObject> GetRootObjectsInternal()
        {
            var temp = _repository.GetObject(_currentRevision);
            ModelEntry rootObj;
            var commit = temp as CommitEntry;
            if (commit != null)
            {
                rootObj = _repository.GetObject(commit.Object) as ModelEntry;
            }
            else
            {
                rootObj = temp as ModelEntry;
            }

            if (rootObj != null)
            {
                // Children that are not ModelEntry instances are dropped by OfType. The repository
                // reads happen when the result is enumerated, not here.
                return rootObj.Objects.Select(_repository.GetObject).OfType<ModelEntry>().Select((ModelEntry entry) => entry.Object);
            }

            return new IntermediateObject[0];
        }

        public virtual void AdviseObjectChange(Identifier identifier)
        {
            // Passed straight to the repository; the view's own mapping and lookup are not
            // refreshed.
            _repository.AdviseObjectChange(identifier);
        }

        public ModelErrors GetModelErrors()
        {
            return _repository.GetModelErrors(this._currentRevision);
        }

        public virtual IEnumerable<Identifier> GetOwned(Identifier ownerId)
        {
            // Finds children by looking for containment references that point at the owner in the
            // lookup, so it sees only references stored there.
            return GetInReferences(ownerId, IntermediateReference.ContainmentReference).Select((IntermediateReference reference) => reference.Source);
        }

        /// <summary>
        /// Follows the child's owner reference, but returns null when the owner is the top entry of
        /// the revision. Example: a child directly under the root has an owner target whose mapped
        /// id equals GetCurrentModelRevision(), so it reports no owner.
        /// </summary>
        public virtual Identifier GetOwner(Identifier child)
        {
            ObjectId parentModelRev;
            if (!_mapping.TryGetValue(child??(Identifier)"", out parentModelRev))
            {
                return null;
            }

            var rev = _repository.GetObject(parentModelRev) as ModelEntry;
            if (rev == null)
            {
                return null;
            }

            var owner = rev.OwnerReference;
            if (owner == null)
            {
                return null;
            }

            var ownerId = owner.Target;
            ObjectId revision;
            // An owner missing from the mapping is still returned as-is; only a mapped owner is
            // checked against the root.
            if (_mapping.TryGetValue(ownerId, out revision))
            {
                var currentRev = this.GetCurrentModelRevision();
                if (revision == _currentRevision || currentRev == revision)
                {
                    return null;
                }
            }

            return ownerId;
        }

        public ICollection<IModelView> Profiles { get; set; }

        /// <summary>
        /// Only commits carry metadata, so a view opened directly on a model entry returns null.
        /// </summary>
        public virtual ModelMetadata Metadata
        {
            get
            {
                var commit = _repository.GetObject(_currentRevision) as CommitEntry;
                if (commit != null)
                {
                    return commit.Metadata;
                }

                return null;
            }
        }

        public void SwitchToRevision(ObjectId modelRevision)
        {
            throw new System.NotImplementedException();
        }

        public virtual void AddObject(IIntermediateObject intermediateObject)
        {
            throw new NotImplementedException();
        }

        public virtual void AddReference(Identifier source, string groupName, Identifier target)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Take stops the lazy recursion after limit lines, so a large tree is not walked in full.
        /// </summary>
        private string[] GetTree(ObjectId root, int limit = 100)
        {
            return GetTreeLowered(root).Take(limit).ToArray();
        }

        /// <summary>
        /// Depth-first dump, one line per entry. A line holds the indent, the model object's
        /// identifier (or the entry's ObjectId when there is none), padding, and the ObjectId.
        /// </summary>
        private IEnumerable<string> GetTreeLowered(ObjectId tree, int indent = 0)
        {            
            var obj = _repository.GetObject(tree);
            var rev = obj as ModelEntry;            
            var commit = obj as CommitEntry;
            var ind = string.Join("", Enumerable.Repeat("  ", indent));

            // Padding shrinks as the indent grows. Example: at depth 3 the indent is 6 spaces and
            // the padding 14, so indent plus padding stays at 20 spaces through depth 10; deeper
            // lines get no padding.
            var emptyInd = string.Join("", Enumerable.Repeat("  ", Math.Max(0, 10-indent)));
            yield return string.Format("{0}{1}{2}{3}", ind, rev != null && rev.Object != null ? StringExtensions.ToInvariantString(rev.Object.Identifier) : StringExtensions.ToInvariantString(obj.ObjectId), emptyInd, obj.ObjectId);

            // A commit recurses into its single model object; a model entry recurses into each
            // child one level deeper.
            if (commit != null)
            {
                foreach (var item in this.GetTreeLowered(commit.Object, indent + 1))
                {
                    yield return item;
                }
            }
            else if (rev != null)
            {
                foreach (var obj2 in rev.Objects)
                {
                    foreach (var item in this.GetTreeLowered(obj2, indent + 1))
                    {
                        yield return item;
                    }
                }
            }
        }

        public virtual HashSet<Identifier> DeleteObject(Identifier identifier)
        {
            throw new NotImplementedException();
        }

        public virtual void DeleteReference(Identifier source, string groupName, Identifier target)
        {
            throw new System.NotImplementedException();
        }

        public virtual void DeleteReferences(Identifier source, string groupName)
        {
            throw new System.NotImplementedException();
        }

        public virtual void SetOwner(Identifier child, Identifier owner)
        {
            throw new NotImplementedException();
        }

        public virtual IIntermediateObject CreateNewObject(MetaInfo metaInfo, Identifier identifier)
        {
            throw new NotImplementedException();
        }

        public virtual void Save(IWriteAdapter writeAdapter, SaveOptions options)
        {
            throw new NotImplementedException();
        }

        public virtual void Save()
        {
            throw new NotImplementedException();
        }

        public virtual void Save(SaveOptions saveOptions)
        {
            throw new NotImplementedException();
        }

        public virtual void Save(IWriteAdapter writeAdapter)
        {
            throw new NotImplementedException();
        }

        public override string ToString()
        {
            // Gives at most the first 100 tree lines, the default limit of GetTree.
            return string.Join(Environment.NewLine, this.GetTree(_currentRevision));
        }

        public virtual IDictionary<Identifier, Identifier> CopyObjects(Identifier targetIdentifier, params Identifier[] identifiers)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Returns the id of the storing ModelEntry, or ObjectId.Empty when the identifier was not
        /// reached during construction.
        /// </summary>
        public virtual ObjectId GetOid(Identifier identifier)
        {
            ObjectId objectId;
            if (_mapping.TryGetValue(identifier, out objectId))
            {
                return objectId;
            }

            return ObjectId.Empty;
        }
        /// <summary>
        /// Fixed at -1 rather than computed from the mapping.
        /// </summary>
        public long ApproximateElementCount
        {
            get
            {
                return -1;
            }
        }
        
        public virtual HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
        {
            throw new NotImplementedException();
        }

        public virtual HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> exceptWith, Identifier targetOwner, bool ignoreDependencies = false)
        {
            throw new NotImplementedException();
        }

        public virtual HashSet<Identifier> CopyToAdditive(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> exceptWith, Identifier targetOwner, bool ignoreDependencies = false)
        {
            throw new NotImplementedException();
        }

        public virtual void SyncTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
        {
            throw new NotImplementedException();
        }
    }
}
