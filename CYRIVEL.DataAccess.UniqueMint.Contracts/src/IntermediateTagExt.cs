/*
 * Holds one immutable tagged value: name, value, guid, base class, notes and a no-truncate flag,
 * serialized under both DataContract and protobuf member numbers. Instances come from the Create
 * overloads, Empty or WithValue, which all pass through the internal constructor. The derived name
 * parts are recomputed from Name on each access. Equality, hashing and both operators compare the
 * same five strings and leave NoTruncate out, so two tags that differ only in that flag are equal.
 */
using System;
using System.Runtime.Serialization;
using ProtoBuf;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
	/// <summary>
	/// A tagged value
	/// </summary>
	[DataContract(Name = "tvx", Namespace = "http://www.meltebex.com"), Serializable, ProtoContract(Name = "tvx", UseProtoMembersOnly = true)]
	public class IntermediateTagExt : IIntermediateTag, IEquatable<IIntermediateTag>
	{
		/// <summary>
		/// Resolves to Guid when it is non-empty, otherwise to Name; e.g. Guid "" and Name "T"
		/// gives "T".
		/// </summary>
		[IgnoreDataMember, ProtoIgnore]
		public string Id
		{
			get
			{
				return string.IsNullOrEmpty(Guid) ? Name : Guid;
			}
		}

		[DataMember(Name = "val"), ProtoMember(1)]
		public string Value { get; }

		[DataMember(Name = "name"), ProtoMember(2)]
		public string Name { get; }

		[DataMember(Name = "guid"), ProtoMember(3)]
		public string Guid { get; }

		[DataMember(Name = "base"), ProtoMember(4)]
		public string BaseClass { get; }

		[DataMember(Name = "notes"), ProtoMember(5)]
		public string Notes { get; }

		[DataMember(Name = "noTruncate"), ProtoMember(6)]
		public bool NoTruncate { get; }

		/// <summary>
		/// The name without the profile and stereotype and without tagged value separator part, i.e.: SomeStereotype::MyTagName:MyValue -> MyTagName
		/// </summary>
		public string SimpleName => IntermediateTag.ProfileAndStereotypeNameWithTvSeparatorRegex.Replace(Name, string.Empty);

		/// <summary>
		/// the qualified name of the tagged value without tagged value separator part, i.e.: SomeStereotype::MyTagName:MyValue -> SomeStereotype::MyTagName
		/// </summary>
		public string StereotypeQName => IntermediateTag.ProfileAndStereotypeNameWithoutTvSeparatorRegex.Match(Name).Value;

		/// <summary>
		/// the profile name, i.e.: SomeProfile::SomeStereotype::MyTagName -> SomeProfile
		/// </summary>
		public string ProfileName
		{
			get
			{
				// Empty segments are dropped, so leading or doubled separators add no blank parts.
				// A name with a single segment has no profile and yields the empty string.
				var splits = Name.Split(new[] { Support.Common.TagNameSeparator }, StringSplitOptions.RemoveEmptyEntries);
				return splits.Length > 1 ? splits[0] : string.Empty;
			}
		}

		public IIntermediateTag WithValue(string value)
		{
			// Returns the same instance when the value is unchanged by ordinal string equality.
			// Otherwise every other field, NoTruncate included, is carried into the new copy.
			if (value == Value) return this;

			return Create(Name, value, Guid, BaseClass, Notes, NoTruncate);
		}

		public static IntermediateTagExt Empty
		{
			get
			{
				// Each access builds a new instance with every string null and NoTruncate false.
				return Create(null, null, null, null, null);
			}
		}

		public static IntermediateTagExt Create(string name, string value)
		{
			return new IntermediateTagExt(name, value);
		}

		public static IntermediateTagExt Create(string name, string value, string guid)
		{
			return new IntermediateTagExt(name, value, guid);
		}

		public static IntermediateTagExt Create(string name, string value, string guid, string baseClass, string notes)
		{
			return new IntermediateTagExt(name, value, guid, baseClass, notes);
		}

		public static IntermediateTagExt Create(string name, string value, string guid, string baseClass, string notes, bool? noTruncate)
		{
			return new IntermediateTagExt(name, value, guid, baseClass, notes, noTruncate);
		}

		/// <summary>
		/// Internal, so code outside this assembly goes through Create; a null noTruncate is stored
		/// as false.
		/// </summary>
		internal IntermediateTagExt(string name, string value, string guid = null, string baseClass = null, string notes = null, bool? noTruncate = null)
		{
			Name = name;
			Value = value;
			Guid = guid;
			BaseClass = baseClass;
			Notes = notes;
			NoTruncate = noTruncate ?? false;
		}

		public bool Equals(IIntermediateTag other)
		{
			// Routes through Equals(object), so any other IIntermediateTag implementation compares
			// unequal even when its fields match.
			return Equals(other as object);
		}

		public override string ToString()
		{
			// Null parts format as empty text, e.g. Name "A" with Value null gives "A:".
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, @"{0}:{1}", Name, Value);
		}

		#region Hash & Compare

		public override bool Equals(object obj)
		{
			if (!(obj is IntermediateTagExt p))
			{
				return false;
			}
			return Equals(p);
		}

		public override int GetHashCode()
		{
			// Mixes the same five fields that Equals compares and skips nulls; NoTruncate is left
			// out, so tags that are equal always share a hash.
			int hash = 17;
			if (Name != null) hash = hash * 31 + Name.GetHashCode();
			if (Value != null) hash = hash * 31 + Value.GetHashCode();
			if (Guid != null) hash = hash * 31 + Guid.GetHashCode();
			if (BaseClass != null) hash = hash * 31 + BaseClass.GetHashCode();
			if (Notes != null) hash = hash * 31 + Notes.GetHashCode();
			return hash;
		}

		public bool Equals(IntermediateTagExt p)
		{
			if ((object)p == null)
			{
				return false;
			}
			return (p.Name == Name) && (p.Value == Value) && (p.Guid == Guid) && (p.BaseClass == BaseClass) && (p.Notes == Notes);
		}

		/// <summary>
		/// Two null operands are equal and one null operand is unequal; otherwise the five fields
		/// are compared as in Equals.
		/// </summary>
		public static bool operator ==(IntermediateTagExt a, Object b)
		{
			if ((object)a == null)
			{
				if (b == null)
				{
					return true;
				}
				return false;
			}
			if (b == null)
			{
				return false;
			}

			IntermediateTagExt p = (IntermediateTagExt)b;
			return (a.Name == p.Name) && (a.Value == p.Value) && (a.Guid == p.Guid) && (a.BaseClass == p.BaseClass) && (a.Notes == p.Notes);
		}

		public static bool operator !=(IntermediateTagExt a, Object b)
		{
			return !(a == b);
		}
		#endregion
	}
}
