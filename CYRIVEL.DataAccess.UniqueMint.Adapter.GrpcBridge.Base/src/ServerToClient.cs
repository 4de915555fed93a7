/*
 * Holds one protobuf message with an int64 MessageId and a oneof "Subtype" that carries at most
 * one payload: CloseConnection, OpenConnection, ExecuteReader, ExecuteScalar, ExecuteNonQuery or
 * GetSchema. The oneof accessors share one object slot and one case field, so setting one payload
 * replaces the previous one. Serialization works from CalculateSize and InternalWriteTo, parsing
 * goes through InternalMergeFrom, and unrecognised fields are kept in _unknownFields so they are
 * written out again. The class also carries a Results channel of CallResult items. Results is
 * outside the wire format, Equals and GetHashCode.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services {

  #region Messages
  /// <summary>
  /// The IBufferMessage interface lets CodedInputStream and CodedOutputStream call the ref-context
  /// InternalMergeFrom and InternalWriteTo methods directly.
  /// </summary>
  public sealed class ServerToClient : pb::IMessage<ServerToClient>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser whose factory builds an empty instance for each message it parses.
    /// </summary>
    private static readonly pb::MessageParser<ServerToClient> _parser = new pb::MessageParser<ServerToClient>(() => new ServerToClient());
    /// <summary>
    /// Stays null until a field with an unrecognised tag is read or merged in, so every use of it
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Assigned only by the two factory methods below, so an instance made with a constructor or by
    /// the parser has a null Results.
    /// </summary>
    public global::System.Threading.Channels.Channel<CallResult> Results { get; private set; }

    /// <summary>
    /// With an unbounded channel, writes never wait and the queue can grow without limit if the
    /// reader falls behind.
    /// </summary>
    public static ServerToClient WithUnboundedResultsChannel()
    {
      return new ServerToClient
      {
        Results = global::System.Threading.Channels.Channel.CreateUnbounded<CallResult>(new global::System.Threading.Channels.UnboundedChannelOptions
        {
            // The channel can assume one reader, so callers must never read Results from two
            // places at once.
            SingleReader = true
        })
      };
    }

    /// <summary>
    /// The channel holds at most 1000 results.
    /// </summary>
    public static ServerToClient WithBoundedResultsChannel()
    {
      return new ServerToClient
      {
        Results = global::System.Threading.Channels.Channel.CreateBounded<CallResult>(
            new global::System.Threading.Channels.BoundedChannelOptions(1000)
            {
                // With Wait, a writer that finds 1000 items queued is held until the reader takes
                // one, which slows producers down instead of dropping results.
                FullMode = global::System.Threading.Channels.BoundedChannelFullMode.Wait,
                SingleReader = true
            })
      };
    }

    /// <summary>
    /// A display label picked from the active oneof case.
    /// </summary>
    public string CommandName
    {
      get
      {
        switch (SubtypeCase)
        {
          case SubtypeOneofCase.ExecuteScalar:
            return "Execute Scalar";
          case SubtypeOneofCase.ExecuteNonQuery:
            return "Execute Non Query";
          case SubtypeOneofCase.ExecuteReader:
            return "Execute Reader";
          case SubtypeOneofCase.OpenConnection:
            return "Open Connection";
          case SubtypeOneofCase.CloseConnection:
            return "Close Connection";
          // The None and GetSchema cases have no branch of their own, so both return this label.
          default:
            return "Generic Command";
        }
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ServerToClient> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 10 is this message's position among the message types of the reflection descriptor,
      // so it must stay in step with the declaration order in the schema.
      get { return global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcBridgeReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ServerToClient() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ServerToClient(ServerToClient other) : this() {
      messageId_ = other.messageId_;
      // With the None case no branch runs and the copy keeps an empty oneof.
      switch (other.SubtypeCase) {
        case SubtypeOneofCase.CloseConnection:
          CloseConnection = other.CloseConnection.Clone();
          break;
        case SubtypeOneofCase.OpenConnection:
          OpenConnection = other.OpenConnection.Clone();
          break;
        case SubtypeOneofCase.ExecuteReader:
          ExecuteReader = other.ExecuteReader.Clone();
          break;
        case SubtypeOneofCase.ExecuteScalar:
          ExecuteScalar = other.ExecuteScalar.Clone();
          break;
        case SubtypeOneofCase.ExecuteNonQuery:
          ExecuteNonQuery = other.ExecuteNonQuery.Clone();
          break;
        case SubtypeOneofCase.GetSchema:
          GetSchema = other.GetSchema.Clone();
          break;
      }

      // The unknown fields are cloned too, so unrecognised data is still written out when the copy
      // is serialized.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ServerToClient Clone() {
      return new ServerToClient(this);
    }

    /// <summary>Field number for the "MessageId" field.</summary>
    public const int MessageIdFieldNumber = 1;
    /// <summary>
    /// Zero is the default and is never written to the wire, so a message parsed with no MessageId
    /// reads back as 0.
    /// </summary>
    private long messageId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long MessageId {
      get { return messageId_; }
      set {
        messageId_ = value;
      }
    }

    /// <summary>Field number for the "CloseConnection" field.</summary>
    public const int CloseConnectionFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CloseConnection CloseConnection {
      // Returns null unless this payload is the active case, so reading a payload other than the
      // active one gives null rather than an exception.
      get { return subtypeCase_ == SubtypeOneofCase.CloseConnection ? (global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CloseConnection) subtype_ : null; }
      set {
        subtype_ = value;
        // Assigning null clears the oneof to None, even if another payload was active; a non-null
        // value overwrites whatever subtype_ held.
        subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.CloseConnection;
      }
    }

    /// <summary>Field number for the "OpenConnection" field.</summary>
    public const int OpenConnectionFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.OpenConnection OpenConnection {
      get { return subtypeCase_ == SubtypeOneofCase.OpenConnection ? (global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.OpenConnection) subtype_ : null; }
      set {
        subtype_ = value;
        subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.OpenConnection;
      }
    }

    /// <summary>Field number for the "ExecuteReader" field.</summary>
    public const int ExecuteReaderFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteReader ExecuteReader {
      get { return subtypeCase_ == SubtypeOneofCase.ExecuteReader ? (global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteReader) subtype_ : null; }
      set {
        subtype_ = value;
        subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.ExecuteReader;
      }
    }

    /// <summary>Field number for the "ExecuteScalar" field.</summary>
    public const int ExecuteScalarFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteScalar ExecuteScalar {
      get { return subtypeCase_ == SubtypeOneofCase.ExecuteScalar ? (global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteScalar) subtype_ : null; }
      set {
        subtype_ = value;
        subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.ExecuteScalar;
      }
    }

    /// <summary>Field number for the "ExecuteNonQuery" field.</summary>
    public const int ExecuteNonQueryFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteNonQuery ExecuteNonQuery {
      get { return subtypeCase_ == SubtypeOneofCase.ExecuteNonQuery ? (global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteNonQuery) subtype_ : null; }
      set {
        subtype_ = value;
        subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.ExecuteNonQuery;
      }
    }

    /// <summary>Field number for the "GetSchema" field.</summary>
    public const int GetSchemaFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GetSchema GetSchema {
      get { return subtypeCase_ == SubtypeOneofCase.GetSchema ? (global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GetSchema) subtype_ : null; }
      set {
        subtype_ = value;
        subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.GetSchema;
      }
    }

    /// <summary>
    /// The single slot shared by all six payload properties; its runtime type always matches
    /// subtypeCase_.
    /// </summary>
    private object subtype_;
    /// <summary>Enum of possible cases for the "Subtype" oneof.</summary>
    public enum SubtypeOneofCase {
      /// <summary>
      /// Each nonzero value equals the payload's field number, which lets GetHashCode fold the case
      /// into the hash.
      /// </summary>
      None = 0,
      CloseConnection = 2,
      OpenConnection = 3,
      ExecuteReader = 4,
      ExecuteScalar = 5,
      ExecuteNonQuery = 6,
      GetSchema = 7,
    }
    /// <summary>
    /// Starts as None, so a new or empty message has no payload.
    /// </summary>
    private SubtypeOneofCase subtypeCase_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SubtypeOneofCase SubtypeCase {
      get { return subtypeCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearSubtype() {
      subtypeCase_ = SubtypeOneofCase.None;
      subtype_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ServerToClient);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ServerToClient other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Inactive accessors return null on both sides, so object.Equals passes for them and only
      // the active payload really gets compared.
      if (MessageId != other.MessageId) return false;
      if (!object.Equals(CloseConnection, other.CloseConnection)) return false;
      if (!object.Equals(OpenConnection, other.OpenConnection)) return false;
      if (!object.Equals(ExecuteReader, other.ExecuteReader)) return false;
      if (!object.Equals(ExecuteScalar, other.ExecuteScalar)) return false;
      if (!object.Equals(ExecuteNonQuery, other.ExecuteNonQuery)) return false;
      if (!object.Equals(GetSchema, other.GetSchema)) return false;
      // The oneof cases must match too.
      if (SubtypeCase != other.SubtypeCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the parts that are set, so a default message hashes to 1 and
      // equal messages give equal hashes.
      int hash = 1;
      // Skipping a zero id matches the wire format, where a zero id is not written.
      if (MessageId != 0L) hash ^= MessageId.GetHashCode();
      if (subtypeCase_ == SubtypeOneofCase.CloseConnection) hash ^= CloseConnection.GetHashCode();
      if (subtypeCase_ == SubtypeOneofCase.OpenConnection) hash ^= OpenConnection.GetHashCode();
      if (subtypeCase_ == SubtypeOneofCase.ExecuteReader) hash ^= ExecuteReader.GetHashCode();
      if (subtypeCase_ == SubtypeOneofCase.ExecuteScalar) hash ^= ExecuteScalar.GetHashCode();
      if (subtypeCase_ == SubtypeOneofCase.ExecuteNonQuery) hash ^= ExecuteNonQuery.GetHashCode();
      if (subtypeCase_ == SubtypeOneofCase.GetSchema) hash ^= GetSchema.GetHashCode();
      // Mixing in the case number keeps an empty payload of one kind from hashing the same as an
      // empty payload of another.
      hash ^= (int) subtypeCase_;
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
      // Sends the write through the buffer-based InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // A zero MessageId is left out entirely; the reader then keeps its default of 0.
      if (MessageId != 0L) {
        // The tag is the field number shifted left three bits, ORed with the wire type: field 1
        // with varint type 0 gives (1 << 3) | 0 = 8.
        output.WriteRawTag(8);
        output.WriteInt64(MessageId);
      }
      if (subtypeCase_ == SubtypeOneofCase.CloseConnection) {
        // Field 2 with length-delimited type 2 gives (2 << 3) | 2 = 18; likewise 26, 34, 42, 50
        // and 58 for fields 3 to 7. WriteMessage writes the length prefix before the payload
        // bytes.
        output.WriteRawTag(18);
        output.WriteMessage(CloseConnection);
      }
      if (subtypeCase_ == SubtypeOneofCase.OpenConnection) {
        output.WriteRawTag(26);
        output.WriteMessage(OpenConnection);
      }
      if (subtypeCase_ == SubtypeOneofCase.ExecuteReader) {
        output.WriteRawTag(34);
        output.WriteMessage(ExecuteReader);
      }
      if (subtypeCase_ == SubtypeOneofCase.ExecuteScalar) {
        output.WriteRawTag(42);
        output.WriteMessage(ExecuteScalar);
      }
      if (subtypeCase_ == SubtypeOneofCase.ExecuteNonQuery) {
        output.WriteRawTag(50);
        output.WriteMessage(ExecuteNonQuery);
      }
      if (subtypeCase_ == SubtypeOneofCase.GetSchema) {
        output.WriteRawTag(58);
        output.WriteMessage(GetSchema);
      }
      // Unrecognised fields are written back out last, after the known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (MessageId != 0L) {
        // Each tag costs 1 byte because field numbers 1 to 7 fit in a single-byte tag; for
        // example, MessageId 300 takes 1 + 2 = 3 bytes, since 300 needs two varint bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MessageId);
      }
      if (subtypeCase_ == SubtypeOneofCase.CloseConnection) {
        // ComputeMessageSize counts the length prefix as well as the payload's own size, so a
        // 10-byte CloseConnection adds 1 + 1 + 10 = 12.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CloseConnection);
      }
      if (subtypeCase_ == SubtypeOneofCase.OpenConnection) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OpenConnection);
      }
      if (subtypeCase_ == SubtypeOneofCase.ExecuteReader) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ExecuteReader);
      }
      if (subtypeCase_ == SubtypeOneofCase.ExecuteScalar) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ExecuteScalar);
      }
      if (subtypeCase_ == SubtypeOneofCase.ExecuteNonQuery) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ExecuteNonQuery);
      }
      if (subtypeCase_ == SubtypeOneofCase.GetSchema) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GetSchema);
      }
      // This must stay in step with InternalWriteTo, or the buffer sized from it would not fit
      // what is written.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ServerToClient other) {
      if (other == null) {
        return;
      }
      // A zero id in other counts as unset and never overwrites this message's id.
      if (other.MessageId != 0L) {
        MessageId = other.MessageId;
      }
      // Only the active payload of other is merged in; with None the oneof of this message is left
      // as it is.
      switch (other.SubtypeCase) {
        case SubtypeOneofCase.CloseConnection:
          // If this message holds a different payload, the accessor returns null and a fresh
          // instance replaces it; with the same kind, the two payloads merge field by field.
          if (CloseConnection == null) {
            CloseConnection = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CloseConnection();
          }
          CloseConnection.MergeFrom(other.CloseConnection);
          break;
        case SubtypeOneofCase.OpenConnection:
          if (OpenConnection == null) {
            OpenConnection = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.OpenConnection();
          }
          OpenConnection.MergeFrom(other.OpenConnection);
          break;
        case SubtypeOneofCase.ExecuteReader:
          if (ExecuteReader == null) {
            ExecuteReader = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteReader();
          }
          ExecuteReader.MergeFrom(other.ExecuteReader);
          break;
        case SubtypeOneofCase.ExecuteScalar:
          if (ExecuteScalar == null) {
            ExecuteScalar = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteScalar();
          }
          ExecuteScalar.MergeFrom(other.ExecuteScalar);
          break;
        case SubtypeOneofCase.ExecuteNonQuery:
          if (ExecuteNonQuery == null) {
            ExecuteNonQuery = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteNonQuery();
          }
          ExecuteNonQuery.MergeFrom(other.ExecuteNonQuery);
          break;
        case SubtypeOneofCase.GetSchema:
          if (GetSchema == null) {
            GetSchema = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GetSchema();
          }
          GetSchema.MergeFrom(other.GetSchema);
          break;
      }

      // The unknown fields of both messages are combined, so neither side's unrecognised data is
      // lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reading goes through InternalMergeFrom; fields already set are overwritten or merged
      // rather than cleared first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which stops the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, such as one from a newer schema, is stored in _unknownFields
            // instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // The last MessageId in the input wins if the field appears more than once.
          case 8: {
            MessageId = input.ReadInt64();
            break;
          }
          // Tag 18 is CloseConnection (field 2, length-delimited).
          case 18: {
            global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CloseConnection subBuilder = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CloseConnection();
            // If the same payload kind is already active, its fields are copied into the new
            // builder first, so repeated occurrences in the stream merge together.
            if (subtypeCase_ == SubtypeOneofCase.CloseConnection) {
              subBuilder.MergeFrom(CloseConnection);
            }
            // ReadMessage reads the length prefix and parses only that many bytes into the
            // builder.
            input.ReadMessage(subBuilder);
            // Assigning through the setter also switches subtypeCase_, so a later tag for another
            // payload kind replaces this one.
            CloseConnection = subBuilder;
            break;
          }
          case 26: {
            global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.OpenConnection subBuilder = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.OpenConnection();
            if (subtypeCase_ == SubtypeOneofCase.OpenConnection) {
              subBuilder.MergeFrom(OpenConnection);
            }
            input.ReadMessage(subBuilder);
            OpenConnection = subBuilder;
            break;
          }
          case 34: {
            global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteReader subBuilder = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteReader();
            if (subtypeCase_ == SubtypeOneofCase.ExecuteReader) {
              subBuilder.MergeFrom(ExecuteReader);
            }
            input.ReadMessage(subBuilder);
            ExecuteReader = subBuilder;
            break;
          }
          case 42: {
            global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteScalar subBuilder = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteScalar();
            if (subtypeCase_ == SubtypeOneofCase.ExecuteScalar) {
              subBuilder.MergeFrom(ExecuteScalar);
            }
            input.ReadMessage(subBuilder);
            ExecuteScalar = subBuilder;
            break;
          }
          // Tag 50 is ExecuteNonQuery (field 6), handled the same way as the other payloads.
          case 50: {
            global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteNonQuery subBuilder = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteNonQuery();
            if (subtypeCase_ == SubtypeOneofCase.ExecuteNonQuery) {
              subBuilder.MergeFrom(ExecuteNonQuery);
            }
            input.ReadMessage(subBuilder);
            ExecuteNonQuery = subBuilder;
            break;
          }
          // Tag 58 is GetSchema (field 7), the highest field number of the oneof.
          case 58: {
            global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GetSchema subBuilder = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GetSchema();
            if (subtypeCase_ == SubtypeOneofCase.GetSchema) {
              subBuilder.MergeFrom(GetSchema);
            }
            input.ReadMessage(subBuilder);
            GetSchema = subBuilder;
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
