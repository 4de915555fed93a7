/*
 * Reads diagram link rows in two phases. ReadData turns each row into an intermediate object with
 * a row-based identifier, plus a DiagramLinkTableEntry keyed by Instance_ID, which
 * ReadAllTableEntries stores in the TableCache. ResolveIdToGuidReferencesUsingCache runs after the
 * diagram and connector tables are cached and maps each link's diagram and connector ids to their
 * identifiers. Where both resolve, it replaces the stored object with one under an identifier
 * derived from that pair and adds Owner and Represents references. Data problems go to the
 * reader's error list instead of being thrown; only missing cache tables throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataModels.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// This class reads the t_diagramlinks.
    /// </summary>
    public sealed class DiagramLinksTableReader : TableReaderBase, ITableReader
    {
        internal DiagramLinksTableReader(ISqlFactory sqlFactory)
            : base(EaTable.t_diagramlinks.ToInvariantString(), sqlFactory)
        {
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var diagramLinkTableEntries = new Dictionary<int, DiagramLinkTableEntry>();
            tableCache.DiagramLinkTableEntries = diagramLinkTableEntries;

            // A fresh empty dictionary is installed on each read; ReadData does not fill it.
            tableCache.DiagramLinksGuid2IdDictionary = new Dictionary<Identifier, int>();
            ReadData(diagramLinkTableEntries, reader);
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var diagramLinkTableEntries = tableCache.DiagramLinkTableEntries;
            var diagramTableEntries = tableCache.DiagramTableEntries;
            var connectorTableEntries = tableCache.ConnectorTableEntries;

            // These three checks enforce call order: the diagram and connector tables must already
            // have been read into the cache.
            if (diagramLinkTableEntries == null)
            {
                throw new ArgumentException("tableCache.DiagramLinkTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }
            if (diagramTableEntries == null)
            {
                throw new ArgumentException("tableCache.DiagramTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }
            if (connectorTableEntries == null)
            {
                throw new ArgumentException("tableCache.ConnectorTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }

            foreach (var diagramLinkTableEntry in diagramLinkTableEntries.Values)
            {
                Identifier guidDiagram = null;
                // Both 0 and -1 count as an unset id and give a ReferenceNotSet error. Any other
                // id that is absent from the diagram cache, for example 42, gives a
                // MissingReference error carrying "42".
                if ((diagramLinkTableEntry.DiagramId != 0) && (diagramLinkTableEntry.DiagramId != -1))
                {
                    DiagramEntry diagramTableEntry;
                    if (diagramTableEntries.TryGetValue(diagramLinkTableEntry.DiagramId, out diagramTableEntry))
                    {
                        guidDiagram = diagramTableEntry.Identifier;
                    }
                    else
                    {
                        reader.AddError(diagramLinkTableEntry.Identifier,
                            new MissingReferenceErrorInfo(Category.Model, "Owner", diagramLinkTableEntry.DiagramId.ToInvariantString()),
                            SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    reader.AddError(diagramLinkTableEntry.Identifier,
                        new ReferenceNotSetErrorInfo(Category.Model, "Owner", "DiagramId", ErrorCode.EaDb | ErrorCode.Reader),
                        SqlFactory.DbConnection.DataSource, TableName);
                }

                Identifier guidConnector = null;
                // The connector gets the same two-level check, and guidConnector stays null after
                // either error.
                if ((diagramLinkTableEntry.RepresentedConnectorId != 0) && (diagramLinkTableEntry.RepresentedConnectorId != -1))
                {
                    ConnectorEntry connectorTableEntry;
                    if (connectorTableEntries.TryGetValue(diagramLinkTableEntry.RepresentedConnectorId, out connectorTableEntry))
                    {
                        guidConnector = connectorTableEntry.Identifier;
                    }
                    else
                    {
                        reader.AddError(diagramLinkTableEntry.Identifier,
                            new MissingReferenceErrorInfo(Category.Model, "Represents", diagramLinkTableEntry.RepresentedConnectorId.ToInvariantString()),
                            SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    reader.AddError(diagramLinkTableEntry.Identifier,
                        new ReferenceNotSetErrorInfo(Category.Model, "Represents", "RepresentedConnectorId", ErrorCode.EaDb | ErrorCode.Reader),
                        SqlFactory.DbConnection.DataSource, TableName);
                }

                // A link missing either side keeps its row-based identifier and gets no
                // references.
                if ((guidDiagram != null) && (guidConnector != null))
                {
                    var newGuid = CreateDiagramLinkGuid(guidDiagram, guidConnector);
                    // The old identifier is passed to AddAndLoadIntermediate, and the returned
                    // object is the one replaced. The cache entry takes the new identifier before
                    // the store swap, so later cache lookups see it. The old object is removed
                    // before the re-keyed copy is added, and both references are built on the new
                    // identifier.
                    var diagramLinkObject = reader.AddAndLoadIntermediate(diagramLinkTableEntry.Identifier);
                    diagramLinkTableEntry.Identifier = newGuid;
                    reader.RemoveFromModelStore(diagramLinkObject);
                    reader.AddAndLoadIntermediate(diagramLinkObject.WithIdentifier(newGuid));
                    reader.AddAndLoadReference(new IntermediateReference(newGuid, guidConnector, "Represents"));
                    reader.AddAndLoadReference(new IntermediateReference(newGuid, guidDiagram, "Owner"));
                }
            }
        }

        private void ReadData(IDictionary<int, DiagramLinkTableEntry> allTableEntries, EaDbReaderBase dbReader)
        {
            // The diagram id and previous connector id persist across callback invocations so
            // consecutive rows can be compared; both start at -1.
            var query = SqlFactory.ProvideSqlStatement(SqlStatements.t_diagramlinks, false);
            var currentDiagramId = -1;
            var lastConnectorId = -1;
            SqlFactory.ExecuteQueryReadingFunc(query, reader =>
            {
                var instanceIdStr = reader["Instance_ID"].ToInvariantString();
                // The temporary identifier comes from the raw Instance_ID text before that text is
                // checked to be a number. Rows that then fail parsing still have an identifier for
                // their error.
                var objectObjectBuilder = new IntermediateObjectBuilder((Identifier)GuidGenerator.GetGuid("DiagramLink", instanceIdStr));
                var metaInfo = objectObjectBuilder.MetaInfo;
                metaInfo.AddEaTableInfoTag(EaTable.t_diagramlinks);
                objectObjectBuilder.AddInvariantStringFromRecord("Geometry", reader);
                objectObjectBuilder.AddInvariantStringFromRecord("Hidden", reader);
                objectObjectBuilder.AddInvariantStringFromRecord("Path", reader);
                objectObjectBuilder.AddInvariantStringFromRecord("Style", reader);
                
                var diagramIdStr = reader["DiagramID"].ToInvariantString();
                var connectorIdStr = reader["ConnectorID"].ToInvariantString();

                int instanceId;
                // Any unparseable id stops the row: no table entry or intermediate object is
                // created, and the diagram and connector tracking stays unchanged.
                if (!Int32.TryParse(instanceIdStr, out instanceId))
                {
                    dbReader.AddError(objectObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Instance_ID", instanceIdStr, typeof (Int32), Category.Model));
                    return;
                }
                int diagramId;
                if (!Int32.TryParse(diagramIdStr, out diagramId))
                {
                    dbReader.AddError(objectObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("DiagramID", diagramIdStr, typeof (Int32), Category.Model));
                    return;
                }
                int connectorId;
                if (!Int32.TryParse(connectorIdStr, out connectorId))
                {
                    dbReader.AddError(objectObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("ConnectorID", connectorIdStr, typeof (Int32), Category.Model));
                    return;
                }

                // Duplicate detection compares only adjacent rows. For rows (diagram 5, connector
                // 9), (5, 9), the second gets a DuplicateDiagramLink error, but (5, 9), (5, 3),
                // (5, 9) gives none. A change of diagram clears the last connector.
                if (diagramId != currentDiagramId)
                {
                    currentDiagramId = diagramId;
                    lastConnectorId = -1;
                }
                if (lastConnectorId == connectorId)
                {
                    // The row is still added below; this error does not skip it.
                    dbReader.AddError(objectObjectBuilder.Identifier, new DuplicateDiagramLinkErrorInfo(diagramId, connectorId));
                }
                lastConnectorId = connectorId;

                metaInfo.CalculateEaType();

                var diagramLinkTableEntry = new DiagramLinkTableEntry(objectObjectBuilder.Identifier, instanceId, diagramId, connectorId);
                // Dictionary.Add throws if the same Instance_ID appears twice.
                allTableEntries.Add(instanceId, diagramLinkTableEntry);
                dbReader.AddAndLoadIntermediate(objectObjectBuilder.ToIntermediateObject());
            });
        }

        internal Identifier CreateDiagramLinkGuid(Identifier diagramGuid, Identifier representedObjectGuid)
        {
            // The result depends only on the fixed first string and the Ids of the diagram and the
            // connector, so two links with the same diagram and connector pass identical inputs.
            return Identifier.Create(GuidGenerator.GetGuid("{45C2E093-6FC8-4729-8D7A-6DCB5EE199ED}", diagramGuid.Id, representedObjectGuid.Id));
        }
    }
}
