/*
 * Reads rows of t_xrefsystem and turns each into an intermediate object with string properties
 * plus an Owner reference, handing both to the EaDbReaderBase passed in. ReadAllTableEntries is
 * the entry point and ignores the TableCache, while ResolveIdToGuidReferencesUsingCache does
 * nothing, because the owner link is added during reading. SqlFactory both builds the statement
 * and runs it, calling the lambda once per row.
 */
using System;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using NLog;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using App.DataUtilities;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader {
	public sealed class XRefSystemTableReader : ITableReader {
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
		public ISqlFactory SqlFactory { get; set; }

		internal XRefSystemTableReader(ISqlFactory sqlFactory) {
			SqlFactory = sqlFactory;
		}

		public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
			ReadData(reader);
		}
		public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader) {
		}

		private void ReadData(EaDbReaderBase dbReader, string whereClause = null)
        {
            // The second argument is true only when no where clause is given; a non-empty clause
            // is then appended after a single space.
            string fakeStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_xrefsystem, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause)) fakeStatement = $"{fakeStatement} {whereClause}";
            SqlFactory.ExecuteQueryReadingFunc(fakeStatement, (reader) =>
            {
                // Every column goes through ToInvariantString, so all values reach the builder as
                // strings.
                var xrefid = reader["XrefID"].ToInvariantString();
                var toolid = reader["ToolID"].ToInvariantString();
                var name = reader["Name"].ToInvariantString();
                var type = reader["Type"].ToInvariantString();
                var visibility = reader["Visibility"].ToInvariantString();
                var namespacex = reader["Namespace"].ToInvariantString();
                var requirement = reader["Requirement"].ToInvariantString();
                var constraint = reader["Constraint"].ToInvariantString();
                var behavior = reader["Behavior"].ToInvariantString();
                var partition = reader["Partition"].ToInvariantString();
                var description = reader["Description"].ToInvariantString();
                var client = reader["Client"].ToInvariantString();
                var supplier = reader["Supplier"].ToInvariantString();
                var link = reader["Link"].ToInvariantString();
                // XrefID becomes the builder's id and is also the source id of the Owner reference
                // added below.
                var idb = new IntermediateObjectBuilder(xrefid);

                var metaInfo = idb.MetaInfo;
                // The meta info marks the source table and sets the EaType tag to XRef.
                metaInfo.AddEaTableInfoTag(EaTable.t_xrefsystem);
                metaInfo.AddOrUpdateInfoTag("EaType", AllEaTypes.XRef.ToInvariantString());
                idb.AddStringProperty("ToolID", toolid);
                idb.AddStringProperty("Name", name);
                idb.AddStringProperty("Type", type);
                idb.AddStringProperty("Visibility", visibility);
                idb.AddStringProperty("Namespace", namespacex);
                idb.AddStringProperty("Requirement", requirement);
                idb.AddStringProperty("Constraint", constraint);
                idb.AddStringProperty("Behavior", behavior);
                idb.AddStringProperty("Partition", partition);
                idb.AddStringProperty("Description", description);
                // Client is kept only as a property, while Supplier is handled separately below.
                idb.AddStringProperty("Client", client);
                idb.AddStringProperty("Link", link);

                // A brace-wrapped Supplier such as {X} is taken as the owner's id: it becomes the
                // Owner reference target and is not stored as a property. Any other value,
                // including an empty one, is stored as the Supplier property, and the owner falls
                // back to ReferenceData.Instance.Root.
                if (supplier.StartsWith("{", StringComparison.Ordinal) && supplier.EndsWith("}", StringComparison.Ordinal)) 
				{
                    dbReader.AddReference(new IntermediateReference(xrefid, supplier, "Owner"));
                }
				else 
				{
                    idb.AddStringProperty("Supplier", supplier);
                    dbReader.AddReference(new IntermediateReference(xrefid,
                        ReferenceData.Instance.Root,
                        "Owner"));
                }           
                // The reference is registered before its object, and the object is added last,
                // once per row.
                dbReader.AddIntermediateObject(idb.ToIntermediateObject());
            });
        }
    }
}
