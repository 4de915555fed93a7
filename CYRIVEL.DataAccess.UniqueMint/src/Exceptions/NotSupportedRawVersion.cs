/*
 * Rejects an unsupported model version; the message names the given version and the one supported
 * Version.UniqueMint value.
 */
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Exceptions
{
    public class NotSupportedRawVersion : Exception
    {
        public NotSupportedRawVersion(string version) : base(
            $"The model version of {version} is not supported by rawprint. Only {Version.UniqueMint} is supported.")
        { }        
    }
}
