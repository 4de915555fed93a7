/*
 * Shared base for the model factories that holds the namespace strategy, the main model view, a
 * list of technology views and an IntermediateToMyUml converter. Saving is passed straight to the
 * main view. CreateFacadeObject keeps a weak-reference cache keyed by identifier. While a facade
 * is still alive, every request for the same identifier returns that same instance, and the cache
 * does not keep facades alive. The protected helpers call the converter and throw
 * FacadeElementException when it yields null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Internal
{
    internal abstract class UniqueMintFactoryBase : IUniqueMintFactory, IFactory
    {
        /// <summary>
        /// Entries are never removed. When a facade is collected, its entry stays and is refilled
        /// by CreateFacadeObject.
        /// </summary>
        private readonly ConcurrentDictionary<Identifier, WeakReference> _modelObjectCache
            = new ConcurrentDictionary<Identifier, WeakReference>();

        protected UniqueMintFactoryBase(
            INamespaceStrategy namespaceStrategy, IModelView modelView)
        {
            NamespaceStrategy = namespaceStrategy;
            FacadeFactory = new IntermediateToMyUml();
            // Starts empty; derived lookups search these views after ModelView.
            Technologies = new List<IModelView>();
            ModelView = modelView;
        }

        #region Implementation of IUniqueMintFactory

        public INamespaceStrategy NamespaceStrategy { get; set; }

        public IModelView ModelView { get; }

        public List<IModelView> Technologies { get; }

        public IIntermediateToFacade FacadeFactory { get; private set; }

        public void Save()
        {
            // Same as Save(SaveOptions.Default).
            Save(SaveOptions.Default);
        }

        public void Save(SaveOptions options)
        {
            ModelView.Save(options);
        }

        #endregion

        #region Implementation of IFactory

        public abstract IModelObject GetModelObjectByGuid(string guid);
        public abstract IEnumerable<IModelObject> GetRootModelObjects();

        public abstract IModelObject CreateNewModelObject(Type ofType,
                                                           string proposedGuid = null,
                                                           string ownerGuid = null);

        public abstract T CreateNewModelObject<T>(string ownerGuid, string proposedGuid = null)
            where T : IModelObject;

        public abstract Dictionary<IModelObject, IModelObject> ImportExternalModelObjects(
            params IModelObject[] elements);

        public abstract IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(
            params IModelObject[] objectModels);

        public abstract IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(
            params string[] guids);

        public abstract ModelErrors GetModelIntegrityViolations();
        #endregion

        #region Protected members

        protected IModelObject CreateFacadeObject(IIntermediateObject intermediateObject)
        {
            if (intermediateObject == null) {
                throw new ArgumentNullException(nameof(intermediateObject));
            }
            IModelObject creation = null;

            if (
                _modelObjectCache.TryGetValue(
                    intermediateObject.Identifier, out WeakReference weakRef)) {
                // If reading Target fails, weakRef is cleared and a fresh facade is built below.
                try {
                    creation = weakRef.Target as IModelObject;
                }
                catch { weakRef = null; }
            }

            // The variable is null when nothing is cached, when the target was collected, or when
            // the target is not an IModelObject.
            if (creation == null) {
                creation = FacadeFactory.CreateFacadeObject(intermediateObject, this);
                if (creation == null) {
                    throw new FacadeElementException(
                        "CreateFacadeObject: was not able to create facade object from intermediateObject",
                        intermediateObject.Identifier, intermediateObject.MetaInfo);
                }
            }
            else {
                // A reused facade is pointed at the instance passed in, so it tracks the latest
                // intermediate object for that identifier.
                if (creation is FacadeElementBase facadeElement) {
                    facadeElement.InternalIntermediateObject = intermediateObject;
                }
            }

            if (weakRef == null) {
                // TryAdd fails when another thread added the same identifier after the lookup. The
                // recursive call then finds that entry and returns its facade.
                if (!_modelObjectCache.TryAdd(intermediateObject.Identifier,
                                              new WeakReference(creation))) {
                    return CreateFacadeObject(intermediateObject);
                }
            }
            else {
                // Reusing the existing entry also revives a collected one with the new facade.
                weakRef.Target = creation;
            }

            return creation;
        }

        protected IIntermediateObject GetBasisIntermediateObject(IModelObject modelObject)
        {
            if (modelObject == null) {
                throw new ArgumentNullException(nameof(modelObject));
            }

            IIntermediateObject result = 
                FacadeFactory.GetIntermediateObject(modelObject);
            if (result == null) {
                // A facade carries no metadata here, so an empty MetaInfo goes into the exception.
                throw new FacadeElementException(
                    "GetIntermediateObject: was not able to find the intermediate object",
                    Identifier.Create(modelObject.Guid), new MetaInfo());
            }
            return result;
        }

        protected Type GetFacadeImplementationType(IModelObject modelObject)
        {
            if (modelObject == null) {
                throw new ArgumentNullException(nameof(modelObject));
            }

            Type result = FacadeFactory.GetFacadeImplementationType(modelObject);
            if (result == null) {
                // The exception reports the object's GUID with an empty MetaInfo, since only the
                // facade is at hand.
                throw new FacadeElementException(
                    "GetTypeOf: was not able to resolve type information of the model object",
                    Identifier.Create(modelObject.Guid), new MetaInfo());
            }
            return result;
        }

        protected Type GetFacadeInterfaceType(IIntermediateObject intermediateObject)
        {
            if (intermediateObject == null) {
                throw new ArgumentNullException(nameof(intermediateObject));
            }

            Type result = FacadeFactory.GetFacadeInterfaceType(intermediateObject);
            if (result == null) {
                // Unlike the facade-based helpers, this one can report the intermediate object's
                // real MetaInfo.
                throw new FacadeElementException(
                    "GetTypeOf: was not able to resolve type information of the model object",
                    intermediateObject.Identifier, intermediateObject.MetaInfo);
            }
            return result;
        }
        #endregion
    }
}
