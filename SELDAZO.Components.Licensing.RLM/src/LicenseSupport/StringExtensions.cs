/*
 * Adds string helpers built on int.TryParse; ToIntOrDefault returns defaultValue, -1 unless given,
 * for null, empty, non-numeric or out-of-range text.
 */
namespace LicenseSupport
{
    internal static class StringExtensions
    {
        public static bool IsInteger(this string o)
        {
            int i;
            return int.TryParse(o, out i);
        }

        public static int ToIntOrDefault(this string o, int defaultValue = -1)
        {
            int i;

            if (!int.TryParse(o, out i))
            {
                return defaultValue;
            }

            return i;
        }
    }
}
