/*
 * Holds a four-part version in which any part may be absent (null). FromString splits on dots and
 * fills the parts from left to right. Equality treats null and 0 as different, while ordering
 * treats a missing part as larger than any number. The relational operators go through
 * Comparer<RawVersion>.Default and so also accept null operands.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
	public class RawVersion : IComparable<RawVersion>, IComparable, IEquatable<RawVersion>
	{
		public bool Equals(RawVersion other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			return Major == other.Major && Minor == other.Minor && Patch == other.Patch && Revision == other.Revision;
		}

		[SuppressMessage("Style", "IDE0041:Use \'is null\' check", Justification = "Hidden on implementation ...")]
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Requires an exact type match, so a subclass instance never equals a base instance.
			if (obj.GetType() != this.GetType()) return false;
			return Equals((RawVersion)obj);
		}

		[SuppressMessage("Style", "IDE0046:Convert to conditional expression", Justification = "Hidden on implementation ...")]
		public override int GetHashCode()
		{
			unchecked
			{
				// Null parts hash as 0, so (1,null,..) and (1,0,..) share a hash though they are
				// unequal; equal versions still always hash alike.
				var hashCode = Major.GetValueOrDefault(0);
				hashCode = (hashCode * 397) ^ Minor.GetValueOrDefault(0);
				hashCode = (hashCode * 397) ^ Patch.GetValueOrDefault(0);
				hashCode = (hashCode * 397) ^ Revision.GetValueOrDefault(0);
				return hashCode;
			}
		}

		public static bool operator ==(RawVersion left, RawVersion right)
		{
			return Equals(left, right);
		}

		public static bool operator !=(RawVersion left, RawVersion right)
		{
			return !Equals(left, right);
		}

		public int CompareTo(RawVersion other)
		{
			if (ReferenceEquals(this, other)) return 0;

			// A null other sorts before this instance.
			if (ReferenceEquals(other, null)) return 1;

			// A missing part counts as int.MaxValue, so "1.2" (patch null) sorts after "1.2.5",
			// and two missing parts tie at that level.
			var majorComparison = (Major ?? int.MaxValue).CompareTo(other.Major ?? int.MaxValue);
			if (majorComparison != 0) return majorComparison;

			var minorComparison = (Minor ?? int.MaxValue).CompareTo(other.Minor ?? int.MaxValue);
			if (minorComparison != 0) return minorComparison;

			var patchComparison = (Patch ?? int.MaxValue).CompareTo(other.Patch ?? int.MaxValue);
			if (patchComparison != 0) return patchComparison;

			var revisionComparison = (Revision ?? int.MaxValue).CompareTo(other.Revision ?? int.MaxValue);
			return revisionComparison;
		}

		/// <inheritdoc />
		public int CompareTo(object obj)
		{
			if (ReferenceEquals(null, obj)) return 1;
			if (ReferenceEquals(this, obj)) return 0;
			// Any object that is not a RawVersion throws ArgumentException instead of being
			// compared.
			return obj is RawVersion other ? CompareTo(other) : throw new ArgumentException("Object must be of type RawVersion");
		}

		public static bool operator <(RawVersion left, RawVersion right)
		{
			// The default comparer puts null before any instance and treats two nulls as equal, so
			// these operators do not throw on null.
			return Comparer<RawVersion>.Default.Compare(left, right) < 0;
		}

		public static bool operator >(RawVersion left, RawVersion right)
		{
			return Comparer<RawVersion>.Default.Compare(left, right) > 0;
		}

		public static bool operator <=(RawVersion left, RawVersion right)
		{
			return Comparer<RawVersion>.Default.Compare(left, right) <= 0;
		}

		public static bool operator >=(RawVersion left, RawVersion right)
		{
			return Comparer<RawVersion>.Default.Compare(left, right) >= 0;
		}

		public int? Major { get; private set; }
		public int? Minor { get; private set; }
		public int? Patch { get; private set; }
		public int? Revision { get; private set; }

		#region ctor

		public RawVersion(int? major, int? minor, int? patch, int? revision)
		{
			Major = major;
			Minor = minor;
			Patch = patch;
			Revision = revision;
		}

		public override string ToString()
		{
			// Null parts print as empty text; e.g. (1,2,null,null) gives "1.2..".
			return Major + @"." + Minor + @"." + Patch + @"." + Revision;
		}

		public static RawVersion FromString(string version)
		{
			if (version == null)
			{
				throw new ArgumentNullException(nameof(version));
			}

			// An empty string splits into a single empty segment.
			var splits = version.Split('.');
			int? majorNumber;
			int? minorNumber;
			int? patchNumber;
			int? revisionNumber;

			if (splits.Length >= 1)
			{
				// Only the major part may be empty, which leaves it null; e.g. "" gives all four
				// parts null, and ".1" gives a null major with minor 1.
				if (splits[0] == string.Empty)
				{
					majorNumber = null;
				}
				else
				{
					if (!int.TryParse(splits[0], out var tmp))
					{
						throw new ArgumentException("Unable to parse version into numeric format", nameof(version));
					}

					majorNumber = tmp;
				}
			}
			else
			{
				majorNumber = null;
			}

			if (splits.Length >= 2)
			{
				// An empty or non-numeric later part throws; e.g. "1..3" fails at the minor part.
				if (!int.TryParse(splits[1], out var tmp))
				{
					throw new ArgumentException("Unable to parse version into numeric format", nameof(version));
				}

				minorNumber = tmp;
			}
			else
			{
				minorNumber = null;
			}

			if (splits.Length >= 3)
			{
				if (!int.TryParse(splits[2], out var tmp))
				{
					throw new ArgumentException("Unable to parse version into numeric format", nameof(version));
				}

				patchNumber = tmp;
			}
			else
			{
				patchNumber = null;
			}

			// Segments beyond the fourth are ignored, so "1.2.3.4.5" reads as 1.2.3.4.
			if (splits.Length >= 4)
			{
				if (!int.TryParse(splits[3], out var tmp))
				{
					throw new ArgumentException("Unable to parse version into numeric format", nameof(version));
				}

				revisionNumber = tmp;
			}
			else
			{
				revisionNumber = null;
			}

			return new RawVersion(majorNumber, minorNumber, patchNumber, revisionNumber);
		}

		#endregion
	}
}
