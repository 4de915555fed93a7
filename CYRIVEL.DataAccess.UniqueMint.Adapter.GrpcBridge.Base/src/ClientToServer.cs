/*
 * Pairs a 64-bit MessageId with an optional CallResult as one protobuf message. Serialization runs
 * through InternalWriteTo, sizing through CalculateSize and parsing through InternalMergeFrom,
 * which dispatches on wire tags 8 and 18 and keeps any other tag in _unknownFields so it is
 * written back out. An id of 0 and a null CallResult are both left off the wire, so a parsed
 * message carrying neither reads back as id 0 with a null result. Merging keeps the id only when
 * the incoming one is non-zero and folds the nested result into the existing one.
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
  public sealed partial class ClientToServer : pb::IMessage<ClientToServer>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<ClientToServer> _parser = new pb::MessageParser<ClientToServer>(() => new ClientToServer());
    /// <summary>
    /// Null until an unrecognised field is read or merged; checked before each use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ClientToServer> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Selects this message's descriptor by its index in the reflection class's message list.
      get { return global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcBridgeReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClientToServer() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClientToServer(ClientToServer other) : this() {
      messageId_ = other.messageId_;
      // The nested result is cloned so the copy owns its own CallResult, rows included.
      callResult_ = other.callResult_ != null ? other.callResult_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ClientToServer Clone() {
      return new ClientToServer(this);
    }

    /// <summary>Field number for the "MessageId" field.</summary>
    public const int MessageIdFieldNumber = 1;
    /// <summary>
    /// Zero is the default and is not written, so it cannot be told apart from an unset id.
    /// </summary>
    private long messageId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long MessageId {
      get { return messageId_; }
      set {
        messageId_ = value;
      }
    }

    /// <summary>Field number for the "CallResult" field.</summary>
    public const int CallResultFieldNumber = 2;
    private global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CallResult callResult_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CallResult CallResult {
      get { return callResult_; }
      set {
        // Unlike the string setters, null is accepted here and simply removes the nested result.
        callResult_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ClientToServer);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ClientToServer other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (MessageId != other.MessageId) return false;
      // Compares nested results by value; two nulls are equal.
      if (!object.Equals(CallResult, other.CallResult)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping the zero id keeps the hash in step with Equals and with what is written.
      if (MessageId != 0L) hash ^= MessageId.GetHashCode();
      if (callResult_ != null) hash ^= CallResult.GetHashCode();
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
      if (MessageId != 0L) {
        // Tag 8 is field 1 as a varint; a negative id takes the full 10 varint bytes.
        output.WriteRawTag(8);
        output.WriteInt64(MessageId);
      }
      if (callResult_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(CallResult);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (MessageId != 0L) {
        // One tag byte plus the varint length, e.g. id 300 needs 2 varint bytes, 3 in total.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MessageId);
      }
      if (callResult_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CallResult);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ClientToServer other) {
      if (other == null) {
        return;
      }
      if (other.MessageId != 0L) {
        MessageId = other.MessageId;
      }
      // A fresh CallResult is created before merging so this message never shares other's
      // instance.
      if (other.callResult_ != null) {
        if (callResult_ == null) {
          CallResult = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CallResult();
        }
        CallResult.MergeFrom(other.CallResult);
      }
      // Unknown fields from both sides are combined.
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
      // Wire type 4 in the low three bits is an end group, which stops reading here.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            MessageId = input.ReadInt64();
            break;
          }
          case 18: {
            // If tag 18 appears twice, the second body merges into the first, so its rows are
            // appended.
            if (callResult_ == null) {
              CallResult = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CallResult();
            }
            input.ReadMessage(CallResult);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
