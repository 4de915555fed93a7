/*
 * An element exception for a guid whose database id could not be resolved. It carries empty meta
 * info and a message formatted with the EaTable value.
 */
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;
using CYRIVEL.DataModels.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions
{
  public class DatabaseIdNotResolvedException : BaseElementException
  {
    public DatabaseIdNotResolvedException(EaTable eaTable, Identifier guid)
      : base(guid, new MetaInfo(), string.Format(StringDecoder.GetDatabaseIdNotResolvedFormat(), eaTable))
    {
    }
  }
}
