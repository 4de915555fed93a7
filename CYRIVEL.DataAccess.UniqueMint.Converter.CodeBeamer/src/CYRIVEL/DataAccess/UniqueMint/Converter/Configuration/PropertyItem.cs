using System;
using System.Xml.Serialization;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.Configuration
{
    /// <summary>
    /// A property carried over by a rule: the tracker field (name or id) and the model property or
    /// tagged value it pairs with.
    /// </summary>
    public class PropertyItem
    {
        [XmlAttribute]
        public string ExternalName { get; set; }

        [XmlAttribute]
        public string MyUmlName { get; set; }

        [XmlAttribute]
        public bool IsTaggedValue { get; set; }

        /// <summary>
        /// Bound by Map.Create; not part of the XML.
        /// </summary>
        [XmlIgnore]
        public Func<string, string> ValueConverter { get; set; }
    }
}
