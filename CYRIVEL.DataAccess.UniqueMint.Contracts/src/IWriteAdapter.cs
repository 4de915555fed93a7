using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// This interface represents the intersection of the MDA and an adapter implementation. An implementation
    /// of this interface is responsible for saving the state of the IIntermediateRepository source to a backing store.
    /// </summary>
    public interface IWriteAdapter
    {
        /// <summary>
        /// Save the data in an IIntermediateRepository object to the backing data store.
        /// </summary>
        /// <param name="repository">The IIntermediateRepository instance that holds the data to save.</param>
        /// <param name="from">The originalModel in the IIntermediateRepository to start saving.</param>
        /// <param name="to">The destination model in the IIntermediateRepository where the data is to be saved to.</param>
        /// <param name="options">SaveOptions which control the behavior of the save operation.</param>
        /// <returns>A ISet of Identifiers of the models (EA or VSA) that have been saved.</returns>
        ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options);
    }
}
