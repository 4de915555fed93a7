/*
 * Read from one page of a paged search; a zero Page, PageSize or Total is omitted on write, and
 * ItemRefs keeps the order of the JSON array.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Components.CodeBeamer.OpenApi.Model
{
    /// <summary>
    /// One page of tracker item references, in their order
    /// </summary>
    [DataContract]
    public partial class TrackerItemReferenceSearchResult
    {
        [DataMember(Name = "page", EmitDefaultValue = false)]
        public int Page { get; set; }

        [DataMember(Name = "pageSize", EmitDefaultValue = false)]
        public int PageSize { get; set; }

        [DataMember(Name = "total", EmitDefaultValue = false)]
        public int Total { get; set; }

        /// <summary>
        /// Null when the JSON lacks itemRefs.
        /// </summary>
        [DataMember(Name = "itemRefs", EmitDefaultValue = false)]
        public List<TrackerItemReference> ItemRefs { get; set; }
    }
}
