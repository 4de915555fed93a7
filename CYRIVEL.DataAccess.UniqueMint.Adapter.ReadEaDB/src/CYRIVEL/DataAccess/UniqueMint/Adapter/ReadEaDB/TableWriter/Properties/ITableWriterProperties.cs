/*
 * Holds a settable list of EaDbCommand objects that implementations can replace.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Properties {

    public interface ITableWriterProperties {
        List<EaDbCommand> ExecutedCommands { get; set; }
    }
}
