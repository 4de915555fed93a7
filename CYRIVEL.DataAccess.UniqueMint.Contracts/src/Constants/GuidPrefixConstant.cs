/*
 * Defines one constant string prefix for connector message GUIDs.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Constants
{
    public static class GuidPrefixConstant
    {
        public const string PREFIX_CONNECTOR_MESSAGE_GUID = "{MSG00000-";
    }
}
