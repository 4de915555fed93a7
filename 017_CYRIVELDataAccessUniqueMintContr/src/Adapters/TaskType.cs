namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Adapters
{
    /// <summary>
    /// Explicit numbers keep each member's integer value fixed if members are reordered.
    /// </summary>
    public enum TaskType
    {
        Create = 0,
        Update = 1,
        Delete = 2,
        ForceUpdate = 3
    }
}
