/*
 * Holds a protobuf message with one string in field 1 and an ordered list of strings in field 2,
 * and converts it to and from the protobuf wire format. Writing goes from WriteTo into
 * InternalWriteTo, which emits the string only when it is non-empty, then each list entry, then
 * any unknown fields kept from parsing. CalculateSize must count exactly those bytes in the same
 * cases. Reading goes from Parser or MergeFrom into InternalMergeFrom, which loops over tags until
 * the input ends. Copying, merging, equality and hashing all treat an empty string as unset.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class GetSchema : pb::IMessage<GetSchema>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by all reads, and its factory gives each parse a fresh instance, so
    /// parsed messages do not share state.
    /// </summary>
    private static readonly pb::MessageParser<GetSchema> _parser = new pb::MessageParser<GetSchema>(() => new GetSchema());
    /// <summary>
    /// Holds fields read under tags this type does not handle. It stays null until one arrives, and
    /// its contents are written back after the known fields so they survive a read and write round
    /// trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GetSchema> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Selects this message's descriptor by its position in the schema's message list, so the
      // index has to follow that order.
      get { return global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcBridgeReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetSchema() {
      OnConstruction();
    }

    /// <summary>
    /// Every constructor runs this hook, and it does nothing unless a body is declared in another
    /// part of the class.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetSchema(GetSchema other) : this() {
      // Strings are immutable, so sharing the reference is enough. The list and unknown fields are
      // cloned so that edits to the copy do not reach the original.
      collectionName_ = other.collectionName_;
      restrictionValues_ = other.restrictionValues_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetSchema Clone() {
      return new GetSchema(this);
    }

    /// <summary>Field number for the "CollectionName" field.</summary>
    public const int CollectionNameFieldNumber = 1;
    private string collectionName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CollectionName {
      get { return collectionName_; }
      set {
        // Null is rejected with an ArgumentNullException, so use an empty string to mean unset.
        collectionName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RestrictionValues" field.</summary>
    public const int RestrictionValuesFieldNumber = 2;
    private static readonly pb::FieldCodec<string> _repeated_restrictionValues_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// The list is readonly and has no setter, so callers change it in place rather than replacing
    /// it.
    /// </summary>
    private readonly pbc::RepeatedField<string> restrictionValues_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> RestrictionValues {
      get { return restrictionValues_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GetSchema);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GetSchema other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CollectionName != other.CollectionName) return false;
      // List equality compares entries in order, so ["a","b"] and ["b","a"] are unequal.
      if(!restrictionValues_.Equals(other.restrictionValues_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (CollectionName.Length != 0) hash ^= CollectionName.GetHashCode();
      hash ^= restrictionValues_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Field 1 is left off the wire when empty, so a reader cannot tell empty from unset. Tag 10
      // is (1 << 3) | 2.
      if (CollectionName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(CollectionName);
      }
      restrictionValues_.WriteTo(ref output, _repeated_restrictionValues_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (CollectionName.Length != 0) {
        // Counts one byte for tag 10 plus the length prefix and UTF-8 bytes, so "users" gives 1 +
        // 1 + 5 = 7. It must agree with InternalWriteTo, because the service helper sets the
        // payload length from this size before writing.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CollectionName);
      }
      size += restrictionValues_.CalculateSize(_repeated_restrictionValues_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GetSchema other) {
      if (other == null) {
        return;
      }
      // An empty name in the source leaves this one unchanged, while the list below appends, so
      // merging ["a"] into ["a"] gives ["a","a"].
      if (other.CollectionName.Length != 0) {
        CollectionName = other.CollectionName;
      }
      restrictionValues_.Add(other.restrictionValues_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group, and returning here hands control back to whoever opened the
      // group instead of reading past its end.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any other tag is stored rather than dropped, including field 1 or 2 sent with a
            // different wire type, such as tag 8.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read wins.
            CollectionName = input.ReadString();
            break;
          }
          case 18: {
            // Each occurrence of tag 18 appends one entry, so the list keeps wire order and
            // duplicates.
            restrictionValues_.AddEntriesFrom(ref input, _repeated_restrictionValues_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
