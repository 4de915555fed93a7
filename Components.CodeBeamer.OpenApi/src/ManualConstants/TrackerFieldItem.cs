/*
 * Holds one tracker field definition read from JSON; TrackerFieldsParser fills one from each field
 * of the tracker schema. The constructor starts both option lists empty, so a field whose JSON
 * lacks them gets empty lists rather than null.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Components.CodeBeamer.OpenApi.ManualConstants
{
    public class TrackerFieldItem
    {
        public TrackerFieldItem()
        {
            Options = new List<TrackerFieldChoiceItem>();
            AvailableOptions = new List<String>();
        }
        [JsonProperty("id")]
        public int ID { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("hidden")]
        public bool Hidden { get; set; }
        [JsonProperty("multipleValues")]
        public bool? MultipleValues { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("options")]
        public List<TrackerFieldChoiceItem> Options { get; set; }

        [JsonProperty("availableOptions")]
        public List<String> AvailableOptions { get; set; }
    }
}
