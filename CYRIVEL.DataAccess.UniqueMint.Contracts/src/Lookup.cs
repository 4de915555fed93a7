/*
 * Indexes references two ways, by target in one dictionary and by source in the other, each key
 * mapping to a set so an equal reference is stored once. Add fills whichever side has a non-null
 * key, Get and GetReverse read the two sides, and both remove methods clear the reference from
 * both sides to keep them aligned.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
	public class Lookup
	{
		private readonly Dictionary<Identifier, HashSet<IntermediateReference>> _lookupValues = new Dictionary<Identifier, HashSet<IntermediateReference>>();
		private readonly Dictionary<Identifier, HashSet<IntermediateReference>> _reverseLookupValues = new Dictionary<Identifier, HashSet<IntermediateReference>>();

		/// <summary>
		/// Drawn only from the target index, so references with a null Target are not listed.
		/// </summary>
		public IEnumerable<IntermediateReference> References => _lookupValues.SelectMany(p => p.Value);
		/// <summary>
		/// Counts distinct sources, not references; e.g. three references from one source give 1.
		/// </summary>
		public int Count => _reverseLookupValues.Count;

		public void Add(IntermediateReference value)
		{
			if (value == null)
			{
				return;
			}

			// A reference with both ends null is stored nowhere.
			if (value.Source != null)
			{
				if (!_reverseLookupValues.ContainsKey(value.Source))
				{
					_reverseLookupValues.Add(value.Source, new HashSet<IntermediateReference>());
				}

				_reverseLookupValues[value.Source].Add(value);
			}

			if (value.Target != null)
			{
				if (!_lookupValues.ContainsKey(value.Target))
				{
					_lookupValues.Add(value.Target, new HashSet<IntermediateReference>());
				}

				_lookupValues[value.Target].Add(value);
			}
		}

		public ISet<IntermediateReference> GetReverse(Identifier key)
		{
			// Returns the live stored set, so changes made through it alter the index. A missing
			// key yields a shared immutable empty set, whose mutators throw NotSupportedException.
			return _reverseLookupValues.TryGetValue(key, out var result) ? (ISet<IntermediateReference>)result : ImmutableHashSet<IntermediateReference>.Empty;
		}

		public ISet<IntermediateReference> Get(Identifier key)
		{
			return _lookupValues.TryGetValue(key, out var result) ? (ISet<IntermediateReference>)result : ImmutableHashSet<IntermediateReference>.Empty;
		}

		/// <summary>
		/// Unlike Remove, sets emptied here stay in both dictionaries.
		/// </summary>
		public void RemoveSingle(IntermediateReference reference)
		{
			var target = reference.Target;
			if (target != null && _lookupValues.ContainsKey(target))
			{
				_lookupValues[target].Remove(reference);
			}

			var source = reference.Source;
			if (source != null && _reverseLookupValues.TryGetValue(source, out var reverse))
			{
				foreach (var r in reverse)
				{
					if (r.Target != null && _lookupValues.ContainsKey(r.Target))
					{
						_lookupValues[r.Target].Remove(reference);
					}
				}

				_reverseLookupValues[source].Remove(reference);
			}
		}

		/// <summary>
		/// Returns only the references that targeted the key; references whose source is the key
		/// are also removed from the target index but are not returned.
		/// </summary>
		public List<IntermediateReference> Remove(Identifier key)
		{
			var result = new List<IntermediateReference>();
			if (_lookupValues.ContainsKey(key))
			{
				result = _lookupValues[key].ToList();
				_lookupValues.Remove(key);
				foreach (var r in result)
				{
					if (r.Source != null && _reverseLookupValues.TryGetValue(r.Source, out var sourceSet))
					{
						sourceSet.Remove(r);
						// A source entry emptied here is dropped, so Count no longer includes that
						// source.
						if (sourceSet.Count == 0)
						{
							_reverseLookupValues.Remove(r.Source);
						}
					}
				}
			}

			if (_reverseLookupValues.TryGetValue(key, out var reverse))
			{
				foreach (var r in reverse)
				{
					if (r.Target != null && _lookupValues.ContainsKey(r.Target))
					{
						_lookupValues[r.Target].Remove(r);
					}
				}

				_reverseLookupValues.Remove(key);
			}

			return result;
		}

		public void Clear()
		{
			_lookupValues.Clear();
			_reverseLookupValues.Clear();
		}
	}
}
