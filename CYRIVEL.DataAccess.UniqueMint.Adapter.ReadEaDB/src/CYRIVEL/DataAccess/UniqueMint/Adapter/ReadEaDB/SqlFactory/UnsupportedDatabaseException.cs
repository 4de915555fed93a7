/*
 * An exception that carries only a message and adds no members of its own.
 */
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    public class UnsupportedDatabaseException : Exception
    {
        public UnsupportedDatabaseException(string message) : base(message)
        {
        }
    }
}
