using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Components.CodeBeamer.OpenApi.Model
{
    /// <summary>
    /// Association of a tracker item with a URL
    /// </summary>
    [DataContract]
    public partial class Association
    {
        [JsonConstructorAttribute]
        protected Association() { }

        /// <param name="source">The associated item.</param>
        /// <param name="markup">The URL it is associated with.</param>
        /// <param name="associationType">Type of the association.</param>
        public Association(AbstractReference source = default(AbstractReference), string markup = default(string), AssociationTypeReference associationType = default(AssociationTypeReference))
        {
            this.Source = source;
            this.Markup = markup;
            this.AssociationType = associationType;
        }

        [DataMember(Name = "source", EmitDefaultValue = false)]
        public AbstractReference Source { get; set; }

        [DataMember(Name = "markup", EmitDefaultValue = false)]
        public string Markup { get; set; }

        [DataMember(Name = "associationType", EmitDefaultValue = false)]
        public AssociationTypeReference AssociationType { get; set; }
    }
}
