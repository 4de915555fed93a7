/*
 * Read-only name, version and expiration record; only code in this assembly can create or fill it.
 */
namespace SELDAZO.Components.Licensing.RLM
{
    public class ProductVersion
    {
        internal ProductVersion()
        { 
        }

        public string Name { get; internal set; }

        public string Version { get; internal set; }

        public string Expiration { get; internal set; }
    } 
}
