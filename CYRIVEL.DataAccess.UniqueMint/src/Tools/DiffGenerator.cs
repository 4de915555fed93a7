/*
 * Compares two model versions and reports what changed. Compare walks a set of identifiers,
 * fetches each object and its owner from the old reader (v1) and the new reader (v2), and builds a
 * DiffEntry whose DiffState flags record whether the object is new, deleted, moved, or changed in
 * its tags or properties. Each changed tag or property becomes a PropDiffEntry holding its old and
 * new value. The private comparers decide which tags and properties count as the same.
 * CompareReferences separately returns the references found in only one of the two versions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Extensions;

namespace CYRIVEL.DataAccess.UniqueMint.Tools
{
    public class DiffGenerator
    {
        /// <summary>
        /// One changed tag or property: Value comes from the new version and OldValue from the old
        /// one, and either may be null when that version lacks it.
        /// </summary>
        [DebuggerDisplay("Name={Name}, Value={Value}, OldValue={OldValue}")]
        public class PropDiffEntry : IEquatable<PropDiffEntry>
        {
            public string Name;
            public string Value;
            public string OldValue;

            public PropDiffEntry(string name, string value, string oldValue)
            {
                Name = name;
                Value = value;
                OldValue = oldValue;
            }


            public override string ToString()
            {
                // string.Format renders a null argument as an empty string, so a missing value
                // prints as ''.
                return string.Format("{0}: '{1}' --> '{2}'", Name, OldValue, Value);
            }

            /// <summary>
            /// Unlike ToString, this prints "&lt;null&gt;" for a missing value; DiffEntry.ToString
            /// calls it with an empty prefix for tag differences.
            /// </summary>
            public string ToStringPrefixed(string namePrefix = "T-")
            {
                return string.Format("{0}{1}: '{2}' --> '{3}'",
                    namePrefix, Name, OldValue ?? "<null>", Value ?? "<null>");
            }

            #region IEquatable

            public bool Equals(PropDiffEntry other)
            {
                if (ReferenceEquals(this, other)) return true;
                if (ReferenceEquals(other, null)) return false;
                // String == compares ordinally, and two nulls count as equal, so an entry with no
                // old value matches another with no old value.
                return other.Name == Name && other.Value == Value && other.OldValue == OldValue;
            }

            /// <summary>
            /// Combines the fields with the 17/31 multiply-add scheme inside unchecked, so overflow
            /// wraps instead of throwing; null values are simply skipped.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    var hash = 17;

                    hash = hash * 31 + Name.GetHashCode();
                    if (Value != null) hash = hash * 31 + Value.GetHashCode();
                    if (OldValue != null) hash = hash * 31 + OldValue.GetHashCode();

                    return hash;
                }
            }

            public override bool Equals(object obj)
            {
                if (obj == null) return false;
                if (ReferenceEquals(this, obj)) return true;

                var diffEntry = obj as PropDiffEntry;
                return diffEntry != null && Equals(diffEntry);
            }

            public static bool operator ==(PropDiffEntry left, PropDiffEntry right)
            {
                // The static object.Equals returns true for two nulls and false for one null, and
                // otherwise calls the override below, so the operators never dereference null.
                return Equals(left, right);
            }

            public static bool operator !=(PropDiffEntry left, PropDiffEntry right)
            {
                return !Equals(left, right);
            }
            #endregion
        }

        [DebuggerDisplay("DiffState={DiffState}, PropertyDifferences={PropertyDifferences}, TagDifferences={TagDifferences}, Owner={Owner}, OldOwner={OldOwner}")]
        public class DiffEntry : IEquatable<DiffEntry>
        {
            /// <summary>
            /// Key of the compared object; Owner is its owner in the new version and OldOwner its
            /// owner in the old one.
            /// </summary>
            public Identifier Guid;
            public Identifier Owner;
            public Identifier OldOwner;
            public DiffState DiffState;
            /// <summary>
            /// Left null when no property differs, and TagDifferences likewise, so null means "no
            /// change" rather than "not computed".
            /// </summary>
            public List<PropDiffEntry> PropertyDifferences;
            public List<PropDiffEntry> TagDifferences;
            /// <summary>
            /// Compare stores the new version's object here, or the old one when the object was
            /// deleted.
            /// </summary>
            public IIntermediateObject Object;

            public DiffEntry(Identifier guid, IIntermediateObject io, Identifier owner, Identifier oldOwner)
            {
                DiffState = DiffState.Unmodified;
                Guid = guid;
                Object = io;
                Owner = owner;
                OldOwner = oldOwner;
            }


            /// <summary>
            /// Unmodified is replaced rather than combined, so it never sits beside another flag:
            /// Unmodified (1) plus Moved gives 8, not 9, and TagsChanged (32) plus PropsChanged
            /// (16) gives 48.
            /// </summary>
            public void AddDiffState(DiffState flag)
            {
                DiffState = DiffState != DiffState.Unmodified ? (DiffState)((int)DiffState | (int)flag) : flag;
            }


            /// <summary>
            /// HasDiffState(Unmodified) is true only while the state still has bit 1 set, which
            /// AddDiffState clears on the first real change.
            /// </summary>
            public bool HasDiffState(DiffState flag)
            {
                return ((DiffState & flag) == flag);
            }

            public override string ToString()
            {
                return ToString(null);
            }

            /// <summary>
            /// Output is the Guid, the optional object description in brackets, the state, then one
            /// line each for property diffs, tag diffs and any owner change.
            /// </summary>
            public string ToString(Func<IIntermediateObject, string> objectInfo)
            {
                var builder = new StringBuilder();

                builder.Append(Guid);
                if (objectInfo != null) builder.Append(" [").Append(objectInfo(Object)).Append("]");

                builder.Append(", DiffState=").Append(DiffState);
                builder.Append(". " + Environment.NewLine);

                if (PropertyDifferences != null)
                {
                    builder.Append(string.Join(", ", PropertyDifferences));
                    builder.Append(Environment.NewLine);
                }

                if (TagDifferences != null)
                {
                    builder.Append(string.Join(", ", TagDifferences.Select(e => e.ToStringPrefixed("")) ));
                    builder.Append(Environment.NewLine);
                }

                // Owner lines appear only when the owners differ, so an unmoved entry's text ends
                // after its difference lines.
                if (Owner != OldOwner)
                {
                    builder.Append("OldOwner: ").Append(OldOwner ?? "<null>");
                    builder.Append(Environment.NewLine);
                    builder.Append("NewOwner: ").Append(Owner ?? "<null>");
                }

                return builder.ToString();
            }

            #region IEquatable

            /// <summary>
            /// Object is not compared, and the difference lists must match in the same order, so
            /// the same changes listed in a different order compare unequal.
            /// </summary>
            public bool Equals(DiffEntry other)
            {
                if (ReferenceEquals(this, other)) return true;
                if (ReferenceEquals(other, null)) return false;

                if (other.Guid == Guid &&
                    other.Owner == Owner &&
                    other.OldOwner == OldOwner &&
                    other.DiffState == DiffState &&
                    ((other.PropertyDifferences == null && PropertyDifferences == null) ||
                    (other.PropertyDifferences != null && PropertyDifferences != null && other.PropertyDifferences.SequenceEqual(PropertyDifferences))) &&
                    ((other.TagDifferences == null && TagDifferences == null) ||
                    (other.TagDifferences != null && TagDifferences != null && other.TagDifferences.SequenceEqual(TagDifferences))))
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Differences are hashed in name order; equal entries have equal sequences, so sorting
            /// keeps the hash consistent with Equals.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    var hash = 17;

                    hash = hash * 31 + DiffState.GetHashCode();

                    if (Guid != null) hash = hash * 31 + Guid.GetHashCode();
                    if (Owner != null) hash = hash * 31 + Owner.GetHashCode();
                    if (OldOwner != null) hash = hash * 31 + OldOwner.GetHashCode();

                    if (PropertyDifferences != null)
                    {
                        foreach (var propDiff in PropertyDifferences.OrderBy((e) => e.Name))
                        {
                            hash = hash * 31 + propDiff.GetHashCode();
                        }
                    }

                    if (TagDifferences != null)
                    {
                        foreach (var tagDiff in TagDifferences.OrderBy((e) => e.Name))
                        {
                            hash = hash * 31 + tagDiff.GetHashCode();
                        }
                    }

                    return hash;
                }
            }

            public override bool Equals(object obj)
            {
                if (obj == null) return false;
                if (ReferenceEquals(this, obj)) return true;

                var diffEntry = obj as DiffEntry;
                return diffEntry != null && Equals(diffEntry);
            }

            public static bool operator ==(DiffEntry left, DiffEntry right)
            {
                return Equals(left, right);
            }

            public static bool operator !=(DiffEntry left, DiffEntry right)
            {
                return !Equals(left, right);
            }
            #endregion
        }


        /// <summary>
        /// Returns the symmetric difference of the filtered references: those in v1 but not in v2,
        /// plus those in v2 but not in v1. Except and Union use the default equality of
        /// IntermediateReference and drop duplicates, so each reference appears once.
        /// </summary>
        public static IList<IntermediateReference> CompareReferences(IModelReader v1, IModelReader v2,
            Func<IntermediateReference, bool> referenceFilter)
        {
            // These queries are deferred; CachedElements and referenceFilter run only during the
            // Except and Union evaluation forced by ToList.
            IEnumerable<IntermediateReference> firstRefs = v1.CachedElements().OfType<IntermediateReference>().Where(referenceFilter);
            IEnumerable<IntermediateReference> secondRefs = v2.CachedElements().OfType<IntermediateReference>().Where(referenceFilter);

            IEnumerable<IntermediateReference> firstWithoutSecond = firstRefs.Except(secondRefs);
            IEnumerable<IntermediateReference> secondWithoutFirst = secondRefs.Except(firstRefs);

            return firstWithoutSecond.Union(secondWithoutFirst).ToList();
        }


        /// <summary>
        /// Unmodified is 1 rather than 0, so zero names no state and each other flag takes its own
        /// higher bit, from New at 2 up to TagsChanged at 32.
        /// </summary>
        [Flags]
        public enum DiffState
        {
            Unmodified = 1,
            New = 1 << 1,
            Deleted = 1 << 2,
            Moved = 1 << 3,
            PropsChanged = 1 << 4,
            TagsChanged = 1 << 5
        }


        /// <summary>
        /// Returns only the identifiers that changed, keyed by identifier; idsToProcess being a
        /// HashSet means each id is visited once. v1 is treated as the old version and v2 as the
        /// new one.
        /// </summary>
        public static IDictionary<Identifier, DiffEntry> Compare(
            HashSet<Identifier> idsToProcess,
            IModelReader v1, IModelReader v2,
            Func<IntermediateProperty, bool> propertyFilter,
            Func<IIntermediateTag, bool> tagFilter,
            IEqualityComparer<IntermediateProperty> propertyComparer = null,
            IEqualityComparer<IIntermediateTag> tagComparer = null)
        {
            // Only the tag comparer gets a default; a null propertyComparer is passed on to
            // Except, which then uses the default equality of IntermediateProperty.
            tagComparer = tagComparer ?? new TagComparer();

            var differences = new Dictionary<Identifier, DiffEntry>();

            foreach (var id in idsToProcess)
            {
                var v1Obj = v1.GetObject(id);
                var v2Obj = v2.GetObject(id);

                var v1Owner = v1.GetOwner(id);
                var v2Owner = v2.GetOwner(id);

                // The object is taken from v2 when present, so a deleted entry still carries its
                // v1 object.
                var diffEntry = new DiffEntry(id, v2Obj ?? v1Obj, v2Owner, v1Owner);
                // The static Equals handles nulls, so one null side means new or deleted, and two
                // present objects are compared by their own Equals.
                if (!Equals(v1Obj, v2Obj))
                {
                    if (v2Obj == null)
                    {
                        diffEntry.DiffState = DiffState.Deleted;
                    }
                    else if (v1Obj == null)
                    {
                        diffEntry.DiffState = DiffState.New;
                    }
                    else
                    {
                        // The info tag from the new object wins; the old object's tag is used only
                        // when the new one has none.
                        var eImportedTags = v2Obj.MetaInfo.GetInfoTag(Info.Prop_TagNamesExist)
                                            ?? v1Obj.MetaInfo.GetInfoTag(Info.Prop_TagNamesExist);

                        var eImportedTagNames = eImportedTags?.Split(',');

                        HashSet<string> importedTags = null;
                        HashSet<string> importedProps = null;
                        if (eImportedTagNames != null)
                        {
                            // Names starting with "p_" restrict the tag comparison (with the
                            // prefix stripped) and all other names restrict the property
                            // comparison. With no info tag both sets stay null and the `?? true`
                            // below lets every name through.
                            importedTags = new HashSet<string>(eImportedTagNames.Where(e => e.StartsWith("p_", StringComparison.Ordinal)).Select(e => e.Substring(2)));
                            importedProps = new HashSet<string>(eImportedTagNames.Where(e => !e.StartsWith("p_", StringComparison.Ordinal)));
                        }

                        // TagComparer matches names ignoring case but values exactly, so a tag
                        // whose value changed shows up in both the added and the removed list.
                        var tagsAdded = v2Obj.Tags.Except(v1Obj.Tags, tagComparer).Where(e => importedTags?.Contains(e.Name) ?? true).Where(tagFilter)
                            .Select(e => e.Name).ToList();
                        var tagsRemoved = v1Obj.Tags.Except(v2Obj.Tags, tagComparer).Where(e => importedTags?.Contains(e.Name) ?? true).Where(tagFilter)
                            .Select(e => e.Name).ToList();

                        if (tagsAdded.Count > 0 || tagsRemoved.Count > 0)
                        {
                            var diffs = new List<PropDiffEntry>();

                            // Union removes the duplicate name from such a pair, giving one entry
                            // with both values. Names are compared case-sensitively here, so a tag
                            // whose name case also changed yields two entries.
                            foreach (var tag in tagsRemoved.Union(tagsAdded))
                            {
                                diffs.Add(new PropDiffEntry(tag, v2Obj.GetTagValue(tag), v1Obj.GetTagValue(tag)));
                            }

                            diffEntry.TagDifferences = diffs;
                            diffEntry.AddDiffState(DiffState.TagsChanged);
                        }

                        // Here Except uses the given propertyComparer, or the default equality
                        // when it is null, and added and removed are filtered by importedProps and
                        // propertyFilter.
                        var propsAdded = v2Obj.PropertyBag.Except(v1Obj.PropertyBag, propertyComparer).Where(e => importedProps?.Contains(e.Name) ?? true).Where(propertyFilter).ToList();
                        var propsRemoved = v1Obj.PropertyBag.Except(v2Obj.PropertyBag, propertyComparer).Where(e => importedProps?.Contains(e.Name) ?? true).Where(propertyFilter).ToList();

                        if (propsAdded.Count > 0 || propsRemoved.Count > 0)
                        {
                            var diffs = new List<PropDiffEntry>();
                            // PropertyComparer matches on namespace and name ignoring case. A
                            // property removed and re-added with a new value, say "A.X" from "1"
                            // to "2", becomes one entry rather than two.
                            foreach (var prop in propsRemoved.Union(propsAdded, new PropertyComparer()))
                            {
                                // Values are looked up with case-sensitive name and namespace
                                // matching, and FirstOrDefault gives the default when that version
                                // has no such property.
                                diffs.Add(new PropDiffEntry(prop.Namespace + "." + prop.Name,
                                    v2Obj.PropertyBag.Where(e => e.Name == prop.Name && e.Namespace == prop.Namespace).Select(e => e.Value).FirstOrDefault(),
                                    v1Obj.PropertyBag.Where(e => e.Name == prop.Name && e.Namespace == prop.Namespace).Select(e => e.Value).FirstOrDefault()
                                    ));
                            }

                            diffEntry.PropertyDifferences = diffs;
                            diffEntry.AddDiffState(DiffState.PropsChanged);
                        }
                    }
                }

                // A deleted or new object can have differing owners simply because one side is
                // missing, so Moved is added only to objects present in both versions.
                if (v1Owner != v2Owner && diffEntry.DiffState != DiffState.New && diffEntry.DiffState != DiffState.Deleted)
                {
                    diffEntry.AddDiffState(DiffState.Moved);
                }

                // Objects that are equal and have the same owner keep the initial Unmodified state
                // and are left out of the result.
                if (diffEntry.DiffState != DiffState.Unmodified) differences.Add(id, diffEntry);
            }

            return differences;
        }


        /// <summary>
        /// Treats properties as the same when namespace and name match ignoring case; values are
        /// ignored.
        /// </summary>
        private class PropertyComparer : IEqualityComparer<IntermediateProperty>
        {
            public bool Equals(IntermediateProperty x, IntermediateProperty y)
            {
                if (ReferenceEquals(x, y)) return true;
                if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
                    return false;

                return
                    String.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase) &&
                    String.Equals(x.Namespace, y.Namespace, StringComparison.OrdinalIgnoreCase);
            }

            public int GetHashCode(IntermediateProperty p)
            {
                unchecked
                {
                    var hash = 17;

                    // Lower-casing before hashing keeps the hash consistent with the
                    // case-insensitive Equals.
                    hash = hash * 31 + p.Namespace.ToLowerInvariant().GetHashCode();
                    if (p.Name != null) hash = hash * 31 + p.Name.ToLowerInvariant().GetHashCode();

                    return hash;
                }
            }
        }

        /// <summary>
        /// Treats tags as the same when their names match ignoring case and their values match
        /// exactly, so "Color=Red" equals "color=Red" but not "Color=red".
        /// </summary>
        private class TagComparer : IEqualityComparer<IIntermediateTag>
        {
            public bool Equals(IIntermediateTag x, IIntermediateTag y)
            {
                if (ReferenceEquals(x, y)) return true;
                if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
                    return false;

                return
                    String.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase) &&
                    String.Equals(x.Value, y.Value, StringComparison.Ordinal);
            }

            public int GetHashCode(IIntermediateTag tag)
            {
                unchecked
                {
                    var hash = 17;

                    hash = hash * 31 + tag.Name.ToLowerInvariant().GetHashCode();
                    // The value is hashed as-is because Equals compares it ordinally.
                    if (tag.Value != null) hash = hash * 31 + tag.Value.GetHashCode();

                    return hash;
                }
            }
        }
    }
}
