/*
 * Treats a stereotype as a class whose owned attributes serve as its tags. Its qualified name is
 * read from a stored StereotypeFullQualifiedName value, which only the Profile setter computes,
 * from the stereotype's Name at that moment. Renaming the stereotype after assigning the profile
 * therefore leaves the stored name stale until Profile is assigned again. Tag lookup goes through
 * GetTagByName, which turns any lookup exception into FacadeElementException. HasTag counts the
 * matches from that lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.ProfilesApplication;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Profiles
{
    internal class MyStereotype : MyClass, IMyStereotype
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyStereotype"/> class.
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="factory"></param>
        public MyStereotype(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        public override string QualifiedName
        {
            get 
            {
                var property = this.IntermediateObject.GetProperty("StereotypeFullQualifiedName", "MyUmlExt");
                // A null value gives "", but a stored empty string falls back to Name.
                if (property.Value == null) return "";
                return string.IsNullOrEmpty(property.Value) ? this.Name : property.Value; 
            }
        }

        public string AppliesTo
        {
            get
            {
                var property = this.IntermediateObject.GetProperty("AppliesTo", "MyUmlExt");
                // Missing or null values read as "". Any other text is returned unchanged.
                if (property.Value == null) return "";
                return property.Value;
            }
            set
            {
                SetPropertyValue("AppliesTo", "MyUmlExt", value);
            }
        }

        public IMyProfile Profile
        {
            get { return this.GetNullableSingleReference<IMyProfile>("Profile"); }
            set
            {
                if (value != null)
                {
                    // For example, profile "Core" with stereotype "Audit" gives "Core::Audit". An
                    // unnamed profile gives just "Audit".
                    var fqn = string.IsNullOrEmpty(value.Name) ? this.Name : value.Name + "::" + this.Name;
                    // AddOrUpdateProperty returns the object to keep, so it is assigned back.
                    // Assigning a null profile skips this step and leaves any earlier stored name
                    // in place.
                    this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty(
                                                     "StereotypeFullQualifiedName",
                                                     "MyUmlExt",
                                                     fqn);
                }

                this.AddReference("Profile", value);
            }
        }

        public IEnumerable<IMyProperty> OwnedTags
        {
            get
            {
                // Tags and owned attributes are the same sequence.
                return this.OwnedAttributes;
            }
        }

        public IEnumerable<IMyProperty> GetTagByName(string tagName, StringComparison comparisonFlag = StringComparison.Ordinal)
        {
            // A null or empty name returns an empty sequence without calling the lookup, so HasTag
            // reports No for it.
            if (string.IsNullOrEmpty(tagName)) return Enumerable.Empty<IMyProperty>();

            try
            {
                return this.GetTagsByName(tagName, comparisonFlag);
            }
            catch (Exception)
            {
                // The original exception is not passed on. Only the message, the identifier and
                // the meta info reach the caller.
                throw new FacadeElementException("Getting tag has failed unexpectedly.", IntermediateObject.Identifier, IntermediateObject.MetaInfo);
            }
        }

        /// <summary>
        /// Reports No for no match, Once for exactly one match and MultipleTimes for two or more,
        /// so duplicate tag names are detectable.
        /// </summary>
        public TaggedValueAvailabilityTypes HasTag(string tagName, StringComparison comparisonFlag = StringComparison.Ordinal)
        {
            var availability = TaggedValueAvailabilityTypes.No;
            // ToList materializes the matches once, so Count does not rerun the lookup. Lookup
            // failures surface here as FacadeElementException.
            var properties = GetTagByName(tagName, comparisonFlag).ToList();
            if (properties.Count > 0)
                availability = properties.Count > 1 ? TaggedValueAvailabilityTypes.MultipleTimes : TaggedValueAvailabilityTypes.Once;

            return availability;
        }
    }
}
