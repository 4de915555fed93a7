using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Components.CodeBeamer.OpenApi.Model
{
    /// <summary>
    /// A tracker item at a given version
    /// </summary>
    [DataContract]
    public partial class TrackerItemRevision
    {
        [JsonConstructorAttribute]
        protected TrackerItemRevision() { }

        /// <param name="id">Id of the tracker item.</param>
        /// <param name="version">Version of the tracker item.</param>
        public TrackerItemRevision(int id = default(int), int version = default(int))
        {
            this.Id = id;
            this.Version = version;
        }

        [DataMember(Name = "id", EmitDefaultValue = false)]
        public int Id { get; set; }

        [DataMember(Name = "version", EmitDefaultValue = false)]
        public int Version { get; set; }
    }
}
