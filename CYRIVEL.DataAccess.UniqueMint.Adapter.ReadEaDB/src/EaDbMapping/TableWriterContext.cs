/*
 * Carries the state of one write: the task, the GUID container, the owner GUID, the commands run
 * so far and an item id. The table writers read this state, and may replace Guids, while building
 * conditions and mappings.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Properties;
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace EaDbMapping
{
    internal class TableWriterContext : ITableWriterProperties
    {

        /// <summary>
        /// Everything except ItemId gets a non-null starting value; ItemId stays null until it is
        /// assigned.
        /// </summary>
        public TableWriterContext(IWriteTask writeTask)
        {
            WriteTask = writeTask;
            ExecutedCommands = new List<EaDbCommand>();
            Guids = new GuidIdContainer();
            OwnerGuid = string.Empty;
        }

        public IWriteTask WriteTask { get; set; }

        public GuidIdContainer Guids { get; set; }

        public string OwnerGuid { get; set; }

        public List<EaDbCommand> ExecutedCommands { get; set; }

        public string ItemId { get; set; }
    }
}
