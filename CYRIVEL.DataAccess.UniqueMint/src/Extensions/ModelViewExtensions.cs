/*
 * Extension helpers over IModelView. RemoveUnreferencedElements prunes every element that the view
 * reports as unreachable from a root element. GetReadableDifferences compares a reference view
 * with a migrated raw view, one identifier at a time, and returns the differences it judges
 * ignorable along with two text reports. ReplaceObjectsBySaltedCopies works only on a StaticView
 * and maps each original identifier to the identifier of its salted copy. Logging goes through
 * NLog.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.ModelViews;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CYRIVEL.DataAccess.UniqueMint.Extensions
{
    /// <summary>
    /// Extensions for model reader and model view.
    /// </summary>
    public static class ModelViewExtensions
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Removes the unreferenced elements.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="rootElement">The root element.</param>
        /// <returns></returns>
        public static IEnumerable<Identifier> RemoveUnreferencedElements(this IModelView view, Identifier rootElement, bool includeRoot = false)
        {
            // A null view deletes nothing and yields an empty list.
            if (view == null)
            {
                logger.Debug("RemoveUnreferencedElements: ");
                return new List<Identifier>();
            }
            // The unreferenced set is collected before any deletion, and then each element in it
            // is deleted from the view.
            var unreferencedElements = view.FindUnreferencedElements(rootElement, includeRoot);
            foreach (var id in unreferencedElements)
            {
                // The IsTraceEnabled check avoids building the log string when trace logging is
                // off.
                if (logger.IsTraceEnabled) logger.Trace("RemoveUnreferencedElements: Removing object with identifier " + id.Id);
                view.DeleteObject(id);
            }
            return unreferencedElements;
        }

        /// <summary>
        /// Gets a human readable difference between two given views.
        /// </summary>
        /// <param name="referenceView">The first view, which is the reference view.</param>
        /// <param name="migratedRawView">The migratable raw view.</param>
        /// <param name="differences">The differences.</param>
        /// <param name="nonMigrateableObjectFunc">A function that decides, if a object is non migratable.</param>
        /// <param name="nonMigrateableReferenceFunc">A function that decides, if a reference is non migratable.</param>
        /// <returns></returns>
        public static Tuple<HashSet<Identifier>, string, string> GetReadableDifferences(IModelView referenceView, IModelView migratedRawView, HashSet<Identifier> differences, Func<IIntermediateObject, IIntermediateObject, bool> nonMigrateableObjectFunc, Func<List<IntermediateReference>, List<IntermediateReference>, bool> nonMigrateableReferenceFunc)
        {
            // Collects the differences judged ignorable. The first builder records object-level
            // differences, including objects present on only one side. The second records
            // reference-only differences.
            HashSet<Identifier> ignorableObjectDifferences = new HashSet<Identifier>();
            StringBuilder sbOnlyInReferenceView = new StringBuilder();
            StringBuilder sbOnlyInRawView = new StringBuilder();
            foreach (Identifier id in differences)
            {
                var referenceObject = referenceView.GetObject(id);
                var rawObject = migratedRawView.GetObject(id);
                var referenceObjectRefs = referenceView.GetOutReferences(id).ToList();
                var nonMigratableRawObjectRefs = migratedRawView.GetOutReferences(id).ToList();
                // True when exactly one side has the object or when Equals fails in either
                // direction. When both objects are missing or equal, control falls through to the
                // reference comparison.
                if ((referenceObject != null && rawObject == null) || (referenceObject != null && !referenceObject.Equals(rawObject)
                    || rawObject != null && referenceObject == null || rawObject != null && !rawObject.Equals(referenceObject)))
                {
                    // Inside this branch at least one object is non-null, so a null raw object
                    // means the reference object exists.
                    if (rawObject == null)
                    {
                        sbOnlyInReferenceView.Append(referenceObject.Identifier).Append(": ").Append(referenceObject.GetUmlType()).Append(" ")
                            .Append("only reference").AppendLine();
                    } else if (referenceObject == null)
                    {
                        sbOnlyInReferenceView.Append("only raw: ").Append(rawObject.Identifier).Append(": ").Append(rawObject.GetUmlType()).Append(" ")
                            .AppendLine();
                    }
                    else
                    {
                        // Except yields distinct items missing from the other side; for example,
                        // tags {a,b} against {b,c} give [a] and [c].
                        var nonMigratableTagsRef = referenceObject.Tags.Except(rawObject.Tags).ToList();
                        var nonMigratableTagsRaw = rawObject.Tags.Except(referenceObject.Tags).ToList();
                        bool tagDifferences = nonMigratableTagsRef.Count > 0 || nonMigratableTagsRaw.Count > 0;
                        var nonMigratablePropertiesRef = referenceObject.PropertyBag.Except(rawObject.PropertyBag).ToList();
                        var nonMigratablePropertiesRaw = rawObject.PropertyBag.Except(referenceObject.PropertyBag).ToList();
                        var propertyDifferences = nonMigratablePropertiesRef.Count > 0 || nonMigratablePropertiesRaw.Count > 0;
                        if (tagDifferences || propertyDifferences)
                        {
                            // The line format is "id: type : refProps |Tags: refTags // rawProps
                            // |Tags: rawTags". Empty parts are omitted, but the " // " separator
                            // is always written.
                            sbOnlyInReferenceView.Append(referenceObject.Identifier).Append(": ").Append(referenceObject.GetUmlType()).Append(" ").Append(": ");
                            if (nonMigratablePropertiesRef.Count > 0)
                            {
                                sbOnlyInReferenceView.Append(string.Join("|", nonMigratablePropertiesRef));
                            }
                            if (nonMigratableTagsRef.Count > 0)
                            {
                                sbOnlyInReferenceView.Append(" |Tags: ").Append(string.Join(";", nonMigratableTagsRef));
                            }
                            sbOnlyInReferenceView.Append(" // ");
                            if (nonMigratablePropertiesRaw.Count > 0)
                            {
                                sbOnlyInReferenceView.Append(string.Join("|", nonMigratablePropertiesRaw));
                            }
                            if (nonMigratableTagsRaw.Count > 0)
                            {
                                sbOnlyInReferenceView.Append(" |Tags: ").Append(string.Join(";", nonMigratableTagsRaw));
                            }
                            sbOnlyInReferenceView.AppendLine();
                        }
                        // A tag-only difference is ignorable when every differing tag name starts
                        // with "TGV". All returns true for an empty list, so if one side has no
                        // extra tags, only the other side's names decide.
                        if (tagDifferences && !propertyDifferences)
                        {
                            if (nonMigratableTagsRef.All(t => t.Name.StartsWith("TGV")) && nonMigratableTagsRaw.All(t => t.Name.StartsWith("TGV")))
                            {
                                ignorableObjectDifferences.Add(id);
                            }
                        }
                    }
                    // The caller's predicate can also mark the difference as ignorable; it is
                    // called even when one of the two objects is null.
                    if (nonMigrateableObjectFunc(referenceObject, rawObject))
                    {
                        ignorableObjectDifferences.Add(id);
                    }
                }
                else if (!referenceObjectRefs.SequenceEqual(nonMigratableRawObjectRefs))
                {
                    // SequenceEqual is order-sensitive, so references that differ only in order
                    // reach this branch with both Except lists empty, and the line is still
                    // written.
                    var nonMigratableObjectReferencesRef = referenceObjectRefs.Except(nonMigratableRawObjectRefs).ToList();
                    var nonMigratableObjectReferencesRaw = nonMigratableRawObjectRefs.Except(referenceObjectRefs).ToList();
                    sbOnlyInRawView.Append(referenceObject != null ? referenceObject.Identifier : rawObject.Identifier).Append(": ")
                        .Append(string.Join("|", nonMigratableObjectReferencesRef))
                        .Append(" // ")
                        .Append(string.Join("|", nonMigratableObjectReferencesRaw)).AppendLine();
                    // Only the caller's predicate decides whether a reference difference is
                    // ignorable.
                    if (nonMigrateableReferenceFunc(nonMigratableObjectReferencesRef, nonMigratableObjectReferencesRaw))
                    {
                        ignorableObjectDifferences.Add(id);
                    }
                }
                else
                {
                    // Objects and out-references both match, so the identifier is treated as
                    // ignorable.
                    ignorableObjectDifferences.Add(id);
                }
            }
            // The tuple holds the ignorable identifiers, then the object-difference report, then
            // the reference-difference report.
            return Tuple.Create(ignorableObjectDifferences, sbOnlyInReferenceView.ToString(), sbOnlyInRawView.ToString());
        }

        /// <summary>
        /// Replaces the objects by salted copies.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="salt">The salt.</param>
        /// <param name="identifiers">The identifiers.</param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public static IDictionary<Identifier, Identifier> ReplaceObjectsBySaltedCopies(this IModelView view, string salt,
            params Identifier[] identifiers)
        {
            // Any view other than StaticView throws NotImplementedException.
            if (!(view is StaticView staticView))
                throw new NotImplementedException();

            IEnumerable<KeyValuePair<Identifier, Identifier>> result = new List<KeyValuePair<Identifier, Identifier>>();

            foreach (var identifier in identifiers)
            {
                // Each identifier is salted together with its owner from the view. Results are
                // concatenated lazily and only materialized by ToDictionary.
                result = result.Concat(staticView.ReplaceObjectsBySaltedCopies(salt, view.GetOwner(identifier),
                    identifier));
            }

            // Passing no identifiers gives an empty dictionary, and ToDictionary throws
            // ArgumentException if two results share the same key.
            return result.ToDictionary(c => c.Key, c => c.Value);
        }
    }
}
