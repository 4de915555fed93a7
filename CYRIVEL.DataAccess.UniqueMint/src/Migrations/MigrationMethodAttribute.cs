/*
 * Tags a public migration method with its starting version, which decides whether it runs and in
 * what order, plus log text.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Migrations
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MigrationMethodAttribute : Attribute
    {
        public string FromVersion { get; set; }
        public string Description { get; set; }
        public string Commit { get; set; }

        /// <summary>
        /// Reparsed on every read.
        /// </summary>
        public RawVersion FromVersionTyped => RawVersion.FromString(FromVersion);
    }
}
