/*
 * Holds the outcome of one call as a protobuf message: an error flag, an error text, an optional
 * single DataPoint and a list of DataRow entries. Values arrive through the setters, through
 * MergeFrom from another instance, or through parsing, where InternalMergeFrom dispatches on each
 * wire tag. Writing goes back out through InternalWriteTo, and CalculateSize mirrors it field by
 * field, so the two must change together. Fields at their default (false, empty string, null, no
 * rows) are left off the wire and so read back the same as unset ones. Tags the parser does not
 * recognise are kept in _unknownFields and written out again.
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
  public sealed partial class CallResult : pb::IMessage<CallResult>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by all instances; its factory makes an empty CallResult that parsing
    /// then fills.
    /// </summary>
    private static readonly pb::MessageParser<CallResult> _parser = new pb::MessageParser<CallResult>(() => new CallResult());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, so every use below checks for
    /// null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CallResult> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position in the reflection class's message list;
      // the index must match that position.
      get { return global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcBridgeReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CallResult() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CallResult(CallResult other) : this() {
      isError_ = other.isError_;
      errorMessage_ = other.errorMessage_;
      // Data is cloned rather than shared, and Rows gets its own list, so edits to the copy do not
      // reach the original; the string is immutable and can be shared.
      data_ = other.data_ != null ? other.data_.Clone() : null;
      rows_ = other.rows_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CallResult Clone() {
      return new CallResult(this);
    }

    /// <summary>Field number for the "IsError" field.</summary>
    public const int IsErrorFieldNumber = 1;
    private bool isError_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsError {
      get { return isError_; }
      set {
        isError_ = value;
      }
    }

    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 2;
    private string errorMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        // Null is rejected with an exception; the empty string is the default and is what "not
        // set" looks like on the wire.
        errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Data" field.</summary>
    public const int DataFieldNumber = 3;
    private global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint data_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint Data {
      get { return data_; }
      set {
        data_ = value;
      }
    }

    /// <summary>Field number for the "Rows" field.</summary>
    public const int RowsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 shifted left by three bits with wire type 2 (length-delimited), the same
    /// value case 34 in InternalMergeFrom matches.
    /// </summary>
    private static readonly pb::FieldCodec<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataRow> _repeated_rows_codec
        = pb::FieldCodec.ForMessage(34, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataRow.Parser);
    /// <summary>
    /// Readonly and exposed only through a getter, so callers add and remove rows but never swap
    /// the list; MergeFrom and parsing append to it.
    /// </summary>
    private readonly pbc::RepeatedField<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataRow> rows_ = new pbc::RepeatedField<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataRow>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataRow> Rows {
      get { return rows_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CallResult);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CallResult other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IsError != other.IsError) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      // object.Equals treats two nulls as equal and one null as unequal, so an absent Data is
      // handled on either side.
      if (!object.Equals(Data, other.Data)) return false;
      if(!rows_.Equals(other.rows_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-default values feed the hash, matching what is written, so equal instances hash
      // alike.
      if (IsError != false) hash ^= IsError.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (data_ != null) hash ^= Data.GetHashCode();
      hash ^= rows_.GetHashCode();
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
      if (IsError != false) {
        // Tag 8 is field 1 with wire type 0 (varint).
        output.WriteRawTag(8);
        output.WriteBool(IsError);
      }
      if (ErrorMessage.Length != 0) {
        // Tag 18 is field 2, length-delimited; WriteString adds the length prefix.
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      if (data_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Data);
      }
      // Each row gets its own tag 34 and length prefix; an empty list writes nothing.
      rows_.WriteTo(ref output, _repeated_rows_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (IsError != false) {
        // One tag byte plus one byte for the bool.
        size += 1 + 1;
      }
      if (ErrorMessage.Length != 0) {
        // One tag byte; ComputeStringSize already counts the length prefix and the UTF-8 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (data_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Data);
      }
      size += rows_.CalculateSize(_repeated_rows_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CallResult other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging a result with IsError false into one with
      // IsError true leaves it true.
      if (other.IsError != false) {
        IsError = other.IsError;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      // Data is merged field by field into the existing instance, or into a new one, rather than
      // pointing at other's object.
      if (other.data_ != null) {
        if (data_ == null) {
          Data = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint();
        }
        Data.MergeFrom(other.Data);
      }
      // Rows are appended, not replaced: merging 2 rows into a result holding 3 leaves 5.
      rows_.Add(other.rows_);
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
      // Wire type 4 in the low three bits marks an end group, which ends this message's fields.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are stored so they survive a later write.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            IsError = input.ReadBool();
            break;
          }
          case 18: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 26: {
            // A second tag 26 on the wire merges into the same DataPoint instead of replacing it.
            if (data_ == null) {
              Data = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint();
            }
            input.ReadMessage(Data);
            break;
          }
          case 34: {
            // Appends the row read after this tag; each occurrence of tag 34 adds one more entry.
            rows_.AddEntriesFrom(ref input, _repeated_rows_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
