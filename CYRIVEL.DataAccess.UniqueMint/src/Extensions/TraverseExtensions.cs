/*
 * Walks a graph lazily and depth-first from a source element, with an explicit stack in place of
 * recursion. Each stack entry carries the element, its depth, and the immutable set of ancestors
 * on its own path. A cycle is cut only where it returns to an ancestor, so an element reachable
 * through several paths is yielded once per path. Depth 0 is the source, and the optional bound is
 * inclusive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Extensions
{
    public static class TraverseExtensions
    {
        /// <summary>
        /// Traverses the specified enumerable.
        /// </summary>
        /// <typeparam name="TType">The type of the type.</typeparam>
        /// <param name="source">The source.</param>
        /// <param name="fnRecurse">The fn recurse.</param>
        /// <param name="depth">The depth.</param>
        /// <returns></returns>
        public static IEnumerable<TType> Traverse<TType>(this TType source,
            Func<TType, IEnumerable<TType>> fnRecurse, uint depth = uint.MaxValue)
            where TType : class
        {
            var stack = new Stack<Tuple<TType, uint, ImmutableHashSet<TType>>>();
            // The source starts at depth 0 with no ancestors.
            stack.Push(new Tuple<TType, uint, ImmutableHashSet<TType>>(source, 0, ImmutableHashSet<TType>.Empty));
            while (stack.Any())
            {
                var popped = stack.Pop();

                var element = popped.Item1;
                var currentDepth = popped.Item2;
                var visitedSoFar = popped.Item3;
                // Null elements, elements past the depth bound, and elements already on the
                // current path are skipped. For example, with depth 1, the source and its direct
                // children are yielded, and grandchildren are popped but dropped.
                if (element == null || currentDepth > depth || visitedSoFar.Contains(element))
                    continue;

                // Add returns a new set, so sibling entries share this path and never see each
                // other's descendants.
                var newVisited = visitedSoFar.Add(element);
                var recurse = fnRecurse(element);
                if (recurse != null)
                {
                    // Children are pushed in order and popped in reverse, so the last child
                    // returned by fnRecurse is visited first.
                    foreach (var nestedElement in recurse)
                    {
                        if (nestedElement != null)
                            stack.Push(new Tuple<TType, uint, ImmutableHashSet<TType>>(nestedElement, currentDepth + 1,
                                newVisited));
                    }
                }

                // fnRecurse runs before the element is yielded, and only as far as the caller
                // enumerates.
                yield return element;
            }
        }
    }
}
