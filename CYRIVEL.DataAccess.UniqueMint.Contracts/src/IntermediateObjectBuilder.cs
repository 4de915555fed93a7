/*
 * Assembles an intermediate object step by step from an identifier, a replaceable meta-info
 * builder, a property bag and a tag list, then copies them into an IIntermediateObject through
 * ToIntermediateObject. Every write to the property bag keeps it sorted with one shared comparer,
 * so lookups and updates use binary search instead of a scan. Tags are stored in insertion order
 * and are sorted only when read through Tags, while the name-based tag lookups scan the unsorted
 * list. The overloads that take a source object copy one property value from another object, and
 * either skip the write or fall back to a default when that value is missing.
 */
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    public sealed class IntermediateObjectBuilder : IReadOnlyIntermediateObject
    {
        /// <summary>
        /// Always in _weakPropertyComparer order, because BinarySearch in AddOrUpdatePropertyCore
        /// and GetProperty gives correct answers only on a list sorted by the same comparer.
        /// </summary>
        private readonly List<IntermediateProperty> _propertyBag;
        /// <summary>
        /// Insertion order. AddTag can leave several tags with the same name here, and Tags sorts a
        /// copy on each read.
        /// </summary>
        private readonly List<IIntermediateTag> _tags;

        #region IIntermediateObject Implementation

        public Identifier Identifier { get; }
        IReadOnlyMetaInfo IReadOnlyIntermediateObject.MetaInfo => this.MetaInfo;
        /// <summary>
        /// Settable, so the meta info can be replaced after construction; the explicit interface
        /// property above returns whatever is assigned here.
        /// </summary>
        public MetaInfoBuilder MetaInfo { get; set; }

        #endregion


        #region Constructor(s)

        /// <summary>
        /// Starts with a fresh, empty MetaInfoBuilder.
        /// </summary>
        public IntermediateObjectBuilder(Identifier identifier) : this(new MetaInfoBuilder(), identifier)
        {
        }

        public IntermediateObjectBuilder(MetaInfoBuilder metaInfo, Identifier identifier)
        {
            this.MetaInfo = metaInfo;
            this.Identifier = identifier;

            _propertyBag = new List<IntermediateProperty>();
            _tags = new List<IIntermediateTag>();
        }

        /// <summary>
        /// The incoming properties can be in any order, so the bag is sorted before any binary
        /// search runs; without the Sort, later lookups could miss entries. Sorting keeps entries
        /// that compare equal, so duplicates passed in here stay in the bag.
        /// </summary>
        public IntermediateObjectBuilder(MetaInfoBuilder metaInfo, Identifier identifier, IEnumerable<IntermediateProperty> properties, IEnumerable<IIntermediateTag> tags) : this(metaInfo, identifier)
        {
            _propertyBag.AddRange(properties);
            _propertyBag.Sort(_weakPropertyComparer);

            _tags.AddRange(tags);
        }

        #endregion


        #region ToIntermediateObject

        /// <summary>
        /// Snapshot: the new arrays are not touched by later calls on this builder, and the tags go
        /// out in Tags order, not insertion order.
        /// </summary>
        public IIntermediateObject ToIntermediateObject()
        {
            return new IntermediateObject(this.MetaInfo.ToMetaInfo(), this.Identifier, _propertyBag.ToArray(), Tags.ToArray());
        }

        #endregion


        #region PropertyBag

        /// <summary>
        /// One comparer shared by every builder; the same instance both sorts and searches the bag,
        /// and the two uses must agree.
        /// </summary>
        private static readonly IntermediatePropertyWeakNameComparer _weakPropertyComparer = new IntermediatePropertyWeakNameComparer();

        /// <summary>
        /// Returns the live sorted list without copying it.
        /// </summary>
        public IEnumerable<IntermediateProperty> PropertyBag => _propertyBag;

        /// <summary>
        /// BinarySearch returns the index of an entry the comparer treats as equal, or the bitwise
        /// complement of the insertion point. Example: with two entries and a new property that
        /// sorts between them, it returns -2, and ~(-2) = 1 inserts it at position 1, so the order
        /// holds and a match is replaced rather than duplicated.
        /// </summary>
        private void AddOrUpdatePropertyCore(IntermediateProperty newProp)
        {
            var index = _propertyBag.BinarySearch(newProp, _weakPropertyComparer);
            if (index >= 0)
                _propertyBag[index] = newProp;
            else
                _propertyBag.Insert(~index, newProp);
        }

        public void AddOrUpdateProperty(string name, string @namespace, string value)
        {
            var newProp = IntermediateProperty.Create(name, @namespace, value);
            AddOrUpdatePropertyCore(newProp);
        }

        /// <summary>
        /// Writes only when the source holds a value; when the source property is missing, any
        /// existing entry under name and namespace is left as it is.
        /// </summary>
        public void AddOrUpdateProperty(string name, string @namespace, IReadOnlyIntermediateObject sourceObject, string sourceName, string sourceNamespace)
        {
            var sourceProp = sourceObject.GetProperty(sourceName, sourceNamespace);
            if (sourceProp.Value != null)
            {
                AddOrUpdateProperty(name, @namespace, sourceProp.Value);
            }
        }

        /// <summary>
        /// Always writes: a missing source value becomes defaultValue, which may itself be null.
        /// </summary>
        public void AddOrUpdateProperty(string name, string @namespace, IReadOnlyIntermediateObject sourceObject, string sourceName, string sourceNamespace, string defaultValue)
        {
            var sourceProp = sourceObject.GetProperty(sourceName, sourceNamespace);
            AddOrUpdateProperty(name, @namespace, sourceProp.Value ?? defaultValue);
        }

        public IntermediateProperty GetProperty(string name, string @namespace)
        {
            // Probe with a null value, used only as a search key for the comparer.
            var p = new IntermediateProperty(name, @namespace, null);
            var index = _propertyBag.BinarySearch(p, _weakPropertyComparer);
            if (index >= 0)
                return _propertyBag[index];
            // A miss returns Empty, whose Name, Namespace and Value are all null, so callers can
            // test Value instead of catching a failure.
            return IntermediateProperty.Empty;
        }

        /// <summary>
        /// defaultValue is returned both when the property is absent and when it is stored with a
        /// null value.
        /// </summary>
        public string GetPropertyValue(string name, string @namespace, string defaultValue = null)
        {
            var intermediateProperty = GetProperty(name, @namespace);
            return intermediateProperty.Value ?? defaultValue;
        }

        #endregion


        #region Tags

        private static readonly TagSortComparer TagComparer = new TagSortComparer();

        /// <summary>
        /// OrderBy sorts a new sequence on every enumeration and is stable, so tags the comparer
        /// ranks equal keep their insertion order.
        /// </summary>
        public IEnumerable<IIntermediateTag> Tags => _tags.OrderBy(t => t, TagComparer);

        /// <summary>
        /// Always appends, even when a tag of the same name exists; GetTags then returns all of
        /// them.
        /// </summary>
        public void AddTag(string name, string value)
        {
            var tag = IntermediateTag.Create(name, value);
            _tags.Add(tag);
        }

        public void AddTag(IIntermediateTag newTag)
        {
            _tags.Add(newTag);
        }

        /// <summary>
        /// Name match is ordinal and case-sensitive. Only the first matching tag is replaced, so
        /// any later duplicates added by AddTag stay in the list.
        /// </summary>
        public void AddOrUpdateTag(string name, string value)
        {
            var newTag = IntermediateTag.Create(name, value);
            var matchingTagIndex = _tags.FindIndex(t => string.CompareOrdinal(t.Name, name) == 0);
            if (matchingTagIndex > -1)
            {
                _tags[matchingTagIndex] = newTag;
            }
            else
            {
                _tags.Add(newTag);
            }
        }

        /// <summary>
        /// Leaves the tags unchanged when the source property has no value.
        /// </summary>
        public void AddOrUpdateTag(string tagName, IReadOnlyIntermediateObject sourceObject, string sourcePropName, string sourcePropNamespace)
        {
            var sourceProp = sourceObject.GetProperty(sourcePropName, sourcePropNamespace);
            if (sourceProp.Value != null)
            {
                AddOrUpdateTag(tagName, sourceProp.Value);
            }
        }

        /// <summary>
        /// Always writes; a missing source value becomes defaultValue.
        /// </summary>
        public void AddOrUpdateTag(string tagName, IReadOnlyIntermediateObject sourceObject, string sourcePropName, string sourcePropNamespace, string defaultValue)
        {
            var sourceProp = sourceObject.GetProperty(sourcePropName, sourcePropNamespace);
            AddOrUpdateTag(tagName, sourceProp.Value ?? defaultValue);
        }

        public IEnumerable<IIntermediateTag> GetTags(string name)
        {
            return _tags.Where(t => string.CompareOrdinal(t.Name, name) == 0);
        }

        /// <summary>
        /// First match in insertion order, not in Tags order; null when there is none.
        /// </summary>
        public IIntermediateTag GetTag(string name)
        {
            return _tags.FirstOrDefault(t => string.CompareOrdinal(t.Name, name) == 0);
        }

        /// <summary>
        /// For IntermediateTag instances Id returns Name, so both conditions test the same string
        /// there.
        /// </summary>
        public IIntermediateTag GetTagById(string name, string id)
        {
            return _tags.FirstOrDefault(t => string.CompareOrdinal(t.Name, name) == 0 && string.CompareOrdinal(t.Id, id) == 0);
        }

        public string GetTagValue(string name, string defaultValue = null)
        {
            var intermediateTag = GetTag(name);
            return intermediateTag?.Value ?? defaultValue;
        }

        #endregion


        #region Object Override Functions

        /// <summary>
        /// Compares against any IIntermediateObject: identifier, properties in bag order, and tags
        /// after sorting, so tag insertion order matters only among tags the comparer ranks equal.
        /// MetaInfo takes no part.
        /// </summary>
        public override bool Equals(object @object)
        {
            var other = @object as IIntermediateObject;
            if (other is null)
                return false;

            return other.Identifier.Equals(this.Identifier)
                   && other.PropertyBag.SequenceEqual(_propertyBag)
                   && other.Tags.SequenceEqual(Tags);
        }

        /// <summary>
        /// Identifier alone, which keeps it consistent with Equals because equal objects share an
        /// identifier; adding properties or tags leaves the hash unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Identifier.GetHashCode();
        }

        public override string ToString()
        {
            // Tags appear here in insertion order, unlike Tags and ToIntermediateObject.
            return $"{Identifier.Id}-{MetaInfo}-{string.Join("|", _propertyBag.Select(p => p.Namespace + "::" + p.Name + "=" + p.Value))}-{string.Join("|", _tags.Select(t => t.Name + "=" + t.Value))}";
        }

        #endregion
    }
}
