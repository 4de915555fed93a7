/*
 * Holds an identifier and version string, settable only within this assembly.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaProfile
{
    public class MdgInfo
    {
        public string Id { get; internal set; }
        public string Version { get; internal set; }
    }
}
