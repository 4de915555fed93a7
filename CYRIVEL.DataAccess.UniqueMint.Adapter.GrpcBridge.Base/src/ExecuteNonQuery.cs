/*
 * Wraps one RemoteDbCommand in a message and reads and writes it in protobuf wire format, as
 * message index 3 of GrpcBridgeReflection. The command is optional: a null DbCommand is left out
 * of the output, the size and the hash, and two wrappers with null commands compare equal. Both
 * parsing and MergeFrom merge incoming command data into the existing RemoteDbCommand, creating it
 * first if absent. As a result, two occurrences of field 1 combine instead of the last one
 * winning. Fields without a case here are kept in _unknownFields and written back after the
 * command.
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
  public sealed partial class ExecuteNonQuery : pb::IMessage<ExecuteNonQuery>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser instance serves all callers; each parse starts from a new empty ExecuteNonQuery.
    /// </summary>
    private static readonly pb::MessageParser<ExecuteNonQuery> _parser = new pb::MessageParser<ExecuteNonQuery>(() => new ExecuteNonQuery());
    /// <summary>
    /// Null until parsing or a merge brings in a field this message has no case for.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ExecuteNonQuery> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 must match this message's position in
      // GrpcBridgeReflection.Descriptor.MessageTypes; any other value gives reflection the wrong
      // layout.
      get { return global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcBridgeReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ExecuteNonQuery() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ExecuteNonQuery(ExecuteNonQuery other) : this() {
      // A null command stays null; otherwise the copy receives the result of RemoteDbCommand.Clone
      // instead of the same reference.
      dbCommand_ = other.dbCommand_ != null ? other.dbCommand_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ExecuteNonQuery Clone() {
      return new ExecuteNonQuery(this);
    }

    /// <summary>Field number for the "DbCommand" field.</summary>
    public const int DbCommandFieldNumber = 1;
    private global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.RemoteDbCommand dbCommand_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.RemoteDbCommand DbCommand {
      get { return dbCommand_; }
      // There is no null check, so assigning null clears the field and it is then skipped on
      // write.
      set {
        dbCommand_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ExecuteNonQuery);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ExecuteNonQuery other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals is true when both commands are null and false when only one is; two set
      // commands are compared with RemoteDbCommand.Equals.
      if (!object.Equals(DbCommand, other.DbCommand)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An unset command adds nothing here, matching Equals, which treats two null commands as
      // equal.
      if (dbCommand_ != null) hash ^= DbCommand.GetHashCode();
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
      if (dbCommand_ != null) {
        // Tag 10 is field 1 with wire type 2 (length-delimited), written only when a command is
        // set.
        output.WriteRawTag(10);
        output.WriteMessage(DbCommand);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (dbCommand_ != null) {
        // One byte for tag 10 plus ComputeMessageSize, which counts the length prefix and the
        // body; a 20-byte command gives 1 + 1 + 20 = 22.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DbCommand);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ExecuteNonQuery other) {
      if (other == null) {
        return;
      }
      // Only a set command is merged; an unset one in other leaves this command as it was rather
      // than clearing it.
      if (other.dbCommand_ != null) {
        if (dbCommand_ == null) {
          DbCommand = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.RemoteDbCommand();
        }
        // Folds other's command into ours field by field under RemoteDbCommand.MergeFrom rather
        // than swapping in other's instance.
        DbCommand.MergeFrom(other.DbCommand);
      }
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
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Fields with no case are kept so that InternalWriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated field 1 in the input reads into the same instance, so its data merges
            // with what came before.
            if (dbCommand_ == null) {
              DbCommand = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.RemoteDbCommand();
            }
            input.ReadMessage(DbCommand);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
