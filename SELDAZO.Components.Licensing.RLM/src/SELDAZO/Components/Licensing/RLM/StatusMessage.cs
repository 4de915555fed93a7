/*
 * Settable pair of a success flag and a message text.
 */
using JetBrains.Annotations;

namespace SELDAZO.Components.Licensing.RLM
{
    public class StatusMessage
    {
        [PublicAPI]
        public bool Success { get; set; }

        [PublicAPI]
        public string Message { get; set; }
    }
}
