/*
 * Holds the column mappings used to write intermediate object properties into database tables, as
 * a plain List of ColumnMapItem with helpers keyed by table and column name. The Add overloads
 * fill in optional table names and defaults, while the lookup, update and remove helpers select
 * items by name. Items are reference objects, so the lists these helpers return share items with
 * this list, and setting Value through them changes the items here as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping
{
    /// <summary>
    /// The class for mapping properties of IIntermediateObjects to DB columns.
    /// </summary>
    public class ColumnMapList : List<ColumnMapItem>
    {
        /// <summary>
        /// This overload and the next leave TableName unset, so their items have whatever default
        /// ColumnMapItem gives it, and the table-based helpers below call Equals on that value.
        /// </summary>
        public void Add(string columnName, EaDbDataType targetType, bool useDbNullIfEmpty)
        {
            Add(new ColumnMapItem() { ColumnName = columnName, ColumnType = targetType, UseDbNullIfEmpty = useDbNullIfEmpty, ReferenceName = StringDecoder.GetString27() });
        }

        public void Add(string columnName, EaDbDataType targetType, string defaultValue, bool useDbNullIfEmpty)
        {
            Add(new ColumnMapItem() { ColumnName = columnName, ColumnType = targetType, DefaultValue = defaultValue, UseDbNullIfEmpty = useDbNullIfEmpty, ReferenceName = StringDecoder.GetString27() });
        }

        public void Add(string tableName, string columnName, EaDbDataType targetType, string defaultValue, bool useDbNullIfEmpty)
        {
            Add(new ColumnMapItem() { TableName = tableName, ColumnName = columnName, ColumnType = targetType, DefaultValue = defaultValue, UseDbNullIfEmpty = useDbNullIfEmpty, ReferenceName = StringDecoder.GetString27() });
        }

        /// <summary>
        /// The column name is compared ordinally and ignores case, and the table is not considered.
        /// </summary>
        public bool ContainsMapItem(string columnName)
        {
            return this.Any(e => e.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
        }

        public bool ContainsMapItem(string tableName, string columnName)
        {
            return this.Any(e => e.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase) && e.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase));
        }

        public void UpdateItemValueIfEmpty(string tableName, string columnName, string value)
        {
            // The table name is matched ordinally and case-sensitively here and in
            // UpdateItemValue, while the column name ignores case; elsewhere in this class both
            // ignore case.
            var mapItemsToUpdateTemp = this.FindAll(e => e.TableName.Equals(tableName) && e.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase));

            // This expression must be executed to ensure that mapItemsToUpdate gets a copy of the list memory. Otherwise the following foreach will update ItemMapList.
            var mapItemsToUpdate = mapItemsToUpdateTemp.ToList();

            foreach (var mapItemToUpdate in mapItemsToUpdate)
            {
                // Only items whose Value is null or empty are overwritten, so a value set earlier
                // is kept.
                if (string.IsNullOrEmpty(mapItemToUpdate.Value))
                {
                    mapItemToUpdate.Value = value;
                }
            }
        }

        public void UpdateItemValue(string tableName, string columnName, string value)
        {
            var mapItemsToUpdateTemp = this.FindAll(e => e.TableName.Equals(tableName) && e.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase));

            // This expression must be executed to ensure that mapItemsToUpdate gets a copy of the list memory. Otherwise the following foreach will update ItemMapList.
            var mapItemsToUpdate = mapItemsToUpdateTemp.ToList();

            // Every matching item is overwritten, whatever its current Value.
            foreach (var mapItemToUpdate in mapItemsToUpdate)
            {
                mapItemToUpdate.Value = value;
            }
        }

        public void RemoveAll(string tableName, string columnName)
        {
            RemoveAll(e => e.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase) && e.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Groups with the default case-sensitive comparer, so "T" and "t" are listed separately,
        /// in order of first appearance.
        /// </summary>
        public List<string> TableNames => this.GroupBy(e => e.TableName).Select(f => f.Key).ToList();

        public List<ColumnMapItem> GetByTableName(string tableName)
        {
            return this.Where(e => e.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>
        /// Returns a ColumnMapList rather than a List, so the filtered result can use these helpers
        /// again; its items are the same objects as here.
        /// </summary>
        public ColumnMapList GetByTableName2(string tableName)
        {
            var list = new ColumnMapList();
            list.AddRange(FindAll(e => e.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase)));
            return list;
        }

        public ColumnMapItem GetColumn(string tableName, string columnName)
        {
            // Returns the first match in list order, or null when no item matches.
            return this.FirstOrDefault(e => e.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase) && e.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
