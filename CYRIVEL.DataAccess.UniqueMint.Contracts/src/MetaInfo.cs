using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using ProtoBuf;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
	/// <summary>
	/// Immutable tag bag. _infoBag must be ordered by ordinal key with no duplicates, because
	/// lookups and the positional Equals rely on that order.
	/// </summary>
	[DataContract(Name = "meta", Namespace = "http://www.meltebex.com"), Serializable, ProtoContract]
	public sealed class MetaInfo : IEquatable<MetaInfo>, IReadOnlyMetaInfo
	{
		[DefaultValue(null), DataMember(Name = "infos", IsRequired = false), ProtoMember(1)]
		private readonly KeyValuePair<string, string>[] _infoBag;

		[IgnoreDataMember, ProtoIgnore]
		public IEnumerable<string> Keys => _infoBag.Select(a => a.Key);

		/// <summary>
		/// Default constructor.
		/// </summary>
		public MetaInfo()
		{
			_infoBag = new KeyValuePair<string, string>[]
			{
			};
		}

		/// <summary>
		/// The array is stored as given, neither sorted nor copied. The caller must pass keys in
		/// ordinal order and leave the array unchanged afterwards.
		/// </summary>
		public MetaInfo(KeyValuePair<string, string>[] initialValues)
		{
			_infoBag = initialValues;
		}

		public string GetInfoTag(string tagName)
		{
			var index = BinarySearch(_infoBag, tagName);
			return index >= 0 ? _infoBag[index].Value : null;
		}

		public MetaInfoBuilder ToBuilder()
		{
			return new MetaInfoBuilder(_infoBag);
		}

		#region Compare & hash

		public bool Equals(MetaInfo other)
		{
			if (ReferenceEquals(this, other)) return true;
			if (other == null) return false;

			// A positional compare is enough because both bags keep the same sort order.
			if (other._infoBag.Length != _infoBag.Length) return false;

			for (var i = 0; i < _infoBag.Length; i++)
			{
				var bag = _infoBag[i];
				var otherBag = other._infoBag[i];
				if (bag.Key != otherBag.Key || bag.Value != otherBag.Value)
				{
					return false;
				}
			}

			return true;
		}

		public override string ToString()
		{
			return string.Join(StandardClassNames.LineSeparator, _infoBag.Select(b => string.Format(@"{0}:{1}", b.Key, b.Value)));
		}

		/// <summary>
		/// Null keys and values are skipped and add nothing to the hash.
		/// </summary>
		public override int GetHashCode()
		{
			var hash = 17;
			foreach (var tag in _infoBag)
			{
				if (tag.Key != null) hash = hash * 31 + tag.Key.GetHashCode();
				if (tag.Value != null) hash = hash * 31 + tag.Value.GetHashCode();
			}

			return hash;
		}

		[SuppressMessage("Style", "IDE0041:Use \'is null\' check", Justification = "Hidden on implementation ...")]
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			return obj is MetaInfo && Equals((MetaInfo)obj);
		}

		public static bool operator ==(MetaInfo left, MetaInfo right)
		{
			return Equals(left, right);
		}

		public static bool operator !=(MetaInfo left, MetaInfo right)
		{
			return !Equals(left, right);
		}
		#endregion

		/// <summary>
		/// Never mutates this instance. Returns this when the value is unchanged, otherwise a new
		/// MetaInfo.
		/// </summary>
		public MetaInfo WithMetaTag(string tagName, string tagValue)
		{
			// Binary search lower or the tagname
			var searchPosition = BinarySearch(_infoBag, tagName);

			// Found? Only update the value
			if (searchPosition >= 0)
			{
				// It is the same => return this
				if (_infoBag[searchPosition].Value == tagValue)
				{
					return this;
				}

				// Clone the original, replace the tag value and return a new MetaInfo Object
				var clone = new KeyValuePair<string, string>[_infoBag.Length];
				Array.Copy(_infoBag, clone, _infoBag.Length);
				clone[searchPosition] = new KeyValuePair<string, string>(tagName, tagValue);
				return new MetaInfo(clone);
			}

			// ... otherwise grow the original and copy over the elements, leaving a gap at the insert position
			var result = new KeyValuePair<string, string>[_infoBag.Length + 1];
			// The complement gives the insertion point. Example: with keys [a, c], adding b gives
			// ~1, so a stays at 0, c moves to 2 and b fills 1.
			var pos = ~searchPosition;
			Array.Copy(_infoBag, 0, result, 0, pos);
			Array.Copy(_infoBag, pos, result, pos + 1, _infoBag.Length - pos);
			result[pos] = new KeyValuePair<string, string>(tagName, tagValue);
			return new MetaInfo(result);
		}

		/// <summary>
		/// Binary search for a string in a KeyValuePair array
		/// </summary>
		private static int BinarySearch(KeyValuePair<string, string>[] array, string item)
		{
			// Returns the match index, or the bitwise complement of the insertion point as
			// Array.BinarySearch does. An empty array yields ~0, that is -1. The ordinal
			// comparison matches MetaInfoBuilder, so both keep one order. The midpoint form avoids
			// overflowing start + end.
			var start = 0;
			var end = array.Length - 1;

			while (start <= end)
			{
				// Evaluate the MiddlePoint
				var middle = start + ((end - start) >> 1);

				// Compare against the key
				int compareToMiddle = string.CompareOrdinal(array[middle].Key, item);

				// Strings are the same
				if (compareToMiddle == 0)
				{
					return middle;
				}

				// If we should search more to the end ...
				if (compareToMiddle < 0)
				{
					start = middle + 1;
				}
				else // otherwise search more to the begin
				{
					end = middle - 1;
				}
			}

			// If Start is greater than end, then we dropped out of the while loop without returning a position match
			return ~start;
		}
	}
}
