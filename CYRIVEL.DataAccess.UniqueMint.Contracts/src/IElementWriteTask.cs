namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// This write task can be used to add an element to the model repository.
    /// </summary>
    public interface IElementWriteTask : IWriteTask
    {
        /// <summary>
        /// A new intermediate object that represents the object to write.
        /// </summary>
        IIntermediateObject IntermediateObject { get; }
    }
}
