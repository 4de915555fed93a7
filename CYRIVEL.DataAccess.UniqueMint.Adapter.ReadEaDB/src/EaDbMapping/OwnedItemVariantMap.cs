/*
 * Maps rows of the operation table, which are owned by an object in the same way as attribute
 * rows. A row is identified by the owner's resolved database id and a name. The name is taken from
 * the entity's properties or, when that is empty, from the write task's meta info. ApplyMappings
 * adds and converts the owner column as the attribute map does, but it does not catch resolution
 * errors. InitializeGuids replaces entity.Guids so that its Guid holds the owner's resolved id.
 */
using System;
using System.Collections.Generic;
using App.DataUtilities;
using App.Text;
 using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
 using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
 using CYRIVEL.DataModels.EaDb;

namespace EaDbMapping
{
    internal class OwnedItemVariantMap : TableWriterBase, IEaDbCache
    {
        public OwnedItemVariantMap(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_operation.ToInvariantString())
        {
            Setup();
        }

        private void Setup()
        {
            AddColumn(StringDecoder.Iy(), EaDbDataType.String, false);
            AddColumn(StringDecoder.GetString289(), EaDbDataType.String, true);
            AddColumn(StringDecoder.IZ(), EaDbDataType.String, true);
            AddColumn(StringDecoder.Iz(), EaDbDataType.String, false);
            AddColumn(StringDecoder.iA(), EaDbDataType.String, false);
            AddColumnWithReference(StringDecoder.HP(), EaDbDataType.Integer, StringDecoder.GetString171(), false);
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext entity, string dataTableName)
        {
            // Determine the value of the standard conditions
            string name = FindPropertyValue(entity, StringDecoder.Iy());
            // A null or empty property value falls back to the info tag stored under the same
            // decoded key in MetaInfo. If the info tag is also empty, that value is still used as
            // the condition.
            if (string.IsNullOrEmpty(name))
            {
                name = entity.WriteTask.MetaInfo.GetInfoTag(StringDecoder.Iy());
            }
            string ownerGuid = GetOwnerGuid(entity);
            // Owner resolution errors here propagate to the caller.
            ResolveValue ownerId = SqlFactory.ResolveDbIdsForOwnerGuid(ownerGuid, EaTable.t_object);
            string objectId = ownerId.GetId(StringDecoder.GetString80());

            // Only the owner id and the name are matched. The other four columns registered in
            // Setup play no part in finding an existing row.
            return new List<EaDbCondition>
                            {
                                new EaDbCondition
                                {
                                    Column = StringDecoder.HP(),
                                    Columntype = EaDbDataType.Integer,
                                    TableName = EaTable.t_operation.ToInvariantString(),
                                    Value = objectId
                                },
                                new EaDbCondition
                                {
                                    Column = StringDecoder.Iy(),
                                    Columntype = EaDbDataType.String,
                                    TableName = EaTable.t_operation.ToInvariantString(),
                                    Value = name
                                }
                            };
        }

        protected override void ApplyMappings(TableWriterContext entity, ColumnMapList columnMapList, bool addFieldObject)
        {
            // The owner column is added from the entity's owner guid only when it is absent.
            // addFieldObject is not read.
            if (!columnMapList.ContainsMapItem(StringDecoder.HP()))
            {
                columnMapList.Add(
                    new ColumnMapItem
                        {
                            TableName = EaTable.t_operation.ToInvariantString(),
                            ColumnName = StringDecoder.HP(),
                            ColumnType = EaDbDataType.Integer,
                            Value = GetOwnerGuid(entity)
                        });
            }

            // We finally need to know the id
            foreach (ColumnMapItem item in columnMapList)
            {
                // The conversion follows the attribute map. An empty value becomes the decoded
                // fallback. A value with the decoded prefix, compared ordinally, is resolved to an
                // id. Anything else is kept.
                if (item.ColumnName.Equals(StringDecoder.HP()))
                {
                    if (string.IsNullOrEmpty(item.Value))
                    {
                        item.Value = StringDecoder.GetString80();
                    }
                    else if (item.Value.StartsWith(StringDecoder.GetString134(), StringComparison.Ordinal))
                    {
                        // There is no try here, so an owner guid that cannot be resolved stops the
                        // mapping with the resolver's exception instead of leaving the guid in
                        // place.
                        ResolveValue ownerId = SqlFactory.ResolveDbIdsForOwnerGuid(item.Value, EaTable.t_object);
                        item.Value = ownerId.GetId(StringDecoder.GetString80());
                    }
                }
            }
        }

        protected override void InitializeGuids(TableWriterContext entity)
        {
            // The container is first built from the intermediate object's guid. Guid is reassigned
            // two lines later, so afterwards it holds the owner's resolved id, not this object's
            // guid.
            entity.Guids = new GuidIdContainer(entity.WriteTask.IntermediateObjectGuid.Id);
            // ResolveDbIds is the base helper, called with the owner guid against the object
            // table. GetId is passed null here, rather than the decoded value used in
            // BuildConditions.
            ResolveValue ownerId = ResolveDbIds(entity.WriteTask.IntermediateObjectOwnerGuid.Id, EaTable.t_object);
            entity.Guids.Guid = ownerId.GetId(null);
        }
    }
}
