/*
 * Wraps one repository object as a named UML element and exposes its name, owner, owned elements,
 * connections, stereotypes and tagged values by reading properties, tags and named references.
 * Most values come from the IntermediateObject's property bag (namespaces "MyUml" and "MyUmlExt")
 * and tag list, while ownership, connections and stereotypes come from Repository references
 * resolved to model objects through OwningFactory. Tag edits replace IntermediateObject with the
 * object returned by AddTag, AddOrUpdateTag or DeleteTags. Stereotype handling keeps three things
 * in step: the "Stereotype" references, a single "PrimaryStereotype" reference, and the "EA
 * Specifics 1.0::StereotypeString" tag that holds the primary stereotype's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Internal;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.ProfilesApplication;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.ProfilesApplication;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    /// <summary>
    /// Facade over one intermediate object; every member reads or writes through
    /// IntermediateObject, Repository or OwningFactory from the base class, so no state is cached
    /// here.
    /// </summary>
    internal class MyNamedElement : FacadeElementBase, IMyNamedElement

    {
        public MyNamedElement(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Properties

        public virtual string Name
        {
            get
            {
                // A missing or null "Name" property reads as an empty string, so callers and
                // NameNormalized never see null.
                var prop = this.IntermediateObject.GetProperty("Name", "MyUml");
                return prop.Value == null ? "" : prop.Value;
            }

            set
            {
                this.SetPropertyValue("Name", "MyUml", value);
            }
        }

        /// <summary>
        /// Joins the namespace from the factory's NamespaceStrategy with the normalized name; with
        /// namespace "Pkg", separator S and name "my item", the result is "Pkg" + S + "my_item",
        /// and with no namespace it is just "my_item".
        /// </summary>
        public virtual string QualifiedName
        {
            get
            {
                var fqn = this.NamespaceString;

                if (string.IsNullOrEmpty(fqn))
                {
                    fqn = this.NameNormalized;
                }
                else
                {
                    fqn = $"{this.NamespaceString}{this.OwningFactory.NamespaceStrategy.Separator}{this.NameNormalized}";
                }

                return fqn;
            }
        }

        public string Documentation
        {
            get
            {
                var prop = this.IntermediateObject.GetProperty("Documentation", "MyUml");
                return prop.Value == null ? "" : prop.Value;
            }

            set
            {
                this.SetPropertyValue("Documentation", "MyUml", value);
            }
        }

        /// <summary>
        /// Resolves the owner through the repository's owner link and the factory; the cast throws
        /// InvalidCastException if the resolved object does not implement IMyNamedElement.
        /// </summary>
        public virtual IMyNamedElement Owner
        {
            get
            {
                IMyNamedElement owner = null;
                var ownerIdentifier = this.Repository.GetOwner(this.Guid);
                if (ownerIdentifier != null)
                {
                    owner = (IMyNamedElement)this.OwningFactory.GetModelObjectByGuid(ownerIdentifier.Id);
                }

                return owner;
            }

            set
            {
                // Passing null clears the owner, because value?.Guid gives null to SetOwner.
                this.Repository.SetOwner(this.Guid, value?.Guid);
            }
        }

        /// <summary>
        /// Same lookup as Owner but cast to the concrete class, so internal members of the owner
        /// can be reached; the cast throws if the owner is another type.
        /// </summary>
        internal MyNamedElement OwnerInternal
        {
            get
            {
                MyNamedElement owner = null;
                var ownerIdentifier = this.Repository.GetOwner(this.Guid);
                if (ownerIdentifier != null)
                {
                    owner = (MyNamedElement)this.OwningFactory.GetModelObjectByGuid(ownerIdentifier.Id);
                }

                return owner;
            }
        }

        /// <summary>
        /// Sorts owned elements for a stable order: first by the "EaTable" meta info tag (ordinal),
        /// then by the "EA Specifics 1.0::Pos" tag parsed as an integer, where a missing or
        /// non-numeric value counts as 0, and last by Guid (ordinal) to break ties.
        /// </summary>
        public IEnumerable<IMyNamedElement> OwnedElements => OwnedElementsUnordered
        .OrderBy(x => x.InternalIntermediateObject.MetaInfo.GetInfoTag("EaTable"), StringComparer.Ordinal)
        .ThenBy(x => Int32.TryParse(x.IntermediateObject.GetTagValue("EA Specifics 1.0::Pos", "0"), out var pos) ? pos : 0)
        .ThenBy(x => x.Guid, StringComparer.Ordinal);


        /// <summary>
        /// Owned elements are the objects holding an "Owner" reference to this one; any resolved
        /// object that is not a MyNamedElement is dropped by OfType.
        /// </summary>
        internal IEnumerable<MyNamedElement> OwnedElementsUnordered => this.Repository.GetInReferences(this.IntermediateObject, "Owner")
                .Select(guid => this.OwningFactory.GetModelObjectByGuid(guid.Id)).OfType<MyNamedElement>();



        public VisibilityKinds Visibility
        {
            get
            {
                // An empty or absent "Visibility" property yields the enum's default value;
                // otherwise the text goes through ToEnum with that default as fallback argument.
                var visibilityValue = this.IntermediateObject.GetPropertyValue("Visibility", "MyUml", "");

                if (string.IsNullOrEmpty(visibilityValue))
                {
                    return default(VisibilityKinds);
                }

                return visibilityValue.ToEnum(default(VisibilityKinds));
            }

            set
            {
                // Stored as invariant-culture text so the getter can read it back regardless of
                // the current culture.
                this.SetPropertyValue("Visibility", "MyUml", value.ToInvariantString());
            }
        }

        /// <summary>
        /// Lazy iterator, so the repository is queried again on each enumeration; connections point
        /// here through a "Target" reference, and each such reference's Source is the connection.
        /// </summary>
        public IEnumerable<IConnection> Incomings
        {
            get
            {
                var candidateGuids = Repository.GetInReferences(IntermediateObject.Identifier, "Target").Select(r => r.Source);

                foreach (var candidateGuid in candidateGuids)
                {
                    var targetCandidate = OwningFactory.GetModelObjectByGuid(candidateGuid.Id);
                    // Dangling references are logged and skipped, so one missing object does not
                    // stop the enumeration.
                    if (targetCandidate == null)
                    {
                        Logger.Warn("Could not find reference {0} for GUID '{1}', MetaInfo: '{2}'", "Target", candidateGuid, new MetaInfo());
                        continue;
                    }

                    // Objects that resolve but are not connections are also logged and skipped.
                    if (!(targetCandidate is IConnection connection))
                    {
                        Logger.Warn("Could not resolve reference {0} with GUID '{1}', MetaInfo: '{2}', Type: '{3}'", "Target", candidateGuid, new MetaInfo(), typeof(IConnection));
                        continue;
                    }

                    yield return connection;
                }
            }
        }


        /// <summary>
        /// Mirrors Incomings, but finds connections that name this element through a "Source"
        /// reference.
        /// </summary>
        public IEnumerable<IConnection> Outgoings
        {
            get
            {
                var candidateGuids = Repository.GetInReferences(IntermediateObject.Identifier, "Source").Select(r => r.Source);

                foreach (var candidateGuid in candidateGuids)
                {
                    var sourceCandidate = OwningFactory.GetModelObjectByGuid(candidateGuid.Id);
                    if (sourceCandidate == null)
                    {
                        Logger.Warn("Could not find reference {0} for GUID '{1}', MetaInfo: '{2}'", "Source", candidateGuid, new MetaInfo());
                        continue;
                    }

                    if (!(sourceCandidate is IConnection connection))
                    {
                        Logger.Warn("Could not resolve reference {0} with GUID '{1}', MetaInfo: '{2}', Type: '{3}'", "Source", candidateGuid, new MetaInfo(), typeof(IConnection));
                        continue;
                    }

                    yield return connection;
                }
            }
        }

        /// <summary>
        /// Combines incoming, outgoing and connections reached through ends: an end refers to this
        /// element by "ConnectedObject", and the end's owner is the connection.
        /// </summary>
        public IEnumerable<IConnection> Connections
        {
            get
            {
                var connectionEndings = Repository.GetInReferences(IntermediateObject.Identifier, "ConnectedObject")
                        .Select(r => Repository.GetOwner(r.Source))
                        .Select(o => OwningFactory.GetModelObjectByGuid(o.Id))
                        .OfType<CYRIVEL.DataModels.MyUml.Uml2.ICommonalities.IConnection>();

                // Distinct uses default equality to remove a connection that appears in more than
                // one of the three sets.
                return Incomings
                    .Concat(Outgoings)
                    .Concat(connectionEndings)
                    .Distinct();
            }
        }

        /// <summary>
        /// Reads the first "EA Specifics 1.0::StereotypeString" tag; returns an empty string when
        /// none exists.
        /// </summary>
        public string StereotypeString => GetTagsByName("StereotypeString", "EA Specifics 1.0").Select(tv => tv.Value).FirstOrDefault() ?? "";

        /// <summary>
        /// The primary stereotype is the explicit "PrimaryStereotype" reference when present,
        /// otherwise the first "Stereotype" reference.
        /// </summary>
        public IMyStereotype Stereotype
        {
            get
            {
                var primaryStereotype = this.GetNullableSingleReference<IMyStereotype>("PrimaryStereotype");
                if (primaryStereotype != null)
                {
                    return primaryStereotype;
                }

                return this.Stereotypes.FirstOrDefault();
            }

            set
            {
                // Clearing removes the current stereotype's "Stereotype" reference and all
                // "PrimaryStereotype" references, then resets the string tag;
                // AddOrUpdateTaggedValue turns null into the tag's default value.
                if (value == null)
                {
                    if (this.Stereotype != null)
                    {
                        this.Repository.DeleteReference(this.IntermediateObject.Identifier, "Stereotype", this.Stereotype.Guid);
                        this.Repository.DeleteReferences(this.IntermediateObject.Identifier, "PrimaryStereotype");
                        this.AddOrUpdateTaggedValue("EA Specifics 1.0::StereotypeString", null);
                    }
                }
                else
                {
                    // Setting adds a "PrimaryStereotype" reference and updates the string tag with
                    // the stereotype's name; it does not add a "Stereotype" reference.
                    this.AddReference("PrimaryStereotype", value);
                    this.AddOrUpdateTaggedValue("EA Specifics 1.0::StereotypeString", value.Name);
                }
            }
        }

        public IEnumerable<IMyStereotype> Stereotypes => this.GetOutReferences<IMyStereotype>("Stereotype");

        public AllUmlTypes UmlType => this.IntermediateObject.GetUmlType();

        /// <summary>
        /// Appends the normalized invariant text of GetHashCode to the raw name, e.g. name "A" and
        /// hash -5 give "A__5", since "-" is replaced by "_".
        /// </summary>
        public string NameUniquified => $"{this.Name}_{NormalizeIdentifierName(this.GetHashCode().ToInvariantString())}";

        public string NameNormalized => NormalizeIdentifierName(this.Name);

        public string Alias
        {
            get
            {
                var prop = this.IntermediateObject.GetProperty("Alias", "MyUmlExt");
                return prop.Value == null ? "" : prop.Value;
            }

            set
            {
                this.SetPropertyValue("Alias", "MyUmlExt", value);
            }
        }

        /// <summary>
        /// Computed each time by the factory's NamespaceStrategy from this element.
        /// </summary>
        public string NamespaceString => OwningFactory.NamespaceStrategy.BuildNamespace(this);

        #endregion Properties

        #region Stereotype
        /// <summary>
        /// Greedy match up to the last "::", so "P::S::T" becomes "T" once replaced.
        /// </summary>
        private static readonly Regex ProfileNameWithSeparatorRegex = new Regex(@"^.*::", RegexOptions.Compiled);

        /// <summary>
        /// Public entry point; passes isPrimitiveStereotype true, which also feeds the GUID of any
        /// stereotype created for a single-part name.
        /// </summary>
        public void AddStereotype(string fullQualifiedStereotypeName)
        {
            AddStereotypeInternal(fullQualifiedStereotypeName, isPrimitiveStereotype: true);
        }

        /// <summary>
        /// Matches by the stereotype query first; if nothing is found, it strips any profile prefix
        /// from both the argument and StereotypeString and compares the rest, so "Prof::Block"
        /// matches a StereotypeString of "Other::Block".
        /// </summary>
        public bool HasStereotype(string stereotypeName, StringComparison comparisonFlag = StringComparison.Ordinal)
        {
            var foundStereotypes = GetStereotypeByName(stereotypeName, comparisonFlag);

            if (foundStereotypes.Any())
            {
                return true;
            }

            var stereotypeNameWithoutProfile = ProfileNameWithSeparatorRegex.Replace(stereotypeName, "");
            var stereotypeStringWithoutProfile = ProfileNameWithSeparatorRegex.Replace(StereotypeString, "");

            return string.Equals(stereotypeNameWithoutProfile, stereotypeStringWithoutProfile, comparisonFlag);
        }

        /// <summary>
        /// Unlike the single-argument overload, the fallback compares the full "profile::name" (or
        /// just the name when profileName is empty) with the whole StereotypeString, without
        /// stripping prefixes.
        /// </summary>
        public bool HasStereotype(string stereotypeName, string profileName, StringComparison comparisonFlag = StringComparison.Ordinal)
        {
            var foundStereotypes = GetStereotypeByName(stereotypeName, profileName, comparisonFlag);

            if (foundStereotypes.Any())
            {
                return true;
            }

            var stereotypeNameWithOptionalProfile = string.IsNullOrEmpty(profileName) ? stereotypeName : $"{profileName}::{stereotypeName}";

            return string.Equals(stereotypeNameWithOptionalProfile, StereotypeString, comparisonFlag);
        }

        /// <summary>
        /// Null or empty names return an empty sequence without querying; any exception from the
        /// query is replaced by a FacadeElementException carrying this object's identifier and meta
        /// info.
        /// </summary>
        public IEnumerable<IMyStereotype> GetStereotypeByName(string stereotypeName, StringComparison comparisonFlag = StringComparison.Ordinal)
        {
            if (string.IsNullOrEmpty(stereotypeName))
            {
                return Enumerable.Empty<IMyStereotype>();
            }

            try
            {
                return ElementsQueries.GetStereotypesByName(this, stereotypeName, comparisonFlag);
            }
            catch
            {
                throw new FacadeElementException("Getting stereotype has failed unexpectedly.", this.IntermediateObject.Identifier, this.IntermediateObject.MetaInfo);
            }
        }

        public IEnumerable<IMyStereotype> GetStereotypeByName(string stereotypeName, string profileName, StringComparison comparisonFlag = StringComparison.Ordinal)
        {
            if (string.IsNullOrEmpty(stereotypeName))
            {
                return Enumerable.Empty<IMyStereotype>();
            }

            // With profile "Prof" and name "Block" the query uses "Prof::Block"; an empty profile
            // leaves the bare name.
            var qualifiedName = string.IsNullOrEmpty(profileName) ? stereotypeName : $"{profileName}::{stereotypeName}";

            try
            {
                return ElementsQueries.GetStereotypesByQualifiedName(this, qualifiedName, comparisonFlag);
            }
            catch
            {
                throw new FacadeElementException("Getting stereotype has failed unexpectedly.", this.IntermediateObject.Identifier, this.IntermediateObject.MetaInfo);
            }
        }

        /// <summary>
        /// Filters owned tagged values by exact, case-sensitive equality of their stereotype's
        /// QualifiedName.
        /// </summary>
        public IEnumerable<ITaggedValue> GetTaggedValuesByStereotype(string profileAndStereotypeName)
        {
            return OwnedTaggedValues.Where(tv => tv.Stereotype.QualifiedName == profileAndStereotypeName);
        }

        /// <summary>
        /// More than one tag with the name yields MultipleTimes instead of picking one.
        /// </summary>
        public TaggedValueAvailabilityTypes HasTaggedValue(string valueName)
        {
            // Count enumerates all matching tags, so two or more matches all map to MultipleTimes.
            switch (GetTagsByName(valueName).Count())
            {
                case 0: return TaggedValueAvailabilityTypes.No;
                case 1: return TaggedValueAvailabilityTypes.Once;
                default: return TaggedValueAvailabilityTypes.MultipleTimes;
            }
        }

        public TaggedValueAvailabilityTypes HasTaggedValue(string valueName, string profileAndStereotypeName)
        {
            switch (GetTaggedValueByName(valueName, profileAndStereotypeName).Count())
            {
                case 0: return TaggedValueAvailabilityTypes.No;
                case 1: return TaggedValueAvailabilityTypes.Once;
                default: return TaggedValueAvailabilityTypes.MultipleTimes;
            }
        }

        /// <summary>
        /// A name containing "::" must equal the tag's full Name; otherwise it is compared with
        /// SimpleName, so "Tag" can match tags under any stereotype.
        /// </summary>
        private IEnumerable<IIntermediateTag> GetTagsByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return Enumerable.Empty<IIntermediateTag>();
            }

            try
            {
                if (name.Contains("::"))
                {
                    return PublicTags.Where(tv => tv.Name == name);
                }

                return PublicTags.Where(tv => tv.SimpleName == name);
            }
            catch
            {
                throw new FacadeElementException("Getting tagged value has failed unexpectedly.", IntermediateObject.Identifier, IntermediateObject.MetaInfo);
            }
        }

        /// <summary>
        /// Wraps each matching tag as a TaggedValue that holds this element, the tag name and the
        /// tag id.
        /// </summary>
        public IEnumerable<ITaggedValue> GetTaggedValueByName(string tagName)
        {
            return GetTagsByName(tagName).Select(CreateTaggedValue);
        }

        private TaggedValue CreateTaggedValue(IIntermediateTag tag)
        {
            return new TaggedValue(this, tag.Name, tag.Id);
        }

        /// <summary>
        /// Returns IntermediateTag.Empty instead of null when no tag has that name and id.
        /// </summary>
        internal IIntermediateTag GetTagByIdentifier(string tagName, string identifier)
        {
            return IntermediateObject.GetTagById(tagName, identifier) ?? IntermediateTag.Empty;
        }

        /// <summary>
        /// Does nothing when no tag matches; otherwise stores the object returned by UpdateTag.
        /// </summary>
        internal void UpdateTagByIdentifier(string tagName, string identifier, string value)
        {
            var tag = IntermediateObject.GetTagById(tagName, identifier);
            if (tag != null)
            {
                IntermediateObject = IntermediateObject.UpdateTag(tag, value);
            }
        }

        /// <summary>
        /// Builds "profileAndStereotype::tag", e.g. "EA Specifics 1.0" and "StereotypeString" give
        /// "EA Specifics 1.0::StereotypeString", and matches only the full Name.
        /// </summary>
        internal IEnumerable<IIntermediateTag> GetTagsByName(string tagName, string profileAndStereotypeName)
        {
            if (string.IsNullOrEmpty(tagName))
            {
                return Enumerable.Empty<IIntermediateTag>();
            }

            var qualifiedName = tagName;
            if (!string.IsNullOrEmpty(profileAndStereotypeName))
            {
                qualifiedName = profileAndStereotypeName + "::" + tagName;
            }

            try
            {
                return PublicTags.Where(tv => tv.Name == qualifiedName);
            }
            catch
            {
                throw new FacadeElementException("Getting tagged value has failed unexpectedly.", this.IntermediateObject.Identifier, this.IntermediateObject.MetaInfo);
            }
        }

        public IEnumerable<ITaggedValue> GetTaggedValueByName(string tagName, string profileAndStereotypeName)
        {
            return GetTagsByName(tagName, profileAndStereotypeName).Select(CreateTaggedValue);
        }

        /// <summary>
        /// These two patterns feed NormalizeIdentifierName: one detects a leading digit, the other
        /// finds non-word characters.
        /// </summary>
        private static readonly Regex _leadingNumberRegex = new Regex(@"^\d", RegexOptions.Compiled);
        private static readonly Regex _nonAlphaNumericRegex = new Regex(@"\W", RegexOptions.Compiled);

        /// <summary>
        /// Turns a name into an identifier: " 1st Name-x " is trimmed to "1st Name-x", prefixed to
        /// "_1st Name-x", and then becomes "_1st_Name_x"; null and empty pass through unchanged.
        /// </summary>
        private static string NormalizeIdentifierName(string name)
        {
            var nameSanitized = name;
            if (!string.IsNullOrEmpty(nameSanitized))
            {
                nameSanitized = nameSanitized.Trim();
                if (_leadingNumberRegex.IsMatch(nameSanitized))
                {
                    nameSanitized = "_" + nameSanitized;
                }

                nameSanitized = _nonAlphaNumericRegex.Replace(nameSanitized, "_");
            }

            return nameSanitized;
        }

        #endregion Stereotype
        #region ApplyStereotype
        /// <summary>
        /// Adds the stereotype reference only if the element lacks it, makes the stereotype primary
        /// when it is the first one, and then brings the StereotypeString tag in line with the
        /// current primary stereotype.
        /// </summary>
        private void ApplyStereotype(IMyStereotype stereotype)
        {
            // An empty profile means the qualified name is compared as given, including the
            // StereotypeString fallback in HasStereotype.
            if (!HasStereotype(stereotype.QualifiedName, ""))
            {
                // Only the first stereotype applied becomes primary; later ones are added as plain
                // "Stereotype" references.
                if (!Stereotypes.Any())
                {
                    Repository.AddReference(this.IntermediateObject.Identifier, "PrimaryStereotype", stereotype.Guid);
                    AddOrUpdateTaggedValue("EA Specifics 1.0::StereotypeString", stereotype.Name);
                }

                Repository.AddReference(this.IntermediateObject.Identifier, "Stereotype", stereotype.Guid);
            }

            // Resyncs the string tag when it differs from the primary stereotype's name, e.g.
            // after it was edited directly.
            if (this.Stereotype != null)
            {
                if (this.Stereotype.Name != GetTagsByName("StereotypeString", "EA Specifics 1.0").Select(tv => tv.Value).FirstOrDefault())
                {
                    AddOrUpdateTaggedValue("EA Specifics 1.0::StereotypeString", this.Stereotype.Name);
                }
            }
        }
        #endregion
        #region TaggedValues
        /// <summary>
        /// Exposes every tag except internal "UM::" ones as TaggedValue wrappers.
        /// </summary>
        public IEnumerable<ITaggedValue> OwnedTaggedValues => PublicTags.Select(CreateTaggedValue);

        /// <summary>
        /// Groups by each tagged value's Stereotype, using that object's equality.
        /// </summary>
        public IEnumerable<IGrouping<IMyStereotype, ITaggedValue>> GroupedTaggedValues => OwnedTaggedValues.GroupBy(tv => tv.Stereotype);

        /// <summary>
        /// Null entries are skipped; each non-null value gets a GUID derived from the tag name and
        /// value, so the same pair always yields the same id.
        /// </summary>
        public void AddTaggedValues(string fullTaggedValueName, IEnumerable<string> values)
        {
            IIntermediateObject newObject = IntermediateObject;
            foreach (var taggedValue in values)
            {
                if (taggedValue != null)
                {
                    var guid = GuidGenerator.GetGuid(fullTaggedValueName, taggedValue);
                    newObject = newObject.AddTag(fullTaggedValueName, taggedValue, guid);
                }
            }

            // Each AddTag returns a new object; only the final one is stored, in a single
            // assignment.
            IntermediateObject = (newObject);
        }

        /// <summary>
        /// A null value is replaced by the default declared on the matching stereotype's tag
        /// definition, or by an empty string when none is found.
        /// </summary>
        public void AddOrUpdateTaggedValue(string fullTaggedValueName, string value)
        {
            if (value == null)
            {
                value = GetDefaultValueOfTag(fullTaggedValueName);
            }

            IntermediateObject = IntermediateObject.AddOrUpdateTag(fullTaggedValueName, value);
        }

        /// <summary>
        /// Deletes every tag with that full name.
        /// </summary>
        public void RemoveTaggedValue(string fullTaggedValueName)
        {
            IntermediateObject = (IntermediateObject.DeleteTags(fullTaggedValueName));
        }

        /// <summary>
        /// Null is ignored. The order matters: the primary stereotype is handed over first, then
        /// the reference, the matching string tag and the meta info entry go, the primary link is
        /// rebuilt from what remains, the stereotype's tags are removed, and the object is saved
        /// last.
        /// </summary>
        public void RemoveStereotype(IMyStereotype stereotype)
        {
            if (stereotype == null)
            {
                return;
            }

            // Handing the primary role to another stereotype first keeps the Stereotype property
            // from pointing at the one being removed.
            if (stereotype == this.Stereotype)
            {
                this.Stereotype = this.Stereotypes.FirstOrDefault(s => s.Guid != stereotype.Guid);
            }

            this.Repository.DeleteReference(this.IntermediateObject.Identifier, "Stereotype", stereotype.Guid);
            // Removes the first tag whose value equals the stereotype's qualified name, deleting
            // all tags that share that tag's name.
            var stereotypeStringTag = this.IntermediateObject.Tags.FirstOrDefault(t => t.Value.Equals(stereotype.QualifiedName));
            if (stereotypeStringTag != null)
            {
                this.IntermediateObject = this.IntermediateObject.DeleteTags(stereotypeStringTag.Name);
            }

            // Meta info holds the stereotype by plain name; a matching "Stereotype" key is dropped
            // by rebuilding the object with the same identifier, properties and tags.
            var stereotypeMetaInfoTag = this.IntermediateObject.MetaInfo.GetInfoTag("Stereotype");
            if (stereotypeMetaInfoTag != null && stereotypeMetaInfoTag.Equals(stereotype.Name))
            {
                var newMetaInfo = new MetaInfo(this.IntermediateObject.MetaInfo.Keys
                    .Select(k => new KeyValuePair<string, string>(k, this.IntermediateObject.MetaInfo.GetInfoTag(k)))
                    .Where(i => !i.Key.Equals("Stereotype"))
                    .ToArray());
                this.IntermediateObject = new IntermediateObject(newMetaInfo, this.IntermediateObject.Identifier, this.IntermediateObject.PropertyBag.ToArray(), this.IntermediateObject.Tags.ToArray());
            }

            // With no stereotypes left, the primary link goes and the string tag becomes empty;
            // otherwise the first remaining stereotype becomes primary.
            if (!Stereotypes.Any())
            {
                this.Repository.DeleteReferences(this.IntermediateObject.Identifier, "PrimaryStereotype");
                AddOrUpdateTaggedValue("EA Specifics 1.0::StereotypeString", "");
            }
            else
            {
                var newPrimaryStereo = Stereotypes.FirstOrDefault();
                if (newPrimaryStereo != null)
                {
                    this.Repository.DeleteReferences(this.IntermediateObject.Identifier, "PrimaryStereotype");
                    this.Repository.AddReference(this.IntermediateObject.Identifier, "PrimaryStereotype", newPrimaryStereo.Guid);
                    AddOrUpdateTaggedValue("EA Specifics 1.0::StereotypeString", newPrimaryStereo.Name);
                }
            }

            string fromStereotypeDeletedQualifiedName = stereotype.QualifiedName;

            // Removes this element's tagged values defined by the removed stereotype, named
            // "qualifiedStereotype::tagName".
            foreach (var eaPropertyValueExt in stereotype.OwnedTags)
            {
                var tvQualifiedName = $"{fromStereotypeDeletedQualifiedName}::{eaPropertyValueExt.Name}";

                RemoveTaggedValue(tvQualifiedName);
            }

            // Writes the modified object back to the repository after all the edits above.
            this.Repository.AddObject(this.IntermediateObject);
        }

        /// <summary>
        /// Tries three paths in order: reuse a loaded stereotype with this exact name that applies
        /// to this element's table, type and UML type; create one for a single-part name; or look
        /// up a "Profile::Stereotype" name by a derived identifier.
        /// </summary>
        private void AddStereotypeInternal(string fullQualifiedStereotypeName, bool isPrimitiveStereotype)
        {
            var eaTable = IntermediateObject.MetaInfo.GetInfoTag("EaTable");
            var umlType = IntermediateObject.GetUmlType();
            var eaType = IntermediateObject.MetaInfo.GetInfoTag("Object_Type") ?? IntermediateObject.MetaInfo.GetInfoTag("EaType");

            // Null becomes an empty string, which Split turns into one part, so the create path
            // handles it.
            if (fullQualifiedStereotypeName == null)
            {
                fullQualifiedStereotypeName = "";
            }

            #region Try to match applicable existing stereotype
            // Searches only stereotypes owned directly by root model objects, matching Name
            // exactly.
            var alreadyLoadedStereotypes = this.OwningFactory.GetRootModelObjects()
                .OfType<IMyNamedElement>()
                .SelectMany(package => package.OwnedElements
                    .OfType<IMyStereotype>()
                    .Where(stereo => stereo.Name == fullQualifiedStereotypeName));

            var stereotype = EaSpecificTools.GetStereotypeApplicable(alreadyLoadedStereotypes, ((IMyStereotype x) => x.AppliesTo), eaTable, eaType, umlType);

            if (stereotype != null)
            {
                this.ApplyStereotype(stereotype);

                return;
            }
            #endregion

            #region Try to restore stereotype

            // Splits on "::", so "Prof::Block" gives two parts and "Block" gives one; names with
            // three or more parts reach no branch and change nothing.
            var qfsnParts = System.Text.RegularExpressions.Regex.Split(fullQualifiedStereotypeName, "::");

            if (qfsnParts.Length == 1)
            {
                // Created stereotypes are owned by the repository's data root, so a missing root
                // throws before anything is created.
                Identifier rootId = this.Repository.ReferenceDataRoot();
                if (rootId == null)
                {
                    throw new Exception("No root object could be found.");
                }

                // The GUID depends only on the fixed string, the name and the flag, so adding the
                // same name twice reuses the same identifier.
                var stereotypeGuid = GuidGenerator.GetGuid("{EE51B2C9-A4AD-4E37-8059-F04CD82611D5}", fullQualifiedStereotypeName, isPrimitiveStereotype.ToString());
                stereotype = this.OwningFactory.CreateNewModelObject<IMyStereotype>("", stereotypeGuid);
                if (stereotype == null)
                {
                    throw new FacadeElementException($"Stereotype '{fullQualifiedStereotypeName}' could not be created.", this.IntermediateObject.Identifier, this.IntermediateObject.MetaInfo);
                }

                // The full qualified name is kept as an extra property on the new stereotype's
                // object.
                if (stereotype is MyNamedElement mne)
                {
                    mne.IntermediateObject = mne.IntermediateObject.AddOrUpdateProperty("StereotypeFullQualifiedName", "MyUmlExt", fullQualifiedStereotypeName);
                }

                this.Repository.AddReference(stereotype.Guid, "Owner", rootId);

                stereotype.Name = fullQualifiedStereotypeName;
                // AppliesTo comes from this element's "Object_Type" meta tag, or "UmlType" when
                // that is absent.
                stereotype.AppliesTo = this.IntermediateObject.MetaInfo.GetInfoTag("Object_Type") ?? this.IntermediateObject.MetaInfo.GetInfoTag("UmlType");

                this.ApplyStereotype(stereotype);

                return;
            }

            if (qfsnParts.Length == 2)
            {
                // Two-part names resolve to an existing stereotype whose identifier is the name
                // wrapped in braces; a stereotype that is missing or not applicable throws.
                var stereotypeGuid = Identifier.Create("{" + fullQualifiedStereotypeName + "}");
                stereotype = this.OwningFactory.GetModelObjectByGuid(stereotypeGuid.Id) as IMyStereotype;
                if (stereotype != null && EaSpecificTools.IsStereotypeApplicable(stereotype.AppliesTo, eaTable, eaType, umlType))
                {
                    this.ApplyStereotype(stereotype);
                    // After applying, adds any of the stereotype's tags still missing here, with
                    // its default value; existing values are left as they are.
                    foreach (IMyProperty eaPropertyValueExt in stereotype.OwnedTags)
                    {
                        var tvQualifiedName = $"{fullQualifiedStereotypeName}::{eaPropertyValueExt.Name}";
                        if (this.OwnedTaggedValues.All(taggedValue => taggedValue.Name != tvQualifiedName))
                        {
                            this.AddOrUpdateTaggedValue(tvQualifiedName, eaPropertyValueExt.DefaultValue);
                        }
                    }
                }
                else
                {
                    throw new FacadeElementException($"Couldn't find applicable Stereotype '{fullQualifiedStereotypeName}'.", this.IntermediateObject.Identifier, this.IntermediateObject.MetaInfo);
                }
            }
            #endregion
        }
        #endregion

        #region Private

        /// <summary>
        /// Tags whose names start with "UM::" are treated as internal and hidden from every public
        /// tag query in this class.
        /// </summary>
        private IEnumerable<IIntermediateTag> PublicTags => IntermediateObject.Tags.Where(t => !t.Name.StartsWith("UM::", StringComparison.Ordinal));

        /// <summary>
        /// Uses the regex on IntermediateTag to take the profile and stereotype part of the full
        /// tag name, finds that stereotype with no profile filter, and reads the default from its
        /// matching tag definition; every miss gives an empty string.
        /// </summary>
        private string GetDefaultValueOfTag(string fullTaggedValueName)
        {
            var value = string.Empty;
            var profileAndStereotype = IntermediateTag.ProfileAndStereotypeNameWithoutTvSeparatorRegex.Match(fullTaggedValueName).Value;
            var stereotype = GetStereotypeByName(profileAndStereotype, (string)null).FirstOrDefault();
            if (stereotype != null)
            {
                var tagDef = stereotype.GetTagByName(fullTaggedValueName).FirstOrDefault();
                value = tagDef != null ? tagDef.DefaultValue : string.Empty;
            }

            return value;
        }
        #endregion
    }
}
