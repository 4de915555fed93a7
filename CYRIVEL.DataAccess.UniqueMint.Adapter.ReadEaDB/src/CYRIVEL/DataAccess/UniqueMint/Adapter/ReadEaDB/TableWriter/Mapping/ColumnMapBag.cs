/*
 * Holds the column mappings for table writes in a thread-safe ConcurrentBag, which keeps no order.
 * The Add overloads build a ColumnMapItem and set its ReferenceName to
 * TableReferenceConstants.Reference. The lookups compare table and column names ordinally and
 * ignore case. Every query enumerates a snapshot of the bag.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping
{
    public class ColumnMapBag : ConcurrentBag<ColumnMapItem>
    {
        /// <summary>
        /// No table name and no default are given here, so TableName stays empty from the item
        /// constructor and HasDefaultValue stays false.
        /// </summary>
        public void Add(string columnName, EaDbDataType targetType, bool useDbNullIfEmpty)
        {
            Add(new ColumnMapItem
            {
                ColumnName = columnName,
                ColumnType = targetType,
                UseDbNullIfEmpty = useDbNullIfEmpty,
                ReferenceName = TableReferenceConstants.Reference
            });
        }

        /// <summary>
        /// Assigning DefaultValue sets HasDefaultValue to true, even when defaultValue is null.
        /// </summary>
        public void Add(string columnName, EaDbDataType targetType, string defaultValue, bool useDbNullIfEmpty)
        {
            Add(new ColumnMapItem
            {
                ColumnName = columnName,
                ColumnType = targetType,
                DefaultValue = defaultValue,
                UseDbNullIfEmpty = useDbNullIfEmpty,
                ReferenceName = TableReferenceConstants.Reference
            });
        }


        public void Add(string tableName, string columnName, EaDbDataType targetType, string defaultValue, bool useDbNullIfEmpty)
        {
            Add(new ColumnMapItem
            {
                TableName = tableName,
                ColumnName = columnName,
                ColumnType = targetType,
                DefaultValue = defaultValue,
                UseDbNullIfEmpty = useDbNullIfEmpty,
                ReferenceName = TableReferenceConstants.Reference
            });
        }

        /// <summary>
        /// Matches the column in any table, including items whose TableName is empty.
        /// </summary>
        public bool ContainsMapItem(string columnName)
        {
            return this.Any(_ => _.ColumnName.Equals(columnName, System.StringComparison.OrdinalIgnoreCase));
        }

        public bool ContainsMapItem(string tableName, string columnName)
        {
            return this.Any(_ => _.ColumnName.Equals(columnName, System.StringComparison.OrdinalIgnoreCase) &&
                                 _.TableName.Equals(tableName, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// GroupBy compares the keys case-sensitively, unlike the lookups. Names differing only in
        /// case, such as "T" and "t", give two entries. Items with no table give "".
        /// </summary>
        public List<string> TableNames => this.GroupBy(_ => _.TableName)
                                              .Select(_ => _.Key).ToList();

        /// <summary>
        /// Returns a new list, so removing from it leaves the bag unchanged.
        /// </summary>
        public List<ColumnMapItem> GetByTableName(string tableName)
        {
            return this.Where(_ => _.TableName.Equals(tableName, System.StringComparison.OrdinalIgnoreCase)).ToList();
        }
    }
}
