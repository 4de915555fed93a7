/*
 * Derives a deterministic GUID string from one or more keys by hashing them with MD5, optionally
 * after lowercasing them, so the same keys give the same GUID. Both public entry points go through
 * GetGuidCore. It builds the hash input in a per-thread byte buffer and falls back to a
 * StringBuilder-based path if that throws; both paths build the same input for the same keys.
 * GetTaggedValueGuid works separately: it folds an identifier's MD5 into the last 17 characters of
 * a GUID string and appends them to a caller-supplied prefix.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    public static class GuidGenerator
    {
        /// <summary>
        /// Each thread gets its own hasher and scratch buffer, so concurrent callers never share an
        /// MD5 instance. Both start null on every thread and are created lazily by CheckTls.
        /// </summary>
        [ThreadStatic]
        private static System.Security.Cryptography.MD5 _hashAlgorithm;

        [ThreadStatic]
        private static byte[] _hashBuffer;

        public static string GetCaseInsensitiveGuid(params string[] keys)
        {
            return GetGuidCore(true, keys);
        }

        public static string GetGuid(params string[] keys)
        {
            return GetGuidCore(false, keys);
        }

        /// <summary>
        /// Must run before either thread-static field is used on the current thread, because a
        /// [ThreadStatic] field is null on each new thread.
        /// </summary>
        private static void CheckTls()
        {
            if (_hashAlgorithm == null || _hashBuffer == null)
            {
                _hashAlgorithm = System.Security.Cryptography.MD5.Create();
                _hashBuffer = new byte[1024];
            }
        }

        /// <summary>
        /// The hash input is each key in order, written as its decimal length followed by its UTF-8
        /// bytes. So ("ab","c") becomes "2ab1c" while ("a","bc") becomes "1a2bc"; a null key
        /// contributes "00" and an empty key "0".
        /// </summary>
        private static string GetGuidCore(bool caseInsensitive, params string[] keys)
        {
            CheckTls();
            try
            {
                var bufferOffset = 0;

                foreach (var key in keys)
                {
                    if (key == null)
                    {
                        _hashBuffer[bufferOffset++] = (byte)'0';
                        _hashBuffer[bufferOffset++] = (byte)'0';
                        continue;
                    }

                    var remainder = key.Length;
                    if (remainder == 0)
                    {
                        _hashBuffer[bufferOffset++] = (byte)'0'; // Add 0 for empty keys
                    }
                    else
                    {
                        // Digits come out least significant first: a length of 12 writes '2' then
                        // '1', and the reverse below turns them into "12".
                        var offset = bufferOffset;
                        while (remainder != 0)
                        {
                            _hashBuffer[bufferOffset++] = (byte)('0' + remainder % 10);
                            remainder /= 10;
                        }

                        // A single digit is already in order, so only runs of two or more digits
                        // are reversed.
                        if (bufferOffset - offset > 1)
                        {
                            Array.Reverse(_hashBuffer, offset, bufferOffset - offset);
                        }
                    }

                    var hashKey = key;
                    // Only the hashed text is lowercased; the length prefix above still comes from
                    // the original key.
                    if (caseInsensitive)
                    {
                        hashKey = key.ToLowerInvariant();
                    }

                    // GetBytes throws if the encoded key does not fit in the rest of the 1024-byte
                    // buffer, as does an index write past its end, and either sends control to the
                    // fallback.
                    bufferOffset += Encoding.UTF8.GetBytes(hashKey, 0, hashKey.Length, _hashBuffer, bufferOffset);
                }

                var hash = _hashAlgorithm.ComputeHash(_hashBuffer, 0, bufferOffset);
                // An MD5 digest is 16 bytes, exactly what this Guid constructor takes; "D" formats
                // it as 32 hex digits in hyphenated groups.
                var guid = new Guid(hash);
                return guid.ToString("D");
            }
            catch
            {
                // Recomputes from the keys without the shared buffer, so input too long for the
                // buffer still gets a GUID.
                return GetGuidCoreWithoutBuffer(caseInsensitive, keys);
            }
        }

        /// <summary>
        /// Builds the same hash input as GetGuidCore, but as a string; StringBuilder.Append(int)
        /// writes the length in decimal, matching the digits of the buffer path.
        /// </summary>
        private static string GetGuidCoreWithoutBuffer(bool caseInsensitive, params string[] keys)
        {
            var sb = new StringBuilder();

            foreach (var key in keys)
            {
                if (key == null)
                {
                    sb.Append("00");
                    continue;
                }

                sb.Append(key.Length);
                if (caseInsensitive)
                {
                    sb.Append(key.ToLowerInvariant());
                }
                else
                {
                    sb.Append(key);
                }
            }

            // Uses a fresh MD5 instance instead of the thread-static one.
            var hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));
            var guid = new Guid(hash);

            return guid.ToString("D");
        }

        /// <summary>
        /// Builds a guid by appending the pairwise Xor of the md5 bytes of
        /// the intendedOwnerIdentifier to the guidPrefix.
        /// </summary>
        /// <param name="guidPrefix"> 
        /// The leading part of the resulting guid.
        /// </param>
        /// <param name="intendedOwnerIdentifier"> 
        /// An identifier of the intended owner.
        /// </param>
        /// <returns>
        /// The guid, or null if guidPrefix is null or empty.
        /// </returns>
        public static string GetTaggedValueGuid(string guidPrefix, string intendedOwnerIdentifier)
        {
            if (!string.IsNullOrEmpty(guidPrefix))
            {
                CheckTls();

                var hash = _hashAlgorithm.ComputeHash(Encoding.UTF8.GetBytes(intendedOwnerIdentifier));
                // Folds the 16-byte digest into 8 bytes by XOR-ing each adjacent pair; for
                // example, bytes 0x12 and 0x34 give 0x26.
                var guidBytes = new byte[]
                {
                    (byte)(hash[0] ^ hash[1]),
                    (byte)(hash[2] ^ hash[3]),
                    (byte)(hash[4] ^ hash[5]),
                    (byte)(hash[6] ^ hash[7]),
                    (byte)(hash[8] ^ hash[9]),
                    (byte)(hash[10] ^ hash[11]),
                    (byte)(hash[12] ^ hash[13]),
                    (byte)(hash[14] ^ hash[15])
                };
                // These eight bytes appear in order in the last two groups of the formatted GUID,
                // and the leading groups are all zero.
                var guid = new Guid(0, 0, 0, guidBytes);
                // In "D" format the first 19 characters are "00000000-0000-0000-", so what remains
                // is a 4-hex-digit group, a hyphen and a 12-hex-digit group. A 19-character prefix
                // therefore makes a full 36-character GUID string.
                var taggedvaluesguidPart = guid.ToString("D").Substring(19);
                return guidPrefix + taggedvaluesguidPart;
            }

            return null;
        }
    }
}
