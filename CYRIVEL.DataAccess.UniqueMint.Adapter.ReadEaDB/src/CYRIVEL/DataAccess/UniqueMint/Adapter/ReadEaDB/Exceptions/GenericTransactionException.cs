/*
 * A DbException that carries only a message and no inner exception.
 */
using System.Data.Common;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions
{
  public class GenericTransactionException : DbException
  {
    public GenericTransactionException(string msg) 
      : base(msg)
    {
    }
  }
}
