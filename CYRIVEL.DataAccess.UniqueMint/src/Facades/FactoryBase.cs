/*
 * Abstract base for factories that look up, create, import, delete and save model objects. It only
 * stores the namespace strategy given to its constructor and leaves every operation to subclasses.
 */
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Facades
{
    public abstract class FactoryBase : IFactory
    {
        /// <summary>
        /// The setter is public, so the strategy can be replaced after construction.
        /// </summary>
        public INamespaceStrategy NamespaceStrategy { get; set; }

        protected FactoryBase(INamespaceStrategy namespaceStrategy)
        {
            NamespaceStrategy = namespaceStrategy;
        }

        public abstract IModelObject GetModelObjectByGuid(string guid);

        public abstract object GetOriginalFromRepository(IModelObject modelObject);

        public abstract IEnumerable<IModelObject> GetRootModelObjects();

        public abstract T CreateNewModelObject<T>(string ownerGuid, string proposedGuid = null) where T : IModelObject;

        public abstract Dictionary<IModelObject, IModelObject> ImportExternalModelObjects(params IModelObject[] elements);

        /// <summary>
        /// Takes either model objects or guid strings, and returns string-to-bool pairs.
        /// </summary>
        public abstract IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(params IModelObject[] objectModels);

        public abstract IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(params string[] guids);

        public abstract IEnumerable<IModelObject> SaveModelObjects(params IModelObject[] objectModels);

        public abstract IEnumerable<IModelObject> SaveModelObjects(params string[] guid);
    }
}
