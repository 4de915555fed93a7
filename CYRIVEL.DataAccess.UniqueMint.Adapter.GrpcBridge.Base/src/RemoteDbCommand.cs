/*
 * Defines RemoteDbCommand, a protobuf message that carries a command's text, timeout, command type
 * and a list of RemoteDbParameter messages. Writing goes from WriteTo into InternalWriteTo, and
 * reading goes from MergeFrom on a stream into InternalMergeFrom. CalculateSize must count exactly
 * the bytes that InternalWriteTo emits. Fields left at their defaults (empty text, zero timeout,
 * CommandType.Zero, no parameters) are not written, so a default field and an absent one read back
 * the same. Tags the parser does not recognise are kept in _unknownFields and written out again
 * after the known fields.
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
  public sealed partial class RemoteDbCommand : pb::IMessage<RemoteDbCommand>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory builds an empty RemoteDbCommand for parsing to fill.
    /// </summary>
    private static readonly pb::MessageParser<RemoteDbCommand> _parser = new pb::MessageParser<RemoteDbCommand>(() => new RemoteDbCommand());
    /// <summary>
    /// Holds fields read with tags that InternalMergeFrom does not handle. It stays null until one
    /// appears, and every use checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RemoteDbCommand> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 8 selects this message from GrpcBridgeReflection.Descriptor's message list, so it
      // must stay in step with that list's order.
      get { return global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcBridgeReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RemoteDbCommand() {
      OnConstruction();
    }

    /// <summary>
    /// If no part of this partial class gives this method a body, the call in the constructor does
    /// nothing.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RemoteDbCommand(RemoteDbCommand other) : this() {
      commandText_ = other.commandText_;
      commandTimeout_ = other.commandTimeout_;
      commandType_ = other.commandType_;
      // Parameters gets its own RepeatedField through Clone, so adding or removing entries on the
      // copy leaves the source list unchanged. The strings and the enum are immutable and are
      // shared as they are.
      parameters_ = other.parameters_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RemoteDbCommand Clone() {
      return new RemoteDbCommand(this);
    }

    /// <summary>Field number for the "CommandText" field.</summary>
    public const int CommandTextFieldNumber = 1;
    private string commandText_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CommandText {
      get { return commandText_; }
      set {
        // A null value throws. The empty string is the cleared state and is not serialized.
        commandText_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CommandTimeout" field.</summary>
    public const int CommandTimeoutFieldNumber = 2;
    /// <summary>
    /// Zero is the default and is not written, so zero and absent cannot be told apart. A negative
    /// value encodes as a ten-byte varint.
    /// </summary>
    private int commandTimeout_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CommandTimeout {
      get { return commandTimeout_; }
      set {
        commandTimeout_ = value;
      }
    }

    /// <summary>Field number for the "CommandType" field.</summary>
    public const int CommandTypeFieldNumber = 3;
    private global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CommandType commandType_ = global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CommandType.Zero;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CommandType CommandType {
      get { return commandType_; }
      set {
        commandType_ = value;
      }
    }

    /// <summary>Field number for the "Parameters" field.</summary>
    public const int ParametersFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2 (length-delimited): 4 &lt;&lt; 3 | 2 = 34. Each parameter
    /// is written and read as its own embedded message through RemoteDbParameter.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.RemoteDbParameter> _repeated_parameters_codec
        = pb::FieldCodec.ForMessage(34, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.RemoteDbParameter.Parser);
    /// <summary>
    /// The list reference is readonly, so callers change its contents through Parameters and never
    /// replace it. This is why the copy constructor clones the list and MergeFrom appends to it.
    /// </summary>
    private readonly pbc::RepeatedField<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.RemoteDbParameter> parameters_ = new pbc::RepeatedField<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.RemoteDbParameter>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.RemoteDbParameter> Parameters {
      get { return parameters_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RemoteDbCommand);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RemoteDbCommand other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CommandText != other.CommandText) return false;
      if (CommandTimeout != other.CommandTimeout) return false;
      if (CommandType != other.CommandType) return false;
      // RepeatedField equality compares the items in order, so the same parameters in a different
      // order make two commands unequal.
      if(!parameters_.Equals(other.parameters_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Fields at their default add nothing to the hash, which matches their absence on the wire.
      if (CommandText.Length != 0) hash ^= CommandText.GetHashCode();
      if (CommandTimeout != 0) hash ^= CommandTimeout.GetHashCode();
      if (CommandType != global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CommandType.Zero) hash ^= CommandType.GetHashCode();
      hash ^= parameters_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text for debugging and for the DebuggerDisplay attribute, not for data
      // exchange.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (CommandText.Length != 0) {
        // Each raw tag fits in one byte because the field numbers are below 16. Here 10 is field 1
        // length-delimited, 16 is field 2 varint, and 24 is field 3 varint.
        output.WriteRawTag(10);
        output.WriteString(CommandText);
      }
      if (CommandTimeout != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(CommandTimeout);
      }
      if (CommandType != global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CommandType.Zero) {
        output.WriteRawTag(24);
        output.WriteEnum((int) CommandType);
      }
      // Each parameter is emitted as tag 34, then a length, then its bytes. An empty list writes
      // nothing.
      parameters_.WriteTo(ref output, _repeated_parameters_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (CommandText.Length != 0) {
        // Counts one tag byte plus the length prefix and the UTF-8 bytes. For example, "abc" gives
        // 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CommandText);
      }
      if (CommandTimeout != 0) {
        // For example, a timeout of 30 costs 1 + 1 = 2 bytes, while -1 costs 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CommandTimeout);
      }
      if (CommandType != global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CommandType.Zero) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CommandType);
      }
      // Must mirror InternalWriteTo, so any condition or field changed there has to change here
      // too.
      size += parameters_.CalculateSize(_repeated_parameters_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RemoteDbCommand other) {
      // Merging null does nothing rather than raising an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging a message with empty text keeps this
      // command's text.
      if (other.CommandText.Length != 0) {
        CommandText = other.CommandText;
      }
      if (other.CommandTimeout != 0) {
        CommandTimeout = other.CommandTimeout;
      }
      if (other.CommandType != global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CommandType.Zero) {
        CommandType = other.CommandType;
      }
      // Parameters are appended, not replaced. Merging a command with two parameters into one with
      // three leaves five.
      parameters_.Add(other.parameters_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom. Fields already set are overwritten or appended
      // to, never cleared first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag hold its wire type, and wire type 4 marks the end of an
      // enclosing group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any other tag is stored as an unknown field, including a known field number sent
            // with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value wins.
            CommandText = input.ReadString();
            break;
          }
          case 16: {
            CommandTimeout = input.ReadInt32();
            break;
          }
          case 24: {
            // The number is cast without a range check, so values not named in CommandType are
            // kept as they are.
            CommandType = (global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CommandType) input.ReadEnum();
            break;
          }
          case 34: {
            // Reads one parameter for each tag-34 entry and appends it.
            parameters_.AddEntriesFrom(ref input, _repeated_parameters_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
