/*
 * Describes one column to write: its name, type, table, reference name, optional default and
 * current value.
 */
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping
{
    public class ColumnMapItem
    {
        private string _defaultValue;

        /// <summary>
        /// TableName and ReferenceName start empty rather than null, so the bag's case-insensitive
        /// Equals calls on TableName do not throw for items added without a table.
        /// </summary>
        public ColumnMapItem()
        {
            ReferenceName = string.Empty;
            TableName = string.Empty;
        }

        public string ColumnName { get; set; }

        public string ReferenceName { get; set; }

        public EaDbDataType ColumnType { get; set; }

        public bool UseDbNullIfEmpty { get; set; }

        public string DefaultValue
        {
            get => _defaultValue;
            // Any assignment, including null, marks the default as present.
            set
            {
                _defaultValue = value;
                HasDefaultValue = true;
            }
        }

        public bool HasDefaultValue { get; set; }

        public string Value { get; set; }

        public string TableName { get; set; }

		/// <summary>
		/// An item with no table renders as ".Col = v".
		/// </summary>
		public override string ToString()
		{
            return TableName + "." + ColumnName + " = " + Value;
        }
	}
}
