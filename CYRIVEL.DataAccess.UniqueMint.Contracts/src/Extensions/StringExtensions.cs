/*
 * Culture-independent text helpers. ToInvariantString formats boxed primitives with the invariant
 * culture, and the other methods change the case of a first letter or join strings while skipping
 * empty ones. The compiler picks the Enum, bool and string overloads when the static type matches;
 * all other values go through the object overload.
 */
using System;
using System.Globalization;
using System.Linq;
using static System.String;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions {
    public static class StringExtensions {
        public static string ToInvariantString(this object obj) {
            var culture = CultureInfo.InvariantCulture;

            // Numbers, bools and DateTime use the invariant culture, so 1.5 prints as "1.5" even
            // where the current culture uses a decimal comma. A string is returned as is, and null
            // gives null.
            switch (obj) {
                case int i:                          
                    return i.ToString(culture);

                case string str:                     
                    return str;

                case float v:                        
                    return v.ToString(culture);

                case double v:                       
                    return v.ToString(culture);

                case bool b:                         
                    return b.ToString(culture);

                case DateTime time:                  
                    return time.ToString(CultureInfo.InvariantCulture);

                case byte a:                         
                    return a.ToString(culture);

                case short i:                        
                    return i.ToString(culture);

                case long l:                         
                    return l.ToString(culture);

                case ushort i:                       
                    return i.ToString(culture);

                case uint i:                         
                    return i.ToString(culture);

                case ulong l:                        
                    return l.ToString(culture);

                case decimal d:                      
                    return d.ToString(culture);

                case null:                           
                    return null;

                // Any other value, such as a boxed enum or a char, falls back to its own ToString.
                default:                             return obj.ToString();
            }
        }

        public static string ToInvariantString(this Enum enumeration) {
            return enumeration.ToString();
        }

        public static string ToInvariantString(this bool boolean) {
            return boolean.ToString();
        }

        public static string ToInvariantString(this string @string) {
            return @string;
        }

        public static string FirstLetterToUpper(this string s) {
            if (IsNullOrEmpty(s))
            {
                return s;
            }

            // Only the first character changes, with invariant casing, so "abc" becomes "Abc";
            // null and empty strings come back unchanged.
            string firstLetterUp = s[0].ToString().ToUpperInvariant();
            if(s.Length==1)
                return firstLetterUp;
            return firstLetterUp + s.Substring(1);
        }

        public static string FirstLetterToLower(this string s) {

            if (IsNullOrEmpty(s)) {
                return s;
            }

            string firstLetterLow = s[0].ToString().ToLowerInvariant();
            if (s.Length == 1)
                return firstLetterLow;
            return firstLetterLow + s.Substring(1);
        }

        public static string JoinNonEmpty(this string separator, params string[] value) {
            // The receiver is the separator: ", ".JoinNonEmpty("a", null, "", "b") gives "a, b",
            // and whitespace-only items are kept.
            return Join(separator, value.Where(b => !IsNullOrEmpty(b)));
        }

        public static string JoinNonEmpty(this System.Collections.Generic.IEnumerable<string> values, string separator) {
            return Join(separator, values.Where(b => !IsNullOrEmpty(b)));
        }
    }
}
