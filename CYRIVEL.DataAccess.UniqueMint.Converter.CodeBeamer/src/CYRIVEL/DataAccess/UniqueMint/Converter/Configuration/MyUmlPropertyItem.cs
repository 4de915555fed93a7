using System.Xml.Serialization;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.Configuration
{
    /// <summary>
    /// A name/value pair on the model side of a matching rule.
    /// </summary>
    public class MyUmlPropertyItem
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }
}
