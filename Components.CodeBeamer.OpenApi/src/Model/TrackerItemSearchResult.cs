/*
 * Read from one page of a paged item search; each Items element is a full TrackerItem, so its
 * reference lists are resolved to their subclasses on read.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Components.CodeBeamer.OpenApi.Model
{
    /// <summary>
    /// One page of the tracker items found by a query
    /// </summary>
    [DataContract]
    public partial class TrackerItemSearchResult
    {
        [DataMember(Name = "page", EmitDefaultValue = false)]
        public int Page { get; set; }

        [DataMember(Name = "pageSize", EmitDefaultValue = false)]
        public int PageSize { get; set; }

        /// <summary>
        /// Zero, like any default, is left out on write.
        /// </summary>
        [DataMember(Name = "total", EmitDefaultValue = false)]
        public int Total { get; set; }

        [DataMember(Name = "items", EmitDefaultValue = false)]
        public List<TrackerItem> Items { get; set; }
    }
}
