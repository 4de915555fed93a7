/*
 * Reads the connector table of an EA database into a TableCache, then turns each connector's
 * integer id links into references between identifiers. ReadAllTableEntries must run first: it
 * puts two new dictionaries into the cache and fills them through ReadData, which builds one
 * intermediate object per row, parses its id columns and works out which end counts as source and
 * which as destination. ResolveIdToGuidReferencesUsingCache then needs the connector, object and
 * diagram entries already in the cache. For each connector it adds Owner, Source, Target, diagram
 * and other references to the reader, and puts in a Package surrogate plus an error wherever a
 * required link is unset or points nowhere.
 */
using System;
using System.Collections.Generic;
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// Table reader for t_connector; the SqlFactory and TableName it uses come from
    /// TableReaderBase.
    /// </summary>
    public sealed class ConnectorsTableReader : TableReaderBase, ITableReader
    {
        /// <summary>
        /// Passes the invariant string of EaTable.t_connector to the base as the table name, so
        /// queries and error reports use that name.
        /// </summary>
        internal ConnectorsTableReader(ISqlFactory sqlFactory)
            : base(EaTable.t_connector.ToInvariantString(), sqlFactory)
        {
        }

        /// <summary>
        /// First pass: reads every connector row into the cache, keyed both by Connector_ID and by
        /// identifier.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var allTableEntries = new Dictionary<int, ConnectorEntry>();
            // The dictionaries are stored in the cache before ReadData fills them, so the cache
            // holds the same instances that are filled, including any rows added before an
            // exception.
            tableCache.ConnectorTableEntries = allTableEntries;
            var dictionary = new Dictionary<Identifier, int>();
            tableCache.ConnectorsGuid2IdDictionary = dictionary;
            ReadData(allTableEntries, dictionary, reader);
        }

        /// <summary>
        /// Second pass: needs ReadAllTableEntries and the object and diagram readers to have filled
        /// the cache, and throws ArgumentException as soon as one of the three dictionaries is
        /// null.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var connectorTableEntries = tableCache.ConnectorTableEntries;
            var objectTableEntries = tableCache.ObjectTableEntries;
            var diagramTableEntries = tableCache.DiagramTableEntries;
            if (connectorTableEntries == null)
            {
                var message = "tableCache.ConnectorTableEntries must be not null, but it is. Read the table entries from the DB first.";
                throw new ArgumentException(message);
            }

            if (objectTableEntries == null)
            {
                var message = "tableCache.ObjectTableEntries must be not null, but it is. Read the table entries from the DB first.";
                throw new ArgumentException(message);
            }

            if (diagramTableEntries == null)
            {
                var message = "tableCache.DiagramTableEntries must be not null, but it is. Read the table entries from the DB first.";
                throw new ArgumentException(message);
            }

            // Every connector gets exactly one Owner, one Source and one Target reference, whether
            // real or surrogate; diagram, alternative owner and virtual connector references are
            // optional.
            foreach (var tableEntry in connectorTableEntries.Values)
            {
                // Both 0 and -1 count as "not set". A set id with no matching object is reported
                // as a missing reference, while an unset id is reported as "reference not set".
                if (tableEntry.OwnerObjectId != 0 && tableEntry.OwnerObjectId != -1)
                {
                    if (objectTableEntries.TryGetValue(tableEntry.OwnerObjectId, out var objectTableEntry))
                    {
                        reader.AddReference(new IntermediateReference(tableEntry.Identifier, objectTableEntry.Identifier, "Owner"));
                    }
                    else
                    {
                        // A Package surrogate from LostAndFound stands in for the missing owner,
                        // so the connector still has an Owner target. The error names the data
                        // source and table so the bad row can be traced.
                        var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                        reader.AddReference(new IntermediateReference(tableEntry.Identifier, surrogate.Identifier, "Owner"));
                        var errorInfo = new MissingReferenceErrorInfo(Category.Reading, "Owner", tableEntry.OwnerObjectId.ToInvariantString());
                        reader.AddError(tableEntry.Identifier, errorInfo, SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                    reader.AddReference(new IntermediateReference(tableEntry.Identifier, surrogate.Identifier, "Owner"));
                    var errorInfo = new ReferenceNotSetErrorInfo(Category.Reading, "Owner", "OwnerObjectId", ErrorCode.EaDb | ErrorCode.Reader);
                    reader.AddError(tableEntry.Identifier, errorInfo, SqlFactory.DbConnection.DataSource, TableName);
                }

                // AlternativeOwner is optional: an unset or unknown id adds no reference, no
                // surrogate and no error.
                if (tableEntry.AlternativeOwnerObjectId != 0 && tableEntry.AlternativeOwnerObjectId != -1 && objectTableEntries.TryGetValue(tableEntry.AlternativeOwnerObjectId, out var objectTableEntry2))
                {
                    reader.AddReference(new IntermediateReference(tableEntry.Identifier, objectTableEntry2.Identifier, "AlternativeOwner"));
                }

                // Same three-way handling as Owner (found, dangling, unset), again using a Package
                // surrogate for the missing end.
                if (tableEntry.SourceObjectId != 0 && tableEntry.SourceObjectId != -1)
                {
                    if (objectTableEntries.TryGetValue(tableEntry.SourceObjectId, out var objectTableEntry))
                    {
                        reader.AddReference(new IntermediateReference(tableEntry.Identifier, objectTableEntry.Identifier, "Source"));
                    }
                    else
                    {
                        var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                        reader.AddReference(new IntermediateReference(tableEntry.Identifier, surrogate.Identifier, "Source"));
                        var errorInfo = new MissingReferenceErrorInfo(Category.Reading, "Source", tableEntry.SourceObjectId.ToInvariantString());
                        reader.AddError(tableEntry.Identifier, errorInfo, SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                    reader.AddReference(new IntermediateReference(tableEntry.Identifier, surrogate.Identifier, "Source"));
                    var errorInfo = new ReferenceNotSetErrorInfo(Category.Reading, "Source", "SourceObjectId", ErrorCode.EaDb | ErrorCode.Reader);
                    reader.AddError(tableEntry.Identifier, errorInfo, SqlFactory.DbConnection.DataSource, TableName);
                }

                // Target follows the Source pattern, using the TargetObjectId that ReadData may
                // have swapped with the source.
                if (tableEntry.TargetObjectId != 0 && tableEntry.TargetObjectId != -1)
                {
                    if (objectTableEntries.TryGetValue(tableEntry.TargetObjectId, out var objectTableEntry))
                    {
                        reader.AddReference(new IntermediateReference(tableEntry.Identifier, objectTableEntry.Identifier, "Target"));
                    }
                    else
                    {
                        var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                        reader.AddReference(new IntermediateReference(tableEntry.Identifier, surrogate.Identifier, "Target"));
                        var errorInfo = new MissingReferenceErrorInfo(Category.Reading, "Target", tableEntry.TargetObjectId.ToInvariantString());
                        reader.AddError(tableEntry.Identifier, errorInfo, SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                    reader.AddReference(new IntermediateReference(tableEntry.Identifier, surrogate.Identifier, "Target"));
                    var errorInfo = new ReferenceNotSetErrorInfo(Category.Reading, "Target", "TargetObjectId", ErrorCode.EaDb | ErrorCode.Reader);
                    reader.AddError(tableEntry.Identifier, errorInfo, SqlFactory.DbConnection.DataSource, TableName);
                }

                // The diagram link is optional. An unset id is ignored, and a dangling one only
                // logs a MissingReferenceErrorInfo in Category.Info, without a surrogate.
                if (tableEntry.DiagramId != 0 && tableEntry.DiagramId != -1)
                {
                    if (diagramTableEntries.TryGetValue(tableEntry.DiagramId, out var diagramTableEntry))
                    {
                        reader.AddReference(new IntermediateReference(tableEntry.Identifier, diagramTableEntry.Identifier, "ConnectorDiagram"));
                    }
                    else
                    {
                        var errorInfo = new MissingReferenceErrorInfo(Category.Info, "ConnectorDiagram", "DiagramId");
                        reader.AddError(tableEntry.Identifier, errorInfo, SqlFactory.DbConnection.DataSource, TableName);
                    }
                }

                // Only -1 is excluded here, not 0; ReadData leaves -1 unless the SubType is
                // "Class". The reference is added only when the id matches a known object.
                if (tableEntry.Pdata1Ref != -1 && objectTableEntries.TryGetValue(tableEntry.Pdata1Ref, out var objectTableEntry3))
                {
                    reader.AddReference(new IntermediateReference(tableEntry.Identifier, objectTableEntry3.Identifier, "VirtuallConnectors"));
                }
            }
        }

        /// <summary>
        /// Queries t_connector and turns each record into a ConnectorEntry plus an intermediate
        /// object for dbReader. The table's customizable filters apply only when no whereClause is
        /// given.
        /// </summary>
        private void ReadData(IDictionary<int, ConnectorEntry> allTableEntries, IDictionary<Identifier, int> guid2IdDictionary, EaDbReaderBase dbReader, string whereClause = null)
        {
            var stmt = SqlFactory.ProvideSqlStatement(SqlStatements.t_connector, customizeableFilters: string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause))
            {
                // The extra clause is appended after a single space, so it must be valid SQL
                // continuing the generated statement.
                stmt += " " + whereClause;
            }

            // The delegate handles one record. An early return skips the rest of that row, so no
            // entry, no dictionary key and no object is added for it.
            SqlFactory.ExecuteQueryReadingFunc(stmt, delegate (System.Data.IDataReader reader)
            {
                // ea_guid seeds the builder, and the builder's Identifier becomes the key used by
                // both dictionaries and all references.
                var origModelElementId = reader["ea_guid"].ToInvariantString();
                var intermediateObjectBuilder = new IntermediateObjectBuilder(origModelElementId);
                var metaInfo = intermediateObjectBuilder.MetaInfo;
                metaInfo.AddEaTableInfoTag(EaTable.t_connector);
                metaInfo.AddInfoTagFromRecord("Stereotype", reader);
                // Connector_Type is kept in value because it later decides whether the direction
                // is reversed.
                var value = ((System.Data.IDataRecord)reader)["Connector_Type"].ToInvariantString();
                metaInfo.AddOrUpdateInfoTag("Connector_Type", value);
                var value2 = ((System.Data.IDataRecord)reader)["SubType"].ToInvariantString();
                metaInfo.AddOrUpdateInfoTag("SubType", value2);
                intermediateObjectBuilder.AddInvariantStringFromRecord("Name", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("Notes", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("Stereotype", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("SeqNo", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("IsLeaf", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("IsSpec", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("IsRoot", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("RouteStyle", reader);
                // StyleEx and PDATA1 are read raw rather than copied as properties: StyleEx is
                // split into pairs below, and PDATA1 may become an object reference instead of a
                // property.
                var value3 = ((System.Data.IDataRecord)reader)["StyleEx"].ToInvariantString();
                var value4 = ((System.Data.IDataRecord)reader)["PDATA1"].ToInvariantString();
                intermediateObjectBuilder.AddInvariantStringFromRecord("PDATA2", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("PDATA3", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("PDATA4", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("PDATA5", reader);
                // Direction is held back because it may be reversed before it is stored.
                var value5 = ((System.Data.IDataRecord)reader)["Direction"].ToInvariantString();
                intermediateObjectBuilder.AddInvariantStringFromRecord("IsBold", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("Start_Edge", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("End_Edge", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("PtStartX", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("PtStartY", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("PtEndX", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("PtEndY", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("StateFlags", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("Btm_Mid_Label", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("VirtualInheritance", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("LineColor", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("EventFlags", reader);
                // Each name/value pair found in StyleEx becomes its own string property, and
                // non-conforming parts are dropped.
                var collection = StyleColumnParser.StyleColumn2NameValueTuples(value3, "StyleEx", returnNonConforming: false);
                foreach (var item in collection)
                {
                    intermediateObjectBuilder.AddStringProperty(item.Item1, item.Item2);
                }

                // PDATA2 was already stored whole above; its parsed pairs are added as extra
                // properties as well.
                var value6 = ((System.Data.IDataRecord)reader)["PDATA2"].ToInvariantString();
                var collection2 = StyleColumnParser.StyleColumn2NameValueTuples(value6, "PDATA2", returnNonConforming: false);
                foreach (var item2 in collection2)
                {
                    intermediateObjectBuilder.AddStringProperty(item2.Item1, item2.Item2);
                }

                // All four id columns must parse as int. The first failure logs an
                // UnexpectedTypeReadErrorInfo and drops the row.
                var value7 = ((System.Data.IDataRecord)reader)["Connector_ID"].ToInvariantString();
                if (!int.TryParse(value7, out var result))
                {
                    dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Connector_ID", value7, typeof(int), Category.Reading));
                    return;
                }

                var value8 = ((System.Data.IDataRecord)reader)["Start_Object_ID"].ToInvariantString();
                if (!int.TryParse(value8, out var result2))
                {
                    dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Start_Object_ID", value8, typeof(int), Category.Reading));
                    return;
                }

                var value9 = ((System.Data.IDataRecord)reader)["End_Object_ID"].ToInvariantString();
                if (!int.TryParse(value9, out var result3))
                {
                    dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("End_Object_ID", value9, typeof(int), Category.Reading));
                    return;
                }

                var value10 = ((System.Data.IDataRecord)reader)["DiagramID"].ToInvariantString();
                if (!int.TryParse(value10, out var result4))
                {
                    dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("DiagramID", value10, typeof(int), Category.Reading));
                    return;
                }

                // CalculateEaType runs only for rows whose four id columns parsed, after the
                // table, Stereotype, Connector_Type and SubType tags have been set.
                metaInfo.CalculateEaType();
                intermediateObjectBuilder.AddInvariantStringFromRecord("SourceCard", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("SourceChangeable", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("SourceConstraint", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("SourceContainment", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("SourceRole", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("SourceRoleNote", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("SourceRoleType", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("SourceAccess", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("SourceStereotype", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("SourceIsAggregate", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("SourceIsNavigable", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("SourceIsOrdered", reader);
                // SourceStyle is kept in a variable because its "Navigable=" key can override the
                // source navigability worked out from Direction.
                var value11 = ((System.Data.IDataRecord)reader)["SourceStyle"].ToInvariantString();
                intermediateObjectBuilder.AddStringProperty("SourceStyle", value11);
                intermediateObjectBuilder.AddInvariantStringFromRecord("SourceQualifier", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("DestCard", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("DestChangeable", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("DestConstraint", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("DestContainment", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("DestRole", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("DestRoleNote", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("DestRoleType", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("DestAccess", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("DestStereotype", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("DestIsAggregate", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("DestIsOrdered", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("DestIsNavigable", reader);
                // DestStyle plays the same role for the destination end.
                var value12 = ((System.Data.IDataRecord)reader)["DestStyle"].ToInvariantString();
                intermediateObjectBuilder.AddStringProperty("DestStyle", value12);
                intermediateObjectBuilder.AddInvariantStringFromRecord("DestQualifier", reader);
                // For three specific connector types the stored direction is reversed. "Source ->
                // Destination" becomes "Destination -> Source" and the other way round, while
                // values such as "Bi-Directional" stay as they are.
                if (value == ((AllEaTypes)11).ToString() || value == ((AllEaTypes)29).ToString() || value == ((AllEaTypes)97).ToString())
                {
                    if (value5 == "Destination -> Source")
                    {
                        value5 = "Source -> Destination";
                    }
                    else if (value5 == "Source -> Destination")
                    {
                        value5 = "Destination -> Source";
                    }
                }

                // Navigability from Direction: "Bi-Directional" makes both ends navigable, one-way
                // values make only the pointed-to end navigable, and any other value makes neither
                // end navigable.
                var sourceIsNavigable = value5 == "Bi-Directional" || value5 == "Destination -> Source";
                var destIsNavigable = value5 == "Bi-Directional" || value5 == "Source -> Destination";
                // An explicit style key wins over Direction. "Navigable=Navigable;" makes the end
                // navigable, and any other Navigable value, such as a non-navigable one, clears
                // it.
                if (value11.Contains("Navigable="))
                {
                    sourceIsNavigable = value11.Contains("Navigable=Navigable;");
                }

                if (value12.Contains("Navigable="))
                {
                    destIsNavigable = value12.Contains("Navigable=Navigable;");
                }

                // Direction is stored after any reversal, so the property can differ from the raw
                // column.
                intermediateObjectBuilder.AddStringProperty("Direction", value5);
                // These flags only ever set "true". A false result leaves the SourceIsNavigable
                // and DestIsNavigable values copied from the record untouched.
                if (sourceIsNavigable)
                {
                    intermediateObjectBuilder.AddOrUpdateProperty("SourceIsNavigable", "UM", "true");
                }

                if (destIsNavigable)
                {
                    intermediateObjectBuilder.AddOrUpdateProperty("DestIsNavigable", "UM", "true");
                }

                // For the same three types the flags are forced only after the properties are
                // written, so this changes just the source and destination choice below.
                if (value == ((AllEaTypes)11).ToString() || value == ((AllEaTypes)29).ToString() || value == ((AllEaTypes)97).ToString())
                {
                    sourceIsNavigable = true;
                    destIsNavigable = false;
                }

                int intermediateSourceId;
                int intermediateDestinationId;
                // When only the source end is navigable, start and end are swapped. For example,
                // Start_Object_ID 5, End_Object_ID 9 and "Destination -> Source" on an ordinary
                // type give source 9 and destination 5. For the three forced types the source is
                // always End_Object_ID.
                if (sourceIsNavigable && !destIsNavigable)
                {
                    intermediateSourceId = result3;
                    intermediateDestinationId = result2;
                }
                else
                {
                    intermediateSourceId = result2;
                    intermediateDestinationId = result3;
                }

                // If SubType is not "Class", TryParse is never called and pData1 stays -1. If it
                // is "Class" but PDATA1 does not parse, TryParse sets pData1 to 0.
                var pData1 = -1;
                if (value2 != "Class" || !int.TryParse(value4, out pData1))
                {
                    // PDATA1 is kept as a plain string property whenever it is not taken as an
                    // integer reference.
                    intermediateObjectBuilder.AddStringProperty("PDATA1", value4);
                }

                // The entry keeps both the raw start and end ids and the possibly swapped
                // intermediate ids, together with the diagram id and pData1, for the second pass.
                var connectorTableEntry = new ConnectorEntry(intermediateObjectBuilder.Identifier, result, result2, result3, intermediateSourceId, intermediateDestinationId, result4, pData1);
                // Dictionary.Add throws ArgumentException on a repeated Connector_ID or
                // identifier, which stops the read instead of skipping the row.
                allTableEntries.Add(result, connectorTableEntry);
                guid2IdDictionary.Add(intermediateObjectBuilder.Identifier, result);
                // The intermediate object is emitted only after both dictionaries accepted the
                // row, so every emitted connector can be resolved in the second pass.
                dbReader.AddObjects(intermediateObjectBuilder.ToIntermediateObject());
            });
        }
    }
}
