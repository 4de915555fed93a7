/*
 * Pairs an error with its identifier; without an Equals override, instances compare by reference,
 * so two with equal contents stay separate.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling
{
    public class ErrorInstance
    {
        public ErrorInstance(Identifier identifier, IErrorInfo error)
        {
            Identifier = identifier;
            Error = error;
        }

        public Identifier Identifier { get; }
        public IErrorInfo Error { get; }
    }
}
