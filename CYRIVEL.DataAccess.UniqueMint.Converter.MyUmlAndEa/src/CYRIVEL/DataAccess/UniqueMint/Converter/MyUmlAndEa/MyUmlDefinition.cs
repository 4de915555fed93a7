namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    using System;
    using CYRIVEL.DataModels.MyUml.Uml2;

    /// <summary>
    /// Names of the MyUml definitions that EaSpecificTools looks up by reflection.
    /// </summary>
    internal static class MyUmlDefinition
    {
        /// <summary>
        /// A kind is implemented by the definition carrying its own name; a value outside the enum has none (null).
        /// </summary>
        internal static string GetImplementingTypeName(AllUmlTypes umlType)
        {
            return Enum.IsDefined(typeof(AllUmlTypes), umlType) ? umlType.ToString() : null;
        }
    }
}
