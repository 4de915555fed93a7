/*
 * Mutable, lock-guarded builder for MetaInfo. Keys and values sit in two parallel lists kept
 * sorted by ordinal key order, with each value at the same index as its key. ToMetaInfo copies
 * them into the sorted pair array that MetaInfo's ordinal binary search relies on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
	public sealed class MetaInfoBuilder : IReadOnlyMetaInfo
	{
		private readonly object _infoBagLock = new object();
		private readonly List<string> _infoBagKeys;
		private readonly List<string> _infoBagValues;

		public IEnumerable<string> Keys
		{
			get
			{
				lock (_infoBagLock)
				{
					// Returns a copy, so callers can enumerate the keys after the lock is
					// released.
					return _infoBagKeys.ToList();
				}
			}
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public MetaInfoBuilder()
		{
			_infoBagKeys = new List<string>();
			_infoBagValues = new List<string>();
		}

		public MetaInfoBuilder(KeyValuePair<string, string>[] initialValues)
		{
			_infoBagKeys = new List<string>(initialValues.Length);
			_infoBagValues = new List<string>(initialValues.Length);

			// Going through AddOrUpdateInfoTag sorts unsorted input and lets a later duplicate key
			// overwrite an earlier one.
			foreach (var initialValue in initialValues)
			{
				AddOrUpdateInfoTag(initialValue.Key, initialValue.Value);
			}
		}

		public void AddOrUpdateInfoTag(string tagName, string value)
		{
			lock (_infoBagLock)
			{
				// A missing key yields the complement of its insertion point; e.g. keys ["a","c"]
				// and "b" give ~1, so both lists insert at index 1 and stay aligned.
				var searchPosition = _infoBagKeys.BinarySearch(tagName, StringComparer.Ordinal);
				if (searchPosition >= 0)
				{
					_infoBagValues[searchPosition] = value;
					return;
				}

				_infoBagKeys.Insert(~searchPosition, tagName);
				_infoBagValues.Insert(~searchPosition, value);
			}
		}

		public string GetInfoTag(string tagName)
		{
			lock (_infoBagLock)
			{
				var searchPosition = _infoBagKeys.BinarySearch(tagName, StringComparer.Ordinal);
				return searchPosition >= 0 ? _infoBagValues[searchPosition] : null;
			}
		}

		public MetaInfo ToMetaInfo()
		{
			KeyValuePair<string, string>[] linearArray;

			lock (_infoBagLock)
			{
				linearArray = new KeyValuePair<string, string>[_infoBagKeys.Count];
				// The snapshot is taken under the lock, so the returned MetaInfo is unaffected by
				// later updates to this builder.
				for (var i = 0; i < _infoBagKeys.Count; i++)
				{
					linearArray[i] = new KeyValuePair<string, string>(_infoBagKeys[i], _infoBagValues[i]);
				}
			}

			return new MetaInfo(linearArray);
		}

		[SuppressMessage("Style", "IDE0046:Convert to conditional expression", Justification = "Hidden on implementation ...")]
		public override string ToString()
		{
			lock (_infoBagLock)
			{
				// for easier debugging...
				return "{" + string.Join(StandardClassNames.LineSeparator, _infoBagKeys.Zip(_infoBagValues, (a, b) => a + ASCII.EqualMark + b + "}"));
			}
		}
	}
}
