/*
 * Carries one row of string data (name, visibility, namespace, requirement, constraint, behavior,
 * partition, description, supplier and link) with no logic of its own.
 */
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    /// <summary>
    /// Every property is a plain auto-property that starts as null until a caller assigns it, since
    /// no constructor sets values.
    /// </summary>
    public class TxrefRow
    {
        public string Name
        {
            get; set;
        }

        public string Visibility
        {
            get; set;
        }

        public string Namespace
        {
            get; set;
        }

        public string Requirement
        {
            get; set;
        }

        public string Constraint
        {
            get; set;
        }

        public string Behavior
        {
            get; set;
        }

        public string Partition
        {
            get; set;
        }

        public string Description
        {
            get; set;
        }

        public string Supplier
        {
            get; set;
        }

        public string Link
        {
            get; set;
        }
    }
}
