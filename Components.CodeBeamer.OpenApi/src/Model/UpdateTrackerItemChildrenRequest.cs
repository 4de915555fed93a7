/*
 * Sent as the body that sets a tracker item's children; the JSON array follows the list, so the
 * list's order is the order sent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Components.CodeBeamer.OpenApi.Model
{
    /// <summary>
    /// The children of a tracker item, in their new order
    /// </summary>
    [DataContract]
    public partial class UpdateTrackerItemChildrenRequest
    {
        [JsonConstructorAttribute]
        protected UpdateTrackerItemChildrenRequest() { }

        public UpdateTrackerItemChildrenRequest(List<TrackerItemReference> children = default(List<TrackerItemReference>))
        {
            // The list is stored as passed, not copied, so later changes to it show in the
            // request.
            this.Children = children;
        }

        [DataMember(Name = "children", EmitDefaultValue = false)]
        public List<TrackerItemReference> Children { get; set; }
    }
}
