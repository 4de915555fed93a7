/*
 * An element exception carrying the failing element's identifier and meta info; the second
 * constructor also wraps an inner exception. The message comes first here but is passed last to
 * the base.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions
{
  public class ReadEaDbElementException : BaseElementException
  {
    public ReadEaDbElementException(string message, Identifier guid, MetaInfo metaInfo)
     : base(guid, metaInfo, message)
    {
    }

    public ReadEaDbElementException(string message, Identifier guid,
      MetaInfo metaInfo, Exception innerException)
      : base(guid, metaInfo, message, innerException)
    {
    }
  }
}
