/*
 * Describes an error by its message, severity category and code.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling
{
    public interface IErrorInfo
    {
        string ErrorMessage { get; }
        Category Category { get; }
        ErrorCode ErrorCode { get; }
    }
}
