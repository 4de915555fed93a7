/*
 * Holds a protobuf message with one string in field 1 and moves it between objects and the wire
 * format. Serializing runs WriteTo into InternalWriteTo, and the byte count from CalculateSize has
 * to match it. Parsing runs through Parser or MergeFrom into InternalMergeFrom, which stores field
 * 1 from tag 10 and keeps every other tag as unknown data. Copy, merge, equality and hash all skip
 * or ignore an empty string in the same way.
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
  public sealed partial class OpenConnection : pb::IMessage<OpenConnection>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The parser is static and shared, and each parse starts from a new instance made by its
    /// factory.
    /// </summary>
    private static readonly pb::MessageParser<OpenConnection> _parser = new pb::MessageParser<OpenConnection>(() => new OpenConnection());
    /// <summary>
    /// Keeps unhandled tags from a parse so that writing the message again reproduces them after
    /// field 1.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<OpenConnection> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is picked from the schema's message list by index.
      get { return global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcBridgeReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OpenConnection() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OpenConnection(OpenConnection other) : this() {
      // Sharing the immutable string is enough, and only the unknown fields are cloned.
      connectionString_ = other.connectionString_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public OpenConnection Clone() {
      return new OpenConnection(this);
    }

    /// <summary>Field number for the "ConnectionString" field.</summary>
    public const int ConnectionStringFieldNumber = 1;
    private string connectionString_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ConnectionString {
      get { return connectionString_; }
      set {
        // Null is refused with ArgumentNullException, so callers clear the value by assigning an
        // empty string.
        connectionString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as OpenConnection);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(OpenConnection other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The comparison is ordinal and case-sensitive, and the unknown fields must match as well.
      if (ConnectionString != other.ConnectionString) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ConnectionString.Length != 0) hash ^= ConnectionString.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // The diagnostic JSON includes the full ConnectionString value.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Field 1 is written only when non-empty, under tag 10, which is (1 << 3) | 2.
      if (ConnectionString.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ConnectionString);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ConnectionString.Length != 0) {
        // The length prefix is a varint, so a 200-byte value needs two prefix bytes, giving 1 + 2
        // + 200 = 203.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnectionString);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(OpenConnection other) {
      if (other == null) {
        return;
      }
      // Merging from a message with an empty string keeps this instance's value.
      if (other.ConnectionString.Length != 0) {
        ConnectionString = other.ConnectionString;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Delegates to ReadRawMessage, which ends up in InternalMergeFrom.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 marks the end of a group, so parsing stops and returns to the caller.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Tags other than 10 go into the unknown set rather than being skipped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each tag 10 overwrites the value, so the last occurrence is kept.
            ConnectionString = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
