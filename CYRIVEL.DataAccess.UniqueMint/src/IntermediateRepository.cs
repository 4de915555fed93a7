/*
 * Keeps model revisions in an in-memory object store and builds them from streams of intermediate
 * elements. Read merges built-in profile elements, elements from model injections and a reader's
 * elements into one bounded dataflow buffer. LoadElements drains that buffer, builds ModelEntry
 * nodes from the leaves upward, hangs every root under a fragment-mode dummy entry and stores a
 * CommitEntry whose ObjectId names the new revision. Views, Diff and Save resolve revisions
 * through GetObject on the same store. Diff walks two revision trees side by side, then widens the
 * changed identifiers along references selected by constraint flags.
 */
using JetBrains.Annotations;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;
using CYRIVEL.DataAccess.UniqueMint.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.ModelStores;
using CYRIVEL.DataAccess.UniqueMint.ModelViews;
using CYRIVEL.DataAccess.UniqueMint.ObjectStore;
using CYRIVEL.DataAccess.UniqueMint.Parser;
using CYRIVEL.DataModels.MyUml.Uml2;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;

namespace CYRIVEL.DataAccess.UniqueMint
{
    public sealed class IntermediateRepository : IIntermediateRepository, IDisposable
    {
        /// <summary>
        /// A model entry with no children around an object whose identifier is ModelsObject;
        /// _emptyEntry commits it with empty metadata, and EmptyModel exposes that commit's id.
        /// </summary>
        static readonly ModelEntry _emptyModelEntry = new ModelEntry(new IntermediateObject(new MetaInfo(), UniqueMintConstants.ModelsObject));
        static readonly CommitEntry _emptyEntry = new CommitEntry(_emptyModelEntry.ObjectId, ModelMetadata.Empty);

        public ObjectId EmptyModel => _emptyEntry.ObjectId;

        IProfileStore _profileStore;
        private readonly IObjectStore _objectStore;
        /// <summary>
        /// Used as a set: each profile revision that LoadBuiltIn loads is stored with itself as the
        /// value.
        /// </summary>
        private readonly ConcurrentDictionary<ObjectId, ObjectId> _profileOids;
        /// <summary>
        /// Holds the reader's errors under the commit ObjectId that Read returns.
        /// </summary>
        private readonly ConcurrentDictionary<ObjectId, ModelErrors> _modelErrors = new ConcurrentDictionary<ObjectId, ModelErrors>();

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private static readonly Logger _systemLogger = LogManager.GetLogger("SystemLog");


        public IEnumerable<ObjectId> ProfileOids => _profileOids.Keys;

        /// <summary>
        /// The scheme picks the injections that each non-bare Read adds. LostAndFound is added only
        /// for SatReader when ReplicateCreated is enabled. ReferenceData is added for SatReader and
        /// SatClipboard, after LostAndFound.
        /// </summary>
        public IntermediateRepository(string scheme)
        {
            _objectStore = new DictionaryObjectStore();
            _profileOids = new ConcurrentDictionary<ObjectId, ObjectId>();

            _profileStore = new GlobalProfileStore();

            ModelInjections = new List<IModelInjection>();

            // Puts the empty model and its commit in the store so EmptyModel resolves through
            // GetObject.
            AddObject(_emptyModelEntry);
            AddObject(_emptyEntry);

            if (UniqueMintSettingsManager.IsEnabled(UniqueMintSettings.ReplicateCreated, true) && scheme == Scheme.SatReader)
            {
                ModelInjections.Add(LostAndFound.Instance);
            }

            if (scheme == Scheme.SatReader || scheme == Scheme.SatClipboard)
            {
                ModelInjections.Add(ReferenceData.Instance);
            }
        }

        public IList<IModelView> GetTechnologyViews()
        {
            // One view per profile revision recorded by LoadBuiltIn; the list is empty until
            // InitializeTechnologyViews or a non-bare Read has run.
            return ProfileOids.Select(GetView).ToList();
        }

        public ModelErrors GetModelErrors(ObjectId revision)
        {
            // An unknown revision gets a new empty ModelErrors, which is not stored.
            return _modelErrors.TryGetValue(revision, out var modelErrors) ? modelErrors : new ModelErrors();
        }

        public ICollection<IModelInjection> ModelInjections { get; }

        public IModelView GetView(ObjectId root, IWriteAdapter writeAdapter)
        {
            return new StaticView(this, writeAdapter, root);
        }

        public IModelView GetView(ObjectId root)
        {
            return GetView(root, null);
        }


        public IProfileStore UmlProfileStore => _profileStore;

        public IIntermediateObject CreateNewObject([CanBeNull] MetaInfo metaInfo, [CanBeNull] Identifier proposedGuid)
        {
            if (metaInfo == null)
            {
                throw new ArgumentNullException(nameof(metaInfo));
            }

            // A null proposedGuid gets a new random GUID string as the identifier; a given one is
            // used unchanged.
            Identifier guid;

            if (proposedGuid != null)
            {
                guid = proposedGuid;
            }
            else
            {
                guid = Guid.NewGuid().ToString();
            }

            return new IntermediateObject(metaInfo, guid);
        }

        public void DeleteObject(ObjectId tree)
        {
            _objectStore.Remove(tree);
        }

        /// <summary>
        /// Breadth-first walk from parent. It follows an out reference to its target and an in
        /// reference to its source only when the reference's constraint flags share a bit with the
        /// given mask. The visited set belongs to the caller and is shared across calls, so each
        /// call returns only the identifiers it reached first.
        /// </summary>
        List<Identifier> GetConnectedIds(Identifier parent, IModelView relevantView, HashSet<Identifier> visited, ReferenceConstraints outReferenceConstraints,
                                         ReferenceConstraints inReferenceConstraints)
        {
            var connectedIds = new List<Identifier>();
            var queue = new Queue<Identifier>();

            queue.Enqueue(parent);

            while (queue.Count > 0)
            {
                var currentId = queue.Dequeue();
                if (!visited.Contains(currentId))
                {
                    visited.Add(currentId);
                    foreach (var outReference in relevantView.GetOutReferences(currentId))
                    {
                        if ((outReference.Constraints & outReferenceConstraints) != 0)
                        {
                            queue.Enqueue(outReference.Target);
                        }
                    }

                    foreach (var inReference in relevantView.GetInReferences(currentId))
                    {
                        if ((inReference.Constraints & inReferenceConstraints) != 0)
                        {
                            queue.Enqueue(inReference.Source);
                        }
                    }

                    connectedIds.Add(currentId);
                }
            }

            return connectedIds;
        }

        public void AdviseObjectChange(Identifier identifier)
        {
        }

        public HashSet<Identifier> Diff(IModelView view1, IModelView view2)
        {
            // By default changes spread along primary outgoing and secondary incoming references.
            return Diff(view1, view2, ReferenceConstraints.PrimaryOut, ReferenceConstraints.SecondaryIn);
        }

        /// <summary>
        /// Starts from the identifiers whose entries differ between the two revisions. It adds
        /// everything reachable from them in either view under the constraint masks, then drops the
        /// top object of any revision in fragment mode.
        /// </summary>
        public HashSet<Identifier> Diff(IModelView view1, IModelView view2, ReferenceConstraints outConstraints, ReferenceConstraints inConstraints)
        {
            HashSet<Identifier> newlyConnectedIds = new HashSet<Identifier>(GetNewlyConnected(view1.CurrentRevision, view2.CurrentRevision));

            var visitedView1Ids = new HashSet<Identifier>();
            var visitedView2Ids = new HashSet<Identifier>();

            foreach (var newlyConnectedId in newlyConnectedIds)
            {
                // Ids already reached from an earlier seed are skipped, so each view's graph is
                // walked at most once in total.
                if (!visitedView1Ids.Contains(newlyConnectedId))
                {
                    var connectedIds = GetConnectedIds(newlyConnectedId, view1, visitedView1Ids, outConstraints, inConstraints);
                    foreach (var connectedId in connectedIds)
                    {
                        visitedView1Ids.Add(connectedId);
                    }
                }

                if (!visitedView2Ids.Contains(newlyConnectedId))
                {
                    var connectedIds = GetConnectedIds(newlyConnectedId, view2, visitedView2Ids, outConstraints, inConstraints);
                    foreach (var connectedId in connectedIds)
                    {
                        visitedView2Ids.Add(connectedId);
                    }
                }
            }

            newlyConnectedIds.UnionWith(visitedView1Ids);
            newlyConnectedIds.UnionWith(visitedView2Ids);

            // LoadElements marks its dummy top object with fragment mode on. That object exists
            // only to hold the roots, so it is removed from the result.
            foreach (var viewRevision in new[] { view1.CurrentRevision, view2.CurrentRevision })
            {
                var iObject = GetObject(viewRevision);

                var modelEntry = iObject as ModelEntry;
                var commitEntry = iObject as CommitEntry;

                if (commitEntry != null)
                {
                    // A commit is unwrapped to the model entry it points at.
                    modelEntry = GetObject(commitEntry.Object) as ModelEntry;
                }

                if (modelEntry != null)
                {
                    var fragmentModeProperty = modelEntry.Object.GetProperty(XmiConstants.NsUniqueMint, XmiConstants.FragmentModePropertyId);
                    if (fragmentModeProperty != null && fragmentModeProperty.Value == XmiConstants.FragmentModeOn)
                    {
                        newlyConnectedIds.Remove(modelEntry.Object.Identifier);
                    }
                }
            }

            return newlyConnectedIds;
        }

        /// <summary>
        /// Recursively compares two entries, unwrapping commits first, and yields the identifiers
        /// of elements that changed, appeared or disappeared. Equal ObjectIds are treated as an
        /// unchanged subtree. directRootChild is set when the parents were roots, and it makes a
        /// differing owner reference alone not count as a change.
        /// </summary>
        private IEnumerable<Identifier> GetNewlyConnected(ObjectId view1CurrentRevision, ObjectId view2CurrentRevision, bool directRootChild = false)
        {
            var object1 = GetObject(view1CurrentRevision);
            var object2 = GetObject(view2CurrentRevision);

            var commitEntry1 = object1 as CommitEntry;
            var commitEntry2 = object2 as CommitEntry;

            if (commitEntry1 != null)
            {
                object1 = GetObject(commitEntry1.Object);
            }

            if (commitEntry2 != null)
            {
                object2 = GetObject(commitEntry2.Object);
            }

            var viewEntry1 = object1 as ModelEntry;
            var viewEntry2 = object2 as ModelEntry;

            if (object1 != null && object2 != null && object1.ObjectId == object2.ObjectId)
            {
                yield break;
            }

            // An entry without an owner reference is a root, such as the dummy top entry. Roots
            // never report their own identifier, but their children are still compared.
            var rootChange = viewEntry1 != null && viewEntry1.OwnerReference == null || viewEntry2 != null && viewEntry2.OwnerReference == null;

            var same = viewEntry1 != null && viewEntry2 != null && Equals(viewEntry1.Object, viewEntry2.Object);
            var sameRefs = viewEntry1 != null && viewEntry2 != null && viewEntry1.References.SequenceEqual(viewEntry2.References);
            var sameOwner = viewEntry1 != null && viewEntry2 != null && Equals(viewEntry1.OwnerReference, viewEntry2.OwnerReference);

            // Both identifiers are reported when the object, the reference sequence or the owner
            // differ. For example, a child whose only change is a property has same false, so its
            // identifier is yielded from both sides.
            if (!(rootChange || same &&
                  sameRefs &&
                  (sameOwner || directRootChild)))
            {
                if (viewEntry1 != null)
                {
                    yield return viewEntry1.Object.Identifier;
                }

                if (viewEntry2 != null)
                {
                    yield return viewEntry2.Object.Identifier;
                }
            }

            var children1 = new List<ObjectId>();
            var children2 = new List<ObjectId>();

            if (viewEntry1 != null || viewEntry2 != null)
            {
                if (viewEntry1 == null)
                    children2 = viewEntry2.Objects.ToList();
                else if (viewEntry2 == null)
                    children1 = viewEntry1.Objects.ToList();
                else
                {
                    // Only children whose ObjectIds differ are kept. A child that is identical in
                    // both revisions drops out through Except and is never visited.
                    children1 = viewEntry1.Objects.Except(viewEntry2.Objects).ToList();
                    children2 = viewEntry2.Objects.Except(viewEntry1.Objects).ToList();
                }
            }

            var idsToCheck = new List<Identifier>();
            var ids1 = new HashSet<ObjectId>();
            foreach (var value in children1)
            {
                var object1Child = GetObject(value) as ModelEntry;
                var identifier1 = object1Child?.Object.Identifier;

                // Pairs changed children across the revisions by element identifier and recurses
                // into each pair. The nested loop compares every child on one side with every
                // child on the other.
                foreach (var child2 in children2)
                {
                    var object2Child = GetObject(child2) as ModelEntry;
                    var identifier2 = object2Child?.Object.Identifier;
                    if (identifier1 == identifier2)
                    {
                        ids1.Add(value);
                        ids1.Add(child2);
                        idsToCheck.AddRange(GetNewlyConnected(value, child2, rootChange));
                    }
                }
            }

            // Children with no partner were added or removed. Their own identifier and their whole
            // subtree are reported.
            foreach (var idToCheck in children1.Concat(children2).Except(ids1))
            {
                var objectChild = GetObject(idToCheck) as ModelEntry;
                if (objectChild != null)
                {
                    yield return objectChild.Object.Identifier;
                }

                foreach (var identifier in GetSubtreeIdentifiers(idToCheck))
                {
                    yield return identifier;
                }
            }

            foreach (var component in idsToCheck)
            {
                yield return component;
            }
        }

        /// <summary>
        /// Breadth-first over child ObjectIds, yielding the identifier of every ModelEntry reached,
        /// the root included. Ids that do not resolve to a ModelEntry are skipped along with
        /// anything below them.
        /// </summary>
        private IEnumerable<Identifier> GetSubtreeIdentifiers(ObjectId root)
        {
            var queue = new Queue<ObjectId>();
            queue.Enqueue(root);

            while (queue.Count > 0)
            {
                var modelEntry = GetObject(queue.Dequeue()) as ModelEntry;
                if (modelEntry == null)
                {
                    continue;
                }

                foreach (var child in modelEntry.Objects)
                {
                    queue.Enqueue(child);
                }

                yield return modelEntry.Object.Identifier;
            }
        }

        public ISet<Identifier> Save(ObjectId from, ObjectId to, IWriteAdapter writeAdapter, SaveOptions options = null)
        {
            if (writeAdapter == null)
            {
                throw new ArgumentNullException(nameof(writeAdapter));
            }

            // Missing options fall back to SaveOptions.Default, and the adapter receives this
            // repository so it can resolve both revisions.
            return writeAdapter.Save(this, from, to, options ?? SaveOptions.Default);
        }

        /// <summary>
        /// Drops every stored revision, profile and error set; afterwards the repository is as
        /// after construction, with only the empty model.
        /// </summary>
        public void Clear()
        {
            _objectStore.Clear();
            _profileOids.Clear();
            _modelErrors.Clear();
            // A new profile store replaces the old one, so built-in elements are rebuilt from the
            // new store on the next load.
            _profileStore = new GlobalProfileStore();

            // The empty model is stored again because EmptyModel returns the id of a static entry.
            AddObject(_emptyModelEntry);
            AddObject(_emptyEntry);
        }

        public void InitializeTechnologyViews()
        {
            LoadBuiltIn();
        }

        /// <summary>
        /// Loads the built-in profile as its own revision and records it in _profileOids. It then
        /// returns a second, already completed buffer holding the same elements, because
        /// LoadElements has drained the first one. Read feeds that copy into the model load.
        /// </summary>
        private BufferBlock<IIntermediateElement> LoadBuiltIn()
        {
            var technologyFlow = new BufferBlock<IIntermediateElement>();
            // Materialized once so that the same elements can be posted into both buffers.
            var uml = GetBuiltInElements().ToList();
            foreach (var component in uml)
            {
                technologyFlow.Post(component);
            }

            technologyFlow.Complete();

            // Zero total steps, since there is no element estimate for the profile.
            var profileId = LoadElements(_objectStore, technologyFlow, UmlProfileStore.Metadata, ReadOptions.Default, 0,
                                         out _);

            technologyFlow = new BufferBlock<IIntermediateElement>();
            foreach (var component in uml)
            {
                technologyFlow.Post(component);
            }

            technologyFlow.Complete();

            _profileOids.TryAdd(profileId, profileId);

            return technologyFlow;
        }

        public ObjectId Read(IModelReader modelReader)
        {
            return Read(modelReader, ReadOptions.Default);
        }

        /// <summary>
        /// One source element's outgoing references, with the owning reference kept apart from the
        /// rest. The shared Empty instance is only read.
        /// </summary>
        private class ElementReferences
        {
            public IntermediateReference OwnerReference { get; set; }

            public HashSet<IntermediateReference> RemainingReferences { get; } = new HashSet<IntermediateReference>();

            public static ElementReferences Empty { get; } = new ElementReferences();
        }

        /// <summary>
        /// Carries the collections that HandleObject needs from one LoadElements call.
        /// AllOwnerReferences maps an owner identifier to the identifiers of the objects it owns.
        /// </summary>
        private class LoadState
        {
            public IObjectStore ObjectStore { get; set; }

            public ILookup<Identifier, Identifier> AllOwnerReferences { get; set; }

            public Dictionary<Identifier, ObjectId> TreeElements { get; set; }

            public Dictionary<Identifier, ElementReferences> AllOutgoingReferences { get; set; }

            public HashSet<Identifier> AllIds { get; set; }

            public SortedSet<ObjectId> Roots { get; set; }
        }


        /// <summary>
        /// Bound on the merged buffer, so producers wait when 10,000 elements are waiting to be
        /// consumed.
        /// </summary>
        const int _maxMemElements = 10_000;

        public ObjectId Read(IModelReader modelReader, ReadOptions options)
        {
            if (modelReader == null)
            {
                throw new ArgumentNullException(nameof(modelReader));
            }

            // In bare mode an empty completed buffer stands in for the built-in profile, so the
            // completion wait below does not block on it.
            BufferBlock<IIntermediateElement> builtInFlow = new BufferBlock<IIntermediateElement>();
            if (!options.BareMode)
            {
                builtInFlow = LoadBuiltIn();

                // Set after LoadBuiltIn so the reader sees the profile that was just loaded.
                modelReader.Profiles = GetTechnologyViews();
            }
            else
            {
                builtInFlow.Complete();
            }

            var approximateElementCount = modelReader.ApproximateElementCount;

            // Only the reader gets the options combined with the element estimate; LoadElements
            // receives the caller's options.
            var readOptions = new ReadOptions();
            readOptions.CombineWith(options, approximateElementCount);

            var modelFlow = modelReader.CachedElementsFlow(readOptions);

            var auxillaryFlow = new BufferBlock<IIntermediateElement>();
            if (!options.BareMode)
            {
                foreach (var modelInjection in ModelInjections)
                {
                    // For each injected object, whatever the reader has cached under that
                    // identifier is added.
                    foreach (var iObject in modelInjection.Elements.OfType<IIntermediateObject>())
                    {
                        foreach (var element in modelReader.CachedElements(iObject.Identifier))
                        {
                            auxillaryFlow.Post(element);
                        }
                    }
                }

                foreach (var modelInjection in ModelInjections)
                {
                    foreach (var element in modelInjection.Elements)
                    {
                        // Injected references always go in. An injected object goes in only when
                        // the reader has no object with that identifier.
                        if (!(element is IIntermediateObject iObject) || modelReader.GetObject(iObject.Identifier) == null)
                        {
                            auxillaryFlow.Post(element);
                        }
                    }
                }
            }

            auxillaryFlow.Complete();

            // The three sources are linked without PropagateCompletion; otherwise the first source
            // to finish would complete the merged buffer and cut off the others.
            var combinedFlow = new BufferBlock<IIntermediateElement>(new DataflowBlockOptions
            {
                BoundedCapacity = _maxMemElements
            });

            builtInFlow.LinkTo(combinedFlow);
            auxillaryFlow.LinkTo(combinedFlow);
            modelFlow.LinkTo(combinedFlow);

            // Completes the merged buffer only after all three sources finish, and passes on a
            // fault or cancellation as a fault. LoadElements then sees the failure when it waits.
            Task.WhenAll(builtInFlow.Completion, auxillaryFlow.Completion, modelFlow.Completion).ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    ((IDataflowBlock)combinedFlow).Fault(task.Exception);
                }
                else if (task.IsCanceled)
                {
                    ((IDataflowBlock)combinedFlow).Fault(new OperationCanceledException());
                }
                else
                {
                    combinedFlow.Complete();
                }
            });

            var createdOid = LoadElements(_objectStore, combinedFlow, modelReader.Metadata ?? ModelMetadata.Empty, options,
                                          approximateElementCount, out var numberOfElements);

            var modelErrors = modelReader.GetModelErrors();
            // The errors are recorded under the new revision so GetModelErrors can return them
            // later.
            _modelErrors.TryAdd(createdOid, modelErrors);
            _modelErrors.TryAdd(createdOid, UmlProfileStore.GetModelErrors());
            if (modelErrors.Count > 0)
            {
                _logger.Debug(() => $@"Errors loading ""{createdOid}""");
                _logger.Debug(modelErrors.GetReadableString);
            }

            // Writes one semicolon-separated line per import to the system log, with the element
            // count taken from LoadElements.
            _systemLogger.Info(() => $"Imported \"{createdOid}\";Number-of-elements;\"{modelReader.Metadata?.Source ?? "Not specified"}\";{numberOfElements}");

            return createdOid;
        }

        /// <summary>
        /// Consumes the whole flow first, collecting objects and their references, and counts every
        /// element, references with an empty target included. It then builds ModelEntry nodes
        /// bottom-up and stores them. The return value is the ObjectId of the commit for the new
        /// revision. Blocks the calling thread until the flow completes, and rethrows a faulted
        /// flow as an AggregateException.
        /// </summary>
        private static ObjectId LoadElements(IObjectStore objectStore, ISourceBlock<IIntermediateElement> flow, ModelMetadata metadata, ReadOptions options,
                                             long approximateElementCount, out long numberOfElements_local)
        {
            var currentProgress = 0L;
            var totalSteps = approximateElementCount;

            var allOwnerReferences = new HashSet<IntermediateReference>();
            var allOutgoingReferences = new Dictionary<Identifier, ElementReferences>();

            var unhandledObjects = new HashSet<IIntermediateObject>();

            var allIds = new HashSet<Identifier>();

            var numberOfElements = 0L;
            // MaxDegreeOfParallelism 1 runs the delegate for one element at a time, so the plain
            // sets and dictionary are never touched concurrently.
            var actionBlock = new ActionBlock<IIntermediateElement>(element =>
            {
                if (element is IntermediateObject iObject)
                {
                    unhandledObjects.Add(iObject);
                    // Each object advances progress twice, once here and once when its entry is
                    // built, so halving the counter counts objects. With 100 objects, the counter
                    // reaches 200 and the reported value reaches 100.
                    options.ReportProgress(Interlocked.Increment(ref currentProgress) / 2, totalSteps);
                    allIds.Add(iObject.Identifier);
                }
                else if (element is IntermediateReference reference)
                {
                    // A reference with an empty target is dropped and takes no part in the tree.
                    if (reference.Target != Identifier.Empty)
                    {
                        // An owning reference is kept twice: in the set that builds the
                        // owner-to-children lookup, and as its source's OwnerReference. If one
                        // source has several owning references, OwnerReference holds the last one.
                        if (reference.GroupName == XmiConstants.OwningReferenceGroup)
                        {
                            allOwnerReferences.Add(reference);
                        }

                        if (!allOutgoingReferences.TryGetValue(reference.Source, out var ownerRef))
                        {
                            ownerRef = new ElementReferences();
                            allOutgoingReferences[reference.Source] = ownerRef;
                        }

                        if (reference.GroupName == XmiConstants.OwningReferenceGroup)
                        {
                            ownerRef.OwnerReference = reference;
                        }
                        else
                        {
                            ownerRef.RemainingReferences.Add(reference);
                        }
                    }
                }

                Interlocked.Increment(ref numberOfElements);
            }, new ExecutionDataflowBlockOptions
            {
                MaxDegreeOfParallelism = 1
            });

            flow.LinkTo(actionBlock, new DataflowLinkOptions
            {
                PropagateCompletion = true
            });

            actionBlock.Completion.Wait();

            numberOfElements_local = numberOfElements;
            var handledObjects = new HashSet<Identifier>();
            // Only owning references whose source is a loaded object count. The lookup maps each
            // owner to its children.
            var allOwnerLookup = allOwnerReferences.Where(e => allIds.Contains(e.Source)).ToLookup(e => e.Target, e => e.Source);
            var treeElements = new Dictionary<Identifier, ObjectId>(allIds.Count);
            var roots = new SortedSet<ObjectId>();

            var loadState = new LoadState
            {
                ObjectStore = objectStore,
                AllIds = allIds,
                AllOutgoingReferences = allOutgoingReferences,
                AllOwnerReferences = allOwnerLookup,
                Roots = roots,
                TreeElements = treeElements
            };

            while (unhandledObjects.Any())
            {
                // An object is ready once all of its children have entries. Leaves are ready in
                // the first pass. For example, if A owns B and B owns C, the passes handle C, then
                // B, then A.
                var objectsWithHandledOwners = new HashSet<IIntermediateObject>(unhandledObjects.Where(x => handledObjects.IsSupersetOf(allOwnerLookup[x.Identifier])));
                // No ready object while some remain, as happens when ownership forms a cycle. The
                // remaining objects are logged and left out of the stored tree.
                if (objectsWithHandledOwners.Count == 0)
                {
                    _logger.Fatal("No objects with handled owners");

                    foreach (var iObject in unhandledObjects)
                    {
                        _logger.Error(() => $"Unhandled {iObject} with referenced owner ids {string.Join(";", allOwnerReferences.Where(reference => reference.Source == iObject.Identifier))}");
                    }

                    break;
                }

                foreach (var ownerLessObject in objectsWithHandledOwners)
                {
                    options.ReportProgress(Interlocked.Increment(ref currentProgress) / 2, totalSteps);
                    // Must follow the children's handling, because HandleObject reads their
                    // ObjectIds from TreeElements.
                    HandleObject(loadState, ownerLessObject);

                    handledObjects.Add(ownerLessObject.Identifier);
                    unhandledObjects.Remove(ownerLessObject);
                }
            }

            var newRoots = new List<ObjectId>();

            // The shared top owner is derived from the class's full name and a fixed seed.
            var dummyOwnerGuid = GuidGenerator.GetGuid(typeof(IntermediateRepository).FullName, UniqueMintConstants.DummyOwnerGuidSeed);

            foreach (var root in roots)
            {
                if (!(objectStore.Get(root) is ModelEntry rootModelEntry))
                {
                    throw new ApplicationException($"Cannot find root model entry of root ObjectId \"{root}\"");
                }

                // link root model entries to the owner-less dummy object
                var rootWithOwner = rootModelEntry.WithOwnerReference(new IntermediateReference(rootModelEntry.Object.Identifier, dummyOwnerGuid, XmiConstants.OwningReferenceGroup));
                objectStore.Add(rootWithOwner);
                // newRoots collects the ObjectIds of the copies that carry the dummy owner, and
                // these become the dummy's children.
                newRoots.Add(rootWithOwner.ObjectId);
            }

            var ownerLessDummyObject = new IntermediateObject(new MetaInfo(), dummyOwnerGuid)
                                       .AddOrUpdateProperty(XmiConstants.NsUniqueMint, XmiConstants.FragmentModePropertyId, XmiConstants.FragmentModeOn);

            // The children are ordered by ObjectId, not by input order. The entry has no owner
            // reference, so Diff treats it as a root.
            var modelEntry = new ModelEntry(ownerLessDummyObject, newRoots.OrderBy(x => x).ToArray(), new List<IntermediateReference>());
            var commitEntry = new CommitEntry(modelEntry.ObjectId, metadata);

            objectStore.Add(modelEntry);
            objectStore.Add(commitEntry);

            // A final report marks the load complete.
            options.ReportProgress(totalSteps, totalSteps);

            return commitEntry.ObjectId;
        }

        /// <summary>
        /// Builds one immutable-style ModelEntry from an object, the ObjectIds of its children and
        /// its outgoing references. It records the entry in TreeElements so the owner's entry can
        /// list it later.
        /// </summary>
        private static void HandleObject(LoadState loadState, IIntermediateObject iObject)
        {
            var ownerReferences = loadState.AllOwnerReferences[iObject.Identifier];
            var objects = new List<ObjectId>();

            foreach (var ownerReference in ownerReferences)
            {
                // Throws KeyNotFoundException if a child has not been handled yet, which the
                // ordering in LoadElements prevents.
                objects.Add(loadState.TreeElements[ownerReference]);
            }

            if (!loadState.AllOutgoingReferences.TryGetValue(iObject.Identifier, out var outGoingReferences))
            {
                outGoingReferences = ElementReferences.Empty;
            }

            var ownerReference1 = outGoingReferences.OwnerReference;
            var remainingReferences = outGoingReferences.RemainingReferences;
            var modelEntry = new ModelEntry(iObject, objects.ToArray(), ownerReference1, remainingReferences.ToArray());
            loadState.TreeElements[iObject.Identifier] = modelEntry.ObjectId;
            loadState.ObjectStore.Add(modelEntry);

            // An object is a root when it has no owning reference, or when its owner was not
            // loaded in this batch.
            if (ownerReference1 == null || !loadState.AllIds.Contains(ownerReference1.Target))
            {
                loadState.Roots.Add(modelEntry.ObjectId);
            }
        }

        public IObject GetObject(ObjectId id)
        {
            return _objectStore.Get(id);
        }

        public void AddObject(IObject tree)
        {
            _objectStore.Add(tree);
        }

        /// <summary>
        /// Yields nothing when the profile store is empty. Otherwise it yields a synthetic Profile
        /// object first, then every cached profile element. Each element tagged as a profile
        /// element is preceded by an owning reference to that object, which gives it an owner in
        /// the tree.
        /// </summary>
        private IEnumerable<IIntermediateElement> GetBuiltInElements()
        {
            if (UmlProfileStore.IsEmpty)
            {
                yield break;
            }

            var profileGuid = GuidGenerator.GetGuid(UniqueMintConstants.BuiltInProfileGuidSeed);

            var builder = new IntermediateObjectBuilder(profileGuid);
            builder.MetaInfo.SetUmlType(AllUmlTypes.Profile);
            builder.MetaInfo.SetCreatedByConversion();
            builder.AddOrUpdateProperty(XmiConstants.NameProperty, XmiConstants.NsUml, UniqueMintConstants.BuiltInProfileName);
            builder.AddOrUpdateProperty(XmiConstants.AliasProperty, XmiConstants.NsUml, string.Empty);
            builder.AddOrUpdateProperty(XmiConstants.VisibilityProperty, XmiConstants.NsUml, XmiConstants.VisibilityPublic);
            builder.AddOrUpdateProperty(XmiConstants.NotesProperty, XmiConstants.NsExtension, string.Empty);
            builder.AddOrUpdateProperty(XmiConstants.StereotypeProperty, XmiConstants.NsExtension, XmiConstants.ProfileStereotype);

            yield return builder.ToIntermediateObject();

            foreach (var element in UmlProfileStore.CachedElements())
            {
                if (element is IIntermediateObject iObject && iObject.MetaInfo.GetInfoTag(UniqueMintConstants.ProfileInfoTag) == UniqueMintConstants.ProfileInfoTagValue)
                {
                    yield return new IntermediateReference(iObject.Identifier, profileGuid, XmiConstants.OwningReferenceGroup);
                }

                yield return element;
            }
        }

        private bool _disposedValue; // To detect redundant calls

        /// <summary>
        /// _disposedValue makes repeated calls do nothing; the store is disposed only on the first
        /// call.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _profileOids.Clear();
                    _modelErrors.Clear();
                    _objectStore.Dispose();
                }

                _disposedValue = true;
            }
        }


        public void Dispose()
        {
            Dispose(true);
        }
    }
}
