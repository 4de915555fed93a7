using System.Collections.Generic;
using System.Xml.Serialization;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.Configuration
{
    /// <summary>
    /// One rule: which items and elements it pairs, and which of their properties it carries over.
    /// </summary>
    public class MappingRule
    {
        public MatchingRule MatchingRule { get; set; } = new MatchingRule();

        [XmlElement("Property")]
        public List<PropertyItem> Properties { get; set; } = new List<PropertyItem>();
    }
}
