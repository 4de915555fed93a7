namespace CYRIVEL.DataAccess.UniqueMint {
    using System.Collections.Generic;
    using System.Collections.Immutable;
    
    using CYRIVEL.DataAccess.UniqueMint.Contracts;
    
    /// <summary>Lookup of <see cref="IntermediateReference"/>s by the <see cref="Identifier"/> of the element they point to.</summary>
    internal class IntermediateReferenceLookupService {
        /// <summary>The internal dictionary holding all <see cref="IntermediateReference"/>s.</summary>
        /// <remarks>
        /// Represented in a hash set to avoid duplicates if there are multiple references to the same source and target with the same attributes.
        /// </remarks>
        private readonly Dictionary<Identifier, HashSet<IntermediateReference>> _lookupValues = new Dictionary<Identifier, HashSet<IntermediateReference>>();

        /// <summary>Adds a reference, indexed by its target. References without a target are ignored.</summary>
        public void Add(IntermediateReference reference) {
            // Null references are ignored rather than rejected.
            if (reference == null) {
                return;
            }

            if (reference.Target != null) {
                // The set for a target is created on that target's first reference, so a key never
                // maps to an empty set.
                if (!_lookupValues.ContainsKey(reference.Target)) {
                    _lookupValues.Add(reference.Target, new HashSet<IntermediateReference>());
                }

                // HashSet.Add returns false for a reference equal to one already stored, so
                // duplicates are dropped silently.
                _lookupValues[reference.Target].Add(reference);
            }
        }

        /// <summary>Returns all references whose target is the given element, or an empty set if there are none.</summary>
        public ISet<IntermediateReference> FindInboundReferencesOfElement(Identifier id) {
            if (_lookupValues.TryGetValue(id, out var result)) {
                return result;
            }

            // The empty result is a shared immutable set, so callers can't add to it; a found
            // result is the live internal set, and changes to it alter the lookup.
            return ImmutableHashSet<IntermediateReference>.Empty;
        }
    }
}
