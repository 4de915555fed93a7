/*
 * Holds one selectable option of a tracker field, with the id, uri, name and type read from JSON
 * under the listed keys.
 */
using Newtonsoft.Json;

namespace Components.CodeBeamer.OpenApi.ManualConstants
{
   public class TrackerFieldChoiceItem
    {
        [JsonProperty("id")]
        public int ID { get; set; }
        [JsonProperty("uri")]
        public string URI { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
