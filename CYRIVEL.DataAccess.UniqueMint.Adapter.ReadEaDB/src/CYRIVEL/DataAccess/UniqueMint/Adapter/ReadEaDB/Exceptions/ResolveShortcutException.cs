/*
 * An InvalidConnectionException with the shortcut-resolution message from StringDecoder. Like its
 * base, it sanitizes either the given connection string or the ConnectionInfo's string.
 */
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Configuration;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions
{
  public class ResolveShortcutException : InvalidConnectionException
  {
    public ResolveShortcutException(Exception inner, string connectionString)
      : base(StringDecoder.GetResolveShortcutMessage(), inner, null, connectionString)
    {
    }

    public ResolveShortcutException(Exception inner, ConnectionInfo info)
      : base(StringDecoder.GetResolveShortcutMessage(), inner, info, null)
    {
    }
  }
}
