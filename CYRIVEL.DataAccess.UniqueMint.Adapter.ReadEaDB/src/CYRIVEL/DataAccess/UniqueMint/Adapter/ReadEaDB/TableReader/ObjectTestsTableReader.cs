using System.Data;
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;
using CYRIVEL.DataModels.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader {
    public sealed class ObjectTestsTableReader : ITableReader {
        public ISqlFactory SqlFactory { get; set; }

        public ObjectTestsTableReader(ISqlFactory sqlFactory) {
            SqlFactory = sqlFactory;
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            ReadData(reader);
        }

        /// <summary>
        /// Left empty because ReadData already emits each test's Owner reference from the row's
        /// ea_guid, with no id lookup to resolve.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
        }

        private void ReadData(EaDbReaderBase dbReader, string whereClause = null) {
            // whereClause is never supplied by ReadAllTableEntries, so the flag is true and the
            // statement is used as provided.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_objecttests, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause)) {
                sql = sql + " " + whereClause;
            }

            SqlFactory.ExecuteQueryReadingFunc(sql, reader => {
                var test = reader["Test"].ToInvariantString();
                var testClass = reader["TestClass"].ToInvariantString();
                // In this table ea_guid identifies the owning object, not the test row; it is used
                // below as the Owner target.
                var ownerId = reader["ea_guid"].ToInvariantString();

                // The generated identifier combines the owner guid, test name, test class and the
                // table name.
                var id = GuidGenerator.GetGuid(ownerId, test, testClass, "t_objecttests");
                var element = new IntermediateObjectBuilder((Identifier)id);
                var metaInfo = element.MetaInfo;

                metaInfo.AddEaTableInfoTag(EaTable.t_objecttests);

                // Set the properties
                element.AddOrUpdateProperty("Test", "EADB", test);
                element.AddOrUpdateProperty("TestClass", "EADB", testClass);

                // Set the data members
                element.AddInvariantStringFromRecord("TestType", reader);
                element.AddInvariantStringFromRecord("Notes", reader);
                element.AddInvariantStringFromRecord("InputData", reader);
                element.AddInvariantStringFromRecord("AcceptanceCriteria", reader);
                element.AddInvariantStringFromRecord("Status", reader);
                element.AddInvariantStringFromRecord("DateRun", reader);
                element.AddInvariantStringFromRecord("Results", reader);
                element.AddInvariantStringFromRecord("RunBy", reader);
                element.AddInvariantStringFromRecord("CheckBy", reader);

                var objectId = reader["Object_ID"].ToInvariantString();
                int typedObjectId;
                // A non-integer Object_ID causes an Info error and drops the row, including its
                // Owner reference; the parsed number itself is not stored.
                if (!int.TryParse(objectId, out typedObjectId)) {
                    dbReader.AddError(element.Identifier, new UnexpectedTypeReadErrorInfo("Object_ID", objectId, typeof(int), Category.Info));
                    return;
                }

                // Set remaining meta info
                metaInfo.AddOrUpdateInfoTag("EaType", AllEaTypes.Test.ToInvariantString());

                // The test object is registered before its Owner reference is added.
                dbReader.AddTracedObject(element.ToIntermediateObject());

                // Add reference from ObjectTest (dependent) to Object (principal)
                dbReader.AddTracedReference(new IntermediateReference(element.Identifier, (Identifier)ownerId, "Owner"));
            });
        }
    }
}
