/*
 * Uploads a file as an attachment to a tracker item through the CodeBeamer API and returns the
 * count the call reports back. When the server answers with HTTP 429, Execute gets a wait time in
 * seconds from the exception message through GetQuotaExceededValue. It then sleeps, rewinds the
 * stream and calls itself again, up to ten attempts in total. Any other error, a missing wait
 * value or a 429 on the last attempt is rethrown.
 */
using Messages;
using Components.CodeBeamer.OpenApi.Api;
using Components.CodeBeamer.OpenApi.Client;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.IO;
using System.Threading;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer.Diagrams
{
    public static class DiagramUpload
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private const int MAX_NUMBER_OF_ATTEMPTS = 10;

        /// <summary>
        /// attemptNr counts from 1, and callers should leave it at its default. The stream must be
        /// seekable, because each retry resets Position to 0.
        /// </summary>
        public static int Execute(TrackerItemsAttachmentApi api, int diagramTrackerItemId, FileStream fileStream, int attemptNr = 1)
        {
            try
            {
                return api.UpdloadTrackerItemAttachment(diagramTrackerItemId, fileStream).Count;
            }
            catch (ApiException e)
            {
                if (e.ErrorCode == 429)
                {
                    // The check is >=, so the tenth 429 gives up: attempts 1 to 9 each sleep and
                    // retry, and attempt 10 logs a warning and rethrows.
                    if (attemptNr >= MAX_NUMBER_OF_ATTEMPTS)
                    {
                        _logger.Warn(MessageStrings.bV());
                        throw e;
                    }

                    var sleepFor = GetQuotaExceededValue(e.Message);

                    if (!sleepFor.HasValue)
                    {
                        throw e;
                    }

                    attemptNr++;
                    _logger.Debug(string.Format(MessageStrings.bv(), sleepFor.Value, attemptNr));
                    Thread.Sleep(sleepFor.Value * 1000);
                    // Rewound so the retry sends the whole file again, since the failed attempt
                    // may have read part or all of it.
                    fileStream.Position = 0;

                    return Execute(api, diagramTrackerItemId, fileStream, attemptNr);
                }

                throw e;
            }
        }

        /// <summary>
        /// Returns the seconds to wait, or null when the message has no JSON part or the value
        /// can't be read. Every failure is logged and swallowed so that Execute can rethrow the
        /// original API exception.
        /// </summary>
        private static int? GetQuotaExceededValue(string text)
        {
            try
            {
                _logger.Debug(MessageStrings.bW() + text);

                // the message starts with something what should be in the Header section but it is in the wrong place
                // so we get rid of all the unnecessary info and parse it ourselves
                var startJson = text.IndexOf('{');
                if (startJson == -1)
                {
                    _logger.Warn(MessageStrings.bw());
                    return null;
                }

                var parsedJson = JObject.Parse(text.Substring(startJson));

                return int.Parse(parsedJson.Value<string>(MessageStrings.bX()));
            }
            catch (Exception ex)
            {
                _logger.Warn(ex, MessageStrings.bx());
                return null;
            }
        }
    }
}
