using CYRIVEL.DataAccess.UniqueMint.ModelStores;

namespace CYRIVEL.DataAccess.UniqueMint
{
    /// <summary>
    /// Factory for the <see cref="IModelStore"/> <see langword="interface"/>.
    /// </summary>
    public class ModelStoreFactory
    {
        /// <summary>
        /// In this dll, there is only one implementaion of <see cref="IModelStore"/>.
        /// This method creates an instance of this implementation.
        /// </summary>
        /// <returns></returns>
        public static IModelStore GetModelStore()
        {
            // Every call returns a new, separate store, so callers who need to share model data
            // must pass the same instance around.
            return new ConcurrentDictionaryStore();
        }
    }
}
