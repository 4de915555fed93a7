/*
 * Marks an error class with a header and description; it is allowed once per class, is inherited
 * by subclasses, and ModelErrorGroupDescription reads it through reflection.
 */
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class ErrorInfoAttribute : Attribute
    {
        public ErrorInfoAttribute(string header, string description)
        {
            Header = header;
            Description = description;
        }

        public string Header { get; }

        public string Description { get; }
    }
}
