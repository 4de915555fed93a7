/*
 * Round-trips one mapping rule through the steps the stored configuration goes through.
 * Map.Serialize writes it, and an XmlDocument adds an xmlns:xsi attribute and saves it. The saved
 * text is validated against Mapping.xsd from the Mapping folder under the test's base directory,
 * and Map.Create reads it back with a converter dictionary. The assertions check that the matching
 * properties, property items and bound converter survive, and that Map.Create and Map.Deserialize
 * give the same serialized result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using CYRIVEL.DataAccess.UniqueMint.Converter.Configuration;
using Xunit;

namespace Tests.CodebeamerAdapter
{
    public class MappingXmlTests
    {
        /// <summary>
        /// The mapping as the add-in builds it (MappingConverter, Mapping.CreateTrackerMappingRule),
        /// stores it (MappingConfigurationStore adds an xmlns:xsi attribute, saves and validates) and the back
        /// end reads it (Map.Deserialize in CodebeamerWrapper, Map.Create in both converters).
        /// </summary>
        [Fact]
        public void StoredMappingIsReadBackWithItsConvertersBound()
        {
            var rule = new MappingRule { MatchingRule = new MatchingRule() };
            rule.MatchingRule.ExternalProperties = new List<ExternalPropertyItem> { new ExternalPropertyItem { Name = "_objectType", Value = "TrackerItem" } };
            rule.MatchingRule.MyUmlProperties = new List<MyUmlPropertyItem>
            {
                new MyUmlPropertyItem { Name = "_objectType", Value = "Requirement" },
                new MyUmlPropertyItem { Name = "_stereotype", Value = "Profile::Req" },
            };
            rule.Properties = new List<PropertyItem>
            {
                new PropertyItem { ExternalName = "3", MyUmlName = "Name" },
                new PropertyItem { ExternalName = "1001", MyUmlName = "EA:inspectDT" },
                new PropertyItem { ExternalName = "1002", MyUmlName = "Status", IsTaggedValue = true },
            };
            var map = new Map();
            map.MappingRules.Add(rule);

            var doc = new XmlDocument();
            doc.Load(new StringReader(Map.Serialize(map)));
            // The attribute value is the root element's namespace URI with Mapping.xsd appended;
            // the Append has to come before Save, or the stored text would not carry the
            // attribute.
            var att = doc.CreateAttribute("xmlns:xsi");
            att.Value = doc.DocumentElement.NamespaceURI + "Mapping.xsd";
            doc.DocumentElement.Attributes.Append(att);
            var stored = new StringWriter();
            doc.Save(stored);

            var check = new XmlDocument();
            check.LoadXml(stored.ToString());
            check.Schemas.Add(null, Path.Combine(AppContext.BaseDirectory, "Mapping", "Mapping.xsd"));
            // With a null handler, Validate throws on the first schema error, so a stored form the
            // schema rejects fails the test here rather than later in Map.Create.
            check.Validate(null);

            // Only EA:inspectDT has an entry in the dictionary, so only the property item whose
            // MyUmlName is EA:inspectDT is expected to get a converter; the others stay null.
            var read = Map.Create(stored.ToString(), new Dictionary<string, Func<string, string>> { { "EA:inspectDT", v => "converted " + v } });

            var readRule = Assert.Single(read.MappingRules);
            Assert.Equal(new[] { "_objectType=TrackerItem" }, readRule.MatchingRule.ExternalProperties.Select(p => p.Name + "=" + p.Value));
            Assert.Equal(new[] { "_objectType=Requirement", "_stereotype=Profile::Req" }, readRule.MatchingRule.MyUmlProperties.Select(p => p.Name + "=" + p.Value));
            // IsTaggedValue reads back as False where it was never set, so only the 1002 item
            // shows True.
            Assert.Equal(new[] { "3>Name>False", "1001>EA:inspectDT>False", "1002>Status>True" },
                readRule.Properties.Select(p => p.ExternalName + ">" + p.MyUmlName + ">" + p.IsTaggedValue));
            Assert.Null(readRule.Properties[0].ValueConverter);
            Assert.Equal("converted x", readRule.Properties[1].ValueConverter("x"));

            // Equal serialized forms show that binding converters in Map.Create changes nothing
            // that serialization keeps.
            Assert.Equal(Map.Serialize(read), Map.Serialize(Map.Deserialize(stored.ToString())));
        }
    }
}
