using System;

using CYRIVEL.DataAccess.UniqueMint.Extensions;

namespace CYRIVEL.DataModels.CodeBeamer
{
    /// <summary>
    /// Provides Enum support for the to CodeBeamer REST API references in a type safe manner.
    /// </summary>
    public static class TypeProvider
    {
        /// <summary>
        /// Gets the CodeBeamer type.
        /// </summary>
        /// <param name="typeString">The type string.</param>
        /// <returns></returns>
        /// <exception cref="TypeProviderException">
        /// No Type given.
        /// or
        /// Type is not defined: {typeString}.
        /// </exception>
        public static AllTypes GetCodeBeamerType(string typeString)
        {
            if (String.IsNullOrEmpty(typeString))
            {
                throw new TypeProviderException("No Type given.");
            }
            // The parser returns None for any string that matches no member, so the check below is
            // the only signal of an unknown name.
            AllTypes type = TypesParser(typeString);

            // None doubles as the parser's fallback, so the string "None" itself is also rejected
            // here.
            if (type == AllTypes.None)
            {
                throw new TypeProviderException($"Type is not defined: {typeString}");
            }

            return type;
        }

        /// <summary>
        /// Generic Expression to parse the string to enum.
        /// </summary>
        private static readonly Func<string, AllTypes> TypesParser =
                              EnumMethodBuider.GetFastEnumParser<AllTypes>(AllTypes.None);
    }
}
