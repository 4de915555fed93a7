using System;
using System.Collections.Generic;

namespace CYRIVEL.Infrastructure.EaAppFramework.AddinMenu {
    /// <summary>
    /// MenuExtensions class
    /// </summary>
    public static class MenuExtensions {

        /// <summary>
        /// Removes the indexing.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <returns>System.String[].</returns>
        public static string[] RemoveIndexing(this List<string> items) {
            for (int i = 0; i < items.Count; i++) {
                // Only strips when text follows the first "|": "2|-File" becomes "-File", while
                // "3|" is kept as is. With no "|", IndexOf gives -1, so Substring(0) leaves the
                // string unchanged.
                if (items[i].Length > items[i].IndexOf("|") + 1) {
                    items[i] = items[i].Substring(items[i].IndexOf("|") + 1);
                }
            }
            // The list is modified in place before being copied to the array.
            return items.ToArray();
        }

        /// <summary>
        /// Parses the location.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns>MenuLocation.</returns>
        internal static MenuLocation ParseLocation(this string location) {
            try {
                // Matching is case-insensitive, and comma-separated names combine flags.
                if (Enum.Parse(typeof(MenuLocation), location, true) != null) {
                    return (MenuLocation) Enum.Parse(typeof(MenuLocation), location, true);
                }
            }
            catch (Exception ex) {
                ex.ToString();
            }

            // Null, empty or unrecognised names all fall back to Everywhere.
            return MenuLocation.Everywhere;
        }

        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>EAMenuItem.</returns>
        internal static EAMenuItem GetParent(this EAMenuItem item) {
            return item.Parent;
        }

        /// <summary>
        /// Checks the name.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        internal static bool CheckName(this EAMenuItem item, string name) {
            // A null item stands for the level above the roots and matches only a null or empty
            // name.
            return item == null ? string.IsNullOrEmpty(name) : item.DisplayName == name;
        }
    }
}
