/*
 * Typed accessors and multi-value helpers for intermediate object properties. Each typed
 * GetPropertyValue looks the property up by name and namespace, parses its Value, and returns the
 * default when the value is null or does not parse. Multi-valued properties are stored as one
 * string of items joined by the unit-separator character. SplitToEnumerable and
 * ToStringWithDelimiters are the two halves of that encoding, used by GetPropertyValues and
 * AddOrUpdateProperty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using static System.String;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions
{
    public static class IntermediateObjectExtensions
    {
        /// <summary>
        /// A null object gives defaultValue; otherwise the object's own string lookup decides.
        /// </summary>
        public static string GetPropertyValueEx(this IReadOnlyIntermediateObject intermediateObject, string name, string @namespace, string defaultValue)
        {
            return intermediateObject != null ? intermediateObject.GetPropertyValue(name, @namespace, defaultValue) : defaultValue;
        }
        
        public static bool GetPropertyValue(this IReadOnlyIntermediateObject obj, string name, string @namespace, bool defaultValue)
        {
            var property = obj.GetProperty(name, @namespace);
            // bool.TryParse accepts True or False in any letter case; a null Value becomes empty
            // and so falls back to the default.
            return !bool.TryParse(property.Value ?? Empty, out var value) ? defaultValue : value;
        }

        public static long GetPropertyValue(this IReadOnlyIntermediateObject obj, string name, string @namespace, long defaultValue)
        {
            var property = obj.GetProperty(name, @namespace);
            // Parsed as an integer in the current culture; text outside the long range fails and
            // gives defaultValue.
            return !long.TryParse(property.Value ?? Empty, out var value) ? defaultValue : value;
        }

        public static int GetPropertyValue(this IReadOnlyIntermediateObject obj, string name, string @namespace, int defaultValue)
        {
            var property = obj.GetProperty(name, @namespace);
            return !Int32.TryParse(property.Value ?? Empty, out var value) ? defaultValue : value;
        }

        public static double GetPropertyValue(this IReadOnlyIntermediateObject obj, string name, string @namespace, double defaultValue)
        {
            var property = obj.GetProperty(name, @namespace);
            // Unlike the integer overloads, this uses the invariant culture with NumberStyles.Any,
            // so "1.5" reads as 1.5 whatever the current culture is.
            return !double.TryParse(
                property.Value ?? Empty,
                NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture,
                out var value)
                ? defaultValue
                : value;
        }

        public static T GetPropertyValue<T>(this IIntermediateObject obj, string name, string @namespace, T defaultValue) where T : struct, Enum
        {
            var property = obj.GetProperty(name, @namespace);
            return !Enum.TryParse<T>(property.Value ?? Empty, true, out var value) ? defaultValue : value;
        }
        
        static char[] DELIMITER = new[] { '\x1F' };  // Unit separator from https://en.wikipedia.org/wiki/C0_and_C1_control_codes
        
        
        public static IEnumerable<string> SplitToEnumerable(this string values)
        {
            // Empty segments are dropped: a, separator, separator, b gives a and b, and an empty
            // string gives no items; a null string throws.
            return values.Split(DELIMITER, StringSplitOptions.RemoveEmptyEntries);
        }

        public static string ToStringWithDelimiters(this IEnumerable<string> values)
        {
            // Items are joined as given, so an empty item, or one that contains the separator,
            // does not come back unchanged from a later split.
            var textToSave = String.Join(new string(DELIMITER), values.ToArray());
            return textToSave;
        }

        public static IEnumerable<string> GetPropertyValues(this IReadOnlyIntermediateObject obj, string name, string @namespace, string defaultValue = "")
        {
            // Whatever string comes back, including defaultValue, is split, so the default empty
            // string gives no items.
            var property = obj.GetPropertyValue(name, @namespace, defaultValue);

            return property.SplitToEnumerable();
        }
        
        public static IIntermediateObject AddOrUpdateProperty(this IIntermediateObject obj, string name, string @namespace, IEnumerable<string> values)
        {
            var textToSave = values.ToStringWithDelimiters();

            // Returns what the object's own AddOrUpdateProperty returns for the joined text.
            return obj.AddOrUpdateProperty(name, @namespace, textToSave);
        }
        
        public static void AddOrUpdateProperty(this IntermediateObjectBuilder obj, string name, string @namespace, IEnumerable<string> values)
        {
            var textToSave = values.ToStringWithDelimiters();

            obj.AddOrUpdateProperty(name, @namespace, textToSave);
        }
    }
}
