/*
 * Computes the standard 32-bit FNV-1a hash over a string's UTF-16 characters, not its bytes; a
 * null string hashes to zero.
 */
using App.Text;

namespace App.DataUtilities
{
  internal sealed class Fnv1aHash
  {
    internal static uint ComputeHash(string text)
    {
      uint hash = default(uint);

      if (null != text)
      {
        {
          hash = 2166136261;

          var length = text.Length;
          for (var index = 0; index < length; index++)
          {
            // XOR comes before the multiply, which is what makes this FNV-1a; the product wraps
            // modulo 2^32 in the default unchecked context.
            hash = (text[index] ^ hash) * 16777619;
          }
        }
      }

      return hash;
    }
  }
}
