/*
 * Holds three profile names. Each CC constant appends "::" to its name, for example UMCC is
 * "UM::", giving a prefix for names qualified by that profile.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    public static class ProfileName
    {
        public const string UM = "UM";
        public const string UMCC = UM + "::";

        public const string ElementMetadata10 = "Element Metadata 1.0";
        public const string ElementMetadata10CC = ElementMetadata10 + "::";

        public const string EaSpecifics10 = "EA Specifics 1.0";
        public const string EaSpecifics10CC = EaSpecifics10 + "::";
    }
}
