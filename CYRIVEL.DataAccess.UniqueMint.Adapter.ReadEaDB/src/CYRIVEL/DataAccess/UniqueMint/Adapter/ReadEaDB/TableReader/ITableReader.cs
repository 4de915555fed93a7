/*
 * Contract for reading tables through the exposed ISqlFactory, with both methods sharing a
 * TableCache and an EaDbReaderBase.
 */
using System.Collections.Concurrent;
using NLog;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader {
    internal interface ITableReader {
        //  Properties
        ISqlFactory SqlFactory { get; }

        //  Methods
        void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader);
        /// <summary>
        /// Takes the same cache as ReadAllTableEntries, so implementations can resolve references
        /// from rows read earlier.
        /// </summary>
        void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader);
    }
}
