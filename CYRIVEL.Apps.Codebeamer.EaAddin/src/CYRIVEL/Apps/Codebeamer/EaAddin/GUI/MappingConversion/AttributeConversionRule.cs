using Newtonsoft.Json;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.MappingConversion
{
    /// <summary>
    /// Attribute conversion rule, serialized as JSON
    /// </summary>
    [JsonObject]
    public class AttributeConversionRule
    {
        /// <summary>
        /// The UI attribute
        /// </summary>
        public string UiAttribute { get; set; }

        /// <summary>
        /// The xml attribute
        /// </summary>
        public string XmlAttribute { get; set; }
    }
}
