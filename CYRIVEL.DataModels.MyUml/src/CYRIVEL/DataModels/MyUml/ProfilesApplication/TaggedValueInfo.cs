using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;

namespace CYRIVEL.DataModels.MyUml.ProfilesApplication
{
    /// <summary>
    /// A tagged value links a stereotype to one tag definition, the Tag property. Only Value can be
    /// written, so name, id, documentation and tag stay fixed once the value is created.
    /// </summary>
    public interface ITaggedValue
    {
        /// <summary>
        ///     Get the name of this tagged value.
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     Get/set the value of this tagged value.
        /// </summary>
        string Value { get; set; }

        /// <summary>
        ///     Get the documentation of this tagged value.
        /// </summary>
        string Documentation { get; }

        /// <summary>
        ///     Get the id of this tagged value.
        /// </summary>
        string Id { get; }

        /// <summary>
        ///     Get the tag definition of this tagged value.
        /// </summary>
        IMyProperty Tag { get; }

        /// <summary>
        ///     Get the stereotype of this tagged value.
        /// </summary>
        IMyStereotype Stereotype { get; }
    }

    /// <summary>
    ///     The kinds of availability of a tagged value, specifying how often a tagged value can be specified.
    /// </summary>
    public enum TaggedValueAvailabilityTypes
    {
        /// <summary>
        /// No means the tag cannot be given at all, Once allows at most one value, and
        /// MultipleTimes allows repeated values under the same tag.
        /// </summary>
        No,
        Once,
        MultipleTimes
    }
}
