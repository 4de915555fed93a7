/*
 * Works out the EA type of an element from its metadata tags and writes the result back onto the
 * same builder as a tag, so later readers find the type there.
 */
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.EaDb.Exceptions;
using NLog;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB
{
    public static class MetaInfoExtension
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The delegate is built once and reused on every call to turn an AllEaTypes value into the
        /// text stored in the tag.
        /// </summary>
        private static Func<AllEaTypes, string> _fastEaTypeToString = EnumMethodBuider.GetFastToString<AllEaTypes>();

        public static AllEaTypes CalculateEaType(this MetaInfoBuilder metaInfo)
        {
            // Each missing tag becomes an empty string, so TypeProvider always receives seven
            // non-null arguments.
            var objectType = metaInfo.GetInfoTag(StringDecoder.GetString191()) ?? String.Empty;
            var stereotype = metaInfo.GetInfoTag(StringDecoder.GetString255()) ?? String.Empty;
            var pdata1 = metaInfo.GetInfoTag(StringDecoder.GetString256()) ?? String.Empty;
            var nType = metaInfo.GetInfoTag(StringDecoder.GetString257()) ?? String.Empty;
            var aType = metaInfo.GetInfoTag(StringDecoder.GetString258()) ?? String.Empty;
            var direction = metaInfo.GetInfoTag(StringDecoder.GetString259()) ?? String.Empty;
            var connectorStereotypeType = metaInfo.GetInfoTag(StringDecoder.GetString260()) ?? String.Empty;

            AllEaTypes eaType;
            try
            {
                eaType = TypeProvider.CalculateEaType(objectType, stereotype, pdata1, nType, aType, direction, connectorStereotypeType);
            }
            catch (TypeProviderException e)
            {
                _logger.Error(e, StringDecoder.GetString261());
                eaType = AllEaTypes.None;
            }

            metaInfo.AddOrUpdateInfoTag(StringDecoder.GetString169(), _fastEaTypeToString(eaType));

            return eaType;
        }

    }
}
