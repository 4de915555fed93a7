/*
 * Splits an IntermediateProperty name on "::" into table, column and part segments and copies its
 * Namespace. Populate does the work, and the second constructor simply calls it.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using System;

namespace App.DataUtilities
{
    /// <summary>
    /// Decomposed form of IntermediateProperty, extended with deduce table information
    /// </summary>
    internal class PropertyNameParts
    {
        public string Namespace { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string Part { get; set; }

        public PropertyNameParts()
        {

        }

        public PropertyNameParts(IntermediateProperty i)
        {
            this.Populate(i);
        }

        public void Populate(IntermediateProperty i)
        {
            Namespace = i.Namespace;
            // Populate can run again on an existing instance, so all three fields are reset first
            // and no value from an earlier name survives.
            TableName = string.Empty;
            ColumnName = string.Empty;
            Part = string.Empty;

            // RemoveEmptyEntries drops empty segments, so "::Name" yields the single segment
            // "Name". Name must not be null or Split throws.
            var strings = i.Name.Split(new[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
            switch (strings.Length)
            {
                // Reached only when Name is empty or made only of separators, leaving all three
                // fields empty.
                case 0:
                    break;

                default:
                    // A first segment starting with "UML_" becomes the table and the rest shift
                    // right. "UML_Class::Name::Alias" gives table "UML_Class", column "Name", part
                    // "Alias", while "Name::Alias" gives column "Name" and part "Alias". Any
                    // further segments are ignored.
                    if (strings[0].StartsWith("UML_", StringComparison.Ordinal))
                    {
                        // not prefixed, so table name
                        TableName = strings[0];
                        // check extended to see whether column and attri
                        if (strings.Length > 1) ColumnName = strings[1];
                        if (strings.Length > 2) Part = strings[2];
                    }
                    else
                    {
                        //prefixed
                        ColumnName = strings[0];
                        if (strings.Length > 1) Part = strings[1];
                    }
                    break;
            }


        }

    }
}
