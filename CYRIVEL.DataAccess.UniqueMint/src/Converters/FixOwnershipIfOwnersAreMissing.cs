/*
 * Reads a whole model from another model reader once, keeps its objects and references in memory,
 * and answers reader queries from that copy. The constructor collects every element reachable from
 * the source roots and indexes the objects by identifier. It then repairs containment references
 * whose owner is not among those objects and indexes each reference both by source and by target.
 * Later lookups, including owner and root queries, read only these three dictionaries, so their
 * results reflect the repaired ownership rather than the source's.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Extensions;

namespace CYRIVEL.DataAccess.UniqueMint.Converters
{
    public class FixOwnershipIfOwnersAreMissing : ConverterBase
    {
        private Dictionary<Identifier, IIntermediateObject> _objects;
        private readonly Dictionary<Identifier, HashSet<IntermediateReference>> _inReferences = new();
        private readonly Dictionary<Identifier, HashSet<IntermediateReference>> _outReferences = new();

        public FixOwnershipIfOwnersAreMissing(IModelReader sourceRepository, IList<IModelView> technologyViews)
        {
            SourceRepository = sourceRepository;
            // Profiles is assigned before any identifiers or elements are read from the source.
            SourceRepository.Profiles = technologyViews;
            var allIdentifiers = SourceRepository.GetAllIdentifiers(SourceRepository.GetRootIdentifiers());
            // Distinct drops elements returned for more than one identifier; ToDictionary below
            // throws if two different objects still share an identifier.
            var elements = allIdentifiers.SelectMany(SourceRepository.GetElements)
                .Distinct()
                .ToList();

            _objects = elements
                .OfType<IIntermediateObject>()
                .ToDictionary<IIntermediateObject, Identifier, IIntermediateObject>(x => x.Identifier, x => x);

            // Ownership is repaired before indexing, so the in and out maps hold the repaired
            // references, not the originals they replace.
            foreach (var reference in FixBrokenOwnerships(elements.OfType<IntermediateReference>().ToList()))
            {
                AddReference(reference);
            }
        }
        
        public override IIntermediateObject GetObject(Identifier identifier)
        {
            // A null key would make TryGetValue throw, so it is replaced by Identifier.Empty;
            // unknown identifiers yield null.
            _objects.TryGetValue(identifier ?? Contracts.Identifier.Empty, out var value);
            return value;
        }

        public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            // Lazy: nothing is read until enumeration, and then the object, if known, comes first,
            // followed by its out references.
            var o = GetObject(identifier);
            if (o != null)
            {
                yield return o;
            }

            foreach (var reference in GetOutReferences(identifier))
            {
                yield return reference;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
        {
            _outReferences.TryGetValue(identifier ?? Contracts.Identifier.Empty, out var references);
            // Unknown identifiers give an empty sequence rather than null.
            return references ?? Enumerable.Empty<IntermediateReference>();
        }

        /// <inheritdoc />
        public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
        {
            return GetOutReferences(identifier).Where(x => x.GroupName == groupName);
        }

        /// <inheritdoc />
        public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
        {
            _inReferences.TryGetValue(identifier ?? Contracts.Identifier.Empty, out var references);
            return references ?? Enumerable.Empty<IntermediateReference>();
        }

        /// <inheritdoc />
        public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
        {
            return GetInReferences(identifier).Where(x => x.GroupName == groupName);
        }

        /// <inheritdoc />
        public override IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
        {
            return GetRootIdentifiers();
        }

        /// <inheritdoc />
        public override IEnumerable<Identifier> GetRootIdentifiers()
        {
            // the source objects without a valid ownership reference and the objects without any out reference
            return _outReferences.Where(x => !x.Value.Any(y => y.GroupName == IntermediateReference.ContainmentReference && !string.IsNullOrEmpty(y.Target?.Id)))
                .Select(x => x.Key)
                .Concat(_objects.Keys.Except(_outReferences.Keys))
                .ToList();
        }

        public override IEnumerable<Identifier> GetOwned(Identifier ownerId)
        {
            // The owned objects are the sources of containment references that point at this
            // owner.
            return GetInReferences(ownerId ?? Contracts.Identifier.Empty, IntermediateReference.ContainmentReference).Select(x=>x.Source);
        }

        public override Identifier GetOwner(Identifier childId)
        {
            // SingleOrDefault throws if a child has more than one containment reference, and gives
            // null if it has none.
            var reference = GetOutReferences(childId ?? Contracts.Identifier.Empty, IntermediateReference.ContainmentReference).SingleOrDefault();
            return reference?.Target;
        }

        /// <summary>
        /// Ensure that all objects with ownership references always have an owner and a valid owner object
        /// If an owner is known but dont exists change the owner to its nearest existing owner
        /// If no existing owner is found we use the default root object
        /// </summary>
        private IEnumerable<IntermediateReference> FixBrokenOwnerships(List<IntermediateReference> references)
        {
            // The fallback owner is the first root of the source reader, not of this converter; it
            // is null if the source has no roots.
            var defaultOwnerGuid = SourceRepository.GetRootIdentifiers().FirstOrDefault();
            // Non-containment references and containment references without a target pass through
            // unchanged.
            var result = new List<IntermediateReference>(references.Where(x => x.GroupName != IntermediateReference.ContainmentReference || x.Target == null));

            foreach (var reference in references.Where(x => x.GroupName == IntermediateReference.ContainmentReference && x.Target != null))
            {
                var ownerGuid = reference.Target;
                if (_objects.ContainsKey(ownerGuid))
                {
                    // all known owners are correctly mapped
                    result.Add(reference);
                    continue;
                }
                
                // Climbs the source's ownership chain until it reaches an owner kept in _objects
                // or runs out; for example, if A is owned by missing B and B by existing C, A is
                // re-pointed to C.
                while (ownerGuid != null && !_objects.ContainsKey(ownerGuid))
                {
                    ownerGuid = SourceRepository.GetOwner(ownerGuid);
                }
                
                if (ownerGuid != null)
                {
                    // A new reference is created instead of changing the original; it keeps the
                    // source and group and replaces only the target.
                    result.Add(new IntermediateReference(reference.Source, ownerGuid, IntermediateReference.ContainmentReference));
                }
                else
                {
                    // use the default root as owner
                    result.Add(new IntermediateReference(reference.Source, defaultOwnerGuid, IntermediateReference.ContainmentReference));
                }
            }

            return result;
        }

        private void AddReference(IntermediateReference reference)
        {
            var key = reference.Source;
            // Out references are grouped by source; the HashSet drops a reference already added
            // under the same key, using the reference type's equality.
            if (!_outReferences.TryGetValue(key, out var references))
            {
                references = new HashSet<IntermediateReference>();
                _outReferences[key] = references;
            }

            references.Add(reference);

            // A reference without a target is indexed under Identifier.Empty, matching the null
            // handling of the lookups.
            key = reference.Target ?? Contracts.Identifier.Empty;
            if (!_inReferences.TryGetValue(key, out references))
            {
                references = new HashSet<IntermediateReference>();
                _inReferences[key] = references;
            }

            references.Add(reference);
        }
    }
}
