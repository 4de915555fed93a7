/*
 * Bit flags for database access: ReadWrite (0x3) is Read (0x1) plus Write (0x2), and Default
 * equals Read.
 */
using System;
using System.Data.SQLite;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Configuration {
    [Flags]
    public enum ConnectionMode {

        Default = 0x1,

        Read = 0x1,

        /// <summary>
        /// Write changes to DB
        /// </summary>
        Write = 0x2,

        ReadWrite = 0x3,
    }
}
