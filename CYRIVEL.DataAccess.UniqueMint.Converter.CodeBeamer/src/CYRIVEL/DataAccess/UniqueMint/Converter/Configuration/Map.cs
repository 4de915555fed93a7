using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.Configuration
{
    /// <summary>
    /// A tracker mapping: the rules that pair tracker items with model elements. Its XML form is
    /// what the add-in stores in the package's configuration tag and hands to the back end:
    /// <code>
    /// &lt;Map&gt;
    ///   &lt;MappingRule&gt;
    ///     &lt;MatchingRule&gt;
    ///       &lt;ExternalProperty Name="_objectType" Value="TrackerItem" /&gt;
    ///       &lt;MyUmlProperty Name="_objectType" Value="Class" /&gt;
    ///     &lt;/MatchingRule&gt;
    ///     &lt;Property ExternalName="3" MyUmlName="Name" IsTaggedValue="false" /&gt;
    ///   &lt;/MappingRule&gt;
    /// &lt;/Map&gt;
    /// </code>
    /// </summary>
    [XmlRoot("Map")]
    public class Map
    {
        private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(Map));

        [XmlElement("MappingRule")]
        public List<MappingRule> MappingRules { get; set; } = new List<MappingRule>();

        /// <summary>
        /// Reads the XML and binds each property's value converter: the converter whose key is the
        /// property's MyUmlName. Properties without a matching key keep no converter.
        /// </summary>
        public static Map Create(string xml, IDictionary<string, Func<string, string>> valueConverters)
        {
            var map = Deserialize(xml);

            if (valueConverters == null)
                return map;

            foreach (var rule in map.MappingRules)
            {
                foreach (var property in rule.Properties)
                {
                    if (property.MyUmlName != null && valueConverters.TryGetValue(property.MyUmlName, out var converter))
                        property.ValueConverter = converter;
                }
            }

            return map;
        }

        /// <summary>
        /// Reads the XML without binding converters. Text that is not a mapping throws.
        /// </summary>
        public static Map Deserialize(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (Map)_serializer.Deserialize(reader);
            }
        }

        public static string Serialize(Map map)
        {
            var settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true };
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);

            using (var stringWriter = new StringWriter())
            {
                using (var xmlWriter = XmlWriter.Create(stringWriter, settings))
                {
                    _serializer.Serialize(xmlWriter, map, namespaces);
                }

                return stringWriter.ToString();
            }
        }
    }
}
