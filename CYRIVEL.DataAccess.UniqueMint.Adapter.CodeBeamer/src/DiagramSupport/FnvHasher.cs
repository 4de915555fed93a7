/*
 * Computes a 32-bit hash of a string by XOR-ing each UTF-16 char into the running value and
 * multiplying by a fixed constant. A null string gives 0.
 */
namespace DiagramSupport
{
    internal static class FnvHasher
    {
        internal static uint ComputeHash(string strText)
        {
            uint hash = 0;

            if (strText != null)
            {
                const uint p = 16777619;
                hash = 2166136261;

                for (int i = 0; i < strText.Length; i++)
                {
                    // uint multiplication wraps modulo 2^32 in the default unchecked context. An
                    // empty string returns the start value unchanged.
                    hash = (strText[i] ^ hash) * p;
                }
            }

            return hash;
        }
    }
}
