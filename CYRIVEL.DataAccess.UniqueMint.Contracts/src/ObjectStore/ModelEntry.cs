/*
 * Immutable, serializable node of a stored model: one intermediate object with the ids of its
 * child objects, its other references, and a separate owner reference, the one whose GroupName is
 * Emptiness.String. Most constructors end by computing ObjectId from the entry through
 * ObjectId.Get, and Equals, GetHashCode and the operators compare only that id. With and Without
 * methods build new entries from arrays that Inject and Remove copy rather than modify, so entries
 * can share arrays. Inject and Remove binary-search, so Objects and References must be sorted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using ProtoBuf;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore {
    [DataContract]
    [ProtoContract]
    public class ModelEntry: IObject {
        /// <summary>
        /// Exposes the Objects array itself, not a copy.
        /// </summary>
        public ObjectId[] SubObjects => Objects;

        #region Serialization stuff

        /// <summary>
        /// Neither serializer writes this property, so a deserialized entry has a default ObjectId
        /// until AddObjectId computes it.
        /// </summary>
        [ProtoIgnore]
        public ObjectId ObjectId { get; private set; }

        [DataMember(Name = "o")]
        [ProtoMember(1, IsPacked = false, IsRequired = false)]
        public IIntermediateObject Object { get; private set; }

        [DefaultValue(null)]
        [DataMember(Name = "c")]
        [ProtoMember(2, IsPacked = false, IsRequired = false)]
        public ObjectId[] Objects { get; private set; }

        [DefaultValue(null)]
        [DataMember(Name = "r")]
        [ProtoMember(3, IsPacked = false, IsRequired = false)]
        public IntermediateReference[] References { get; private set; }

        [DataMember(Name = "p")]
        [ProtoMember(4, IsPacked = false, IsRequired = false)]
        public IntermediateReference OwnerReference { get; private set; }

        /// <summary>
        /// Deserializer constructor: starts both arrays empty and leaves ObjectId unset.
        /// </summary>
        private ModelEntry() {
            References = new IntermediateReference[0];
            Objects    = new ObjectId[0];
        }

        #endregion

        /// <summary>
        /// Chains to the ICollection constructor, because an array is an ICollection, so the owner
        /// reference is FirstOrDefault of an empty collection.
        /// </summary>
        public ModelEntry(IIntermediateObject intermediateObject)
            : this(intermediateObject, new ObjectId[0], new IntermediateReference[0]) { }

        public ModelEntry(
            IIntermediateObject intermediateObject,
            ObjectId[] subObjects,
            IntermediateReference ownerReference,
            IntermediateReference[] remainingReferences) {
                        
            // Both arrays are sorted in place before the id is computed, which also reorders the
            // caller's arrays; later Inject and Remove calls rely on this order.
            Array.Sort(subObjects, ObjectId.Comparer);
            Array.Sort(remainingReferences, IntermediateReference.Comparer);
            
            Object     = intermediateObject;
            Objects    = subObjects;
            References = remainingReferences;
            OwnerReference = ownerReference;
            ObjectId   = Contracts.ObjectId.Get(this);
        }

        public ModelEntry(
            IIntermediateObject intermediateObject,
            ObjectId[] subObjects, ICollection<IntermediateReference> references) {
            Object  = intermediateObject;
            Objects = subObjects;
            // The first reference with an Emptiness.String group becomes the owner. Every
            // reference in another group goes into References, and any further empty-group ones
            // are dropped. This constructor does not sort.
            var ownerReference = references.FirstOrDefault(b => b.GroupName == Emptiness.String);
            var injectedReferences = references.Where(b => b.GroupName != Emptiness.String).ToArray();            
            References = injectedReferences;
            OwnerReference = ownerReference;
            ObjectId       = Contracts.ObjectId.Get(this);
        }
        
        /// <summary>
        /// Computes and stores the id on an existing entry, which is needed after deserialization
        /// leaves ObjectId unset.
        /// </summary>
        public static void AddObjectId(ModelEntry entry)
        {
            entry.ObjectId = Contracts.ObjectId.Get(entry);
        }

        /// <summary>
        /// Takes oid as given instead of computing it, and does not compare it with the content.
        /// </summary>
        public ModelEntry(
            IIntermediateObject intermediateObject,
            ObjectId[] subObjects,
            IntermediateReference[] references,
            IntermediateReference ownerReference,
            ObjectId oid) {
            Object         = intermediateObject;
            Objects        = subObjects;
            References     = references;
            OwnerReference = ownerReference;
            ObjectId       = oid;
        }

        /// <summary>
        /// Takes children and references from existingTree by reference, swaps in the new object
        /// and computes a fresh id.
        /// </summary>
        public ModelEntry(ModelEntry existingTree, IIntermediateObject intermediateObject) {
            Object         = intermediateObject;
#pragma warning disable HAA0101 // Array allocation for params parameter
            Objects        = existingTree.Objects;
#pragma warning restore HAA0101 // Array allocation for params parameter
            References     = existingTree.References;
            OwnerReference = existingTree.OwnerReference;
            ObjectId       = Contracts.ObjectId.Get(this);
        }

        public IObject WithoutObject(ObjectId withoutObject) {
            // Uses the non-sorting four-argument constructor, so the id is recomputed from the
            // arrays in their current order.
            return new ModelEntry(Object, Remove(Objects, withoutObject), References, OwnerReference);
        }

        public IObject WithObject(ObjectId withObject) {
            return new ModelEntry(Object, Inject(Objects, withObject), References, OwnerReference);
        }

        /// <summary>
        /// Creates an alternative model entry but keeps the object ids as given! Dont use this in regular scenario
        /// without adjusting the object
        /// </summary>
        /// <param name="ownerReference"></param>
        /// <returns></returns>
        public ModelEntry WithOwnerReference(IntermediateReference ownerReference)
        {
            return new ModelEntry(Object, Objects, References, ownerReference);
        }

        /// <summary>
        /// Each reference is removed in turn; ones not present are skipped, and at most one match
        /// is removed per item.
        /// </summary>
        public ModelEntry WithoutReferences(IEnumerable<IntermediateReference> references) {
            var modifiedReferences = References;
            
            foreach (var reference in references)
            {
                modifiedReferences = Remove(modifiedReferences, reference);
            }
            return new ModelEntry(Object, Objects, modifiedReferences, OwnerReference);
        }
        public ModelEntry WithoutReference(IntermediateReference reference) {
            var newReferences = Remove(References, reference);
            return new ModelEntry(Object, Objects, newReferences, OwnerReference);
        }

        public ModelEntry WithReference(IntermediateReference reference) {

            // An empty group name marks the owner, which replaces OwnerReference instead of
            // joining References.
            if (reference.GroupName == Emptiness.String)
            {
                return WithOwnerReference(reference);
            }
            else
            {
                // If the reference is already present, References stays the same array, but a new
                // entry is still returned.
                var newReferences = Inject(References, reference);
                return new ModelEntry(Object, Objects, newReferences, OwnerReference);
            }
        }

        private static T[] Inject<T>(T[] array, T itemToInject) {
            // A negative result is the complement of the insert position. For [1, 3, 5] and 4 the
            // search returns ~2, so the copy becomes [1, 3, 4, 5]. Comparison uses T's default
            // ordering.
            var binarySearchResult = Array.BinarySearch(array, itemToInject);
            if (binarySearchResult >= 0) {
                return array;
            }

            var insertPosition     = ~binarySearchResult;
            var copy               = new T[array.Length + 1];
            Array.Copy(array, 0, copy, 0, insertPosition);
            Array.Copy(array, insertPosition, copy, insertPosition + 1, array.Length - insertPosition);
            copy[insertPosition] = itemToInject;
            return copy;
        }

        private static T[] Remove<T>(T[] array, T itemToRemove) {
            // Only the found element is removed. For [1, 3, 5] and 3 the index is 1, the second
            // copy moves 5 into slot 1, and [1, 5] results; a missing item returns the same array.
            var index = Array.BinarySearch(array, itemToRemove);
            if (index >= 0) {
                var copy = new T[array.Length - 1];
                Array.Copy(array, 0,       copy, 0,     index);
                Array.Copy(array, index+1, copy, index, copy.Length - index);
                return copy;
            }
            return array;
        }

        /// <summary>
        /// To use when you want to reuse known object IDs without calculating them again from source
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="subObjects"></param>
        /// <param name="references"></param>
        public ModelEntry(IIntermediateObject intermediateObject, ObjectId[] subObjects,
            IntermediateReference[] references,
            IntermediateReference ownerReference) {
            Object         = intermediateObject;
            Objects        = subObjects;
            References     = references;
            OwnerReference = ownerReference;
            ObjectId       = Contracts.ObjectId.Get(this);
        }

        public override bool Equals(
            object obj) {
            if (!(obj is ModelEntry b)) {
                return false;
            }

            return ObjectId == b.ObjectId;
        }

        public override int GetHashCode() {
            return ObjectId.GetHashCode();
        }

        public static bool operator ==(ModelEntry a, ModelEntry b) {
            return Equals(a, b);
        }

        public static bool operator !=(ModelEntry a, ModelEntry b) {
            return !(a == b);
        }

    }
}
