/*
 * Converts between date strings and DateTime values. ToDate parses serialized or free-form text,
 * ToUTCDateString writes a UTC timestamp with milliseconds, and ToLocalDateString turns a stored
 * string into local text in the current culture. Parsing uses the current culture because no
 * format provider is passed.
 */
using System;
using System.Globalization;
using static System.String;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions {
    public static class DateExtensions {
        private const string SerializationDateFormat = "yyyy-MM-ddTHH:mm:ss.fffK";
        /// <summary>
        /// ToDate tries these exact patterns first, with and without milliseconds; K takes a zone
        /// suffix such as Z or an offset.
        /// </summary>
        private static readonly string[] SerializationDateFormats = { SerializationDateFormat, "yyyy-MM-ddTHH:mm:ssK" };

        public static string ToLocalDateString(this string value, string defaultValue = null) {
            if (DateTime.TryParse(value, null, DateTimeStyles.AdjustToUniversal, out var date)) {
                if (date.Kind == DateTimeKind.Utc) {
                    date = date.ToLocalTime();
                }

                return date.ToString();
            }

            // On a failed parse the input comes back unchanged, unless a defaultValue was given.
            defaultValue ??= value;
            return defaultValue;
        }

        public static string ToUTCDateString(this DateTime value) {
            // DateTime.MinValue, which ToDate returns for unparseable text, becomes an empty
            // string.
            if (value > DateTime.MinValue) {
                // Local and Unspecified values are both converted to UTC first, so K always writes
                // Z.
                if (value.Kind != DateTimeKind.Utc) {
                    value = value.ToUniversalTime();
                }

                return value.ToString(SerializationDateFormat);
            }

            return Empty;
        }


        public static string ToUTCDateString(this string value) {
            return ToDate(value).ToUTCDateString();
        }

        public static DateTime ToDate(this string value) {
            if (DateTime.TryParseExact(value, SerializationDateFormats, null,
                DateTimeStyles.AdjustToUniversal, out var date)) {
                return date;
            }

            if (DateTime.TryParse(value, null, DateTimeStyles.AdjustToUniversal, out date)) {
                return date;
            }

            return DateTime.MinValue;
        }
    }
}
