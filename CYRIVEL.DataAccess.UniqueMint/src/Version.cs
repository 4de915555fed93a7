/*
 * Holds the UniqueMint version string, which can be set at run time and falls back to a fixed
 * value until then.
 */
namespace CYRIVEL.DataAccess.UniqueMint
{
    public static class Version
    {
        private static string _uniqueMintVersion;

        public static void SetUniqueMintVersion(string version)
        {
            _uniqueMintVersion = version;
        }

        public static string UniqueMint => _uniqueMintVersion ?? "10.7.0.0";
    }
}
