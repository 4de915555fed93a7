using System;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.BuiltInQueries
{
    public static class RecursiveQueries
    {
        #region Recursive queries

        /// <summary>
        /// Returns the nearest ancestor of the given element that is of type T.
        /// </summary>
        public static T GetFirstAncestorOfType<T>(this IMyNamedElement elements) where T : class
        {
            // The element itself is never returned, even when it is of type T.
            return GetAncestors(elements).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Returns all owners of the element, nearest first.
        /// </summary>
        public static IEnumerable<IMyNamedElement> GetAncestors(this IMyNamedElement element)
        {
            return element.GetAncestorsAndSelf().Skip(1);
        }

        /// <summary>
        /// Returns the element followed by all of its owners, nearest first.
        /// </summary>
        public static IEnumerable<IMyNamedElement> GetAncestorsAndSelf(this IMyNamedElement element)
        {
            return element.Traverse(e => e.Owner);
        }

        /// <summary>
        /// Returns all elements owned directly or indirectly by the given element.
        /// </summary>
        public static IEnumerable<IMyNamedElement> GetDescendants(this IMyNamedElement rootElement)
        {
            return rootElement.GetDescendantsAndSelf().Skip(1);
        }

        /// <summary>
        /// Returns the given element followed by all elements it owns directly or indirectly.
        /// </summary>
        public static IEnumerable<IMyNamedElement> GetDescendantsAndSelf(this IMyNamedElement rootElement)
        {
            return rootElement.Traverse(e => e.OwnedElements);
        }
        #endregion

        #region Coupling

        /// <summary>
        /// Returns the elements reached by following outgoing directed relationships, up to the given depth.
        /// </summary>
        public static IEnumerable<IMyNamedElement> GetRelatedSuccessors(this IMyNamedElement element, uint depth = uint.MaxValue, params AllUmlTypes[] connectionUmlTypes)
        {
            // A depth of 0 would leave only the element itself, which Skip(1) would drop, so the
            // empty sequence is returned directly.
            if (depth == 0)
            {
                return Enumerable.Empty<IMyNamedElement>();
            }

            // Traverse yields the element itself first, which Skip(1) drops. A depth of 1
            // therefore gives only direct targets: with A->B->C, depth 1 gives B and depth 2 gives
            // B and C. Distinct is needed because Traverse repeats an element reached by more than
            // one path.
            return(element as IConnectable)?.Traverse(e => e.Outgoings.OfType<IMyDirectedRelationship>()
                .Where(r => connectionUmlTypes.Length == 0 || connectionUmlTypes.Contains(r.UmlType))
                .Where(f => object.Equals(f.Source, e)).Select(r => r.Target), depth)
                .Skip(1).Select(e => e as IMyNamedElement).Distinct()
                ??  Enumerable.Empty<IMyNamedElement>();
        }

        /// <summary>
        /// Returns the elements reached by following incoming directed relationships backwards, up to the given depth.
        /// </summary>
        public static IEnumerable<IMyNamedElement> GetRelatedPredecessors(this IMyNamedElement element, uint depth = uint.MaxValue, params AllUmlTypes[] connectionUmlTypes)
        {
            if (depth == 0)
            {
                return Enumerable.Empty<IMyNamedElement>();
            }

            return (element as IConnectable)?.Traverse(e => e.Incomings.OfType<IMyDirectedRelationship>()
                .Where(r => connectionUmlTypes.Length == 0 || connectionUmlTypes.Contains(r.UmlType))
                .Where(f => object.Equals(f.Target, e)).Select(r => r.Source), depth)
                .Skip(1).Select(e => e as IMyNamedElement).Distinct()
                ?? Enumerable.Empty<IMyNamedElement>();
        }

        /// <summary>
        /// Returns the operations of the elements the given element generalizes to, up to the given depth.
        /// </summary>
        public static IEnumerable<IMyOperation> GetOperationsFromGeneralizedElements(this IMyNamedElement element, uint depth = uint.MaxValue)
        {
            if (depth == 0)
            {
                return Enumerable.Empty<IMyOperation>();
            }

            // An element that reaches the same general element along two paths gets its operations
            // only once, because successors are already distinct. Elements that own no operations
            // are dropped by OfType.
            return element.GetRelatedSuccessors(depth, AllUmlTypes.Generalization).OfType<IOperationOwner>().SelectMany(e => e.OwnedOperations);
        }

        /// <summary>
        /// Returns the operations of the elements the given element realizes, up to the given depth.
        /// </summary>
        public static IEnumerable<IMyOperation> GetOperationsFromRealizedElements(this IMyNamedElement element, uint depth = uint.MaxValue)
        {
            if (depth == 0)
            {
                return Enumerable.Empty<IMyOperation>();
            }

            // Both plain realizations and interface realizations count as realized elements.
            return element.GetRelatedSuccessors(depth, AllUmlTypes.Realization, AllUmlTypes.InterfaceRealization).OfType<IOperationOwner>().SelectMany(e => e.OwnedOperations);
        }

        /// <summary>
        /// Returns the attributes of the classifiers the given element generalizes to, up to the given depth.
        /// </summary>
        public static IEnumerable<IMyProperty> GetAttributesFromGeneralizedElements(this IMyNamedElement element, uint depth = uint.MaxValue)
        {
            if (depth == 0)
            {
                return Enumerable.Empty<IMyProperty>();
            }

            return element.GetRelatedSuccessors(depth, AllUmlTypes.Generalization).OfType<IMyClassifier>().SelectMany(e => e.OwnedAttributes);
        }

        /// <summary>
        /// Returns the attributes of the classifiers the given element realizes, up to the given depth.
        /// </summary>
        public static IEnumerable<IMyProperty> GetAttributesFromRealizedElements(this IMyNamedElement element, uint depth = uint.MaxValue)
        {
            if (depth == 0)
            {
                return Enumerable.Empty<IMyProperty>();
            }

            return element.GetRelatedSuccessors(depth, AllUmlTypes.Realization, AllUmlTypes.InterfaceRealization).OfType<IMyClassifier>().SelectMany(e => e.OwnedAttributes);
        }

        /// <summary>
        /// Returns the nearest ancestor shared by the two given elements.
        /// </summary>
        public static IMyNamedElement GetLeastCommonAncestor(this IMyNamedElement element1, IMyNamedElement element2)
        {
            if (element1 == null || element2 == null)
            {
                return null;
            }

            // The ancestor chains come nearest first, so the stacks hold the root on top, and
            // popping walks both chains down from the root in step.
            var stack1 = new Stack<IMyNamedElement>(element1.GetAncestorsAndSelf());
            var stack2 = new Stack<IMyNamedElement>(element2.GetAncestorsAndSelf());

            IMyNamedElement element1Ancestor = stack1.Peek();
            IMyNamedElement element2Ancestor = stack2.Peek();

            IMyNamedElement lastElement1Ancestor = element1Ancestor;
            // The loop runs while the two chains agree. lastElement1Ancestor keeps the previous
            // shared element, because the last pop may already have moved past the point where the
            // chains differ.
            while (object.Equals(element1Ancestor, element2Ancestor) && stack1.Count > 0 && stack2.Count > 0)
            {
                lastElement1Ancestor = element1Ancestor;
                element1Ancestor = stack1.Pop();
                element2Ancestor = stack2.Pop();
            }

            // Equality still holding means one chain ran out while the chains agreed, so the last
            // popped element is the deepest shared ancestor. This happens, for example, when one
            // element owns the other.
            if (object.Equals(element1Ancestor, element2Ancestor))
            {
                return element1Ancestor;
            }
            return lastElement1Ancestor;
        }
        #endregion

        #region Traversal

        /// <summary>
        /// Depth-first traversal of the elements returned by fnRecurse, skipping cycles on the current path and stopping at the given depth.
        /// </summary> 
        public static IEnumerable<T> Traverse<T>(this T source, Func<T, IEnumerable<T>> fnRecurse, uint depth = uint.MaxValue) where T : class
        {
            // Each entry carries its own copy of the path from the source, newest first, so
            // sibling branches never see each other's elements as cycles.
            var stack = new Stack<Tuple<T, uint, T[]>>();
            stack.Push(new Tuple<T, uint, T[]>(source, 0, new T[] { }));
            while (stack.Count > 0)
            {
                var pair = stack.Pop();
                var item = pair.Item1;
                var level = pair.Item2;
                var path = pair.Item3;

                // Children reach here with a level one past their parent, so the source is level 0
                // and a depth of 1 yields the source plus its direct children. The path check
                // compares with Equals and only covers the current branch, so an item reachable by
                // two routes is yielded once per route.
                if (item is null || level > depth || path.Contains(item))
                {
                    continue;
                }

                var newPath = new T[path.Length + 1];
                path.CopyTo(newPath, 1);
                newPath[0] = item;

                // Children are pushed in the order fnRecurse returns them and popped in reverse,
                // so the last child is visited first.
                var children = fnRecurse(item);
                if (children != null)
                {
                    foreach (var child in children)
                    {
                        if (child is null)
                        {
                            continue;
                        }

                        stack.Push(new Tuple<T, uint, T[]>(child, level + 1, newPath));
                    }
                }

                // The item is yielded after its children are pushed. Because the method is lazy,
                // fnRecurse runs only as the caller enumerates.
                yield return item;
            }
        }

        /// <summary>
        /// Follows the chain of elements returned by fnRecurse, visiting each element once and stopping at the given depth.
        /// </summary> 
        public static IEnumerable<T> Traverse<T>(this T source, Func<T, T> fnRecurse, uint depth = uint.MaxValue) where T : class
        {
            var path = new Stack<KeyValuePair<T, uint>>();
            path.Push(new KeyValuePair<T, uint>(source, 0));

            var visited = new HashSet<T>();

            while (path.Count > 0)
            {
                var current = path.Pop();

                // The visited set stops an owner chain that loops back on itself. The stack never
                // holds more than one entry, so this is a straight walk along the chain.
                if (visited.Contains(current.Key)) continue;
                visited.Add(current.Key); yield return current.Key;

                var parentEl = fnRecurse(current.Key);
                // The source sits at level 0, so a depth of 2 yields the source, its parent and
                // its grandparent.
                if (parentEl != null && current.Value < depth)
                {
                    path.Push(new KeyValuePair<T, uint>(parentEl, current.Value + 1));
                }
            }
        }

        /// <summary>
        /// Traverses each of the given sources and concatenates the results.
        /// </summary> 
        public static IEnumerable<T> Traverse<T>(this IEnumerable<T> sources, Func<T, IEnumerable<T>> fnRecurse, uint depth = uint.MaxValue) where T : class
        {
            // Each source is traversed on its own, so an element reachable from several sources
            // appears once for each of them.
            return sources.SelectMany(source => source.Traverse(fnRecurse, depth));
        }
        #endregion
    }
}
