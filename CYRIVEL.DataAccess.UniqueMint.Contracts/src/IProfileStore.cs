using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// A profile store is read like a model, through IModelReader.
    /// </summary>
    public interface IProfileStore : IModelReader
    {        
        /// <summary>
        /// Checks whether the profile contains any element.
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// Elements are added one at a time; problems are reported through Errors, not thrown here.
        /// </summary>
        void AddElement(IIntermediateElement element);

        /// <summary>
        /// Gets the errors that were produced while reading or writing the pfofile store.
        /// </summary>
        ModelErrors Errors { get; }
    }
}
