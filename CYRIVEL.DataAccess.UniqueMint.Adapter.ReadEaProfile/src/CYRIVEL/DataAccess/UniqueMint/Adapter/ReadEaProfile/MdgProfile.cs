using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaProfile
{
    /// <summary>
    /// One profile of an MDG file: its stereotypes and the tags it defines outside of any
    /// stereotype.
    /// </summary>
    public class MdgProfile
    {
        public MdgProfile(List<MdgProfile> profiles, MdgInfo info, XElement profileElement)
        {
            Info = info;
            Name = profileElement.GetAttributeValue("name");
            // Only direct children are profile tags; the tags of a stereotype stay with it.
            TaggedValues = profileElement.Elements("tag").ToList();
            Stereotypes = profileElement.Descendants("stereotype")
                .Select(s => new MdgStereotype(profiles, this, s)).ToList();
        }

        public MdgInfo Info { get; private set; }
        public string Name { get; private set; }
        public List<XElement> TaggedValues { get; private set; }
        public List<MdgStereotype> Stereotypes { get; private set; }
    }
}
