using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    public class EaDbParameter
    {
        public EaDbDataType Type { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public int Index { get; set; }

        /// <summary>
        /// if <see langword="true" /> and <see cref="Value"/> is empty, 
        /// <see cref="ISqlFactory"/> must ensure it uses DBNull instead of empty string in queries.
        /// </summary>
        public bool IsDbNull { get; set; }

        /// <summary>
        /// index is the position in the command's ordered parameter list.
        /// </summary>
        public EaDbParameter(string name, EaDbDataType type, string value, int index, bool useDbNullIfEmpty)
        {
            Type = type;
            Name = name;
            // A new parameter never holds null. The setter can still assign null later.
            Value = value ?? string.Empty;
            Index = index;
            // This is only a flag. Value stays as given, and the SQL factory decides whether to
            // send DBNull.
            IsDbNull = useDbNullIfEmpty;
           
        }

        public override string ToString()
        {
            return string.Format("{0} = '{1}'", Name ?? "NameWasNull", Value);
        }
    }
}
