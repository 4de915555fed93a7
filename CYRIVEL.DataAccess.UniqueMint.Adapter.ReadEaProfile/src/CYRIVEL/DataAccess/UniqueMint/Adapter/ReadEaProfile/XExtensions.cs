/*
 * Reads an XML attribute by name, giving an empty string instead of null when the attribute is
 * absent.
 */
using System.Xml.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaProfile
{
    public static class XExtensions
    {
        public static string GetAttributeValue(this XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute != null ? attribute.Value : string.Empty;
        }
    }
}
