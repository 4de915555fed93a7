/*
 * Splits a column specifier into a column Name and an optional Property, but only when the name
 * contains a marker string supplied by StringDecoder.
 */
using System;
using System.Linq;
using App.Text;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    public class ColumnNameResolver
    {
        public ColumnNameResolver(string name)
        {
            // When the marker is present, the name must also hold a '.', because index 1 is read.
            // With several dots only the first two segments are kept, and on the plain branch
            // Property stays null.
            if (name.Contains(StringDecoder.GetString323()))
            {
                var resolvedName = name.Split('.');  // e. g. ea_connector.c_ShadowTag ...
                Name = resolvedName[0];              // Real column name
                Property = resolvedName[1];          // Additional property
            }
            else
            {
                // Standard column name ...
                Name = name;
            }
        }

        public string Name { get; private set; }
        public string Property { get; private set; }
    }
}
