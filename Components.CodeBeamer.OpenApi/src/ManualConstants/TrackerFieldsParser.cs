/*
 * Loads the field definitions of one tracker from the server when constructed and offers lookups
 * over them by name or id. Each schema field is turned into JSON and read back as a
 * TrackerFieldItem, keeping only the keys that class maps. A fixed name-to-id table is offered
 * separately from the loaded fields.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Collections.Generic;
using System.Linq;

using Components.CodeBeamer.OpenApi.Api;
using Components.CodeBeamer.OpenApi.Model;
using Components.CodeBeamer.OpenApi.Client;
using SELDAZO.Components.CodeBeamer.OpenApi;


namespace Components.CodeBeamer.OpenApi.ManualConstants
{
    public class TrackerFieldsParser
    {

        public int TrackerId { get; set; }
        public List<TrackerFieldItem> TrackerFields { get; set; }

        /// <summary>
        /// Builds a new dictionary on every read, so changes a caller makes are not kept.
        /// Description and Comment share id 80, and DescriptionFormat and CommentFormat share 84.
        /// </summary>
        public static Dictionary<String, int> FieldNameToId
        {
            get
            {
                return new Dictionary<String, int>()
                {
                    { "Id", 0 },
                    { "Priority", 2 },
                    { "Name", 3 },
                    { "SubmittedAt", 4 },
                    { "AssignedTo", 5 },
                    { "SubmittedBy", 6 },
                    { "Status", 7 },
                    { "Categories", 13 },
                    { "Severities", 14 },
                    { "Resolutions", 15 },
                    { "Subjects", 17 },
                    { "StoryPoints", 19 },
                    { "Teams", 21 },
                    { "Versions", 31 },
                    { "ModifiedAt", 74 },
                    { "ModifiedBy", 75 },
                    { "Description", 80 },
                    { "Comment", 80 },
                    { "DescriptionFormat", 84 },
                    { "CommentFormat", 84 }
                };
            }
        }


        /// <summary>
        /// Performs the schema request through ApiCall.Execute during construction, using the
        /// shared default configuration.
        /// </summary>
        public TrackerFieldsParser(int trackerId)
        {
            this.TrackerId = trackerId;
            this.TrackerFields = new List<TrackerFieldItem>();
            
            var trackerApi = new TrackerApi(Configuration.Default);
            var fields = ApiCall.Execute<List<AbstractField>>(() =>
            {
                return trackerApi.GetTrackerSchema(trackerId);
            });

            foreach (var f in fields)
            {
                // Round-trips through JSON to copy only the mapped properties; the deserializer
                // ignores keys that have no matching property.
                TrackerFieldItem item = JsonConvert.DeserializeObject<TrackerFieldItem>(f.ToJson());
                this.TrackerFields.Add(item);
            }
        }

        /// <summary>
        /// Matches names case-insensitively under the current culture and returns the first match,
        /// or null when there is none.
        /// </summary>
        public TrackerFieldItem GetField(String fieldName)
        {
            return this.TrackerFields.FirstOrDefault(i => i.Name.Equals(fieldName, StringComparison.CurrentCultureIgnoreCase) == true);
        }

        public TrackerFieldItem GetField(int fieldId)
        {
            return this.TrackerFields.FirstOrDefault(i => i.ID == fieldId);
        }

        public bool FieldExists(String fieldName)
        {
            return this.TrackerFields.Exists(i => i.Name.Equals(fieldName, StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
