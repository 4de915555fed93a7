/*
 * Creates, finds, imports and deletes model objects in the main model view, and wraps each stored
 * intermediate object in a facade object through the base class's cached CreateFacadeObject. A
 * lookup by GUID tries the main view first and then each technology view in list order. Creating
 * an object runs in a fixed order. It builds the intermediate object, fills in its default
 * properties, adds it to the view, wraps it in a facade and only then sets its owner. Imports and
 * deletions are also applied only to the main view.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Internal
{
    #region The MyUml factory

    internal sealed class MyUmlFactory : UniqueMintFactoryBase
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #region Constructor, Internal properties

        public MyUmlFactory(INamespaceStrategy namespaceStrategy, IModelView view,
            bool autoUpdateModifiedDateEnabled)
            : base(namespaceStrategy, view)
        {
            AutoUpdateModifiedDateEnabled = autoUpdateModifiedDateEnabled;
        }

        internal bool AutoUpdateModifiedDateEnabled { get; private set; }

        #endregion

        #region Overrides of UniqueMintFactoryBase

        public override IModelObject GetModelObjectByGuid(string guid)
        {
            // The main view wins: if a technology view holds an object with the same GUID, that
            // object is never reached.
            IIntermediateObject foundObject = ModelView.GetObject(Identifier.Create(guid));
            if (foundObject != null) {
                return CreateFacadeObject(foundObject);
            }
            // Technology views are searched in list order, and the first match is returned.
            foreach (IModelView technologyView in Technologies) {
                foundObject = technologyView.GetObject(Identifier.Create(guid));
                if (foundObject != null) {
                    return CreateFacadeObject(foundObject);
                }
            }
            return null;
        }

        public override IEnumerable<IModelObject> GetRootModelObjects()
        {
            // ToList builds every facade at call time instead of leaving the mapping to run later
            // as a lazy sequence.
            return ModelView.GetRootObjects().Select(CreateFacadeObject).ToList();
        }

        public override IModelObject CreateNewModelObject(
            Type ofType, string proposedGuid = null, string ownerGuid = null)
        {
            if (ofType == null) {
                throw new ArgumentNullException(nameof(ofType));
            }
            if (!ofType.IsInterface) {
                throw new ArgumentException(string.Format(
                    "Type '{0}' needs to be an interface.", ofType.FullName));
            }

            MetaInfo metaInfo = FacadeFactory.GetMetaInfoFromType(ofType);

            // Format "B" gives a braced GUID such as "{…-…}"; a proposedGuid is used exactly as
            // given.
            string guid = proposedGuid ?? Guid.NewGuid().ToString("B");

            IIntermediateObject intermediateObject = 
                ModelView.CreateNewObject(metaInfo, Identifier.Create(guid));

            // The call may hand back a different instance, so the reassigned value is the one
            // added to the view and wrapped.
            intermediateObject =
                FacadeFactory.ProvideDefaultProperties(intermediateObject, ofType);

            ModelView.AddObject(intermediateObject);

            IModelObject facadeModelObject = CreateFacadeObject(intermediateObject);
            if (facadeModelObject == null) {
                _logger.Warn(
                    "Couldn't create facade object for GUID '{1}' and actual GUID {0} of type '{2}'.",
                    intermediateObject.Identifier, guid, ofType.FullName);

                return null;
            }

            _logger.Trace(
                "Created object of type '{2}' with GUID '{0}' as intermediateObject with GUID '{1}'.",
                guid, facadeModelObject.Guid, ofType.FullName);

            // A model root gets an "Owner" reference with a null target instead of going through
            // SetOwner, even when ownerGuid is supplied.
            if (ofType == typeof(IMyModel)) {
                ModelView.AddReference(
                    source: Identifier.Create(guid),
                    groupName: "Owner",
                    target: null);
            }
            else if (!string.IsNullOrEmpty(ownerGuid)) {
                // The owner must already exist in the main view; an owner found only in a
                // technology view is rejected with a warning and no owner is set.
                if (ModelView.GetObject(Identifier.Create(ownerGuid)) != null) {
                    ModelView.SetOwner(
                        child: Identifier.Create(guid),
                        owner: Identifier.Create(ownerGuid));
                }
                else {
                    _logger.Warn(
                        "Could not find proposed owner with GUID '{0}'. Owner will not be set.",
                        ownerGuid);
                }
            }
            else {
                // With no ownerGuid, the owner is set explicitly to null.
                ModelView.SetOwner(
                    child: Identifier.Create(guid),
                    owner: null);
            }

            return facadeModelObject;
        }

        public override T CreateNewModelObject<T>(string ownerGuid, string proposedGuid = null)
        {
            // The parameter order differs from the Type overload: here ownerGuid comes first, and
            // it is passed on in the third position.
            Type type = typeof(T);
            if (!type.IsInterface) {
                throw new ArgumentException(string.Format(
                    "Type '{0}' needs to be a MyUml interface.", type.FullName));
            }
            return (T)CreateNewModelObject(type, proposedGuid, ownerGuid);
        }

        public override Dictionary<IModelObject, IModelObject> ImportExternalModelObjects(
            params IModelObject[] elements)
        {
            foreach (IModelObject modelObject in elements) {
                // Only MyNamedElement instances can be imported; their existing intermediate
                // object is added as it is, so the element keeps its GUID.
                MyNamedElement element = modelObject as MyNamedElement;
                if (element != null) {
                    ModelView.AddObject(element.InternalIntermediateObject);
                }
                else {
                    _logger.Error("Could not import model element '{0}'", modelObject);
                }
            }
            // The returned map is always empty, whether or not any element was imported.
            return new Dictionary<IModelObject, IModelObject>();
        }

        public override IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(
            params IModelObject[] objectModels)
        {
            // Each object is reduced to its Guid, so a null entry throws a NullReferenceException
            // before anything is deleted.
            return DeleteModelObjects(objectModels.Select(o => o.Guid).ToArray());
        }

        public override IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(
            params string[] guids)
        {
            // Results keep the input order: for guids {a, b}, the result is [(a, true), (b,
            // true)]. If DeleteObject throws, the exception propagates, and any earlier deletions
            // stay in effect.
            var result = new KeyValuePair<string, bool>[guids.Length];
            for (var idx = 0; idx < guids.Length; idx++) {
                result[idx] = new KeyValuePair<string, bool>(guids[idx], false);
                ModelView.DeleteObject(Identifier.Create(guids[idx]));
                result[idx] = new KeyValuePair<string, bool>(guids[idx], true);
                _logger.Info("Deleted object with GUID '{0}'", guids[idx]);
            }
            return result;
        }

        public override ModelErrors GetModelIntegrityViolations()
        {
            return ModelView.GetModelErrors();
        }

        #endregion
    }

    #endregion
}
