/*
 * Exception type whose two constructors pass a message, and optionally an inner exception,
 * straight to the base Exception.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy
{
    using System;

    public class CouldNotStartProxyException : Exception
    {
        public CouldNotStartProxyException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CouldNotStartProxyException(string message) : base(message)
        {
        }
    }
}
