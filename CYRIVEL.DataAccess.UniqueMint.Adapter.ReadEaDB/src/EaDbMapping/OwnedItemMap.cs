/*
 * Maps rows of the attribute table, which belong to an owning object. A row is identified by three
 * values: the owner's database id, the entity's name property and its type property. The owner id
 * is resolved from the owner guid against the object table. ApplyMappings makes sure the owner
 * column is present and turns its value from an owner guid into that id before writing. Resolution
 * errors there are caught, so the column keeps the text it held.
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
    internal class OwnedItemMap : TableWriterBase, IEaDbCache
    {
        public OwnedItemMap(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_attribute.ToInvariantString())
        {
            Setup();
        }

        private void Setup()
        {
            AddColumn(StringDecoder.GetString298(), EaDbDataType.String, true);
            AddColumn(StringDecoder.ha(), EaDbDataType.String, true);
            AddColumn(StringDecoder.IY(), EaDbDataType.Double, true);
            AddColumn(StringDecoder.GetString315(), EaDbDataType.String, false);
            AddColumn(StringDecoder.GetString307(), EaDbDataType.String, false);
            AddColumnWithReference(StringDecoder.HP(), EaDbDataType.Integer, StringDecoder.GetString171(), false);
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext entity, string dataTableName)
        {
            // Determine the value of the standard conditions
            string name = FindPropertyValue(entity, StringDecoder.GetString298());
            // Name and type are read from the entity's properties under the same keys Setup
            // registered as columns. Either may be null or empty, and it is used as the condition
            // value exactly as found.
            string type = FindPropertyValue(entity, StringDecoder.ha());
            string ownerGuid = GetOwnerGuid(entity);
            // This resolution is not wrapped in a try, unlike the one in ApplyMappings, so a
            // failure here propagates to the caller.
            ResolveValue ownerId = SqlFactory.ResolveDbIdsForOwnerGuid(ownerGuid, EaTable.t_object);
            // GetId is given the same decoded value that ApplyMappings writes when the owner value
            // is empty.
            string objectId = ownerId.GetId(StringDecoder.GetString80());
            // The owner condition is typed Integer, matching the reference column registered in
            // Setup. The name and type conditions are strings.
            return new List<EaDbCondition>
                {
                    new EaDbCondition
                        {
                            Column = StringDecoder.HP(),
                            Columntype = EaDbDataType.Integer,
                            TableName = EaTable.t_attribute.ToInvariantString(),
                            Value = objectId
                        },
                        new EaDbCondition
                        {
                            Column = StringDecoder.GetString298(),
                            Columntype = EaDbDataType.String,
                            TableName = EaTable.t_attribute.ToInvariantString(),
                            Value = name
                        },
                        new EaDbCondition
                        {
                            Column = StringDecoder.ha(),
                            Columntype = EaDbDataType.String,
                            TableName = EaTable.t_attribute.ToInvariantString(),
                            Value = type
                        }
                };
        }

        protected override void ApplyMappings(TableWriterContext entity, ColumnMapList columnMapList, bool addFieldObject)
        {
            // The owner column is added from the entity's owner guid only when the caller has not
            // mapped it. The loop below then converts it like any caller-supplied value. The
            // addFieldObject flag is not read.
            if (!columnMapList.ContainsMapItem(StringDecoder.HP()))
            {
                columnMapList.Add(
                    new ColumnMapItem
                    {
                        TableName = EaTable.t_attribute.ToInvariantString(),
                        ColumnName = StringDecoder.HP(),
                        ColumnType = EaDbDataType.Integer,
                        Value = GetOwnerGuid(entity)
                    });
            }

            // We finally need to know the id
            foreach (ColumnMapItem item in columnMapList)
            {
                // Only owner-column items are touched, and each is handled by its value. An empty
                // value gets the decoded fallback. A value starting with the decoded prefix,
                // compared ordinally and so case-sensitively, is resolved as a guid. Any other
                // value is left as it is.
                if (item.ColumnName.Equals(StringDecoder.HP()))
                {
                    if (string.IsNullOrEmpty(item.Value))
                    {
                        item.Value = StringDecoder.GetString80();
                    }
                    else if (item.Value.StartsWith(StringDecoder.GetString134(), StringComparison.Ordinal))
                    {
                        // If resolution or GetId throws, the assignment is skipped and the item
                        // keeps its prefixed value; the exception does not reach the caller.
                        try
                        {
                            ResolveValue ownerId = SqlFactory.ResolveDbIdsForOwnerGuid(item.Value, EaTable.t_object);
                            item.Value = ownerId.GetId(StringDecoder.GetString80());
                        }
                        catch (Exception)
                        {
                            // We do not box this exception
                        }
                    }
                }
            }
        }
    }
}
