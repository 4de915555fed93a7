namespace CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling
{
    /// <summary>
    /// Members are in order of rising severity (0 to 4), so comparisons like &gt;= Warning select
    /// the more severe entries.
    /// </summary>
    public enum Category
    {
        Debug = 0,
        Info,
        Warning,
        Error,
        Fatal
    }
}
