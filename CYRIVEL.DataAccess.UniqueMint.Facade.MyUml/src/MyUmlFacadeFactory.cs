using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Internal;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataAccess.UniqueMint.NamespaceStrategies;
using CYRIVEL.DataModels.MyUml.Factory;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml
{
    /// <summary>
    /// Entry point for building the MyUML element factory over a model view.
    /// </summary>
    public static class MyUmlFacadeFactory
    {
        /// <summary>
        /// Creates the <see cref="IUniqueMintFactory"/> based on the MyUML meta API that should work on <see cref="IModelView"/>, using the given <see cref="INamespaceStrategy"/>.
        /// </summary>
        /// <param name="namespaceStrategy">The namespace strategy to be used.</param>
        /// <param name="modelView">The model view to populate.</param>
        /// <param name="autoUpdateModifiedDateEnabled">Indicates whether the modified date is automatically updated (true), or not (false) (think performance of saving files can be an issue).</param>
        /// <returns>The instance of <see cref="IUniqueMintFactory"/>.</returns>
        public static IUniqueMintFactory CreateFactory(INamespaceStrategy namespaceStrategy, IModelView modelView, bool autoUpdateModifiedDateEnabled = false)
        {
            // The modified date is updated automatically only when the caller passes true; the
            // default of false leaves it unchanged on writes.
            return new MyUmlFactory(namespaceStrategy, modelView, autoUpdateModifiedDateEnabled);
        }

        /// <summary>
        /// Creates the <see cref="IUniqueMintFactory"/> based on the MyUML meta API that should work on <see cref="IModelView"/>, using default <see cref="NamespaceRootStrategy"/>.
        /// </summary>
        /// <param name="modelView">The model view to populate.</param>
        /// <param name="autoUpdateModifiedDateEnabled">Indicates whether the modified date is automatically updated (true), or not (false) (think performance of saving files can be an issue).</param>
        /// <returns>The instance of <see cref="IUniqueMintFactory"/>.</returns>
        public static IUniqueMintFactory CreateFactory(IModelView modelView, bool autoUpdateModifiedDateEnabled = false)
        {
            // The default strategy roots namespaces at "MyUml", with the profile's preferred
            // alternative name as the second argument. Callers that need another layout must use
            // the overload that takes a strategy.
            return CreateFactory(new NamespaceRootStrategy("MyUml", DataModels.MyUml.MyUmlProfile.PreferredAlternativeName), modelView, autoUpdateModifiedDateEnabled);
        }
    }
}
