using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;

namespace CYRIVEL.DataAccess.UniqueMint.ModelReaders
{
    /// <summary>
    /// This class represents one uml global profile in a workspace.
    /// This profile is transient. It contains all stereotype definitions
    /// that are valid and defined in the workspace and were parsed.
    /// </summary>
    /// <seealso cref="CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders.IModelReader" />
    public class GlobalProfileStore : ModelReaderBase, IProfileStore
    {
        /// <summary>
        /// conflicts found while merging duplicate declarations are collected here instead of being
        /// thrown.
        /// </summary>
        private readonly ModelErrors _errors = new ModelErrors();

        private readonly Dictionary<Identifier, IIntermediateObject> _elements = new Dictionary<Identifier, IIntermediateObject>();

        /// <summary>
        /// keyed by reference target; each set holds the references pointing at that element.
        /// </summary>
        private readonly Dictionary<Identifier, HashSet<IntermediateReference>> _inReferences = new Dictionary<Identifier, HashSet<IntermediateReference>>();

        /// <summary>
        /// keyed by reference source; a reference appears here and in the in-reference map under
        /// its target.
        /// </summary>
        private readonly Dictionary<Identifier, HashSet<IntermediateReference>> _outReferences = new Dictionary<Identifier, HashSet<IntermediateReference>>();


        public ModelErrors Errors => _errors;

        /// <summary>
        /// a transient profile built from a workspace has no metadata of its own.
        /// </summary>
        public override ModelMetadata Metadata => ModelMetadata.Empty;

        /// <summary>
        /// True, if the store is empty.
        /// </summary>
        public bool IsEmpty => _elements.Count == 0;


        public override IIntermediateObject GetObject(Identifier identifier)
        {
            // an unknown identifier returns null instead of throwing.
            _elements.TryGetValue(identifier, out var o);
            return o;
        }


        /// <summary>
        /// yields the core object first, if stored, then every out reference of that element; an
        /// unknown identifier yields nothing.
        /// </summary>
        public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            if (_elements.TryGetValue(identifier, out IIntermediateObject o))
            {
                yield return o;
            }

            foreach (IIntermediateElement element in GetOutReferences(identifier))
            {
                yield return element;
            }
        }

        public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier)
        {
            // not all elements have an out reference
            _outReferences.TryGetValue(identifier, out var references);
            // a fresh list is returned so callers cannot change the stored set and enumeration is
            // not affected by later AddElement calls.
            var result = new List<IntermediateReference>();
            if (references != null)
            {
                result.AddRange(references);
            }
            return result;
        }

        public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName)
        {
            return GetOutReferences(identifier).Where(c => c.GroupName == groupName);
        }

        public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier)
        {
            // not all elements have an in reference
            _inReferences.TryGetValue(identifier, out var references);
            // same copy rule as for out references.
            var result = new List<IntermediateReference>();
            if (references != null)
            {
                result.AddRange(references);
            }
            return result;
        }

        public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName)
        {
            return GetInReferences(identifier).Where(c => c.GroupName == groupName);
        }

        /// <summary>
        /// an identifier is root when none of its out references is a containment, or when it has
        /// no out references at all. An id that only appears as a reference source, without a
        /// stored object, can also be returned.
        /// </summary>
        public override IEnumerable<Identifier> GetRootIdentifiers()
        {
            // all elements that are not contained in another element are root
            return _outReferences
                .Where(c => !c.Value.Any(d => d.GroupName == IntermediateReference.ContainmentReference))
                .Select(c => c.Key)
                .Concat(_elements.Keys.Except(_outReferences.Keys))
                .ToList();
        }

        public override ModelErrors GetModelErrors()
        {
            return Errors;
        }

        /// <summary>
        /// Gets all identifiers that are owned by the element that is identified by the parameter
        /// </summary>
        /// <param name="ownerId">The identifier.</param>
        /// <returns>The identifiers of the owned elements.</returns>
        public override IEnumerable<Identifier> GetOwned(Identifier ownerId)
        {
            // owned elements are the sources of containment references that target the owner.
            return GetInReferences(ownerId, IntermediateReference.ContainmentReference).Select(c => c.Source);
        }

        /// <summary>
        /// Adds a new element (either the core element or an out reference) to the profile store.
        /// An already existing element is kept; conflicting declarations of it are reported as errors.
        /// </summary>
        /// <param name="element">The element.</param>
        public void AddElement(IIntermediateElement element)
        {
            // an element may be an object, a reference, both or neither; neither adds nothing.
            IIntermediateObject intermediateObject = element as IIntermediateObject;
            IntermediateReference intermediateReference = element as IntermediateReference;

            if (intermediateObject != null)
            {
                // the first declaration wins; a later one only adds errors and never replaces it.
                if (_elements.ContainsKey(intermediateObject.Identifier))
                {
                    // compare already defined element with new definition and report conflicts
                    MergeElements(_elements[intermediateObject.Identifier], intermediateObject);
                }
                else
                {
                    // element is defined for the first time. no merge necessary
                    _elements[intermediateObject.Identifier] = intermediateObject;
                }
            }

            if (intermediateReference != null)
            {
                var source = intermediateReference.Source;
                var target = intermediateReference.Target;

                // create in reference
                if (!_inReferences.ContainsKey(target))
                {
                    // the set is created lazily, so an element without incoming references has no
                    // map entry.
                    _inReferences[target] = new HashSet<IntermediateReference>();
                }

                // the hash set keeps a reference added twice from being counted twice, as far as
                // its equality allows.
                _inReferences[target].Add(intermediateReference);

                // create out reference
                if (!_outReferences.ContainsKey(source))
                {
                    _outReferences[source] = new HashSet<IntermediateReference>();
                }

                _outReferences[source].Add(intermediateReference);
            }
        }

        private void MergeElements(IIntermediateObject existingElement, IIntermediateObject newElement)
        {
            // the symmetric difference of properties and tags gives every name that differs
            // between the two declarations. Example: properties {a, b} against {b, c} yield names
            // a and c.
            var conflictingSterotypeDeclarations = existingElement.PropertyBag.Except(newElement.PropertyBag).Select(c => c.Name)
                .Union(newElement.PropertyBag.Except(existingElement.PropertyBag).Select(c => c.Name))
                .Union(existingElement.Tags.Except(newElement.Tags).Select(c => c.Name))
                .Union(newElement.Tags.Except(existingElement.Tags).Select(c => c.Name));

            // report conflicting and thus inconsistent meta information in the uml model
            foreach (var element in conflictingSterotypeDeclarations.Distinct())
            {
                // one error per differing name, all filed under the existing element's identifier.
                Errors.Add(existingElement.Identifier, new ConflictingStereotypeDeclarationErrorInfo(existingElement.Identifier.Id, element));
            }
        }
    }
}
