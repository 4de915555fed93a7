namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    using System;
    using System.Linq;
    using CYRIVEL.DataAccess.UniqueMint.Contracts;
    using CYRIVEL.DataAccess.UniqueMint.Support;
    using CYRIVEL.DataAccess.UniqueMint.Extensions;
    using CYRIVEL.DataModels.MyUml.Uml2;

    /// <summary>
    /// EA identifiers in the form the converter builds them elsewhere: "EAID_" + guid + "_", and with a UML kind
    /// "EAID_" + guid + "_" + lower-case kind + "_" (see ToUmlConverter.3.cs).
    /// </summary>
    internal static class EaIdentifierExtensions
    {
        internal static Identifier AsEaIdentifier(this string guid)
        {
            return (Identifier)("EAID_" + guid + "_");
        }

        internal static Identifier AsEaIdentifier(this string guid, AllUmlTypes umlType)
        {
            return (Identifier)$"EAID_{guid}_{umlType.ToStringFast().ToLowerInvariant()}_";
        }

        /// <summary>
        /// The UML kind accepts a stereotype whose metaclass has the kind's name as its last segment, ignoring case.
        /// An empty metaclass name accepts nothing.
        /// </summary>
        internal static bool HasEaStereotypeClassification(this AllUmlTypes umlType, string metaclassFqName)
        {
            if (string.IsNullOrEmpty(metaclassFqName))
            {
                return false;
            }
            var name = metaclassFqName.Split(new[] { Common.TagNameSeparator }, StringSplitOptions.None).Last();
            return string.Equals(name, umlType.ToString(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
