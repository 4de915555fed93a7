namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    /// <summary>
    /// A condition for building SQL which generates a WHERE SQL statement.
    /// Conditions are used a lot in this C# to SQL "framework" to communicate to the framework
    /// which rows we are dealing with in the DB.
    /// </summary>
    public class EaDbCondition
    {
        public enum NullCondition
        {
            Undefined, DbNull, DbNullOrEmpty
        };

        /// <summary>
        /// Undefined is also the enum's first member, so this matches the default value.
        /// </summary>
        public EaDbCondition()
        {
            NullHandling = NullCondition.Undefined;
        }

        /// <summary>
        /// The table name that the condition should apply to
        /// </summary>
        public string TableName { get; set; }

        public string Column { get; set; }
        public EaDbDataType Columntype { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Should the value be converted (replaced)?
        /// </summary>
        public bool RequiresConvert { get; set; }

        /// <summary>
        /// Describes how a null condition should be handled to enable searching for either
        /// <see langword="null"/> in the database or <see cref="string.Empty"/>.
        /// </summary>
        public NullCondition NullHandling { get; set; }

        public override string ToString()
        {
            // Display text only. A condition without a table prints "EMPTYSTRING", and Value is
            // placed between quotes unchanged.
            if (string.IsNullOrEmpty(TableName))
                return "EMPTYSTRING";

            return $"{TableName}.{Column} = '{Value}'";
        }
    }
}
