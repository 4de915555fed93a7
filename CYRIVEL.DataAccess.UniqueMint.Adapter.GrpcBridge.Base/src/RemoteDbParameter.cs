/*
 * Defines RemoteDbParameter, a protobuf message holding a parameter's name, a GrpcDataType and an
 * optional DataPoint that carries the value; RemoteDbCommand lists these in its Parameters field.
 * Name and DataType are left off the wire at their defaults (empty string,
 * GrpcDataType.Undefined). Data is written whenever it is not null, so a missing value stays
 * distinct from an empty one. Writing runs through WriteTo and InternalWriteTo, and parsing
 * through MergeFrom and InternalMergeFrom. The Value property in another part of this partial
 * class reads and sets Data.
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
  public sealed partial class RemoteDbParameter : pb::IMessage<RemoteDbParameter>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<RemoteDbParameter> _parser = new pb::MessageParser<RemoteDbParameter>(() => new RemoteDbParameter());
    /// <summary>
    /// Holds unrecognised tags read from the wire. It stays null until the first one, and its
    /// contents are written again on output.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RemoteDbParameter> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 9 picks this message from GrpcBridgeReflection.Descriptor's message list and must
      // match that list's order.
      get { return global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcBridgeReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RemoteDbParameter() {
      OnConstruction();
    }

    /// <summary>
    /// If no part of the class gives this method a body, the constructor's call does nothing.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RemoteDbParameter(RemoteDbParameter other) : this() {
      name_ = other.name_;
      dataType_ = other.dataType_;
      // Data is cloned when present, so the copy and the source never share one DataPoint. A null
      // Data stays null.
      data_ = other.data_ != null ? other.data_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RemoteDbParameter Clone() {
      return new RemoteDbParameter(this);
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 1;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        // A null value throws. The empty string is the default and is not serialized.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DataType" field.</summary>
    public const int DataTypeFieldNumber = 2;
    /// <summary>
    /// Undefined is the default and is never written, so a parameter without a type reads back as
    /// Undefined.
    /// </summary>
    private global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcDataType dataType_ = global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcDataType.Undefined;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcDataType DataType {
      get { return dataType_; }
      set {
        dataType_ = value;
      }
    }

    /// <summary>Field number for the "Data" field.</summary>
    public const int DataFieldNumber = 3;
    /// <summary>
    /// Null means no value is set. The setter accepts null, which clears the field.
    /// </summary>
    private global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint data_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint Data {
      get { return data_; }
      set {
        data_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RemoteDbParameter);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RemoteDbParameter other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (DataType != other.DataType) return false;
      // object.Equals handles a null on either side and otherwise uses DataPoint's own Equals.
      if (!object.Equals(Data, other.Data)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (DataType != global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcDataType.Undefined) hash ^= DataType.GetHashCode();
      // Tests the field rather than a default value, so an absent Data adds nothing to the hash.
      if (data_ != null) hash ^= Data.GetHashCode();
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
      if (Name.Length != 0) {
        // Tag 10 is field 1 length-delimited, 16 is field 2 varint, and 26 is field 3
        // length-delimited (3 << 3 | 2).
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (DataType != global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcDataType.Undefined) {
        output.WriteRawTag(16);
        output.WriteEnum((int) DataType);
      }
      if (data_ != null) {
        output.WriteRawTag(26);
        // WriteMessage writes the DataPoint's length first and then its bytes. An empty DataPoint
        // therefore still costs two bytes: the tag and a zero length.
        output.WriteMessage(Data);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (DataType != global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcDataType.Undefined) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) DataType);
      }
      if (data_ != null) {
        // ComputeMessageSize already includes the length prefix, and the added 1 is the tag byte.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Data);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RemoteDbParameter other) {
      if (other == null) {
        return;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.DataType != global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcDataType.Undefined) {
        DataType = other.DataType;
      }
      // Data is merged field by field, not replaced. A fresh DataPoint is created if none exists,
      // so any values in this Data that other.Data leaves at their defaults survive.
      if (other.data_ != null) {
        if (data_ == null) {
          Data = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint();
        }
        Data.MergeFrom(other.Data);
      }
      // Unknown fields from both messages are combined.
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
      // Wire type 4 is an end-group marker, and it stops reading this message.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are kept instead of dropped, so they survive a read-write round
            // trip.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Name = input.ReadString();
            break;
          }
          case 16: {
            // Enum numbers not named in GrpcDataType are cast through unchanged.
            DataType = (global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcDataType) input.ReadEnum();
            break;
          }
          case 26: {
            // A second tag-26 entry merges into the existing Data instead of replacing it, the
            // same rule MergeFrom follows.
            if (data_ == null) {
              Data = new global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint();
            }
            input.ReadMessage(Data);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
