using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaProfile
{
    /// <summary>
    /// Reads the profiles shipped with this assembly (EaProfileResources) and adds them to a profile
    /// store: each profile with its tags, each stereotype with its tags (inherited ones included),
    /// owned by their profile or stereotype. A profile, a stereotype and a tag are identified by
    /// their qualified name ("Profile", "{Profile::Stereotype}", "Profile::Tag" or
    /// "Profile::Stereotype::Tag").
    /// </summary>
    public class EaProfileReader
    {
        private const string UmlType = nameof(UmlType);
        private const string NsMyUml = "MyUml";
        private const string NsMyUmlExt = "MyUmlExt";

        private readonly IProfileStore _profileStore;

        public EaProfileReader(IProfileStore profileStore)
        {
            _profileStore = profileStore;
        }

        public void LoadProfilesIntoStore()
        {
            foreach (var profile in ReadProfiles(EaProfileResources.Resources.EASpecifics10))
            {
                var profileBuilder = NewBuilder(profile.Name, "Profile", profile.Name);
                profileBuilder.MetaInfo.AddOrUpdateInfoTag(UniqueMintConstants.ProfileInfoTag, UniqueMintConstants.ProfileInfoTagValue);
                _profileStore.AddElement(profileBuilder.ToIntermediateObject());
                AddTags(profile.Name, profile.TaggedValues, profile.Name);

                foreach (var stereotype in profile.Stereotypes)
                {
                    // A stereotype's id is its qualified name in braces, the form the facade looks it up by.
                    var stereotypeId = "{" + stereotype.FqName + "}";
                    var builder = NewBuilder(stereotypeId, "Stereotype", stereotype.Name);
                    builder.AddOrUpdateProperty("StereotypeFullQualifiedName", NsMyUmlExt, stereotype.FqName);
                    builder.AddOrUpdateProperty("AppliesTo", NsMyUmlExt, string.Join(",", stereotype.AppliesToWithProp));
                    builder.AddOrUpdateProperty("IsAbstract", NsMyUml, stereotype.IsAbstract ? "true" : "false");
                    _profileStore.AddElement(builder.ToIntermediateObject());
                    _profileStore.AddElement(new IntermediateReference(stereotypeId, profile.Name, IntermediateReference.ContainmentReference));
                    _profileStore.AddElement(new IntermediateReference(stereotypeId, profile.Name, ReferenceConstant.PROFILE));
                    AddTags(stereotype.FqName, stereotype.TaggedValues, stereotypeId);
                }
            }
        }

        private static List<MdgProfile> ReadProfiles(string mdgXml)
        {
            var root = XDocument.Parse(mdgXml).Root;
            var info = new MdgInfo { Id = root.GetAttributeValue("id"), Version = root.GetAttributeValue("version") };
            // Stereotypes look up the profiles they generalize in this list while it is filled.
            var profiles = new List<MdgProfile>();
            foreach (var profileElement in root.Descendants("profile"))
            {
                profiles.Add(new MdgProfile(profiles, info, profileElement));
            }

            return profiles;
        }

        private void AddTags(string ownerName, IEnumerable<XElement> tags, string ownerId)
        {
            foreach (var tagName in tags.Select(t => t.GetAttributeValue("name")).Distinct())
            {
                var tagFqName = ownerName + "::" + tagName;
                _profileStore.AddElement(NewBuilder(tagFqName, "Property", tagName).ToIntermediateObject());
                _profileStore.AddElement(new IntermediateReference(tagFqName, ownerId, IntermediateReference.ContainmentReference));
            }
        }

        private static IntermediateObjectBuilder NewBuilder(string identifier, string umlType, string name)
        {
            var builder = new IntermediateObjectBuilder((Identifier)identifier);
            builder.MetaInfo.AddOrUpdateInfoTag(UmlType, umlType);
            builder.AddOrUpdateProperty("Name", NsMyUml, name);
            return builder;
        }
    }
}
