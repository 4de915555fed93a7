using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// Disposable, so views and objects obtained from it should not outlive the repository.
    /// </summary>
    public interface IIntermediateRepository : IDisposable
    {
        ICollection<IModelInjection> ModelInjections { get; }
        
        /// <summary>
        /// Object id of the model used when no revision exists yet.
        /// </summary>
        ObjectId EmptyModel { get; }
           
        /// <summary>
        /// Creates a view for the model revision pointed to by the root. 
        /// </summary>
        /// <param name="root">Root object id</param> 
        /// <param name="writeAdapter">If <paramref name="writeAdapter"/> is not null, the model can be changed.</param>        
        /// <returns>A view on the model.</returns>
        IModelView GetView(ObjectId root, IWriteAdapter writeAdapter = null);
        
        /// <summary>
        /// Provides all technology views used by the model repository.
        /// </summary>
        /// <returns>A list of <see cref="IModelView"/>s.</returns>
        IList<IModelView> GetTechnologyViews();

        /// <summary>
        /// Gets the store that stores the profiles. The store can be read using a <see cref="IModelReader"/>.
        /// </summary>
        IProfileStore UmlProfileStore { get; }

        /// <summary>
        /// Clear discards the repository's contents.
        /// </summary>
        void Clear();
        
        /// <summary>
        /// Read loads a model through the reader and returns the object id of the resulting
        /// revision root, which can be passed to GetView.
        /// </summary>
        ObjectId Read(IModelReader readAdapter);
        
        ObjectId Read(IModelReader readAdapter, ReadOptions options);

        /// <summary>
        /// Objects are addressed by ObjectId, which names a stored revision entry, unlike
        /// Identifier, which names a model element.
        /// </summary>
        IObject GetObject(ObjectId id);

        /// <summary>
        /// Directly adds a <see cref="IObject"/> to the repository. This is not for standard usage.
        /// Use only if you're 100% sure you know what you're doing.
        /// </summary>
        void AddObject(IObject tree);

        /// <summary>
        /// Object ids of the stored profiles, kept apart from model revisions.
        /// </summary>
        IEnumerable<ObjectId> ProfileOids { get; }

        /// <summary>
        /// The repository-level CreateNewObject is not tied to a view, so nothing is added to a
        /// revision until a view's AddObject takes it.
        /// </summary>
        IIntermediateObject CreateNewObject(MetaInfo metaInfo, Identifier identifier);
        
        /// <summary>
        /// Saves the model in such a way that it will be available in the repository after a clean start.
        /// </summary>
        /// <param name="from">Reference to the first model revision object. May be <see cref="ObjectId.Empty"/>.</param>
        /// <param name="to">Reference to the last model revision object. Should point to the model revision with all changes. May not the same as <paramref name="from"/>.</param>
        /// <param name="writeAdapter">The <see cref="IWriteAdapter"/> that will take care of saving unresolve references.</param>
        /// <param name="options">Options that should be taken into account while save the repository; null means <see cref="SaveOptions.Default"/>.</param>
        ISet<Identifier> Save(ObjectId from, ObjectId to, IWriteAdapter writeAdapter, SaveOptions options = null);

        /// <summary>
        /// Allows to tell the repository that a certain object has changed. Normally, this method is called automatically.
        /// </summary>
        void AdviseObjectChange(Identifier identifier);

        /// <summary>
        /// Errors are looked up per revision, so each ObjectId carries its own error set.
        /// </summary>
        ModelErrors GetModelErrors(ObjectId revision);
        
        /// <summary>
        /// Returns a set of <see cref="Identifier"/> which contains all <see cref="Identifier"/>s
        /// which are contained in both views and aren't equal.
        /// </summary>
        HashSet<Identifier> Diff(IModelView view1, IModelView view2);
        
        /// <summary>
        /// Returns a set of <see cref="Identifier"/> which contains all <see cref="Identifier"/>s
        /// which are contained in both views and aren't equal.
        /// </summary>
        HashSet<Identifier> Diff(IModelView view1, IModelView view2, ReferenceConstraints outConstraints, ReferenceConstraints inConstraints);
    }
}
