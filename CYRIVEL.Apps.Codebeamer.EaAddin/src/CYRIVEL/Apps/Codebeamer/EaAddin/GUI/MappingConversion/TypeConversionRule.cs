using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.MappingConversion
{
    /// <summary>
    /// what XML section to use for conversion
    /// </summary>
    public class TypeConversionRule
    {
        /// <summary>
        /// Type defined in UI
        /// </summary>
        public string UiType { get; set; }

        /// <summary>
        /// Stereotype defined in UI
        /// </summary>
        public string UiStereotype { get; set; }

        /// <summary>
        /// Type defined in CFG
        /// </summary>
        public string XmlType { get; set; }

        /// <summary>
        /// Stereotype defined in CFG
        /// </summary>
        public List<string> XmlStereotypes { get; set; }

        /// <summary>
        /// Converts the <see cref="XmlStereotypes"/> to a string which joins each list item with ;
        /// </summary>
        /// <returns></returns>
        public string GetXmlStereotypesAsString()
        {
            // Sorting before joining makes the result independent of list order, so two rules with
            // the same stereotypes in a different order give the same string, e.g. ["b","a"] gives
            // "a;b". A null list throws here.
            return string.Join(";", XmlStereotypes.OrderBy(s => s));
        }
    }
}
