/*
 * An exception whose message is a fixed prefix from StringDecoder followed by the supplied data.
 */
using App.Text;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions
{
  public class ColumnOverflowException : Exception
  {
    public ColumnOverflowException(string data, Exception innerException = null)
      : base($"{StringDecoder.GetColumnOverflowPrefix()}{data}", innerException) { 
    }
  }
}
