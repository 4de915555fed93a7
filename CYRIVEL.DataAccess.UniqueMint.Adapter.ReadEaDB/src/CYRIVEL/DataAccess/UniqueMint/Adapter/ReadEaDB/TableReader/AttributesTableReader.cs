/*
 * Reads the rows of the attribute table into intermediate objects, then resolves each attribute's
 * owner and type from the object table. ReadAllTableEntries stores two dictionaries in the shared
 * TableCache before ReadData fills them: one maps a row ID to its entry, the other maps an
 * identifier back to that ID. ResolveIdToGuidReferencesUsingCache needs both
 * tableCache.AttributeTableEntries and tableCache.ObjectTableEntries to be filled, so it runs
 * after this table and the object table have been read. It then turns the numeric ParentObjectId
 * and ClassifierObjectId into Owner and Type references. Errors are recorded on the reader and
 * name the connection's data source and this table.
 */
using System.Collections.Generic;
using System.Linq;
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// A table reader that reads DB entries of t_attribute table.
    /// </summary>
    public sealed class AttributesTableReader : TableReaderBase, ITableReader
    {
        /// <summary>
        /// The table name given to the base becomes TableName, which every error this class records
        /// with a source names.
        /// </summary>
        internal AttributesTableReader(ISqlFactory sqlFactory)
            : base((EaTable.t_attribute).ToInvariantString(), sqlFactory)
        {
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var attributeTableEntries = new Dictionary<int, AttributeEntry>();
            tableCache.AttributeTableEntries = attributeTableEntries;

            // Maps each identifier to the first row ID that produced it; later rows with the same
            // identifier are reported rather than stored.
            var guid2IdDictionary = new Dictionary<Identifier, int>();
            tableCache.AttributesGuid2IdDictionary = guid2IdDictionary;

            ReadData(attributeTableEntries, guid2IdDictionary, reader);
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var attributeTableEntries = tableCache.AttributeTableEntries;
            var objectTableEntries = tableCache.ObjectTableEntries;

            // Both caches must already be assigned, or an ArgumentException is thrown; the object
            // table must have been read first.
            if (attributeTableEntries == null)
                throw new System.ArgumentException("tableCache.AttributeTableEntries must be not null, but it is. Read the table entries from the DB first.");
            if (objectTableEntries == null)
                throw new System.ArgumentException("tableCache.ObjectTableEntries must be not null, but it is. Read the table entries from the DB first.");

            foreach (AttributeEntry attributeTableEntry in attributeTableEntries.Values)
            {
                // Every attribute gets an Owner reference. When ParentObjectId is 0 or -1, or is
                // not found among the object entries, the reference points to the surrogate Class
                // and an error is added.
                if (attributeTableEntry.ParentObjectId != 0 && attributeTableEntry.ParentObjectId != -1)
                {
                    ObjectEntry entry;
                    if (objectTableEntries.TryGetValue(attributeTableEntry.ParentObjectId, out entry))
                    {
                        reader.AddReference(new IntermediateReference(attributeTableEntry.Identifier, entry.Identifier, "Owner"));
                    }
                    else
                    {
                        var surrogateObjectType = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Class);
                        reader.AddReference(new IntermediateReference(attributeTableEntry.Identifier, surrogateObjectType.Identifier, "Owner"));
                        reader.AddError(attributeTableEntry.Identifier, new MissingReferenceErrorInfo(Contracts.ErrorHandling.Category.Error, "Owner", attributeTableEntry.ParentObjectId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    var surrogateObjectType = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Class);
                    reader.AddReference(new IntermediateReference(attributeTableEntry.Identifier, surrogateObjectType.Identifier, "Owner"));
                    reader.AddError(attributeTableEntry.Identifier, new ReferenceNotSetErrorInfo(Contracts.ErrorHandling.Category.Error, "Owner", "ParentObjectId", Contracts.ErrorHandling.ErrorCode.EaDb | Contracts.ErrorHandling.ErrorCode.Reader), SqlFactory.DbConnection.DataSource, TableName);
                }

                // Unlike the owner, a classifier of 0 or -1 is treated as no type, with no
                // reference and no error. For an ID that is not found, only a MissingReference
                // error is added and no surrogate is used.
                if (attributeTableEntry.ClassifierObjectId != 0 && attributeTableEntry.ClassifierObjectId != -1)
                {
                    ObjectEntry entry;
                    if (objectTableEntries.TryGetValue(attributeTableEntry.ClassifierObjectId, out entry))
                    {
                        reader.AddReference(new IntermediateReference(attributeTableEntry.Identifier, entry.Identifier, "Type"));
                    }
                    else
                    {
                        reader.AddError(attributeTableEntry.Identifier, new MissingReferenceErrorInfo("Type", attributeTableEntry.ClassifierObjectId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
            }
        }

        private void ReadData(IDictionary<int, AttributeEntry> allTableEntries, IDictionary<Identifier, int> guid2IdDictionary, EaDbReaderBase dbReader, string whereClause = null)
        {
            // The flag passed is true only when no extra clause is given; a clause is appended
            // after a single space.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_attribute, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause))
            {
                sql += " " + whereClause;
            }
            SqlFactory.ExecuteQueryReadingFunc(sql, reader =>
            {
                var attributeGuid = reader["ea_guid"].ToInvariantString();
                // Here the identifier is the row's ea_guid itself, which is why the same guid on
                // two rows can collide in guid2IdDictionary.
                var builder = new IntermediateObjectBuilder(attributeGuid);
                var metaInfoBuilder = builder.MetaInfo;
                metaInfoBuilder.AddEaTableInfoTag(EaTable.t_attribute);
                // Stereotype is recorded both as a meta info tag and, further down, as an ordinary
                // property.
                metaInfoBuilder.AddInfoTagFromRecord("Stereotype", reader);
                var classifierStr = reader["Classifier"].ToInvariantString();
                var idStr = reader["ID"].ToInvariantString();
                var objectIdStr = reader["Object_ID"].ToInvariantString();

                builder.AddInvariantStringFromRecord("Name", reader);
                builder.AddInvariantStringFromRecord("Notes", reader);
                builder.AddInvariantStringFromRecord("Style", reader);
                builder.AddInvariantStringFromRecord("AllowDuplicates", reader);
                builder.AddInvariantStringFromRecord("Scope", reader);
                builder.AddInvariantStringFromRecord("Type", reader);
                builder.AddInvariantStringFromRecord("IsStatic", reader);
                builder.AddInvariantStringFromRecord("LowerBound", reader);
                builder.AddInvariantStringFromRecord("UpperBound", reader);
                builder.AddInvariantStringFromRecord("Const", reader);
                builder.AddInvariantStringFromRecord("Default", reader);
                builder.AddInvariantStringFromRecord("Stereotype", reader);
                builder.AddInvariantStringFromRecord("Pos", reader);
                builder.AddStringProperty("ID", idStr);
                builder.AddInvariantStringFromRecord("Container", reader);
                builder.AddInvariantStringFromRecord("Containment", reader);
                builder.AddInvariantStringFromRecord("IsCollection", reader);
                builder.AddInvariantStringFromRecord("Derived", reader);
                builder.AddInvariantStringFromRecord("IsOrdered", reader);
                builder.AddInvariantStringFromRecord("IsStatic", reader);
                builder.AddInvariantStringFromRecord("Length", reader);
                builder.AddInvariantStringFromRecord("Precision", reader);
                builder.AddInvariantStringFromRecord("Scale", reader);
                builder.AddInvariantStringFromRecord("Scope", reader);
                builder.AddInvariantStringFromRecord("StyleEx", reader);
                builder.AddStringProperty("Classifier", classifierStr);

                int id;
                // ID and Object_ID are required. If either fails to parse, the row is dropped
                // after the error: no entry is cached and no object is added.
                if (!int.TryParse(idStr, out id))
                {
                    dbReader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo("ID", idStr, typeof(int), Contracts.ErrorHandling.Category.Error));
                    return;
                }

                int objectId;
                if (!int.TryParse(objectIdStr, out objectId))
                {
                    dbReader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo("Object_ID", objectIdStr, typeof(int), Contracts.ErrorHandling.Category.Error));
                    return;
                }

                // Classifier is optional. An empty value leaves -1. A value that does not parse
                // causes a warning only, and int.TryParse leaves 0 in classifier; for example,
                // "abc" stores 0. Both -1 and 0 are later treated as no type.
                int classifier = -1;
                if (!string.IsNullOrEmpty(classifierStr) && !int.TryParse(classifierStr, out classifier))
                {
                    dbReader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo("Classifier", classifierStr, typeof(int), Contracts.ErrorHandling.Category.Warning));
                }

                metaInfoBuilder.CalculateEaType();
                var entry = new AttributeEntry(builder.Identifier, id, objectId, classifier);
                // Dictionary.Add throws if two rows share the same ID, which stops the whole read.
                allTableEntries.Add(id, entry);

                // On a duplicate identifier, the earlier ID mapping is kept and an error is
                // recorded, but the entry and the object are still added below.
                if (!guid2IdDictionary.ContainsKey(builder.Identifier))
                    guid2IdDictionary.Add(builder.Identifier, id);
                else
                    dbReader.AddError(builder.Identifier, new DuplicateGuidErrorInfo("Attribute", Contracts.ErrorHandling.ErrorCode.Reader | Contracts.ErrorHandling.ErrorCode.EaDb), SqlFactory.DbConnection.DataSource, TableName);

                dbReader.AddObject(builder.ToIntermediateObject());
            });
        }
    }
}
