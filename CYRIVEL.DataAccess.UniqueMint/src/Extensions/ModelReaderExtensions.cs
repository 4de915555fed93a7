/*
 * Extension methods over IModelReader that walk the ownership tree formed by GetOwned and read the
 * reference graph. Several walks are offered: a lazy preorder with an explicit stack, a filtered
 * recursive postorder that prunes excluded subtrees, an eager two-stack postorder, and a
 * breadth-first walk that skips repeated identifiers. The breadth-first walk feeds CachedElements
 * and its dataflow variant, which runs the walk on its own thread. FindUnreferencedElements
 * combines a tree walk with the references to mark elements reachable from outside the tree and
 * returns the rest. The only state shared between calls is the logger.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using System;
using System.Threading.Tasks.Dataflow;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Extensions
{
    public static class ModelReaderExtensions
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Results of each root's walk are concatenated without de-duplication, so an identifier
        /// under two given roots appears twice.
        /// </summary>
        public static IEnumerable<Identifier> GetAllIdentifiers(this IModelReader modelReader,
            IEnumerable<Identifier> roots) =>
            roots.SelectMany(root => modelReader.GetAllIdentifiers(root));

        /// <summary>
        /// Lazy depth-first preorder walk. Children are pushed in GetOwned order and popped in
        /// reverse, so for R owning A then B the output is R, B, B's subtree, A. A child's GetOwned
        /// is only called once the consumer moves past it.
        /// </summary>
        public static IEnumerable<Identifier> GetAllIdentifiers(
            this IModelReader modelReader, Identifier root)
        {
            var roots = new Stack<Identifier>();
            // A root with no object yields an empty sequence. Children are pushed without this
            // check.
            if (modelReader.GetObject(root) is not null)
            {
                roots.Push(root);
            }

            while (roots.Count > 0)
            {
                var next = roots.Pop();
                yield return next;

                foreach (var child in modelReader.GetOwned(next))
                {
                    roots.Push(child);
                }
            }
        }

        public static IEnumerable<Identifier> GetAllIdentifiers(
            this IModelReader modelReader, IEnumerable<Identifier> roots,
            Func<IReadOnlyIntermediateObject, bool> includeFunc) =>
            roots.SelectMany(root => modelReader.GetAllIdentifiers(root, includeFunc));

        /// <summary>
        /// The root is passed twice so that the walk recognises the starting element and never
        /// prunes it.
        /// </summary>
        public static IEnumerable<Identifier> GetAllIdentifiers(this IModelReader modelReader,
            Identifier root, Func<Identifier, bool> includeFunc) =>
            GetAllIdentifiers(modelReader, root, root, includeFunc);

        public static IEnumerable<Identifier> GetAllIdentifiers(this IModelReader modelReader,
            Identifier root, Func<IReadOnlyIntermediateObject, bool> includeFunc) =>
            GetAllIdentifiers(modelReader, root, root, includeFunc);

        /// <summary>
        /// Recursive postorder walk in which owned results come before their owner. An excluded
        /// descendant cuts off its whole subtree, and its descendants are never tested. An excluded
        /// starting root is still descended into but not yielded. Example: R excluded owns A
        /// included, A owns B excluded, B owns C included; the result is just A.
        /// </summary>
        private static IEnumerable<Identifier> GetAllIdentifiers(this IModelReader modelReader,
            Identifier root, Identifier rootAboveAll, Func<IReadOnlyIntermediateObject, bool> includeFunc)
        {
            var obj = modelReader.GetObject(root);
            if (obj is null)
            {
                yield break;
            }
            var include = includeFunc(obj);

            // Only the starting root may be excluded and still be walked.
            if (!include && root != rootAboveAll)
            {
                yield break;
            }

            foreach (var ownedElement in modelReader.GetOwned(root))
            {
                foreach (var resultId in modelReader.GetAllIdentifiers(ownedElement, rootAboveAll, includeFunc))
                {
                    yield return resultId;
                }
            }

            if (include)
            {
                yield return root;
            }
        }

        /// <summary>
        /// Same walk, but the predicate sees the identifier. GetObject is still called so that
        /// identifiers with no object are skipped.
        /// </summary>
        private static IEnumerable<Identifier> GetAllIdentifiers(this IModelReader modelReader,
            Identifier root, Identifier rootAboveAll, Func<Identifier, bool> includeFunc)
        {
            if (modelReader.GetObject(root) is null)
            {
                yield break;
            }
            var include = includeFunc(root);

            if (!include && root != rootAboveAll)
            {
                yield break;
            }

            foreach (var ownedElement in modelReader.GetOwned(root))
            {
                foreach (var resultId in modelReader.GetAllIdentifiers(ownedElement, rootAboveAll, includeFunc))
                {
                    yield return resultId;
                }
            }

            if (include)
            {
                yield return root;
            }
        }

        /// <summary>
        /// Finds the elements below the root that are neither referenced from outside the root's tree
        /// nor linked to elements that are
        /// </summary>
        public static ISet<Identifier> FindUnreferencedElements(this IModelReader modelReader,
            Identifier rootElement,
            bool includeRoot = false)
        {
            if (modelReader is null)
            {
                _logger.Debug(Strings.FindUnreferencedElements_null_model_reader);
                return new HashSet<Identifier>();
            }

            if (modelReader.GetObject(rootElement) is null)
            {
                _logger.Debug(Strings.FindUnreferencedElements_no_object_for_root_element);
                return new HashSet<Identifier>();
            }

            // The full tree, including the root, defines "inside". A reference from the root
            // therefore never counts as external, even when the root itself is not a candidate.
            var allElementsWithRoot = new HashSet<Identifier>(GetAllIdentifiers(modelReader, rootElement));
            var relevantElements = new HashSet<Identifier>(allElementsWithRoot);

            if (!includeRoot)
            {
                relevantElements.Remove(rootElement);
            }

            // Reached, for example, when the root owns nothing and includeRoot is false.
            if (relevantElements.Count <= 0)
            {
                _logger.Debug(string.Format(Strings.FindUnreferencedElements_no_elements_for_the_root, rootElement));
                return new HashSet<Identifier>();
            }

            var referencedElements = new HashSet<Identifier>();
            // Seeds the marked set with candidates that have at least one incoming reference whose
            // source lies outside the tree.
            foreach (var relevantElement in relevantElements)
            {
                var inReferences = modelReader
                    .GetInReferences(relevantElement)
                    .Where(reference => !allElementsWithRoot.Contains(reference.Source));

                if (inReferences.Any())
                {
                    referencedElements.Add(relevantElement);
                }
            }

            // Breadth-first propagation over candidates. A marked element marks its out-reference
            // targets and the sources of incoming references flagged Required or Composite (either
            // flag suffices). Example: X outside references A, A references B, and C holds a
            // Required reference to A; then A, B and C are marked.
            var referencedElementsQueue = new Queue<Identifier>(referencedElements);
            while (referencedElementsQueue.Count > 0)
            {
                var currentReferencer = referencedElementsQueue.Dequeue();
                var outReferenceTargets = modelReader
                    .GetOutReferences(currentReferencer)
                    .Where(reference => relevantElements.Contains(reference.Target))
                    .Select(reference => reference.Target);
                var inReferenceSources = modelReader
                    .GetInReferences(currentReferencer)
                    .Where(reference => relevantElements.Contains(reference.Source))
                    .Where(reference => (reference.Constraints & (ReferenceConstraints.Required | ReferenceConstraints.Composite)) != 0)
                    .Select(reference => reference.Source);

                var referencedIdentifiers = outReferenceTargets.Concat(inReferenceSources);

                foreach (var referenced in referencedIdentifiers)
                {
                    // HashSet.Add returns false for an element that is already marked, so each
                    // element is enqueued at most once and the loop ends.
                    if (referencedElements.Add(referenced))
                    {
                        referencedElementsQueue.Enqueue(referenced);
                    }
                }
            }

            // What remains was never reached from outside. The candidate set itself is returned.
            relevantElements.ExceptWith(referencedElements);

            return relevantElements;
        }

        /// <summary>
        /// Maps each reference to its source identifier. groupName is passed through unchanged as
        /// the filter.
        /// </summary>
        public static IEnumerable<Identifier> GetInReferences(this IModelReader modelReader,
            IReadOnlyIntermediateObject targetObject,
            string? groupName) =>
            modelReader.GetInReferences(targetObject.Identifier, groupName).Select(reference => reference.Source);

        public static IEnumerable<Identifier> GetOutReferences(this IModelReader modelReader,
            IReadOnlyIntermediateObject sourceObject,
            string? groupName) =>
            modelReader.GetOutReferences(sourceObject.Identifier, groupName).Select(reference => reference.Target);

        /// <summary>
        /// Outgoing references are listed before incoming ones.
        /// </summary>
        public static IEnumerable<IntermediateReference> GetReferences(this IModelReader modelReader,
            IReadOnlyIntermediateObject readOnlyIntermediateObject) =>
            Enumerable.Concat(
                modelReader.GetOutReferences(readOnlyIntermediateObject.Identifier),
                modelReader.GetInReferences(readOnlyIntermediateObject.Identifier));

        /// <summary>
        /// The owner identifier goes straight into GetObject with no check of its own.
        /// </summary>
        public static IIntermediateObject? GetOwnerObject(this IModelReader modelReader, Identifier childId) =>
            modelReader.GetObject(modelReader.GetOwner(childId));

        public static IEnumerable<IIntermediateObject> GetOwnedObjects(this IModelReader modelReader,
            Identifier ownerId) =>
            modelReader.GetOwned(ownerId).Select(modelReader.GetObject);

        /// <summary>
        /// Finds the root of the <see cref="ReferenceData"/> among the known roots
        /// </summary>
        public static Identifier? ReferenceDataRoot(this IModelReader modelReader) =>
            modelReader
                .GetRootIdentifiers()
                .FirstOrDefault(root => root == ReferenceData.Instance.Root);

        /// <summary>
        /// Starting with known roots retrieves their tree of all child elements
        /// </summary>
        public static IEnumerable<IIntermediateElement> CachedElements(this IModelReader modelReader) =>
            modelReader.CachedElements(ReadOptions.Default);

        /// <summary>
        /// Starting with known roots retrieves their tree of all child elements
        /// </summary>
        public static IEnumerable<IIntermediateElement> CachedElements(this IModelReader modelReader,
            ReadOptions options)
        {
            // Roots depend on the options, and elements are then gathered breadth-first from them.
            var roots = modelReader.GetRootIdentifiers(options);

            return modelReader
                    .AllElements(roots)
                    .SelectMany(modelReader.GetElements);
        }

        /// <summary>
        /// Starting with given roots retrieves their tree of all child elements
        /// </summary>
        public static IEnumerable<IIntermediateElement> CachedElements(this IModelReader modelReader,
            params Identifier[] roots) =>
            modelReader.AllElements(roots)
                .SelectMany(modelReader.GetElements);

        /// <summary>
        /// Starting with known roots retrieves their tree of all child elements
        /// Returns them using the returns a <see cref="ISourceBlock{IIntermediateElement}"/>.
        /// </summary>
        public static ISourceBlock<IIntermediateElement> CachedElementsFlow(this IModelReader modelReader,
            ReadOptions options)
        {
            var roots = modelReader.GetRootIdentifiers(options);
            // The block runs GetElements for each identifier on its own tasks, concurrently with
            // the walk below.
            var getElementsBlock = new TransformManyBlock<Identifier, IIntermediateElement>(modelReader.GetElements);

            var thread = new Thread(() =>
            {
                try
                {
                    foreach (var identifier in modelReader.AllElements(roots))
                    {
                        // Post is tried first. If the block declines, the thread blocks on
                        // SendAsync until the offer is accepted or declined.
                        var queued = getElementsBlock.Post(identifier);

                        if (!queued)
                        {
                            getElementsBlock.SendAsync(identifier).Wait();
                        }
                    }

                    // Completion is signalled only after every identifier has been offered, so the
                    // block finishes once the queued items are transformed. An exception in the walk
                    // faults the block instead.
                    getElementsBlock.Complete();
                }
                catch (Exception ex)
                {
                    ((IDataflowBlock)getElementsBlock).Fault(ex);
                }
            })
            { Name = Strings.ModelReaderExtensions_CachedElementsFlow_thread_name };

            // The walk starts before the block is returned, so output may already be buffered.
            // Consumers read from the block and can await its Completion.
            thread.Start();

            return getElementsBlock;
        }

        /// <summary>
        /// Uses the default roots and yields each element's owned elements before the element
        /// itself.
        /// </summary>
        public static IEnumerable<IIntermediateElement> CachedElementsPostorder(this IModelReader modelReader)
        {
            var roots = modelReader.GetRootIdentifiers();

            return modelReader
                .AllElementsPostorder(roots)
                .SelectMany(modelReader.GetElements);
        }

        /// <summary>
        /// Eager two-stack postorder: the whole tree is walked before anything is returned, and
        /// there is no duplicate check. Example: R owns A then B. Popping from stack2 gives R, B,
        /// A, and these are pushed onto stack1, which enumerates top-first as A, B, R.
        /// </summary>
        private static IEnumerable<Identifier> AllElementsPostorder(this IModelReader modelReader,
            IEnumerable<Identifier> roots)
        {
            var stack1 = new Stack<Identifier>();
            var stack2 = new Stack<Identifier>(roots);

            while (stack2.Count != 0)
            {
                var current = stack2.Pop();

                stack1.Push(current);

                foreach (var child in modelReader.GetOwned(current))
                {
                    stack2.Push(child);
                }
            }

            return stack1;
        }

        /// <summary>
        /// Lazy breadth-first walk. The visited set ensures each identifier is yielded once, and a
        /// repeat is logged and skipped, so an element owned twice or reached through a cycle is
        /// not expanded again.
        /// </summary>
        private static IEnumerable<Identifier> AllElements(this IModelReader modelReader,
            IEnumerable<Identifier> roots)
        {
            var visited = new ConcurrentDictionary<Identifier, byte>();
            var remainingRoots = new ConcurrentQueue<Identifier>(roots);

            while (remainingRoots.Count > 0)
            {
                // TryDequeue can fail if the queue is emptied between the count check and the
                // dequeue. The loop then rechecks the count.
                if (!remainingRoots.TryDequeue(out var current))
                {
                    continue;
                }

                if (!visited.TryAdd(current, 0))
                {
                    _logger.Warn(string.Format(Strings.ModelReaderExtensions_AllElements_duplicate_identifier, current));
                    continue;
                }

                yield return current;

                // Children are enqueued only when the consumer asks for the next item after the
                // current one.
                foreach (var child in modelReader.GetOwned(current))
                {
                    remainingRoots.Enqueue(child);
                }
            }
        }
    }
}
