using CYRIVEL.DataAccess.UniqueMint.Properties;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint
{
    /// <summary>
    /// Maps fully qualified property names to guids. This is used to generate UMEL tags from property names.
    /// </summary>
    public static class TaggedValueMap
    {
        /// <summary>
        /// Both maps ignore case. Keys that differ only by case overwrite each other.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Seed of the guids of tags that have no guid prefix in the map.
        /// </summary>
        public const string ExternalGuidBasePublic = "ExternalTaggedValue";
        private static readonly Dictionary<string, string> _fqNameToGuidPrefix =
        new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private static readonly Dictionary<string, string> _guidPrefixToFqName =
        new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets the guid for a fully qualified UMEL property name.
        /// </summary>
        /// <param name="qualifiedName"></param>
        /// <returns></returns>
        public static string GuidPrefix(string qualifiedName)
        {
            // Returns null for an unknown name or for one that begins with "{DCE". The "{DCE"
            // check is ordinal and therefore case-sensitive. A null qualifiedName throws.
            string guidPrefix = null;
            if(!qualifiedName.StartsWith("{DCE", StringComparison.Ordinal))
                _fqNameToGuidPrefix.TryGetValue( qualifiedName, out guidPrefix );
            return guidPrefix;
        }
        /// <summary>
        /// Gets the fully qualified UMEL property name for a guid.
        /// </summary>
        /// <param name="guidPrefix"></param>
        /// <returns></returns>
        public static string QualifiedName(string guidPrefix)
        {
            // We hope, for now, that no two UMEL props are mapped on the same guid and thus don't check whether there are multiple entries for
            // for the same guid.
            _guidPrefixToFqName.TryGetValue( guidPrefix, out var result );
            // Null if the prefix is unknown.
            return result;
        }

        static TaggedValueMap()
        {
            // If the bundled resource fails to load, the type still initialises with empty maps,
            // and every lookup returns null.
            try
            {
                LoadFromString(Resources.TaggedValueMap);
            }
            catch
            {
                _logger.Warn("Failed to load tagged value map resource." );
            }
        }

        /// <summary>
        /// Loads the tagged value map from a <see langword="string"/>.
        /// </summary>
        /// <param name="taggedValueMap"></param>
        public static void LoadFromString(string taggedValueMap)
        {
            // Both CR and LF split lines, and blank lines are dropped. Lines starting with "//"
            // are skipped as comments.
            foreach ( var line in taggedValueMap.Split( new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries )
                                                .Where( c => !c.StartsWith( "//", StringComparison.Ordinal ) ) )
            {
                // Line format is prefix#qualifiedName. Lines without a '#' are ignored, and any
                // fields after the second are discarded.
                var parts = line.Split( '#' );
                if ( parts.Length >= 2 )
                {
                    // Existing entries are overwritten rather than rejected, so a later line or a
                    // later load wins.
                    _fqNameToGuidPrefix[parts[1]] = parts[0];
                    _guidPrefixToFqName[parts[0]] = parts[1];
                }
            }
        }

        /// <summary>
        /// Loads the tagged value map from a file.
        /// </summary>
        /// <param name="filePath"></param>
        public static void LoadFromFile(string filePath)
        {
            // Loading merges into the current maps on top of the resource data. On failure the
            // error is logged at Debug level, and entries already loaded stay in place.
            try
            {
                _logger.Info("Loading tagged value map from {0}", filePath);
                string taggedValueMap = File.ReadAllText(filePath);
                LoadFromString(taggedValueMap);
            }
            catch ( Exception ex )
            {
                _logger.Debug(ex, "Reading tagged value map from {0} not possible. Using the default map.", filePath);
            }
        }
    }
}
