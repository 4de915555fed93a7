using CYRIVEL.BuildingBlocks.IO.VFS;
using CYRIVEL.BuildingBlocks.Meta;
using CYRIVEL.BuildingBlocks.Monads;
using CYRIVEL.BuildingBlocks.ProjectCache;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Internal;
using CYRIVEL.DataAccess.UniqueMint.Contracts.IO;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders.Implementations;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Modification;
using NSchema.Infrastructure;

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
