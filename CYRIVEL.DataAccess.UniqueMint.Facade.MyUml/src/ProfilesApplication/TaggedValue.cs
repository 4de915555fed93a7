/*
 * Wraps one tagged value of a named element as an ITaggedValue without copying its data. Only the
 * owner, the tag name and the identifier are stored, so each read or write of Value and
 * Documentation goes back to the owner's lookup by name and identifier. Stereotype is resolved
 * from the tag name against the owner's owned stereotypes, and Tag builds on that result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.ProfilesApplication;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
 
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.ProfilesApplication
{
    internal class TaggedValue : ITaggedValue
    {

		private MyNamedElement TaggedValueOwner { get; set; }
        private readonly string _tagName;
        private readonly string _tagIdentifier;

        internal TaggedValue(MyNamedElement taggedValueOwner, string tagName, string identifier) 
        {         
            TaggedValueOwner = taggedValueOwner;
            _tagName = tagName;
            _tagIdentifier = identifier;			
		}

		public string Id => _tagIdentifier;
		public string Name => _tagName;

		public string Value
        {
            // Getter and setter both address the tag by name plus identifier, so the value is read
            // live on every access.
            get => TaggedValueOwner.GetTagByIdentifier(_tagName, _tagIdentifier).Value;
            set => TaggedValueOwner.UpdateTagByIdentifier(_tagName, _tagIdentifier, value);
        }

		public string Documentation
		{
			get
			{
				IIntermediateTag tag = TaggedValueOwner.GetTagByIdentifier(_tagName, _tagIdentifier);
				// A missing tag or a tag of another type fails this test, so the property yields
				// an empty string rather than null.
				if (tag is IntermediateTagExt ext)
					return ext.Notes;

				return "";
			}
		}

		/// <summary>
		/// A null Stereotype makes the whole chain return null; otherwise the first tag whose name
		/// matches Name ordinally is returned, or null if none does.
		/// </summary>
		public IMyProperty Tag => ((IMyStereotypeExt)Stereotype)?.GetTagByName(Name, StringComparison.Ordinal).FirstOrDefault();  

        public IMyStereotype Stereotype
        {
            get
            {
                // Match.Value is empty when the regex finds nothing, and the getter then returns
                // null without scanning owned elements.
                var stereotypeQualifiedName = IntermediateTag.ProfileAndStereotypeNameWithoutTvSeparatorRegex.Match(Name).Value;

                return
                    string.IsNullOrEmpty(stereotypeQualifiedName)
                        ? null
                        : TaggedValueOwner.OwnedElementsUnordered.OfType<IMyStereotype>()
                            .FirstOrDefault(si => ((IMyNamedElement)si).QualifiedName == stereotypeQualifiedName);
            }
        }

		public override bool Equals(object obj)
        {
            if (!(obj is TaggedValue other))
                return false;

            // Name is not compared, and the owner must be the very same object.
            return (_tagIdentifier == other._tagIdentifier) && ReferenceEquals(TaggedValueOwner, other.TaggedValueOwner);
        }

        public override int GetHashCode()
        {
            int hashCode = -529680686;
            hashCode = (hashCode * -1521134295) + EqualityComparer<MyNamedElement>.Default.GetHashCode(TaggedValueOwner);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(_tagIdentifier);
            return hashCode;
        }

        public static bool operator ==(TaggedValue value1, TaggedValue value2)
        {
            // Two nulls compare equal and one null compares unequal; otherwise Equals above
            // decides.
            return EqualityComparer<TaggedValue>.Default.Equals(value1, value2);
        }

        public static bool operator !=(TaggedValue value1, TaggedValue value2)
        {
            return !(value1 == value2);
        }
    }
}
