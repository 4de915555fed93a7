using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Components.CodeBeamer.OpenApi.Model
{
    /// <summary>
    /// New values of fields of a tracker item
    /// </summary>
    [DataContract]
    public partial class UpdateTrackerItemField
    {
        [DataMember(Name = "fieldValues", EmitDefaultValue = false)]
        public List<AbstractFieldValue> FieldValues { get; set; }
    }
}
