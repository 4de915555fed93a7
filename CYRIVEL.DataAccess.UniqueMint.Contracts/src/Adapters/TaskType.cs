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
        ForceUpdate = 3,
        // The same commands under the names the coordinators and writers use.
        OrphanedElementCreated = Create,
        Add = ForceUpdate,
        CreateOrUpdate = ForceUpdate,
        UpdateObject = Update,
        OrphanedElementDeleted = Delete,
        Remove = Delete
    }
}
