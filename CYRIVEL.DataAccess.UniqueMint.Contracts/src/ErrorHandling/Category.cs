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
        Fatal,
        // Kinds of model error; each counts at the severity of an Error.
        Structure = Error,
        Metamodel = Error,
        Model = Error,
        InvalidInput = Error,
        DataStructureError = Error,
        Reading = Error
    }
}
