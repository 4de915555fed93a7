using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;
using CYRIVEL.DataModels.MyUml.ProfilesApplication;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
    /// <summary>
    /// Extension contract mixed into every named element: type tag, derived name forms, stereotypes
    /// and tagged values. Members taking a stereotype or tag name compare ordinally unless the
    /// caller passes another StringComparison, so a case difference means no match by default.
    /// </summary>
    public interface IMyNamedElementExt : IModelObject
    {
        /// <summary>
        /// My UML type.
        /// </summary>
        AllUmlTypes UmlType { get; }

        /// <summary>
        /// Special characters are replaced by the underscore character.
        /// Maybe this one is not useful enough.
        /// </summary>
        string NameUniquified { get; }

        /// <summary>
        /// Derived, read-only form of the name, with no setter, so it follows Name rather than
        /// being stored on its own.
        /// </summary>
        string NameNormalized { get; }


        /// <summary>
        /// UML alias. In other tools (Rhapsody for instance), it application was extended to include the external name which was previously the name.
        /// </summary>
        [PropertyBagItem("Alias", "", Namespace = "MyUmlExt")]
        string Alias { get; set; }

        /// <summary>
        /// This element's Namespace as a string path (full qualified name) with the components separated by underscores
        /// </summary>
        string NamespaceString { get; }

        /// <summary>
        /// Stereotype of the element in the form of [Profile].[Stereotype]...(name may contain names to access other profiles)
        /// </summary>
        string StereotypeString { get; }

        /// <summary>
        /// Stereotype applied to the element as a single item
        /// </summary>
        IMyStereotype Stereotype { get; set; }

        /// <summary>
        /// Stereotypes applied to the element in a list
        /// </summary>
        IEnumerable<IMyStereotype> Stereotypes { get; }

        /// <summary>
        /// Remove the stereotype from the element
        /// </summary>
        /// <param name="stereotype"></param>
        void RemoveStereotype(IMyStereotype stereotype);

        /// <summary>
        /// Add the given existing stereotype to the element
        /// </summary>
        /// <param name="fullQualifiedStereotypeName">
        /// Full qualified stereotype name, i.e. profilename.[subprofile.][subprofile.]stereotype
        /// </param>
        void AddStereotype(string fullQualifiedStereotypeName);

        /// <summary>
        /// Tests if the element has a stereotype with a given name.
        /// </summary>
        /// <param name="stereotypeName"></param>
        /// <param name="comparisonFlag"></param>
        /// <returns></returns>
        bool HasStereotype(string stereotypeName, System.StringComparison comparisonFlag = System.StringComparison.Ordinal);

        /// <summary>
        /// Tests if the element has a stereotype with a given profile name and stereotype name.
        /// </summary>
        /// <param name="profileName"></param>
        /// <param name="stereotypeName"></param>
        /// <param name="comparisonFlag"></param>
        /// <returns></returns>
        bool HasStereotype(string stereotypeName, string profileName, System.StringComparison comparisonFlag = System.StringComparison.Ordinal);

        /// <summary>
        /// Gets a stereotype (list of) given the stereotype name.
        /// </summary>
        /// <param name="stereotypeName"></param>
        /// <param name="comparisonFlag"></param>
        /// <returns></returns>
        IEnumerable<IMyStereotype> GetStereotypeByName(string stereotypeName, System.StringComparison comparisonFlag = System.StringComparison.Ordinal);

        /// <summary>
        /// Gets a stereotype (list of) given the stereotype name and the profile name.
        /// </summary>
        /// <param name="profileName"></param>
        /// <param name="stereotypeName"></param>
        /// <param name="comparisonFlag"></param>
        /// <returns></returns>
        IEnumerable<IMyStereotype> GetStereotypeByName(string stereotypeName, string profileName, System.StringComparison comparisonFlag = System.StringComparison.Ordinal);

        /// <summary>
        /// List of tagged values of the element.
        /// </summary>
        IEnumerable<ITaggedValue> OwnedTaggedValues { get; }

        /// <summary>
        /// List of tagged values of a given stereotype. Can be used on non applied stereotypes on the element.
        /// </summary>
        /// <param name="profileAndStereotypeName">Concatenated profile and sterotype name, i.e. [package qualified name without root]::[profile name]::[stereotype name]</param>
        /// <returns></returns>
        IEnumerable<ITaggedValue> GetTaggedValuesByStereotype(string profileAndStereotypeName);

        /// <summary>
        /// List of tagged values grouped by stereotype owner.
        /// </summary>
        IEnumerable<IGrouping<IMyStereotype, ITaggedValue>> GroupedTaggedValues { get; }

        /// <summary>
        /// List of tagged values of a given name.
        /// </summary>
        /// <param name="valueName">tagged value name</param>
        /// <returns></returns>
        IEnumerable<ITaggedValue> GetTaggedValueByName(string valueName);

        /// <summary>
        /// List of tagged values of a given name in a given stereotype.
        /// </summary>
        /// <param name="valueName"></param>
        /// <param name="profileAndStereotypeName"></param>
        /// <returns></returns>
        IEnumerable<ITaggedValue> GetTaggedValueByName(string valueName, string profileAndStereotypeName);

        /// <summary>
        /// Tells if the element has a tagged value of a given name. It may not have the tagged values if current stereotypes of the element do not have a property with that name.
        /// </summary>
        /// <param name="valueName"></param>
        TaggedValueAvailabilityTypes HasTaggedValue(string valueName);

        /// <summary>
        /// Tells if the element has a tagged value with a given stereotype of a given name. It may not have the tagged values if current stereotypes of the element do not have a property with that name.
        /// </summary>
        /// <param name="valueName"></param>
        /// <param name="profileAndStereotypeName"></param>
        /// <returns></returns>
        TaggedValueAvailabilityTypes HasTaggedValue(string valueName, string profileAndStereotypeName);

        /// <summary>
        /// Add a list of tagged values to the element. I.e. an array of one name and multiple values, i.e. multiple roles
        /// </summary>
        /// <param name="fullTaggedValueName">Tagged value fully qualified name to be created if it does not exist, like profile.[stereotype.][stereotype.]tag.name</param>
        /// <param name="values">Must be a list of strings, so that it can be parsed by the certain application tags of stereotypes. Only some apps will be able to handle the tags, others have no choice.</param>
        void AddTaggedValues(string fullTaggedValueName, IEnumerable<string> values);

        /// <summary>
        /// Add a tagged value to the element, or update its value if it already exists.
        /// </summary>
        /// <param name="fullTaggedValueName">Tagged value fully qualified name to be created if it does not exist, like profile.[stereotype.][stereotype.]tag.name</param>
        /// <param name="value">Value of the tagged value.</param>
        void AddOrUpdateTaggedValue(string fullTaggedValueName, string value=null);


        /// <summary>
        /// Remove tagged value 
        /// </summary>
        /// <param name="fullTaggedValueName"></param>
        void RemoveTaggedValue(string fullTaggedValueName);
    }
}
