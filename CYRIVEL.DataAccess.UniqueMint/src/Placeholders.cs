using System.Diagnostics.CodeAnalysis;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using System;

namespace CYRIVEL.DataAccess.UniqueMint
{
    /// <summary>
    /// Contains utility members for handling placeholders, i.e., references to model elements that have been exported but are required know
    /// because they are the target of associations or forainClass.
    /// </summary>
    public static class Placeholders
    {
        private const string PlaceholderPrefix = "Placeholder";
        /// <summary>
        /// Label of the placeholder root organizing package.
        /// </summary>
        public const string PlaceholderRootName = "Placeholders";
        /// <summary>
        /// Guid of the placeholder root organizing package.
        /// </summary>
        public const string PlaceholderRootGuid = "{D9700015-6EFB-475E-AFB6-1FD740E9B6ED}";

        /// <summary>
        /// Guids must be unique. The ids that params are based on are not though. If a user creates two roots
        /// with the same name, but different guids, the placeholder id must be different while it's label must
        /// be the same. Thus it also must contain the guid of the root package.
        /// </summary>
        public static Identifier GetPlaceholderGroupingPackageId(Identifier rootId, string rootName)
        {
            // The id is derived from both the root's id and its name. Two roots with the same name
            // but different ids therefore get different grouping package ids.
            return (Identifier)GuidGenerator.GetGuid(rootId.Id, rootName);
        }

        public static string GetPlaceholderGroupingPackageName(Identifier rootId, string rootName)
        {
            // Example: a name "Model" and id X give "Model{X}". The label keeps the root name, and
            // the braces carry the id.
            return rootName + "{" + rootId + "}";
        }

        public static string GetPlaceholderObjectName(string id)
        {
            // Wraps the id in braces, the same form the grouping package name uses.
            return "{" + id + "}";
        }
    }
}
