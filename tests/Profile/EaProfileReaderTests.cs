using System.Linq;
using CYRIVEL.DataAccess.UniqueMint;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaProfile;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;
using Xunit;

namespace Tests.Profile
{
    public class EaProfileReaderTests
    {
        private const string Profile = "EA Specifics 1.0";

        [Fact]
        public void LoadProfilesIntoStoreFillsTheProfileStore()
        {
            // The store that IntermediateRepository hands out as UmlProfileStore, filled as the back
            // end does before it reads a model (EnterpriseArchitectWrapper.LoadModel).
            IProfileStore store = new GlobalProfileStore();
            new EaProfileReader(store).LoadProfilesIntoStore();

            Assert.False(store.IsEmpty);
            Assert.Empty(store.Errors);
            // Only the profile is a root; it is the one element filed under the built-in profile.
            Assert.Equal(new[] { (Identifier)Profile }, store.GetRootIdentifiers().ToArray());
            var profile = store.GetObject(Profile);
            Assert.Equal(UniqueMintConstants.ProfileInfoTagValue, profile.MetaInfo.GetInfoTag(UniqueMintConstants.ProfileInfoTag));

            // The tags the code reads as "EA Specifics 1.0::<tag>" belong to the profile ...
            var profileTags = store.GetOwned(Profile).Select(id => id.Id).ToList();
            foreach (var tag in new[] { "StereotypeString", "Pos", "Path", "Classifier" })
            {
                Assert.Contains(Profile + "::" + tag, profileTags);
                Assert.Equal(tag, store.GetObject(Profile + "::" + tag).GetPropertyValue("Name", "MyUml"));
            }

            // ... and those read as "EA Specifics 1.0::<stereotype>::<tag>" to their stereotype, found by the id the facade uses.
            var stereotype = store.GetObject("{" + Profile + "::TemplateParameterSubstitution}");
            Assert.Equal("Stereotype", stereotype.MetaInfo.GetInfoTag("UmlType"));
            Assert.Equal(Profile + "::TemplateParameterSubstitution", stereotype.GetPropertyValue("StereotypeFullQualifiedName", "MyUmlExt"));
            Assert.Single(store.GetOutReferences(stereotype.Identifier, ReferenceConstant.PROFILE), r => r.Target == Profile);
            Assert.Equal(new[] { "ActualString", "FormalString" },
                store.GetOwned(stereotype.Identifier).Select(id => store.GetObject(id).GetPropertyValue("Name", "MyUml")).OrderBy(n => n));
        }
    }
}
