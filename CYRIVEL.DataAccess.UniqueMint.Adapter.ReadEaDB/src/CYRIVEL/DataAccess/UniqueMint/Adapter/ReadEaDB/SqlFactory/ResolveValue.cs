/*
 * Immutable id and package-id pair whose getters fall back to a caller-supplied default when the
 * stored value is null or empty. Empty holds null for both.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    public class ResolveValue
    {
        public static ResolveValue Empty { get; } = new ResolveValue(null, null);

        public string Id { get; }

        public string PackageId { get; }

        /// <summary>
        /// On Empty, GetId("0") returns "0" and GetId() returns null.
        /// </summary>
        public string GetId(string defaultValue = null)
        {
            if (string.IsNullOrEmpty(Id))
                return defaultValue;
            return Id;
        }

        public string GetPackageId(string defaultValue = null)
        {
            if (string.IsNullOrEmpty(PackageId))
                return defaultValue;
            return PackageId;
        }

        public ResolveValue(string id, string packageId = null)
        {
            Id = id;
            PackageId = packageId;
        }
    }
}
