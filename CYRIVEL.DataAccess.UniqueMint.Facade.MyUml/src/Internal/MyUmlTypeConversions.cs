using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Internal
{
    /// <summary>
    /// Maps stored visibility text to VisibilityKinds values.
    /// </summary>
    internal static class MyUmlTypeConversions
    {
        /// <summary>
        /// Converts the textual representation of the <see cref="VisibilityKinds"/> to its equivalent <see cref="VisibilityKinds"/> value.
        /// </summary>
        public static VisibilityKinds GetVisibilityKind(string lowerCasedString)
        {
            try
            {
                // Parsing ignores case. A null argument throws before the try block can catch
                // anything.
                return (VisibilityKinds)Enum.Parse(typeof(VisibilityKinds), lowerCasedString.Replace("UNREADABLE_SEARCH", "UNREADABLE_REPLACEMENT"), true);
            }
            catch (ArgumentException)
            {
                // Unknown names are reported as ArgumentOutOfRangeException rather than the
                // ArgumentException that Enum.Parse throws.
                throw new ArgumentOutOfRangeException("UNREADABLE_PARAMETER", lowerCasedString, "UNREADABLE_MESSAGE");
            }
        }
    }
}
