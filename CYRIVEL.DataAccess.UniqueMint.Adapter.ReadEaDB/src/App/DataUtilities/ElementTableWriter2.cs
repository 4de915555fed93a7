/*
 * Writes one row of the t_diagramobjects table, which ties a t_diagram id to a t_object id.
 * InitializeGuids turns the write task's owner guid and the target of its GetString333 reference
 * into those two database ids and stores them in props.Guids. BuildConditions uses the two ids to
 * find an existing row. ApplyMappings copies them into the matching columns, resolves from the
 * column value only when an id is still missing, and folds an image reference into the style
 * column. InitializeMaxId and PrepareMappings supply a primary key from the GetString838 column
 * when none is mapped.
 */
using System.Collections.Generic;
using System.Linq;
using App.Text;
using EaDbMapping;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace App.DataUtilities
{
    internal class ElementTableWriter2 : TableWriterBase, IEaDbCache
    {
        public ElementTableWriter2(ISqlFactory sqlFactory) : base(sqlFactory,
            EaTable.t_diagramobjects.ToInvariantString())
        {
            // Columns are registered once per writer instance, so every later mapping and
            // condition refers to this fixed set of names and types.
            Initialize();
        }

        private void Initialize()
        {
            // The first two integer reference columns are the pair that BuildConditions filters on
            // and ApplyMappings fills from Guid1Id and Guid2Id.
            AddColumnWithReference(StringDecoder.GetString839(),
                EaDbDataType.Integer, StringDecoder.GetString171(), false);

            AddColumnWithReference(StringDecoder.GetString758(),
                EaDbDataType.Integer, StringDecoder.GetString324(), false);

            AddColumn(StringDecoder.GetString840(),
                EaDbDataType.Integer, false);

            AddColumn(StringDecoder.GetString841(),
                EaDbDataType.Integer, false);

            AddColumnWithReference(StringDecoder.GetString842(),
                EaDbDataType.Integer, StringDecoder.GetString843(), false);

            AddColumnWithReference(StringDecoder.GetString844(),
                EaDbDataType.Integer, StringDecoder.GetString80(), false);

            AddColumn(StringDecoder.GetString755(),
                EaDbDataType.Integer, false);

            AddColumn(StringDecoder.GetString285(),
                EaDbDataType.String, false);

            AddColumn(StringDecoder.GetString838(),
                EaDbDataType.String, false);

            // The GetString329 column is registered so it can be mapped, but ApplyMappings removes
            // any mapping still carrying this name after moving its value into the style column.
            AddColumnWithReference(StringDecoder.GetString329(),
                EaDbDataType.String, StringDecoder.GetString329(), false);
        }

        /// <summary>
        /// An existing row is found only by both resolved ids, and nameOfEaTable is not used
        /// because the table name is fixed. InitializeGuids throws before this point when either id
        /// comes back empty.
        /// </summary>
        protected override List<EaDbCondition> BuildConditions(TableWriterContext props, string nameOfEaTable)
        {
            var result = new List<EaDbCondition>();
            result.Add(
                new EaDbCondition
                {
                    Column = StringDecoder.GetString839(), Columntype = EaDbDataType.Integer,
                    TableName = EaTable.t_diagramobjects.ToInvariantString(), Value = props.Guids.Guid1Id
                });
            result.Add(
                new EaDbCondition
                {
                    Column = StringDecoder.GetString758(), Columntype = EaDbDataType.Integer,
                    TableName = EaTable.t_diagramobjects.ToInvariantString(), Value = props.Guids.Guid2Id
                });

            return result;
        }

        protected override void ApplyMappings(TableWriterContext props, ColumnMapList columnMappings,
            bool update)
        {
            // Each id column takes the cached id when present. Otherwise the column's current
            // value is resolved as a guid, and the result is written back to the column and to
            // props.Guids so later steps reuse it.
            foreach (var columnMap in columnMappings)
            {
                if (columnMap.ColumnName.Equals(StringDecoder.GetString839()))
                {
                    if (!string.IsNullOrEmpty(props.Guids.Guid1Id))
                    {
                        columnMap.Value = props.Guids.Guid1Id;
                    }
                    else
                    {
                        var dbIds = ResolveDbIds(columnMap.Value, EaTable.t_diagram);
                        var diagramId = dbIds.GetId();
                        // An empty result or the reserved value from GetString80 both count as not
                        // found, and the write is aborted with the column's original value in the
                        // exception.
                        if (string.IsNullOrEmpty(diagramId) || diagramId == StringDecoder.GetString80())
                            throw new DatabaseIdNotResolvedException(EaTable.t_diagram, (Identifier) columnMap.Value);
                        columnMap.Value = diagramId;
                        props.Guids.Guid1Id = diagramId;
                    }
                }
                else if (columnMap.ColumnName.Equals(StringDecoder.GetString758()))
                {
                    if (!string.IsNullOrEmpty(props.Guids.Guid2Id))
                    {
                        columnMap.Value = props.Guids.Guid2Id;
                    }
                    else
                    {
                        // Same pattern as the diagram column, but looked up in t_object.
                        var dbIds = ResolveDbIds(columnMap.Value, EaTable.t_object);
                        var objectId = dbIds.GetId();
                        if (string.IsNullOrEmpty(objectId) || objectId == StringDecoder.GetString80())
                            throw new DatabaseIdNotResolvedException(EaTable.t_object, (Identifier) columnMap.Value);
                        columnMap.Value = objectId;
                        props.Guids.Guid2Id = objectId;
                    }
                }
            }

            // With image id 12 and a style value "s", the style becomes "s" + GetString845 + "12"
            // + GetString72. Without a style mapping, the image column itself is renamed to the
            // style column and holds only the wrapped id.
            if (columnMappings.ContainsMapItem(StringDecoder.GetString329()))
            {
                var imageColumn = columnMappings.GetColumn(NameOfDataTable, StringDecoder.GetString329());
                // A missing or empty image value, or an empty id from GetImageId, leaves the style
                // untouched. In that case the image column is simply dropped by the RemoveAll
                // below.
                if (imageColumn != null && !string.IsNullOrEmpty(imageColumn.Value))
                {
                    var imageId = GetImageId(imageColumn.Value, false);
                    if (!string.IsNullOrEmpty(imageId))
                    {
                        imageColumn.Value = imageId;
                        if (columnMappings.ContainsMapItem(StringDecoder.GetString285()))
                        {
                            var styleColumn = columnMappings.GetColumn(NameOfDataTable, StringDecoder.GetString285());
                            styleColumn.Value = styleColumn.Value + StringDecoder.GetString845() + imageColumn.Value +
                                                StringDecoder.GetString72();
                        }
                        else
                        {
                            imageColumn.ColumnName = StringDecoder.GetString285();
                            imageColumn.Value = StringDecoder.GetString845() + imageColumn.Value +
                                                StringDecoder.GetString72();
                        }
                    }
                }
            }

            // Removes every mapping named by GetString329. A renamed image column now carries the
            // style name, so it is kept.
            columnMappings.RemoveAll(columnMap => columnMap.ColumnName.Equals(StringDecoder.GetString329()));
        }

        /// <summary>
        /// Caches the current maximum of the GetString838 column; IsMaxIdInitialized marks the
        /// cached MaxId as valid.
        /// </summary>
        protected override void InitializeMaxId()
        {
            MaxId = SqlFactory.GetMaxValue(NameOfDataTable, StringDecoder.GetString838());
            IsMaxIdInitialized = true;
        }

        /// <summary>
        /// A caller-supplied key is kept. A key is added through AddOracleMaxId only when no
        /// mapping for GetString838 exists.
        /// </summary>
        protected override void PrepareMappings(TableWriterContext props, ColumnMapList columnMappings)
        {
            if (!columnMappings.ContainsMapItem(StringDecoder.GetString838()))
                AddOracleMaxId(columnMappings, NameOfDataTable, StringDecoder.GetString838());
        }

        protected override void InitializeGuids(TableWriterContext props)
        {
            // A fresh container on each call keeps ids from a previous write task out of this one.
            props.Guids = new GuidIdContainer();
            props.Guids.Guid = props.WriteTask.IntermediateObjectGuid.Id;

            if (props.WriteTask.IntermediateObjectOwnerGuid != null)
                props.Guids.Guid1 = props.WriteTask.IntermediateObjectOwnerGuid.Id;

            // SingleOrDefault throws if the task holds more than one reference in the GetString333
            // group. With none, Guid2 stays unset.
            var targetRef = props.WriteTask.IntermediateReferences.SingleOrDefault(r =>
                r.GroupName == StringDecoder.GetString333());

            if (targetRef != null)
                props.Guids.Guid2 = targetRef.Target.Id;

            // The diagram id is mandatory, and an empty result raises
            // DatabaseIdNotResolvedException for t_diagram.
            var diagramIds = ResolveDbIds(props.Guids.Guid1, EaTable.t_diagram);
            var diagramId = diagramIds.GetId();
            if (!string.IsNullOrEmpty(diagramId))
                props.Guids.Guid1Id = diagramId;
            else
                throw new DatabaseIdNotResolvedException(EaTable.t_diagram, (Identifier) props.Guids.Guid1);

            ResolveValue objectIds;
            // If the t_object lookup throws, the same guid is tried through
            // GetObjectIdByPackageGuid. The write fails only when that result is empty too.
            try
            {
                objectIds = ResolveDbIds(props.Guids.Guid2, EaTable.t_object);
            }
            catch (DatabaseIdNotResolvedException)
            {
                var packageObjectId = GetObjectIdByPackageGuid(props.Guids.Guid2);
                if (!string.IsNullOrEmpty(packageObjectId))
                    objectIds = new ResolveValue(packageObjectId);
                else
                    throw new DatabaseIdNotResolvedException(EaTable.t_object, (Identifier) props.Guids.Guid2);
            }

            // A lookup that returned without throwing is still rejected here when its id is empty.
            var targetObjectId = objectIds.GetId();
            if (string.IsNullOrEmpty(targetObjectId))
                throw new DatabaseIdNotResolvedException(EaTable.t_object, (Identifier) props.Guids.Guid2);

            props.Guids.Guid2Id = targetObjectId;
        }
    }
}
