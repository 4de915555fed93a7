/*
 * Turns a name or an int into an enum value of T, and falls back to the supplied default instead
 * of throwing on bad input.
 */
using System;
using static System.String;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions
{
    public static class EnumExtensions
    {
        public static T ToEnum<T>(this string valueName, T defaultEnum) where T : struct, IConvertible {
            var enumType = typeof(T);
            // The constraint also admits non-enum structs such as int, so the enum check runs at
            // runtime and throws ArgumentException.
            if (!enumType.IsEnum) {
                throw new ArgumentException(
                    $"source type must be enum");
            }

            if (IsNullOrEmpty(valueName)) {
                return defaultEnum;
            }

            try
            {
                // Matching ignores case, and numeric text also parses; any parse failure gives
                // defaultEnum.
                return (T)Enum.Parse(enumType, valueName, true);
            }
            catch
            {
                return defaultEnum;
            }
        }
        
        public static T ToEnum<T>(this int value, T defaultEnum) where T : struct, IConvertible
        {
            var enumType = typeof(T);
            if (!enumType.IsEnum) {
                throw new ArgumentException(
                    $"source type must be enum");
            }
            
            // Only declared values convert: for an enum with A = 1, the value 1 gives A and 5
            // gives defaultEnum.
            if (Enum.IsDefined(enumType, value))
            {
                return (T)Enum.Parse(enumType, value.ToInvariantString(), true);
            }

            return defaultEnum;
        }
    }
}
