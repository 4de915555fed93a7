/*
 * Wraps an intermediate object held in a model view repository and exposes it as a model object.
 * The IntermediateObject property caches the wrapped object and fetches it again by identifier
 * whenever the repository's version counter has moved, so reads follow later repository changes.
 * Its setter writes each changed value back to the repository, and may first stamp a modified-date
 * tag on the object or on its owner. The tag, property and reference helpers all go through that
 * property. The reference getters turn target identifiers into facade objects through the owning
 * factory, keep only the requested type and log type mismatches, while equality and hashing rest
 * on the Guid alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Internal
{
    /// <summary>
    ///     The MyUmlObject can exist without a referenced model object.
    /// </summary>
    internal abstract class FacadeElementBase : IModelObject
    {
        /// <summary>
        /// Repository version at which _intermediateObject was last fetched; compared on every read
        /// to decide whether the cached object is stale.
        /// </summary>
        private long _lastVersion;

        private IIntermediateObject _intermediateObject;

        protected IIntermediateObject IntermediateObject
        {
            get
            {
                // The object is fetched again only when a cached object exists and the version has
                // changed. For example, an object cached at version 5 with the repository now at 7
                // is reloaded by its identifier, and _lastVersion becomes 7.
                if (_lastVersion != Repository.Version && _intermediateObject != null)
                {
                    _intermediateObject = Repository.GetObject(_intermediateObject.Identifier);
                    _lastVersion = Repository.Version;
                }

                return _intermediateObject;
            }
            set
            {
                // Compares against the refreshed current object, so assigning null or an equal
                // object does nothing and writes nothing to the repository.
                var current = IntermediateObject;
                if (value != null && !value.Equals(current))
                {
                    _intermediateObject = value;

                    // Date stamping runs only when the owning factory is a MyUmlFactory with auto
                    // update enabled; other factories store the value unchanged.
                    if (OwningFactory is MyUmlFactory && ((MyUmlFactory)OwningFactory).AutoUpdateModifiedDateEnabled)
                    {
                        // If the object carries its own modified-date tag, the stamped copy is
                        // what gets stored. Otherwise the owner's tag is stamped and the owner is
                        // stored as a separate object.
                        var validIo = SetModifiedDateIfAny(value);
                        if (validIo != null)
                        {
                            _intermediateObject = validIo;
                        }
                        else
                        {
                            // Update the Parent if exists
                            var parentId = Repository.GetOwner(value.Identifier);
                            var parentIo = SetModifiedDateIfAny(parentId != null ? Repository.GetObject(parentId) : null);

                            if (parentIo != null)
                            {
                                Repository.AddObject(parentIo);
                            }
                        }
                    }

                    // Stores either the assigned value or its date-stamped copy, so the cache and
                    // the repository hold the same object.
                    Repository.AddObject(_intermediateObject);
                }
            }
        }

        /// <summary>
        /// Returns a copy whose modified-date tag holds the current UTC time in round-trip "O"
        /// format. Returns null when io is null or the tag is missing or empty. The old tag is
        /// deleted before the new one is added, so only one tag with that id remains.
        /// </summary>
        private static IIntermediateObject SetModifiedDateIfAny(IIntermediateObject io)
        {
            var modifiedDate = io?.GetTag("Element Metadata 1.0::ModifiedDate");
            if (modifiedDate != null && !modifiedDate.Equals(IntermediateTag.Empty))
            {
                modifiedDate = modifiedDate.WithValue(DateTime.UtcNow.ToString("O"));
                io = io.DeleteTag(modifiedDate.Id);
                return io.AddTag(modifiedDate);
            }

            return null;
        }

        internal static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Inserts or updates the internal object. Only use if explicitly intended.
        /// </summary>
        internal IIntermediateObject InternalIntermediateObject
        {
            // Goes through the same refresh and write-back logic as IntermediateObject, so a set
            // here also stores the object in the repository.
            get { return IntermediateObject; }
            set { IntermediateObject = value; }
        }

        /// <summary>
        ///     Gets the GUID
        /// </summary>
        public string Guid => IntermediateObject.Identifier.Id;

        /// <summary>
        /// Gets the repository.
        /// </summary>
        /// <value>The repository.</value>
        internal IModelView Repository { get; }

        /// <summary>
        /// Gets the factory that created this instance.
        /// </summary>
        public IFactory OwningFactory { get; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="FacadeElementBase"/> class.
        /// </summary>
        /// <exception cref="ArgumentNullException"><c>intermediateObject</c> is <c>null</c>.</exception>
        protected FacadeElementBase(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
        {
            // A null object is rejected at once, because Guid, ToString and the reference helpers
            // all dereference it.
            if (intermediateObject == null)
            {
                throw new ArgumentNullException(nameof(intermediateObject));
            }

            // Repository and the starting version are assigned only when a factory is given.
            if (factory != null)
            {
                Repository = factory.ModelView;
                _lastVersion = Repository.Version;
            }

            OwningFactory = factory;
            // Assigns through the property rather than the field, so construction already runs the
            // compare, date-stamp and store steps.
            IntermediateObject = intermediateObject;
        }

        internal void SetInfoTag(string name, string value)
        {
            // Each call builds a new object and writes it to the repository through the setter.
            IntermediateObject = IntermediateObject.WithMetaTag(name, value);
        }

        internal void SetPropertyValue(string propertyName, string @namespace, string value)
        {
            IntermediateObject = IntermediateObject.AddOrUpdateProperty(propertyName, @namespace, value);
        }

        /// <summary>
        /// A null target removes every reference in the group; otherwise only the reference to that
        /// target's Guid is removed.
        /// </summary>
        internal void DeleteReference(string groupName, IMyNamedElement targetElement)
        {
            if (targetElement == null)
            {
                // delete all references
                Repository.DeleteReferences(IntermediateObject.Identifier, groupName);
            }
            else
            {
                Repository.DeleteReference(IntermediateObject.Identifier, groupName, Identifier.Create(targetElement.Guid));
            }
        }

        /// <summary>
        /// A null target deletes every reference in the group instead of adding one, so passing
        /// null clears the group.
        /// </summary>
        internal void AddReference(string groupName, IMyNamedElement targetElement)
        {
            if (targetElement == null)
            {
                // delete all references
                Repository.DeleteReferences(IntermediateObject.Identifier, groupName);
            }
            else
            {
                Repository.AddReference(IntermediateObject.Identifier, groupName, Identifier.Create(targetElement.Guid));
            }
        }

        #region Single Reference Getters

        /// <summary>
        ///     Returns the referenced element for the given MetaInfo Group.
        /// </summary>
        /// <typeparam name="TReference">Generic type parameter.</typeparam>
        /// <param name="groupName">
        ///     The MetaInfo Group for the reference.
        /// </param>
        protected TReference GetNullableSingleReference<TReference>(string groupName) where TReference : class, IModelObject
        {
            // Walks the out references in repository order, skips targets whose identifier is null
            // or empty, and returns the first target of type TReference. Returns null when none
            // matches.
            var targetIdentifiers = Repository.GetOutReferences(IntermediateObject.Identifier, groupName).Select(r => r.Target);

            foreach (var targetIdentifier in targetIdentifiers)
            {
                if (targetIdentifier == null || string.IsNullOrEmpty(targetIdentifier.Id))
                {
                    continue;
                }

                var targetElement = OwningFactory.GetModelObjectByGuid(targetIdentifier.Id);
                // A target of the wrong type is skipped. A warning is logged unless this element
                // is a MyState or the target is a MyOperation or MyBehavior.
                if (targetElement != null
                    && !(targetElement is TReference)
                    && GetType() != typeof(Uml2.StateMachines.MyState) // States and operations could be linked to action as well
                    && !(targetElement is Uml2.Classes.MyOperation)
                    && !(targetElement is Uml2.CommonBehaviors.MyBehavior))
                {
                    Logger.Warn("Element-Guid='{0}', Element-MetaInfo: {1}, FacadeObject. Model object for reference found, but model object is of wrong type. Expected '{2}', got '{4}'; Reference-Name='{3}'", Guid, IntermediateObject.MetaInfo ?? new MetaInfo(), typeof(TReference), groupName, targetElement.GetType());
                }

                if (targetElement is TReference)
                {
                    return targetElement as TReference;
                }
            }

            return null;
        }

        /// <summary>
        ///     Returns the referenced element for the given MetaInfo Group.
        /// </summary>
        /// <typeparam name="TReference">Generic type parameter.</typeparam>
        /// <param name="groupName">
        ///     The MetaInfo Group for the reference.
        /// </param>
        protected TReference GetSingleReference<TReference>(string groupName) where TReference : class, IModelObject
        {
            // Looks only at the first out reference of the group, unlike
            // GetNullableSingleReference, which scans all of them.
            var guid = GetNullableSingleReferenceGuid(groupName);

            if (string.IsNullOrEmpty(guid))
            {
                Logger.Debug("Element-Guid='{0}', Element-MetaInfo: {1}, FacadeObject. Required reference guid not found; Reference-Name='{2}'", Guid, IntermediateObject.MetaInfo ?? new MetaInfo(), groupName);
                // Returns null for three cases: a missing guid (debug log), a guid with no model
                // object (warning), and a wrong type (warning, where the as cast yields null).
                return null;
            }

            var referencedObject = OwningFactory.GetModelObjectByGuid(guid);

            if (referencedObject == null)
            {
                Logger.Warn("Element-Guid='{0}', Element-MetaInfo: {1}, FacadeObject. Model object not found for reference; Reference-Name='{2}'", Guid, IntermediateObject.MetaInfo ?? new MetaInfo(), groupName);
                return null;
            }

            if (!(referencedObject is TReference))
            {
                Logger.Warn("Element-Guid='{0}', Element-MetaInfo: {1}, FacadeObject. Model object for reference found, but model object is of wrong type. Expected '{2}', got '{4}'; Reference-Name='{3}'", Guid, IntermediateObject.MetaInfo ?? new MetaInfo(), typeof(TReference), groupName, referencedObject.GetType());
            }

            return referencedObject as TReference;
        }

        /// <summary>
        ///     Returns the referenced element for the given group.
        /// </summary>
        /// <param name="groupName">
        ///     The MetaInfo Group for the reference.
        /// </param>
        /// <returns>
        ///     The GUID of the referenced <see cref="IModelObject" />
        /// </returns>
        protected string GetNullableSingleReferenceGuid(string groupName)
        {
            var targetIdentifier = Repository.GetOutReferences(IntermediateObject.Identifier, groupName).Select(r => r.Target).FirstOrDefault();
            // Returns an empty string rather than null when the group has no reference.
            return targetIdentifier == null ? string.Empty : targetIdentifier.Id;
        }

        #endregion Single Reference Getters

        #region Multi Reference Getters

        /// <summary>
        /// This is an iterator, so the null check, the exception and every lookup run only when the
        /// result is enumerated. Empty guids and unresolved guids are skipped silently; wrongly
        /// typed objects are skipped with a warning.
        /// </summary>
        private IEnumerable<TReference> GetReferences<TReference>(string groupName, IEnumerable<string> referencedGuids) where TReference : class, IModelObject
        {
            if (referencedGuids == null)
            {
                throw new ReferencedObjectNotFoundException(groupName, IntermediateObject.Identifier, IntermediateObject.MetaInfo);
            }
            
            foreach (var guid in referencedGuids)
            {
                if (!string.IsNullOrEmpty(guid))
                {
                    var element = OwningFactory.GetModelObjectByGuid(guid);
                    var typedElement = element as TReference;

                    if (typedElement != null)
                    {
                        yield return typedElement;
                    }
                    else if (element != null)
                    {
                        Logger.Warn("Element-Guid='{0}', Element-MetaInfo: {1}, FacadeObject. Model object for reference found, but model object is of wrong type. Expected '{2}', got '{4}'; Reference-Name='{3}'", Guid, IntermediateObject.MetaInfo ?? new MetaInfo(), typeof(TReference), groupName, element.GetType());
                    }
                }
            }
        }

        /// <summary>
        ///     Returns the referenced element for the given MetaInfo Group.
        /// </summary>
        /// <param name="groupName">
        ///     The MetaInfo Group for the reference.
        /// </param>
        /// <returns>
        ///     The referenced <see cref="IModelObject" />
        /// </returns>
        protected IEnumerable<TReference> GetOutReferences<TReference>(string groupName) where TReference : class, IModelObject
        {
            // Uses the target ids of the out references; each call queries the repository again.
            return GetReferences<TReference>(groupName, Repository.GetOutReferences(IntermediateObject.Identifier, groupName).Select(r => r.Target.Id));
        }

        /// <summary>
        ///     Returns the referenced element for the given MetaInfo Group.
        /// </summary>
        /// <param name="groupName">
        ///     The MetaInfo Group for the reference.
        /// </param>
        /// <returns>
        ///     The referenced <see cref="IModelObject" />
        /// </returns>
        protected IEnumerable<TReference> GetInReferences<TReference>(string groupName) where TReference : class, IModelObject
        {
            // Uses the source ids of the in references, meaning elements that point at this one.
            return GetReferences<TReference>(groupName, Repository.GetInReferences(IntermediateObject.Identifier, groupName).Select(r => r.Source.Id));
        }

        #endregion Multi Reference Getters

        public override string ToString()
        {
            return $"{Guid} [{GetType().FullName}]";
        }

        public override bool Equals(object @object)
        {
            // Any IModelObject with the same Guid counts as equal, whatever its concrete class.
            return @object is IModelObject mo && mo.Guid == Guid;
        }

        public override int GetHashCode()
        {
            // Combines a constant with the Guid's hash, so objects that Equals treats as equal get
            // the same hash code.
            return typeof(IModelObject).GetHashCode() ^ Guid.GetHashCode();
        }
    }
}
