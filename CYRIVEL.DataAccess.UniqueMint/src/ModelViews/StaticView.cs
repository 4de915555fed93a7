/*
 * Keeps an editable in-memory tree over a model revision held in an intermediate repository. It
 * also answers reads and edits of objects and references from that tree. SwitchToRevision rebuilds
 * everything: CreateTreeNodes walks commit and model entries into TreeNode objects indexed by
 * identifier, and fills a Lookup that answers incoming-reference queries. Edits change nodes and
 * the Lookup directly, and objects added without an existing node are parked under a separate
 * dangling root. MarkForCommit, reached through CurrentRevision, GetOid and Save, writes modified
 * nodes bottom-up as new repository entries before their ids are read. The CopyTo, SyncTo and
 * copy-with-new-id methods move or duplicate subtrees within one view or into another StaticView.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using Guid = System.Guid;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;
using CYRIVEL.DataAccess.UniqueMint.Exceptions;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Environment = System.Environment;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Extensions;

namespace CYRIVEL.DataAccess.UniqueMint.ModelViews
{
    public class StaticView : IModelView, IModelReader
    {
        /// <summary>
        /// Maps each object identifier to its node, for nodes in the revision tree and in the
        /// dangling tree alike. CreateTreeNodes keeps the first node registered for an identifier,
        /// while AddInDangling overwrites any entry.
        /// </summary>
        private readonly Dictionary<Identifier, TreeNode> _treeNodes = new Dictionary<Identifier, TreeNode>();
        /// <summary>
        /// Incoming-reference index. GetInReferences and GetOwned read it as the set of references
        /// that point at a given identifier, including containment references.
        /// </summary>
        private readonly Lookup _lookups = new Lookup();

        private readonly IIntermediateRepository _repository;

        private readonly IWriteAdapter _writeAdapter;

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Root of the tree built from the current revision. It is replaced on every
        /// SwitchToRevision and re-marked as committed by MarkForCommit and Save.
        /// </summary>
        private TreeNode _rootNode;
        /// <summary>
        /// Static, so it is generated once and shared by every StaticView instance. It only
        /// identifies the dangling root, which CreateTreeNodes never builds, so it never appears as
        /// a repository object.
        /// </summary>
        private static readonly Identifier _danglingTreeGuid = Guid.NewGuid().ToString("D");
        /// <summary>
        /// Parent of objects added under an identifier that had no node. It is not a child of
        /// _rootNode, so MarkForCommit does not reach its children until AddReference or SetOwner
        /// moves them under a node of the revision tree.
        /// </summary>
        private TreeNode _danglingRootNode;

        /// <summary>
        /// The tree is built at once through SwitchToRevision, so the repository must already hold
        /// currentRevision. Otherwise CreateTreeNodes throws MalformedModelException.
        /// </summary>
        public StaticView(IIntermediateRepository repository, IWriteAdapter writeAdapter, ObjectId currentRevision)
        {
            _repository = repository;
            _writeAdapter = writeAdapter;
            SwitchToRevision(currentRevision);
        }

        /// <summary>
        /// Reading this first writes any pending modifications to the repository as new entries, so
        /// the returned id includes uncommitted edits.
        /// </summary>
        public ObjectId CurrentRevision
        {
            get
            {
                EnsureCommittedTreeNodes();
                return _rootNode.CorrespondingObject.ObjectId;
            }
        }

        /// <summary>
        /// Raised by one on each SwitchToRevision. The setter is public, so callers may also change
        /// it.
        /// </summary>
        public long Version { get; set; }

        /// <summary>
        /// Identifier of the model object directly under the revision's commit. It serves as the
        /// default owner and target, and GetOwner and GetOutReferences hide it as an owner.
        /// </summary>
        private Identifier CurrentRoot { get; set; }

        /// <summary>
        /// Accepts either a model entry, whose own object identifier is returned, or a commit
        /// entry, whose wrapped model entry is looked up one level down. Any other or missing
        /// object yields null.
        /// </summary>
        private Identifier GetTreeIdentifier(ObjectId tree)
        {
            var obj = _repository.GetObject(tree);
            var committed = obj as CommitEntry;
            var model = obj as ModelEntry;
            if (model != null)
                return model.Object.Identifier;
            if (committed != null)
            {
                var loaded = _repository.GetObject(committed.Object) as ModelEntry;
                if (loaded != null)
                    return loaded.Object.Identifier;
            }
            return null;
        }

        /// <summary>
        /// Recursive depth-first load. A commit entry becomes a node with one child for its wrapped
        /// object, and a model entry becomes a registered node whose children come from its Objects
        /// ids. A missing id throws, naming the parent's identifier in the message, or null for the
        /// root.
        /// </summary>
        private TreeNode CreateTreeNodes(ObjectId tree, TreeNode parent = null)
        {
            var obj = _repository.GetObject(tree);
            if (obj == null)
                throw new MalformedModelException(string.Format(Resources.ModelMessages.NullObjectId, parent?.CurrentObject?.Identifier));
            var committed = obj as CommitEntry;
            var model = obj as ModelEntry;

            var currentNode = new TreeNode(this, obj);

            // The NoModify variants are used while loading from the repository. Edits made through
            // the public methods use SetParent and AddChild instead.
            currentNode.SetParentNoModify(parent);
            if (parent != null)
                parent.AddChildNoModify(currentNode);

            if (committed != null)
                CreateTreeNodes(committed.Object, currentNode);

            if (model != null)
            {
                // On a repeated identifier the earlier node is returned, and this entry's
                // references and child entries are not loaded or indexed.
                if (_treeNodes.ContainsKey(model.Object.Identifier))
                {
                    _logger.Error(Resources.ModelMessages.DuplicateNodeAdded, model.Object.Identifier);
                    return _treeNodes[model.Object.Identifier];
                }
                _treeNodes[model.Object.Identifier] = currentNode;
                // Incoming references are indexed as each model entry is loaded, so
                // GetInReferences works over the whole revision right after SwitchToRevision.
                UpdateLookups(_lookups, model);
                foreach (var prevObject in model.Objects)
                {
                    CreateTreeNodes(prevObject, currentNode);
                }
            }
            return currentNode;
        }

        /// <summary>
        /// Indexes the entry's owner reference and then every reference it stores. A null model
        /// adds nothing.
        /// </summary>
        private static void UpdateLookups(Lookup lookups, ModelEntry model)
        {
            if (model == null)
                return;
            lookups.Add(model.OwnerReference);
            foreach (var subRef in model.References) lookups.Add((subRef));
        }

        /// <summary>
        /// A null identifier is looked up as the empty key, because Dictionary.TryGetValue throws
        /// ArgumentNullException on a null key.
        /// </summary>
        private TreeNode GetTreeNode(Identifier identifier)
        {
            TreeNode node;
            return _treeNodes.TryGetValue(identifier ?? "", out node) ? node : null;
        }

        /// <summary>
        /// Returns the node's current object, which includes edits not yet committed. An unknown
        /// identifier yields null.
        /// </summary>
        public IIntermediateObject GetObject(Identifier identifier)
        {
            var treeNode = GetTreeNode(identifier);
            return treeNode?.CurrentObject;
        }

        /// <summary>
        /// Lazily yields the object first and then its outgoing references, including the
        /// synthesized containment reference. An unknown identifier yields nothing.
        /// </summary>
        public IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            var node = GetTreeNode(identifier);
            if (node == null)
                yield break;

            if (node.CurrentObject != null)
                yield return node.CurrentObject;

            foreach (var reference in GetOutReferences(identifier))
            {
                yield return reference;
            }
        }

        /// <summary>
        /// Yields the node's stored references and then adds a containment reference to its parent.
        /// The parent reference is left out when the parent has no current object, is the dangling
        /// root, or is CurrentRoot. For example, a top-level object directly under CurrentRoot
        /// reports no containment reference.
        /// </summary>
        public IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
        {
            var node = GetTreeNode(identifier);
            if (node == null)
                yield break;
            foreach (var reference in node.CurrentReferences)
            {
                yield return reference;
            }
            if (node.Parent != null && node.Parent.CurrentObject != null && node.Parent != _danglingRootNode && node.Parent.CurrentObject.Identifier != CurrentRoot)
                yield return new IntermediateReference(identifier, node.Parent.CurrentObject.Identifier, IntermediateReference.ContainmentReference);
        }

        /// <summary>
        /// Group names are compared with ==, so the match is exact and case-sensitive.
        /// </summary>
        public IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
        {
            return GetOutReferences(identifier).Where(reference => reference.GroupName == groupName);
        }

        /// <summary>
        /// Answered from the Lookup alone, so it reflects every Add and Remove made on it. That
        /// includes entries for sources that AddReference could not find as nodes.
        /// </summary>
        public IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
        {
            return _lookups.Get(identifier ?? "");
        }

        public IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
        {
            return GetInReferences(identifier).Where(reference => reference.GroupName == groupName);
        }

        /// <summary>
        /// The options are ignored, so this returns the same result as the parameterless overload.
        /// </summary>
        public IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
        {
            return GetRootIdentifiers();
        }

        public IEnumerable<Identifier> GetRootIdentifiers()
        {
            return GetRootObjects().Select(o => o.Identifier);
        }

        /// <summary>
        /// When the root node has no object, because it stands for a commit entry, this steps down
        /// to its single child and returns that node's children. Single throws if the root has
        /// other than exactly one child.
        /// </summary>
        public IEnumerable<IIntermediateObject> GetRootObjects()
        {
            var rootNode = _rootNode;
            if (_rootNode.CurrentObject == null)
                rootNode = _rootNode.Children.Single();
            return rootNode.Children.Select(n => n.CurrentObject);
        }

        public void AdviseObjectChange(Identifier identifier)
        {
            _repository.AdviseObjectChange(identifier);
        }

        /// <summary>
        /// Errors are requested for the nearest persisted revision found by GetTargetRevision, not
        /// for the in-memory state.
        /// </summary>
        public ModelErrors GetModelErrors()
        {
            return _repository.GetModelErrors(GetTargetRevision().ObjectId);
        }

        /// <summary>
        /// Owned objects are the sources of containment references that point at ownerId in the
        /// Lookup.
        /// </summary>
        public IEnumerable<Identifier> GetOwned(Identifier ownerId)
        {
            return GetInReferences(ownerId, IntermediateReference.ContainmentReference).Select(o => o.Source);
        }

        /// <summary>
        /// Returns the parent's identifier. It returns null when there is no parent and also when
        /// the parent is CurrentRoot or the dangling root, so top-level and dangling objects report
        /// no owner.
        /// </summary>
        public Identifier GetOwner(Identifier child)
        {
            var result = GetTreeNode(child)?.Parent?.CurrentObject?.Identifier;
            return result == null || result == CurrentRoot || result == _danglingTreeGuid ? null : result;
        }

        public ICollection<IModelView> Profiles { get; set; }

        /// <summary>
        /// Taken from the root's commit entry without committing pending edits first. When the root
        /// is not a commit entry, the empty metadata of a substitute commit is returned.
        /// </summary>
        public ModelMetadata Metadata
        {
            get
            {
                var commitEntry = GetCommittedTreeEntry();
                return commitEntry?.Metadata;
            }
        }

        /// <summary>
        /// Both indexes are cleared first, so nodes and dangling objects from the previous revision
        /// are dropped. A bare model entry is wrapped in a new commit entry with empty metadata.
        /// Both entries are stored in the repository, and loading then continues from that commit.
        /// </summary>
        public void SwitchToRevision(ObjectId modelRevision)
        {
            _lookups.Clear();
            _treeNodes.Clear();
            var obj = _repository.GetObject(modelRevision);
            var entry = obj as CommitEntry;
            var model = obj as ModelEntry;
            // A revision that is neither a commit nor a model entry goes to CreateTreeNodes as is.
            // That call throws when the repository returns nothing.
            if (entry == null  && model != null) // model element; wrap in initial root model
            {
                // && binds tighter than ||. The entry is placed under a fresh initial root when it
                // has no object, or when its object has both meta info keys and properties. The
                // new root entry lists the given revision as its only child.
                if (model.Object == null || model.Object.MetaInfo.Keys.Any() && model.Object.PropertyBag.Any())
                    model = new ModelEntry(CreateInitialRoot(), new ObjectId[] { modelRevision }, new List<IntermediateReference>());
                var meta = new CommitEntry(model.ObjectId, ModelMetadata.Empty);
                _repository.AddObject(model);
                _repository.AddObject(meta);
                modelRevision = meta.ObjectId;
            }
            _rootNode = CreateTreeNodes(modelRevision);

            // A new dangling root object is built on every switch, always with the shared static
            // identifier.
            IIntermediateObject danglingRoot = new IntermediateObject(new MetaInfo(), _danglingTreeGuid);
            danglingRoot = danglingRoot.AddOrUpdateProperty(Resources.RepoDefaults.MetaPropertyName, Resources.RepoDefaults.Company, Resources.RepoDefaults.RuntimeModel);
            _danglingRootNode = new TreeNode(this) { NewObject = danglingRoot };

            // Uses the possibly replaced revision id, so after wrapping, CurrentRoot names the
            // wrapping root object.
            CurrentRoot = GetTreeIdentifier(modelRevision);
            Profiles = new List<IModelView>();

            ++Version;
        }

        /// <summary>
        /// The root's identifier comes from GuidGenerator over two resource values rather than from
        /// Guid.NewGuid.
        /// </summary>
        private IIntermediateObject CreateInitialRoot()
        {
            var id = GuidGenerator.GetGuid(Resources.RepoDefaults.MetaPropertyName, Resources.RepoDefaults.ModelName);
            IIntermediateObject root = new IntermediateObject(new MetaInfo(), id);
            root = root.AddOrUpdateProperty(Resources.RepoDefaults.MetaPropertyName, Resources.RepoDefaults.Company, Resources.RepoDefaults.RuntimeModel);
            return root;
        }

        /// <summary>
        /// Replaces the object of an existing node, or parks a new identifier under the dangling
        /// root.
        /// </summary>
        public void AddObject(IIntermediateObject intermediateObject)
        {
            AddOrUpdateInternal(intermediateObject);
        }

        private void AddOrUpdateInternal(IIntermediateObject intermediateObject)
        {
            var id = intermediateObject.Identifier;
            var node = GetTreeNode(id);
            if (node == null)
            {
                AddInDangling(intermediateObject);
                return;
            }

            // Only the object is replaced. The node keeps its parent, children and stored
            // references.
            node.NewObject = intermediateObject;
        }

        /// <summary>
        /// Also records a containment reference to the dangling identifier in the Lookup. This is
        /// so GetInReferences on that identifier lists every parked object.
        /// </summary>
        private void AddInDangling(IIntermediateObject intermediateObject)
        {
            var newNode = new TreeNode(this) { NewObject = intermediateObject };
            newNode.SetParent(_danglingRootNode);
            _danglingRootNode.AddChild(newNode);
            _lookups.Add(new IntermediateReference(intermediateObject.Identifier, _danglingTreeGuid, IntermediateReference.ContainmentReference));
            _treeNodes[intermediateObject.Identifier] = newNode;
        }

        /// <summary>
        /// A null or empty target means CurrentRoot. For groups with the boolean constraint, a
        /// source holds at most one reference. Adding the same target again is a no-op, a
        /// non-containment group drops its old members before the add below, and containment moves
        /// the node under the new owner.
        /// </summary>
        public void AddReference(Identifier source, string groupName, Identifier target)
        {
            if (target == null || target == Identifier.Empty)
                target = CurrentRoot;
            var reference = new IntermediateReference(source, target, groupName);
            if ((reference.Constraints & IntermediateReferenceConstraint.BooleanConstraint) != 0)
            {
                // SingleOrDefault throws when the source already has more than one reference in
                // the group.
                var existingGroupMember = GetOutReferences(source, groupName).SingleOrDefault();
                if (existingGroupMember != null && existingGroupMember.Target == target)
                    return;
                
                if (reference.GroupName != IntermediateReference.ContainmentReference)
                {
                    DeleteReferences(reference.Source, reference.GroupName);
                }
                else
                {
                    // An unknown source is ignored without adding anything to the Lookup.
                    var sourceNode = GetTreeNode(source);
                    if (sourceNode == null)
                        return;
                    var oldParent = sourceNode.Parent;
                    var targetNode = GetTreeNode(reference.Target);
                    // The new owner must already exist; otherwise the view is left unchanged.
                    if (targetNode == null)
                        throw new ArgumentException(Resources.ModelMessages.TargetIsNotYetCreated, Resources.Tokens.ReferenceKey);
                    // The old containment entry leaves the Lookup before the new one is added, so
                    // the child is listed under one owner only.
                    if (existingGroupMember != null)
                        _lookups.RemoveSingle(existingGroupMember);
                    // The node is re-parented, unlinked from its old parent and linked to the new
                    // one. A node coming from the dangling root is thereby brought into the
                    // revision tree.
                    sourceNode.SetParent(targetNode);
                    oldParent?.RemoveChild(sourceNode);
                    targetNode.AddChild(sourceNode);
                    _lookups.Add(reference);
                    return;
                }
            }
            // The Lookup entry is added before the source node is checked. For an unknown source,
            // only the node side is skipped and logged.
            _lookups.Add(reference);
            var node = GetTreeNode(reference.Source);
            if (node == null)
            {
                _logger.Debug(Resources.ModelMessages.SourceRefNotFound, source, target, groupName);
                return;
            }
            node.AddReference(reference);
        }

        /// <summary>
        /// Used by ToString. The lazy sequence is cut off after limit lines.
        /// </summary>
        private string[] GetDebugTree(ObjectId tree, int limit = 100)
        {
            return GetDebugTreeInternal(tree).Take(limit).ToArray();
        }

        /// <summary>
        /// Walks repository entries, not the in-memory tree, so uncommitted edits do not show. Each
        /// level indents by two spaces and the padding shrinks to nothing at depth ten. For
        /// example, indent 3 gives 6 spaces before the name and 14 after it.
        /// </summary>
        private IEnumerable<string> GetDebugTreeInternal(ObjectId tree, int indent = 0)
        {
            var obj = _repository.GetObject(tree);
            var model = obj as ModelEntry;
            var committed = obj as CommitEntry;
            string indentString = string.Join("", Enumerable.Repeat("  ", indent));
            string trunc = string.Join("", Enumerable.Repeat("  ", Math.Max(0, 10 - indent)));
            yield return string.Format(Resources.Debug.TreeInfo, indentString,
                                                                    model != null ? model.Object.Identifier.ToInvariantString() : obj.ObjectId.ToInvariantString(),
                                                                    trunc,
                                                                    obj.ObjectId);
            if (committed != null)
            {
                foreach (var subString in GetDebugTreeInternal(committed.Object, indent + 1))
                    yield return subString;
            }
            else if (model != null)
            {
                foreach (var prevObject in model.Objects)
                {
                    foreach (var subString in GetDebugTreeInternal(prevObject, indent + 1))
                        yield return subString;
                }
            }
        }
        /// <summary>
        /// Returns every identifier removed, including those removed by cascading constraints.
        /// </summary>
        public HashSet<Identifier> DeleteObject(Identifier identifier)
        {
            var removeSet = new HashSet<Identifier>();
            DeleteObjectInternal(identifier, removeSet);
            return removeSet;
        }

        /// <summary>
        /// The identifier is added to removeSet before its dependents are visited, which stops
        /// cycles of constraints from recursing forever. Dependents are the sources of incoming
        /// references with the delete constraint and the targets of outgoing references with the
        /// delete-target constraint.
        /// </summary>
        private void DeleteObjectInternal(Identifier identifier, HashSet<Identifier> removeSet, HashSet<Identifier> protectedSet = null)
        {
            var node = GetTreeNode(identifier);
            if (node == null || removeSet.Contains(identifier))
                return;
            removeSet.Add(identifier);

            var dependencies = GetInReferences(identifier).Where(r => (r.Constraints & IntermediateReferenceConstraint.DeleteConstraint) != 0)
                .Select(r => r.Source)
                .Concat(GetOutReferences(identifier).Where(r => (r.Constraints & IntermediateReferenceConstraint.DeleteTargetConstraint) != 0)
                .Select(r => r.Target)).ToList();
            foreach (var dependent in dependencies)
            {
                if (removeSet.Contains(dependent))
                    continue;
                if (protectedSet != null && protectedSet.Contains(dependent))
                    continue;
                DeleteObjectInternal(dependent, removeSet);
            }
            // Incoming non-containment references are removed from their source nodes. Containment
            // ones are skipped because DeleteReference would treat them as deleting their source.
            foreach (var reference in GetInReferences(identifier).Where(r => r.GroupName != IntermediateReference.ContainmentReference).ToList())
            {
                DeleteReference(reference.Source, reference.GroupName, reference.Target);
            }

            // The node is fetched again because the recursive deletions above may already have
            // removed it. Its parent is then dereferenced without a null check.
            _lookups.Remove(identifier);
            node = GetTreeNode(identifier);
            if (node != null)
            {
                node.Parent.RemoveChild(node);
                node.SetParent(null);
                _treeNodes.Remove(identifier);
            }
        }

        /// <summary>
        /// A containment reference is not removed on its own: the whole source object is deleted,
        /// with its cascade. An unknown source leaves the Lookup untouched.
        /// </summary>
        public void DeleteReference(Identifier source, string groupName, Identifier target)
        {
            var sourceNode = GetTreeNode(source);
            if (sourceNode == null)
                return;

            if (groupName == IntermediateReference.ContainmentReference)
            {
                DeleteObject(source);
                return;
            }

            var reference = new IntermediateReference(source, target, groupName);
            sourceNode.RemoveReference(reference);
            _lookups.RemoveSingle(reference);
        }

        /// <summary>
        /// Only references stored on the node are removed, and the synthesized parent reference is
        /// not among them. For containment, the source object is deleted.
        /// </summary>
        public void DeleteReferences(Identifier source, string groupName)
        {
            var sourceNode = GetTreeNode(source);
            if (sourceNode == null)
                return;
            if (groupName == IntermediateReference.ContainmentReference)
            {
                DeleteObject(source);
                return;
            }
            var references = sourceNode.CurrentReferences.Where(r => r.GroupName == groupName).ToList();
            foreach (var reference in references)
            {
                _lookups.RemoveSingle(reference);
                sourceNode.RemoveReference(reference);
            }
        }

        /// <summary>
        /// Goes through AddReference, so a null or empty owner places the child under CurrentRoot,
        /// and an unknown owner throws ArgumentException.
        /// </summary>
        public void SetOwner(Identifier child, Identifier owner)
        {
            AddReference(child, IntermediateReference.ContainmentReference, owner);
        }

        public IIntermediateObject CreateNewObject(MetaInfo metaInfo, Identifier identifier)
        {
            return _repository.CreateNewObject(metaInfo, identifier);
        }

        /// <summary>
        /// Commits pending edits, then asks the repository to save everything from the nearest
        /// persisted revision up to the current root. Returned objects tagged as runtime model are
        /// re-tagged with the model name and committed again. The root's commit entry is then
        /// stored as persisted, so the next GetTargetRevision stops at it.
        /// </summary>
        public void Save(IWriteAdapter writeAdapter, SaveOptions options)
        {
            EnsureCommittedTreeNodes();
            var targetRev = GetTargetRevision();
            var prevRev = GetCommittedTreeEntry();

            var currentRoot = _rootNode.CorrespondingObject.ObjectId;
            // Refreshed from the committed root, whose identifier MarkForCommit may have produced.
            CurrentRoot = GetTreeIdentifier(currentRoot);

            var commits = _repository.Save(targetRev.ObjectId, currentRoot, writeAdapter, options);
            if (commits.Count > 0)
            {
                foreach (var commitRef in commits)
                {
                    // Identifiers not present in this view are skipped.
                    var commit = GetObject(commitRef);
                    if (commit == null) continue;
                    var metaTag = Resources.RepoDefaults.CommitProp;
                    var infoTag = commit.MetaInfo.GetInfoTag(metaTag);
                    if (infoTag != Resources.RepoDefaults.RuntimeModel)
                        continue;
                    var clone = commit.WithMetaTag(metaTag, Resources.RepoDefaults.ModelName);
                    AddOrUpdateInternal(clone);
                }
                EnsureCommittedTreeNodes();
                prevRev = GetCommittedTreeEntry();
            }
            // Keeps the name and source of the root commit's metadata and only sets the persisted
            // flag.
            var entry = prevRev.WithMetadata(new ModelMetadata(prevRev.Metadata.Name, prevRev.Metadata.Source, true));
            _repository.AddObject(entry);
            _rootNode.MarkAsCommitted(entry);
        }

        /// <summary>
        /// Follows the first ancestor until it reaches a persisted commit. It stops early at a
        /// commit without ancestors, or at an ancestor that is missing, which is logged. For
        /// example, unpersisted C3 leads to unpersisted C2 and then to persisted C1, so C1 is
        /// returned.
        /// </summary>
        private CommitEntry GetTargetRevision()
        {
            var current = GetCommittedTreeEntry();
            var target = current;
            while (!target.Metadata.IsPersisted)
            {
                if (target.Ancestors.Length == 0)
                    break;
                var ancestor = _repository.GetObject(target.Ancestors[0]) as CommitEntry;
                if (ancestor == null)
                {
                    _logger.Warn(Resources.ModelMessages.NotFound);
                    break;
                }
                target = ancestor;
            }

            return target;
        }

        /// <summary>
        /// When the root's object is not a commit entry, a commit over the repository's empty model
        /// with empty metadata is built in memory. That substitute is not stored.
        /// </summary>
        private CommitEntry GetCommittedTreeEntry()
        {
            var currentRoot = _rootNode.CorrespondingObject.ObjectId;
            var prevRev = _repository.GetObject(currentRoot) as CommitEntry;
            if (prevRev == null)
                prevRev = new CommitEntry(_repository.EmptyModel, ModelMetadata.Empty);
            return prevRev;
        }

        /// <summary>
        /// Uses the write adapter given at construction and the default options.
        /// </summary>
        public void Save()
        {
            Save(_writeAdapter, SaveOptions.Default);
        }

        public void Save(SaveOptions saveOptions)
        {
            Save(_writeAdapter, saveOptions);
        }

        public void Save(IWriteAdapter writeAdapter)
        {
            Save(writeAdapter, SaveOptions.Default);
        }

        /// <summary>
        /// Shows up to 100 lines of the repository tree under the root's last committed entry.
        /// </summary>
        public override string ToString()
        {

            return string.Join(Environment.NewLine, GetDebugTree(_rootNode.CorrespondingObject.ObjectId, 100));
        }

        /// <summary>
        /// Copies each subtree under targetIdentifier with new identifiers salted with the copy
        /// salt. Each copy's non-containment references are then recreated: targets inside the
        /// copied set point to their copies, and targets outside it stay. An unknown target returns
        /// an empty map.
        /// </summary>
        public IDictionary<Identifier, Identifier> CopyObjects(Identifier targetIdentifier, params Identifier[] identifiers)
        {
            var oldNewIdentifierDictionary = new Dictionary<Identifier, Identifier>();
            if (!_treeNodes.ContainsKey(targetIdentifier))
                return oldNewIdentifierDictionary;

            foreach (var id in identifiers)
            {
                AddOldIdentifierAndItsSubtreeToQueue(id, targetIdentifier, oldNewIdentifierDictionary, Resources.Tokens.CopySalt);
            }
            foreach (var id in oldNewIdentifierDictionary)
            {
                var refs = GetOutReferences(id.Key);
                foreach (var reference in refs)
                {
                    if (reference.GroupName != IntermediateReference.ContainmentReference)
                    {
                        if (oldNewIdentifierDictionary.ContainsKey(reference.Target))
                        {
                            AddReference(id.Value, reference.GroupName, oldNewIdentifierDictionary[reference.Target]);
                        }

                        else
                        {
                            AddReference(id.Value, reference.GroupName, reference.Target);
                        }
                    }
                }
            }
            return oldNewIdentifierDictionary;
        }

        /// <summary>
        /// Works like CopyObjects with the given salt, then redirects everything that pointed at
        /// the originals to the copies and deletes the originals. The returned map goes from old
        /// identifiers to new ones.
        /// </summary>
        public IDictionary<Identifier, Identifier> ReplaceObjectsBySaltedCopies(string salt, Identifier targetIdentifier, params Identifier[] identifiers)
        {
            var oldNewIdentifierDictionary = new Dictionary<Identifier, Identifier>();
            if (!_treeNodes.ContainsKey(targetIdentifier))
                return oldNewIdentifierDictionary;

            foreach (var id in identifiers)
            {
                AddOldIdentifierAndItsSubtreeToQueue(id, targetIdentifier, oldNewIdentifierDictionary, salt);
            }
            foreach (var id in oldNewIdentifierDictionary)
            {
                var refs = GetOutReferences(id.Key);
                foreach (var reference in refs)
                {
                    if (reference.GroupName != IntermediateReference.ContainmentReference)
                    {
                        if (oldNewIdentifierDictionary.ContainsKey(reference.Target))
                        {
                            AddReference(id.Value, reference.GroupName, oldNewIdentifierDictionary[reference.Target]);
                        }

                        else
                        {
                            AddReference(id.Value, reference.GroupName, reference.Target);
                        }
                    }
                }
            }
            foreach (var pair in oldNewIdentifierDictionary)
            {
                // For state-machine groups, the referring object is used from its copy when it was
                // copied. Every tag whose value equals the old identifier is rewritten to the new
                // one, and the result is stored back through AddObject.
                var references = GetInReferences(pair.Key).Where(r => r.GroupName.StartsWith(IntermediateReference.StateMachineStateProperty)).ToList();
                foreach (var reference in references)
                {
                    Identifier srcKey;
                    var srcObject = GetObject(oldNewIdentifierDictionary.TryGetValue(reference.Source, out srcKey) ? srcKey : reference.Source);
                    foreach (var state in srcObject.Tags.Where(t => (Identifier)t.Value == pair.Key))
                    {
                        srcObject = srcObject.AddOrUpdateTag(state.Name, pair.Value.Id);
                    }
                    AddObject(srcObject);
                }
                // References from objects outside the copied set are moved: each one is deleted
                // from the original and added to the copy.
                references = GetInReferences(pair.Key).Where(r => !oldNewIdentifierDictionary.Keys.Contains(r.Source)).ToList();
                foreach (var reference in references)
                {
                    DeleteReference(reference.Source, reference.GroupName, pair.Key);
                    AddReference(reference.Source, reference.GroupName, pair.Value);
                }
            }
            // Originals are deleted only after the moves above. This way, outside referrers no
            // longer appear among their in-references when DeleteObject follows delete
            // constraints.
            foreach (var pair in oldNewIdentifierDictionary)
            {
                DeleteObject(pair.Key);
            }
            return oldNewIdentifierDictionary;
        }

        /// <summary>
        /// Picks a new identifier by hashing repeatedly with the salt until the view has no object
        /// under it. Extended tags get a guid derived from the old tag guid and the new identifier.
        /// The copy starts out dangling, receives copies of its owned subtree, and is then moved
        /// under the target and added to the map.
        /// </summary>
        private void AddOldIdentifierAndItsSubtreeToQueue(Identifier id, Identifier targetIdentifier, IDictionary<Identifier, Identifier> oldNewIdentifierDictionary, string salt)
        {
            var originalObject = GetObject(id);

            if (originalObject == null)
                return;

            // For example, if the first salted hash collides with an existing object, that hash is
            // salted again, and so on until a free identifier is found.
            var newIdentifier = id.Id;
            do
            {
                newIdentifier = GuidGenerator.GetGuid(newIdentifier, salt);
            } while (GetObject(newIdentifier) != null);

            var oldTags = new List<IIntermediateTag>();

            foreach (var tag in originalObject.Tags)
            {
                var ext = tag as IntermediateTagExt;
                if (ext != null)
                {
                    oldTags.Add(IntermediateTagExt.Create(ext.Name, ext.Value, GuidGenerator.GetGuid(ext.Guid, newIdentifier), ext.BaseClass, ext.Notes));
                }
                else
                {
                    oldTags.Add(tag);
                }
            }

            var newObject = new IntermediateObject(originalObject.MetaInfo, newIdentifier, originalObject.PropertyBag.ToArray(), oldTags);
            AddObject(newObject);
            var ownedReferences = GetOwned(id);
            foreach (var subId in ownedReferences)
            {
                AddOldIdentifierAndItsSubtreeToQueue(subId, newObject.Identifier, oldNewIdentifierDictionary, salt);
            }

            // The containment is added after the children are copied, because their copies are
            // placed under the new object while it is still dangling.
            AddReference(newObject.Identifier, IntermediateReference.ContainmentReference, targetIdentifier);
            oldNewIdentifierDictionary.Add(id, newObject.Identifier);
        }

        /// <summary>
        /// Returns ObjectId.Empty for an unknown identifier. Otherwise pending edits are committed
        /// first, so the id matches the node's current content.
        /// </summary>
        public ObjectId GetOid(Identifier identifier)
        {
            var node = GetTreeNode(identifier);
            if (node == null)
                return ObjectId.Empty;
            EnsureCommittedTreeNodes();
            return node.CorrespondingObject.ObjectId;
        }

        /// <summary>
        /// Copies with no exceptions and with the dangling-reference check enabled.
        /// </summary>
        public HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
        {
            return CopyTo(targetView, identifiers, new List<Identifier>(), targetOwner, false);
        }

        private void EnsureCommittedTreeNodes()
        {
            MarkForCommit(_rootNode);
        }

        /// <summary>
        /// Post-order: children are written first, so their new ids are known when the parent's
        /// entry is built. Subtrees without modifications are skipped and keep their existing
        /// entries.
        /// </summary>
        private void MarkForCommit(TreeNode node)
        {
            if (node == null)
                return;
            if (!node.HasModifications)
                return;
            foreach (var child in node.Children)
            {
                MarkForCommit(child);
            }
            IObject newEntry;
            if (node.CurrentObject != null)
            {
                // Child ids and references are sorted, so the new entry does not depend on the
                // order in which they were added.
                var children = node.Children.Select(n => n.CorrespondingObject.ObjectId).OrderBy(o=>o).ToArray();
                IntermediateReference containment = null;
                var owner = node.Parent?.CurrentObject?.Identifier;
                // A node whose parent has no object, such as the model directly under a commit,
                // gets no containment reference.
                if (owner != null)
                {
                    containment = new IntermediateReference(node.CurrentObject.Identifier, owner,
                                                            IntermediateReference.ContainmentReference);
                }
                newEntry = new ModelEntry(node.CurrentObject, children, node.CurrentReferences.OrderBy(p=>p).ToArray(), containment);
            }
            else
            {
                ModelMetadata newMeta;
                ObjectId[] ancestors;
                // A new commit keeps the previous commit's metadata, marked unpersisted, and names
                // that commit as its only ancestor. GetTargetRevision walks this chain back to the
                // last saved revision.
                if (node.CorrespondingObject is CommitEntry)
                {
                    newMeta = ((CommitEntry)node.CorrespondingObject).Metadata;
                    newMeta = newMeta.WithPersisted(false);
                    ancestors = new[] { node.CorrespondingObject.ObjectId};
                }
                else
                {
                    newMeta = new ModelMetadata("", "", false);
                    ancestors = new ObjectId[0];
                }
                // Single throws unless a commit node has exactly one child.
                newEntry = new CommitEntry(node.Children.Single().CorrespondingObject.ObjectId, newMeta, ancestors);
            }
            _repository.AddObject(newEntry);
            node.MarkAsCommitted(newEntry);
        }

        public HashSet<Identifier> CopyTo(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> exceptWith, Identifier targetOwner, bool ignoreDependencies = false)
        {
            return CopyToInternal(targetView, identifiers, exceptWith, targetOwner, ignoreDependencies, CopyMode.Copy);
        }

        /// <summary>
        /// Additive mode neither deletes extra target descendants nor removes the target's outdated
        /// references.
        /// </summary>
        public HashSet<Identifier> CopyToAdditive(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> exceptWith, Identifier targetOwner, bool ignoreDependencies = false)
        {
            return CopyToInternal(targetView, identifiers, exceptWith, targetOwner, ignoreDependencies, CopyMode.CopyAdditive);
        }

        /// <summary>
        /// Copies each identifier's subtree, minus the exceptions, into a target StaticView, under
        /// targetOwner or the target's CurrentRoot. Copy and Sync delete target descendants missing
        /// from the source, and only Copy also removes stale outgoing references. Unless
        /// ignoreDependencies is set, references left pointing nowhere are then removed, cascading
        /// through delete constraints.
        /// </summary>
        private HashSet<Identifier> CopyToInternal(IModelView targetView, ICollection<Identifier> identifiers, ICollection<Identifier> exceptWith, Identifier targetOwner, bool ignoreDependencies, CopyMode copyMode)
        {
            var res = new HashSet<Identifier>();
            var targetStaticView = targetView as StaticView;
            if (targetStaticView == null)
                throw new ArgumentException(Resources.UniqueMintRepo.StaticViewExpected, Resources.Tokens.TargetViewKey);
            if (targetOwner == null || targetOwner == Identifier.Empty)
                targetOwner = targetStaticView.CurrentRoot;
            if (targetView.GetObject(targetOwner) == null)
                throw new ArgumentException(Resources.ModelMessages.TargetModelDoesNotContainTargetOwnerIdntfr, Resources.Tokens.TargetOwner);
            var exceptions = new HashSet<Identifier>(exceptWith);

            // Traverse follows a node's children unless that node's own identifier is an
            // exception. In additive mode it also follows them when the target already holds that
            // node's object.
            IEnumerable<TreeNode> BrowseNonExceptionChildren(TreeNode node)
            {
                return node.Children.Where(n => !exceptions.Contains(node.CurrentObject.Identifier) || copyMode == CopyMode.CopyAdditive && targetStaticView.GetObject(node.CurrentObject.Identifier) != null);
            }

            foreach (var identifier in identifiers)
            {
                var node = GetTreeNode(identifier);
                if (node == null)
                {
                    throw new ArgumentException(string.Format(Resources.ModelMessages.MainObjectIsNotInCurrentView, identifier),
                        Resources.Tokens.IdentifiersKey);
                }

                // Any identifier not found in the source throws ArgumentException, possibly after
                // earlier identifiers were already copied.
                var subIdentifiers = new HashSet<Identifier>(node.Traverse(BrowseNonExceptionChildren)
                    .Select(p => p.CurrentObject.Identifier)
                    .Where(p => !exceptions.Contains(p)));

                // Captured before deletions in the target, which would drop these incoming
                // references from outside the subtree.
                var oldInRefs = subIdentifiers.SelectMany(s => targetStaticView.GetInReferences(s).Where(r => !subIdentifiers.Contains(r.Source))).ToList();
                if (copyMode != CopyMode.CopyAdditive)
                {
                    // remove children in target
                    foreach (var subId in subIdentifiers)
                    {
                        var subNode = targetStaticView.GetTreeNode(subId);
                        if (subNode == null)
                            continue;
                        var subIdValues = new HashSet<Identifier>(subNode.Traverse(p => p.Children).Select(p => p.CurrentObject.Identifier));
                        subIdValues.ExceptWith(subIdentifiers);
                        foreach (var toRemove in subIdValues)
                        {
                            targetStaticView.DeleteObject(toRemove);
                        }
                    }
                }
                foreach (var subId in subIdentifiers)
                {
                    targetStaticView.AddObject(GetObject(subId));
                    // if !append; remove out refs in target
                    if (copyMode == CopyMode.Copy)
                    {
                        // Removes target references that the source no longer has, matched by
                        // reference equality. Containment is excluded so the target hierarchy
                        // stays in place.
                        var oldRefs = targetStaticView.GetOutReferences(subId).Except(GetOutReferences(subId)).Where(r => r.GroupName != IntermediateReference.ContainmentReference).ToList();
                        foreach (var oldRef in oldRefs)
                        {
                            targetStaticView.DeleteReference(oldRef.Source, oldRef.GroupName, oldRef.Target);
                        }
                    }
                }
                foreach (var subId in subIdentifiers)
                {
                    foreach (var reference in GetOutReferences(subId))
                    {
                        // The main object's own containment is skipped so that SetOwner below
                        // decides its placement. Containment of the inner objects recreates the
                        // hierarchy in the target.
                        if (reference.Source == identifier && reference.GroupName == IntermediateReference.ContainmentReference) // special case: do not move out of current parent
                            continue;
                        targetStaticView.AddReference(reference.Source, reference.GroupName, reference.Target);
                    }
                }

                // An excepted main identifier is left where the target already holds it.
                if (!exceptions.Contains(identifier))
                    targetStaticView.SetOwner(identifier, targetOwner);
                // Restores the captured incoming references, which the deletions and re-additions
                // above may have removed.
                foreach (var reference in oldInRefs)
                {
                    targetStaticView.AddReference(reference.Source, reference.GroupName, reference.Target);
                }
            }

            var technologyViews = _repository.GetTechnologyViews();
            if (!ignoreDependencies)
            {
                foreach (var identifier in identifiers)
                {
                    var newNode = targetStaticView.GetTreeNode(identifier);
                    // The queue starts with the stored references of every node in the copied
                    // subtree, plus the main object's outgoing references, including its
                    // synthesized containment.
                    var queue = new Queue<IntermediateReference>(newNode.Traverse(p => p.Children)
                        .SelectMany(p => p.CurrentReferences));
                    foreach (var reference in targetStaticView.GetOutReferences(identifier))
                    {
                        queue.Enqueue(reference);
                    }
                    while (queue.Count != 0)
                    {
                        var reference = queue.Dequeue();
                        // A reference counts as dangling only when its target exists neither in
                        // the target view nor in any technology view.
                        if (targetView.GetObject(reference.Target) == null && technologyViews.All(p => p.GetObject(reference.Target) == null))
                        {
                            targetView.DeleteReference(reference.Source, reference.GroupName, reference.Target);
                            res.Add(reference.Target);

                            // With the delete constraint, the source goes too. Its incoming
                            // references are queued before the delete, so each becomes dangling in
                            // turn and can cascade further.
                            if ((reference.Constraints & IntermediateReferenceConstraint.DeleteConstraint) != 0)
                            {
                                foreach (var inRef in targetView.GetInReferences(reference.Source))
                                {
                                    queue.Enqueue(inRef);
                                }
                                var deleteSet = targetView.DeleteObject(reference.Source);

                                res.UnionWith(deleteSet);
                            }
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Sync deletes target descendants missing from the source but keeps the target's other
        /// outgoing references. The set of removed identifiers is discarded.
        /// </summary>
        public void SyncTo(IModelView targetView, ICollection<Identifier> identifiers, Identifier targetOwner)
        {
            CopyToInternal(targetView, identifiers, new Identifier[0], targetOwner, false, CopyMode.Sync);
        }

        private enum CopyMode
        {
            Copy,
            Sync,
            CopyAdditive
        }

        /// <summary>
        /// -1 is returned as a fixed value, meaning no count is provided.
        /// </summary>
        public long ApproximateElementCount => -1;
    }
}
