/*
 * Holds an RLM status code and its message. SetCode updates both, passing the code to
 * LicenseManager.GetErrorString together with the string-table text that Message starts with.
 */
using JetBrains.Annotations;
using Text.Resources;

namespace SELDAZO.Components.Licensing.RLM
{
    public class RmlStatus
    {
        [PublicAPI]
        public int Code { get; private set; }
        [PublicAPI]
        public void SetCode(int code)
        {
            Code = code;
            Message = LicenseManager.GetErrorString(Code, StringTable.GetString17());
        }
        [PublicAPI]
        public string Message { get; private set; } = StringTable.GetString17();
    }
}
