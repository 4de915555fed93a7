using System.Collections.Generic;
using System.Xml.Serialization;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.Configuration
{
    /// <summary>
    /// The conditions of a rule: name/value pairs on the tracker side and on the model side.
    /// </summary>
    public class MatchingRule
    {
        [XmlElement("ExternalProperty")]
        public List<ExternalPropertyItem> ExternalProperties { get; set; } = new List<ExternalPropertyItem>();

        [XmlElement("MyUmlProperty")]
        public List<MyUmlPropertyItem> MyUmlProperties { get; set; } = new List<MyUmlPropertyItem>();
    }
}
