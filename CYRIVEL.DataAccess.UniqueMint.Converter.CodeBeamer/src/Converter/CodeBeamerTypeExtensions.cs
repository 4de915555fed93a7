using System;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.CodeBeamer;
using NLog;

namespace Converter
{
    /// <summary>
    /// Helpers that read and write the AlmType info tag on intermediate objects.
    /// </summary>
    internal static class CodeBeamerTypeExtensions
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     Static FastEnumFunc to check if the passed string value is defined in the AllTypes enum.
        /// </summary>
        private static readonly Func<string, bool> _isValidCodeBeamerType =
            EnumMethodBuider.GetFastEnumCheck<AllTypes>();

        /// <summary>
        ///     Transforms the IRO's alm type into the respective AllTypes enum value.
        /// </summary>
        internal static AllTypes GetCodeBeamerType(this IReadOnlyIntermediateObject iro)
        {
            var type = iro.MetaInfo.GetInfoTag(ConverterKeys.AlmType);
            // A missing or empty tag is an error, while a tag that cannot be translated only
            // yields None below.
            if (string.IsNullOrEmpty(type))
                throw new MissingMetaInfoTagException(ConverterKeys.AlmType, iro.Identifier, iro.MetaInfo);

            try
            {
                return TypeProvider.GetCodeBeamerType(type);
            }
            catch (TypeProviderException e)
            {
                // Logged at debug level only, so callers must treat None as "unknown type" rather
                // than expect an exception.
                _logger.Debug(new ConverterElementException($"Unable to translate AlmType \"{type}\".", iro.Identifier,
                    iro.MetaInfo, e));
                return AllTypes.None;
            }
        }

        /// <summary>
        ///     Sets the AlmType info tag to the passed value if it is a defined member of the AllTypes enum.
        /// </summary>
        internal static bool TrySetCodeBeamerType(this IntermediateObjectBuilder iro, string @const)
        {
            // Undefined names are rejected before the tag is touched, so a false return leaves the
            // existing AlmType unchanged.
            if (!_isValidCodeBeamerType(@const))
                return false;

            iro.MetaInfo.AddOrUpdateInfoTag(ConverterKeys.AlmType, @const);
            return true;
        }
    }
}
