/*
 * Wraps one stereotype element from a profile's XML, reading its name, supertype, abstract flag,
 * baseClass children and tag children once at construction. The profile list passed in is kept by
 * reference so that InheritanceChain can resolve Generalizes against it each time it is
 * enumerated. TaggedValues, AppliesTo and AppliesToWithProp merge this stereotype's own lists with
 * those of every resolved ancestor, so that list must hold the supertype's profile before those
 * properties are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;


namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaProfile
{
    public class MdgStereotype
    {
        private readonly List<MdgProfile> _profiles;
        private readonly List<string> _appliesToWithProp;
        private readonly List<XElement> _taggedValues;
        private readonly List<string> _appliesTo;

        public MdgStereotype(List<MdgProfile> profiles, MdgProfile profile, XElement stereotypeElement)
        {
            _profiles = profiles;
            Profile = profile;
            StereotypeElement = stereotypeElement;
            Name = stereotypeElement.GetAttributeValue("name");
            Generalizes = stereotypeElement.GetAttributeValue("generalizes");
            // Only the exact lowercase "true" sets the flag; "True" or a missing attribute gives
            // false.
            IsAbstract = "true" == stereotypeElement.GetAttributeValue("isAbstract");
            FqName = Profile.Name + "::" + Name;

            _appliesTo = stereotypeElement.Descendants("baseClass")
                .Select(x => x.GetAttributeValue("value")).ToList();
            _taggedValues = stereotypeElement.Descendants("tag").ToList();
            // A baseClass with property children yields one entry per property, e.g. value "Class"
            // with property name "isActive" and value "true" gives "Class.isActive=true"; one
            // without properties gives just "Class".
            _appliesToWithProp = stereotypeElement.Descendants("baseClass")
                .SelectMany(c =>
                {
                    if (c.Elements("property").Any())
                    {
                        return c.Elements("property").Select(p =>
                            c.GetAttributeValue("value") + "." + p.GetAttributeValue("name") + "=" +
                            p.GetAttributeValue("value"));
                    }
                    return new List<string>() { c.GetAttributeValue("value")};
                }).ToList();
        }

        public XElement StereotypeElement { get; private set; }
        /// <summary>
        /// Fully Qualified Stereotype name (Profile::StName)
        /// </summary>
        public string FqName { get; private set; }
        /// <summary>
        /// Profile the stereotype is in.
        /// </summary>
        public MdgProfile Profile { get; private set; }
        public string Name { get; private set; }
        public bool IsAbstract { get; private set; }
        /// <summary>
        /// Name of supertype
        /// </summary>
        public string Generalizes { get; private set; }

        public List<XElement> TaggedValues
        {
            get
            {
                // Union drops repeats, and for XElement that means only the very same element
                // object.
                return _taggedValues.Union(
                    InheritanceChain.SelectMany(g => g._taggedValues)).ToList();
            }
        }

        public List<string> AppliesTo
        {
            get
            {
                return _appliesTo.Union(InheritanceChain.SelectMany(g => g._appliesTo)).ToList();
            }
        }

        public List<string> AppliesToWithProp
        {
            get
            {
                return _appliesToWithProp.Union(InheritanceChain.SelectMany(g => g._appliesToWithProp)).ToList();
            }
        }

        public IEnumerable<MdgStereotype> InheritanceChain
        {
            get
            {
                if (!string.IsNullOrEmpty(Generalizes))
                {
                    var gProfile = Profile.Name;
                    var gName = Generalizes;
                    // Splitting on ':' with empties removed turns "Prof::Base" into ["Prof",
                    // "Base"]; an unqualified name keeps this stereotype's own profile.
                    var fq = Generalizes.Split("::".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (fq.Length > 1)
                    {
                        gProfile = fq[0];
                        gName = fq[1];
                    }
                    // The first profile and stereotype with an exactly equal name win; if either
                    // is not found, the chain ends with no error.
                    var prof = _profiles.FirstOrDefault(p => p.Name == gProfile);
                    var gen = prof?.Stereotypes.FirstOrDefault(s => s.Name == gName);
                    if (gen != null)
                    {
                        yield return gen;
                        // Recursing through the supertype orders the chain from nearest ancestor
                        // to most distant.
                        foreach (var stereotype in gen.InheritanceChain)
                        {
                            yield return stereotype;
                        }
                    }
                }
                
            }
        }

        public override string ToString()
        {
            // The counts and appliesTo list include inherited entries, not just this element's
            // own.
            return $"{Profile.Name}::{Name},  IsAbstract={IsAbstract}, generalizes={Generalizes}, " +
                   $"tagged values={TaggedValues.Count}, appliesTo={string.Join(",", AppliesToWithProp)} ";
        }

    }
}
