/*
 * Identifies an object by its content: Get serializes the object with protobuf, hashes the bytes
 * that follow a leading length prefix with SHA-512, and keeps the first 32 bytes. An id can also
 * be written as lower-case hex or base64 and parsed back. Comparison, equality and hashing all
 * work on the raw bytes, and a null array is a value of its own, distinct from Empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using ProtoBuf;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
	[DataContract, ProtoContract]
	public struct ObjectId : IComparable<ObjectId>, IEquatable<ObjectId>
	{
		[ProtoIgnore] private const int HASH_LENGTH = 32;

		[DataMember(Name = "i"), ProtoMember(1)]
		private readonly byte[] _id;

		/// <summary>
		/// Thread-static, so each thread lazily gets its own hash instance and 64 KiB buffer, and
		/// Get needs no lock.
		/// </summary>
		[ProtoIgnore] [ThreadStatic] private static HashAlgorithm _hashAlgorithm;
		[ProtoIgnore] [ThreadStatic] private static byte[] _hashingBuffer;
		[ProtoIgnore] public static ObjectId Empty => _empty;
		[ProtoIgnore] public static IComparer<ObjectId> Comparer { get; } = new ObjectIdComparer();

		/// <summary>
		/// Null ids sort first, then shorter ids before longer ones; only ids of equal length are
		/// compared byte by byte. For example, a 1-byte id sorts before any 32-byte id.
		/// </summary>
		public int CompareTo(ObjectId other)
		{
			if (_id == null && other._id == null)
			{
				return 0;
			}
			if (_id == null)
			{
				return -1;
			}
			if (other._id == null)
			{
				return 1;
			}

			if (_id.Length != other._id.Length)
			{
				return _id.Length - other._id.Length;
			}

			for (var i = 0; i < _id.Length; i++)
			{
				var a = _id[i];
				var b = other._id[i];
				var cmp = a.CompareTo(b);
				if (cmp != 0)
				{
					return cmp;
				}
			}

			return 0;
		}

		private ObjectId(byte[] b)
		{
			_id = b;
		}

		public ObjectId(string oid)
		{
			_id = ObjectIdFromHex(oid);
		}

		public static ObjectId Get(IObject o)
		{
			byte[] result;

			if (_hashAlgorithm == null)
			{
				_hashAlgorithm = new SHA512CryptoServiceProvider();
				_hashingBuffer = new byte[65536];
			}

			int objectLength;

			try
			{
				// The stream wraps the fixed buffer and cannot grow, so an object that serializes
				// to more than 65536 bytes throws here and is handled by the catch below.
				using (var stream = new MemoryStream(_hashingBuffer))
				{
					Serializer.Serialize(stream, o);

					var serializedLength = stream.Position;

					// Read the serialized stream for len(obj) non-zero bytes to begin hash for
					stream.Position = 0;
					ProtoReader.ReadLengthPrefix(stream, true, PrefixStyle.Base128, out objectLength);
					var intLength = stream.Position;

					// Hashes only the bytes from the end of the prefix to the end of the
					// serialized data.
					result = _hashAlgorithm.ComputeHash(_hashingBuffer, (int)intLength, (int)(serializedLength - intLength));
				}
			}
			catch (Exception)
			{
				// This stream can grow, for larger objects. ComputeHash(stream) reads from the
				// position left after the prefix, so the same byte range is hashed as above.
				using (var stream = new MemoryStream())
				{
					Serializer.Serialize(stream, o);

					// Read the serialized stream for len(obj) non-zero bytes to begin hash for
					stream.Position = 0;
					ProtoReader.ReadLengthPrefix(stream, true, PrefixStyle.Base128, out objectLength);

					result = _hashAlgorithm.ComputeHash(stream);
				}
			}

			// SHA-512 yields 64 bytes, and only the first 32 are kept.
			var result2 = new byte[HASH_LENGTH];
			for (var i = 0; i < HASH_LENGTH; i++)
			{
				result2[i] = result[i];
			}

			return new ObjectId(result2);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is ObjectId))
			{
				return false;
			}

			var o = (ObjectId)obj;
			return Equals(o);
		}

		public override int GetHashCode()
		{
			if (_id == null || _id.Length < 4)
			{
				return 0;
			}

			// Packs the first four bytes into an int with the first byte lowest; ids shorter than
			// four bytes all hash to 0.
			return _id[0] + (_id[1] << 8) + (_id[2] << 16) + (_id[3] << 24);
		}

		public static bool operator ==(ObjectId a, ObjectId b)
		{
			return Equals(a, b);
		}

		public static bool operator !=(ObjectId a, ObjectId b)
		{
			return !(a == b);
		}

		public bool Equals(ObjectId otherOid)
		{
			if (_id == null && otherOid._id == null)
			{
				return true;
			}

			if (_id == null || otherOid._id == null)
			{
				return false;
			}

			if (_id.Length != otherOid._id.Length)
			{
				return false;
			}

			for (var i = 0; i < _id.Length; i++)
			{
				if (_id[i] != otherOid._id[i])
				{
					return false;
				}
			}

			return true;
		}

		public override string ToString()
		{
			if (_id == null)
			{
				return string.Empty;
			}

			return BitConverter.ToString(_id).Replace(@"-", string.Empty).ToLowerInvariant();
		}

		public string ToShortString()
		{
			if (_id == null)
			{
				return string.Empty;
			}

			return Convert.ToBase64String(_id);
		}

		public static ObjectId FromString(string hex)
		{
			if (string.IsNullOrEmpty(hex))
			{
				return _empty;
			}

			// An odd-length string loses its last character; e.g. "abc" gives one byte, parsed
			// from "ab".
			var b = new byte[hex.Length / 2];
			for (var i = 0; i < b.Length; i++)
			{
				b[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
			}

			return new ObjectId(b);
		}

		public static ObjectId FromShortString(string hex)
		{
			if (string.IsNullOrEmpty(hex))
			{
				return _empty;
			}

			var filecontent = hex.ToCharArray();
			return new ObjectId(Convert.FromBase64CharArray(filecontent, 0, filecontent.Length));
		}

		private static byte[] ObjectIdFromHex(string hex)
		{
			return Enumerable.Range(0, hex.Length).Where(b => b % 2 == 0).Select(b => Convert.ToByte(hex.Substring(b, 2), 16)).ToArray();
		}

		/// <summary>
		/// Empty wraps a one-byte array rather than null, so it is not equal to default(ObjectId).
		/// </summary>
		[ProtoIgnore] private static readonly ObjectId _empty = new ObjectId(new byte[1]);

		private class ObjectIdComparer : IComparer<ObjectId>
		{
			public int Compare(ObjectId x, ObjectId y)
			{
				return x.CompareTo(y);
			}
		}
	}
}
