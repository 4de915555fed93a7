/*
 * Holds an immutable record made of an identifier, meta info, a property bag and a tag list.
 * Change methods never modify the instance; they return a new object that reuses the untouched
 * arrays, and several return this when the result would be equal. Properties are kept sorted by
 * ordinal name then namespace, and tags by ordinal name then id, and all lookups and insertions
 * depend on that order through binary searches. The list-taking constructor sorts tags itself,
 * while the array-taking one stores both arrays as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ProtoBuf;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    [Serializable]
    [DataContract(Name = "obj", Namespace = "http://www.meltebex.com")]
    [ProtoContract(UseProtoMembersOnly = true)]
    public sealed class IntermediateObject : IIntermediateObject, IIntermediateElement, IReadOnlyIntermediateObject, IEquatable<IntermediateObject>
    {
        /// <summary>
        /// Kept sorted by IntermediatePropertyWeakNameComparer; Array.BinarySearch and
        /// BinarySearchProperties below both rely on that order.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        [DataMember(Name = "props")]
        [ProtoMember(1)]
        private readonly IntermediateProperty[] _propertyBag;

        [DataMember(Name = "id")] [ProtoMember(2)]
        public Identifier Identifier { get; private set; }

        [DataMember(Name = "meta")] [ProtoMember(3)]
        private readonly MetaInfo _metaInfo;

        /// <summary>
        /// Kept sorted by TagSortComparer (name, then id), so tags that share a name sit next to
        /// each other.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        [DataMember(Name = "tags")]
        [ProtoMember(4)]
        private readonly IIntermediateTag[] _tags;

        /// <summary>
        /// Stateless comparers shared by every instance.
        /// </summary>
        private static readonly IntermediatePropertyWeakNameComparer _weakPropertyComparer = new IntermediatePropertyWeakNameComparer();
        private static readonly TagSortComparer _tagComparer = new TagSortComparer();

        /// <summary>
        /// Starts with empty arrays so that searches and Length work on a fresh object; the chained
        /// constructors below overwrite these fields.
        /// </summary>
        public IntermediateObject()
        {
            _propertyBag = new IntermediateProperty[0];
            _tags = new IIntermediateTag[0];
            _metaInfo = new MetaInfo();
        }

        public IntermediateObject(MetaInfo metaInfo)
            : this()
        {
            _metaInfo = metaInfo;
        }

        public IntermediateObject(MetaInfo metaInfo, Identifier identifier)
            : this(metaInfo)
        {
            Identifier = identifier;
        }

        /// <summary>
        /// Copies the list and sorts the copy, so the caller's list keeps its order and the stored
        /// array is in the order the tag searches need.
        /// </summary>
        public IntermediateObject(MetaInfo metaInfo, Identifier identifier, IntermediateProperty[] propertyBag, List<IIntermediateTag> tags) 
            : this(metaInfo, identifier)
        {
            _propertyBag = propertyBag;
            var tagsArray = tags.ToArray();
            Array.Sort(tagsArray, _tagComparer);
            _tags = tagsArray;
        }

        /// <summary>
        /// Stores both arrays as given, without sorting or copying, so they must already be in
        /// comparer order.
        /// </summary>
        public IntermediateObject(MetaInfo metaInfo, Identifier identifier, IntermediateProperty[] propertyBag, IIntermediateTag[] tags) 
            : this(metaInfo, identifier)
        {
            _propertyBag = propertyBag;
            _tags = tags;
        }
        
        public IntermediateObjectBuilder ToBuilder()
        {
            return new IntermediateObjectBuilder(MetaInfo.ToBuilder(), Identifier, _propertyBag, _tags);
        }

        /// <summary>
        /// Uses Identifier's == operator, which compares Id ordinally and handles nulls, to avoid a
        /// copy when the identifier is unchanged.
        /// </summary>
        public IIntermediateObject WithIdentifier(Identifier identifier)
        {
            if (Identifier == identifier)
            {
                return this;
            }
            
            return new IntermediateObject(MetaInfo, identifier, _propertyBag, _tags);
        }
        
        [System.ComponentModel.TypeConverter(typeof(MetaInfoConverter))]
        public MetaInfo MetaInfo
        {
            get { return _metaInfo; }
        }

        /// <summary>
        /// This explicit implementation returns the same MetaInfo object, typed as the read-only
        /// interface.
        /// </summary>
        [IgnoreDataMember]
        [ProtoIgnore]
        IReadOnlyMetaInfo IReadOnlyIntermediateObject.MetaInfo
        {
            get { return MetaInfo; }
        }

        /// <summary>
        /// Always builds a new object, even if the meta tag already holds that value.
        /// </summary>
        public IIntermediateObject WithMetaTag(string name, string value)
        {
            return new IntermediateObject(MetaInfo.WithMetaTag(name, value), Identifier, _propertyBag, _tags);
        }

        [System.ComponentModel.TypeConverter(typeof(IntermediateObjectConverter))]
        public IEnumerable<IntermediateProperty> PropertyBag
        {
            get { return _propertyBag; }
        }

        /// <summary>
        /// SequenceEqual compares element by element with default equality, so an edit that leaves
        /// every element equal returns this.
        /// </summary>
        private IIntermediateObject WithProperties(IntermediateProperty[] newPropertyBag)
        {
            if (newPropertyBag.SequenceEqual(_propertyBag))
            {
                return this;
            }
            
            return new IntermediateObject(MetaInfo, Identifier, newPropertyBag, _tags);
        }

        public IIntermediateObject RemoveProperty(string name, string @namespace)
        {
            // The comparer ignores Value, so a probe with a null value matches by name and
            // namespace alone.
            var dummyProperty = new IntermediateProperty(name, @namespace, null);
            var index = Array.BinarySearch(_propertyBag, dummyProperty, _weakPropertyComparer);
            // is in list
            if (index >= 0)
            {
                // Copies everything before and after the hit; removing index 1 from three items
                // keeps items 0 and 2.
                var newPropertyBag = new IntermediateProperty[_propertyBag.Length - 1];
                Array.Copy(_propertyBag, newPropertyBag, index);
                Array.Copy(_propertyBag, index + 1, newPropertyBag, index, _propertyBag.Length - index - 1);
                return WithProperties(newPropertyBag);
            }
            // not in bag, so no need to update
            return this;
        }

        public IIntermediateObject AddOrUpdateProperty(string name, string @namespace, string value)
        {
            var newProperty = IntermediateProperty.Create(name, @namespace, value);
            return AddOrUpdateProperty(newProperty);
        }

        private IIntermediateObject AddOrUpdateProperty(IntermediateProperty newProperty)
        {
            // A miss returns the bitwise complement of the insertion point.
            var index = Array.BinarySearch(_propertyBag, newProperty, _weakPropertyComparer);
            // update
            if (index >= 0)
            {
                // An equal value means no change, so the same instance is returned without
                // copying.
                if (_propertyBag[index].Value == newProperty.Value)
                {
                    return this;
                }

                var newPropertyBag = new IntermediateProperty[_propertyBag.Length];
                Array.Copy(_propertyBag, newPropertyBag, _propertyBag.Length);
                var p = newPropertyBag[index];
                // Keeps the existing entry's name and namespace and replaces only its value.
                newPropertyBag[index] = p.WithValue(newProperty.Value);
                return WithProperties(newPropertyBag);
            }
            // add
            var newPropertiesArray = new IntermediateProperty[_propertyBag.Length + 1];
            // For example, with properties named "a" and "c", adding "b" gives index ~1, so n is
            // 1: "a" stays at 0, "c" moves to 2 and "b" goes into 1.
            var n = ~index;
            Array.Copy(_propertyBag, 0, newPropertiesArray, 0, n);
            Array.Copy(_propertyBag, n, newPropertiesArray, n + 1, _propertyBag.Length - n);
            newPropertiesArray[n] = newProperty;

            return WithProperties(newPropertiesArray);
        }

        /// <summary>
        /// Uses the hand-written search, which needs no probe property; a miss yields
        /// IntermediateProperty.Empty rather than null.
        /// </summary>
        public IntermediateProperty GetProperty(string name, string @namespace)
        {
            var index = BinarySearchProperties(_propertyBag, name, @namespace);
            if (index >= 0)
            {
                return _propertyBag[index];
            }

            return IntermediateProperty.Empty;
        }

        public string GetPropertyValue(string name, string @namespace, string defaultValue = null)
        {
            var prop = GetProperty(name, @namespace);
            // A null value is treated as absent, whether it came from a stored property or from
            // the fallback.
            if (prop.Value == null)
            {
                return defaultValue;
            }

            return prop.Value;
        }

        /// <summary>
        /// Uses the same order as IntermediatePropertyWeakNameComparer: ordinal name first, and
        /// namespace only on a name tie. Returns the index on a hit or the complement of the
        /// insertion point on a miss.
        /// </summary>
        private static int BinarySearchProperties(IntermediateProperty[] bag, string name, string @namespace)
        {
            var min = 0;
            var max = bag.Length - 1;
            while (min <= max)
            {
                // Adds half the span to min, so the midpoint is found without ever summing min and
                // max.
                var mid = min + ((max - min) >> 1);
                int val;
                var compared = string.CompareOrdinal(bag[mid].Name, name);
                if (compared == 0)
                {
                    val = string.CompareOrdinal(bag[mid].Namespace, @namespace);
                }
                else
                {
                    val = compared;
                }

                if (val == 0)
                {
                    return mid;
                }

                if (val < 0)
                {
                    min = mid + 1;
                }
                else
                {
                    max = mid - 1;
                }
            }

            return ~min;
        }

        [System.ComponentModel.TypeConverter(typeof(IntermediateObjectConverter))]
        public IEnumerable<IIntermediateTag> Tags
        {
            get { return _tags; }
        }

        private IIntermediateObject WithTags(IIntermediateTag[] newTags)
        {
            if (newTags.SequenceEqual(_tags))
            {
                return this;
            }

            return new IntermediateObject(MetaInfo, Identifier, _propertyBag, newTags);
        }

        public IIntermediateObject AddTag(string name, string value, string identifier)
        {
            return AddTag(IntermediateTagExt.Create(name, value, identifier));
        }

        /// <summary>
        /// Matches on both name and id. An existing tag with the same pair is replaced by the given
        /// instance; otherwise the tag is inserted at its sorted position.
        /// </summary>
        public IIntermediateObject AddTag(IIntermediateTag tag)
        {
            var name = tag.Name;
            var id = tag.Id;
            var index = BinarySearchTags(_tags, name, id);
            // update
            if (index >= 0)
            {
                var newtags = new IIntermediateTag[_tags.Length];
                Array.Copy(_tags, newtags, _tags.Length);
                newtags[index] = tag;
                return WithTags(newtags);
            }
            // add
            index = ~index;
            var newTagsArray = new IIntermediateTag[_tags.Length + 1];
            Array.Copy(_tags, 0, newTagsArray, 0, index);
            Array.Copy(_tags, index, newTagsArray, index + 1, _tags.Length - index);
            newTagsArray[index] = tag;

            return WithTags(newTagsArray);
        }

        /// <summary>
        /// Searches by name only, so it updates the first tag of that name in id order. A new tag
        /// is built from name and value and placed by name among the existing tags.
        /// </summary>
        public IIntermediateObject AddOrUpdateTag(string name, string value)
        {
            var index = BinarySearchTags(_tags, name);
            // update
            if (index >= 0)
            {
                if (_tags[index].Value == value)
                {
                    return this;
                }

                var newAspectTags = new IIntermediateTag[_tags.Length];
                Array.Copy(_tags, newAspectTags, _tags.Length);
                var p = newAspectTags[index];
                newAspectTags[index] = p.WithValue(value);
                return WithTags(newAspectTags);
            }
            // add
            var newAspectsArray = new IIntermediateTag[_tags.Length + 1];
            var n = ~index;
            Array.Copy(_tags, 0, newAspectsArray, 0, n);
            Array.Copy(_tags, n, newAspectsArray, n + 1, _tags.Length - n);
            newAspectsArray[n] = IntermediateTag.Create(name, value);

            return WithTags(newAspectsArray);
        }

        /// <summary>
        /// Matches by reference rather than by name or id, so an equal tag that is a different
        /// instance is not found and this is returned.
        /// </summary>
        public IIntermediateObject UpdateTag(IIntermediateTag tag, string value)
        {
            for (var i = 0; i < _tags.Length; i++)
            {
                if (ReferenceEquals(tag, _tags[i]))
                {
                    var newtags = new IIntermediateTag[_tags.Length];
                    Array.Copy(_tags, newtags, newtags.Length);
                    newtags[i] = _tags[i].WithValue(value);
                    return WithTags(newtags);
                }
            }

            return this;
        }

        /// <summary>
        /// Filtering keeps the remaining tags in sorted order; a new object is always created, even
        /// when nothing was removed.
        /// </summary>
        public IIntermediateObject DeleteTag(string id)
        {
            var result = _tags.Where(x => x.Id != id).ToArray();
            return new IntermediateObject(MetaInfo, Identifier, _propertyBag, result);
        }

        public IIntermediateObject DeleteTags(string name)
        {
            var result = _tags.Where(x => string.CompareOrdinal(x.Name, name) != 0).ToArray();
            return new IntermediateObject(MetaInfo, Identifier, _propertyBag, result);
        }

        /// <summary>
        /// A linear scan that runs lazily, each time the result is enumerated.
        /// </summary>
        public IEnumerable<IIntermediateTag> GetTags(string name)
        {
            return _tags.Where(i => string.CompareOrdinal(i.Name, name) == 0);
        }

        /// <summary>
        /// Returns the lowest-index tag with that name, or IntermediateTag.Empty on a miss.
        /// </summary>
        public IIntermediateTag GetTag(string name)
        {
            var index = BinarySearchTags(_tags, name);
            if (index >= 0)
            {
                return _tags[index];
            }

            return IntermediateTag.Empty;
        }

        /// <summary>
        /// Unlike GetTag, a miss here returns null.
        /// </summary>
        public IIntermediateTag GetTagById(string name, string id)
        {
            var index = BinarySearchTags(_tags, name, id);
            if (index >= 0)
            {
                return _tags[index];
            }

            return null;
        }

        public string GetTagValue(string name, string defaultValue = null)
        {
            var tag = GetTag(name);
            // The default is returned both when no tag comes back and when the tag's value is
            // null.
            if (tag == null || tag.Value == null)
            {
                return defaultValue;
            }

            return tag.Value;
        }

        /// <summary>
        /// On a hit, the loop below steps back to the first of a run of same-named tags: with names
        /// a, b, b, b and the probe landing on index 2, it returns index 1.
        /// </summary>
        private static int BinarySearchTags(IIntermediateTag[] bag, string name)
        {
            var min = 0;
            var max = bag.Length - 1;
            while (min <= max)
            {
                var mid = Convert.ToInt32(min + ((max - min) >> 1));
                var val = string.CompareOrdinal(bag[mid].Name, name);
                if (val == 0)
                {
                    while (mid >= 1 && string.CompareOrdinal(bag[mid - 1].Name, name) == 0)
                    {
                        mid--;
                    }

                    return mid;
                }

                if (val < 0)
                {
                    min = mid + 1;
                }
                else
                {
                    max = mid - 1;
                }
            }

            return ~min;
        }

        /// <summary>
        /// Matches exactly on name and then id, the order TagSortComparer sorts by.
        /// </summary>
        private static int BinarySearchTags(IIntermediateTag[] bag, string name, string id)
        {
            var min = 0;
            var max = bag.Length - 1;
            while (min <= max)
            {
                var mid = Convert.ToInt32(min + ((max - min) >> 1));
                var val = string.CompareOrdinal(bag[mid].Name, name);
                if (val == 0)
                {
                    val = string.CompareOrdinal(bag[mid].Id, id);
                }

                if (val == 0)
                {
                    return mid;
                }

                if (val < 0)
                {
                    min = mid + 1;
                }
                else
                {
                    max = mid - 1;
                }
            }

            return ~min;
        }

        /// <summary>
        /// Goes through object.Equals(left, right), which handles nulls before calling the
        /// overridden Equals.
        /// </summary>
        public static bool operator ==(IntermediateObject left, IntermediateObject right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(IntermediateObject left, IntermediateObject right)
        {
            return !Equals(left, right);
        }

        public bool Equals(IntermediateObject other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Tags and properties are compared in order, so the same items in a different order
            // make the objects unequal.
            return Equals(Identifier, other.Identifier) && Equals(_metaInfo, other._metaInfo) 
                    && other.Tags.SequenceEqual(Tags) && other.PropertyBag.SequenceEqual(PropertyBag);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var io = obj as IntermediateObject;
            return io != null && Equals(io);
        }

        public override int GetHashCode()
        {
            // Hashes only the identifier, which is consistent with Equals since equal objects
            // share an identifier; a null Identifier hashes to zero.
            return ReferenceEquals(Identifier, null) ? 0 : Identifier.GetHashCode();
        }

        /// <summary>
        /// Produces "id:meta:props:tags", with each property as "namespace:name=value", each tag as
        /// "name=value", and each list joined by ";".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}:{1}:{2}:{3}",
                                 Identifier.Id,
                                 MetaInfo,
                                 string.Join(";", _propertyBag.Select(x => x.Namespace + ":" + x.Name + "=" + x.Value)),
                                 string.Join(";", _tags.Select(x => x.Name + "=" + x.Value)));
        }
    }
}
