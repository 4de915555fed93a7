/*
 * Reports a connection failure and keeps connection strings only in sanitized form. Both public
 * constructors, and derived classes, go through the internal constructor. It sanitizes the given
 * string, or else falls back to the ConnectionInfo's sanitized string.
 */
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Configuration;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions
{
  public class InvalidConnectionException : Exception
  {
    public string ConnectionStringSanitized { get; }

    public ConnectionInfo ConnectionInfo { get; }

    internal InvalidConnectionException(string message, 
                                        Exception inner, 
                                        ConnectionInfo info, 
                                        string connectionString) : base(message, inner)
    {
      ConnectionInfo = info;
      ConnectionStringSanitized = connectionString == null ? null 
        : EaDbConnectionProvider.SanitizeConnectionString(connectionString);

      if (ConnectionInfo != null)
      {
        // This overwrites the caller's ConnectionInfo in place, so the raw string is also gone
        // from that object.
        ConnectionInfo.ConnectionString = EaDbConnectionProvider.SanitizeConnectionString(
          ConnectionInfo.ConnectionString);

        // When only a ConnectionInfo was given, the exception's string falls back to the info's
        // sanitized one.
        if (string.IsNullOrEmpty(ConnectionStringSanitized))
        {
          ConnectionStringSanitized = ConnectionInfo.ConnectionString;
        }
      }
    }

    public InvalidConnectionException(Exception inner, ConnectionInfo info)
      : this(StringDecoder.GetInvalidConnectionMessage(), inner, info, null)
    {
    }

    public InvalidConnectionException(Exception inner, string connectionString)
      : this(StringDecoder.GetInvalidConnectionMessage(), inner, null, connectionString)
    {
    }
  }
}
