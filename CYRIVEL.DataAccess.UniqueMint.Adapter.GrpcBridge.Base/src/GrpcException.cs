using System;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services
{
    /// <summary>
    /// A failure reported by the bridge or its helper. The helper's own error text is part of the
    /// message, so callers can match the database error it carries.
    /// </summary>
    public class GrpcException : Exception
    {
        public GrpcException(string message, string details)
            : base(string.IsNullOrEmpty(details) ? message : message + ": " + details)
        {
        }
    }
}
