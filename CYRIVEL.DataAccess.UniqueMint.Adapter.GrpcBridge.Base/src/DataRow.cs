/*
 * Holds one row as an ordered list of DataPoint messages and reads and writes it in protobuf wire
 * format. Each column travels as field 1, one length-delimited DataPoint per entry, so the order
 * on the wire is the column order. Parsing appends to Columns and keeps fields it has no case for
 * in _unknownFields. Writing emits those fields after the columns, so they survive a round trip.
 * Equality and hashing cover both the columns, in order, and the unknown fields.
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
  public sealed partial class DataRow : pb::IMessage<DataRow>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single parser is shared by all callers; its factory builds an empty DataRow for each
    /// parse.
    /// </summary>
    private static readonly pb::MessageParser<DataRow> _parser = new pb::MessageParser<DataRow>(() => new DataRow());
    /// <summary>
    /// Stays null until parsing meets a tag with no case below; the null checks in writing, sizing
    /// and hashing rely on that.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DataRow> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 12 must match this message's position among the message types of
      // GrpcBridgeReflection.Descriptor, or reflection and JSON formatting would use another
      // message's layout.
      get { return global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcBridgeReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DataRow() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DataRow(DataRow other) : this() {
      // RepeatedField.Clone gives the copy its own list, so adding or removing columns on one row
      // leaves the other's list as it was.
      columns_ = other.columns_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DataRow Clone() {
      return new DataRow(this);
    }

    /// <summary>Field number for the "Columns" field.</summary>
    public const int ColumnsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2, (1 &lt;&lt; 3) | 2 = 10; writing, sizing and parsing all
    /// use this one codec, so they agree.
    /// </summary>
    private static readonly pb::FieldCodec<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint> _repeated_columns_codec
        = pb::FieldCodec.ForMessage(10, global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint.Parser);
    /// <summary>
    /// Readonly and there is no setter, so callers edit this list in place through Columns and it
    /// is never null.
    /// </summary>
    private readonly pbc::RepeatedField<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint> columns_ = new pbc::RepeatedField<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint> Columns {
      get { return columns_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as DataRow);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DataRow other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField.Equals compares the count and then each entry in order, so the same points
      // in another order make two rows unequal.
      if(!columns_.Equals(other.columns_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Starts from 1 and XORs in the list hash and, when present, the unknown fields, the same
      // parts Equals compares.
      hash ^= columns_.GetHashCode();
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
      // Each column goes out as tag 10, its length, then its bytes, in list order.
      columns_.WriteTo(ref output, _repeated_columns_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // For example, two points of 3 bytes each cost 1 tag byte, 1 length byte and 3 body bytes
      // apiece, so 10 in all.
      size += columns_.CalculateSize(_repeated_columns_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DataRow other) {
      if (other == null) {
        return;
      }
      // Appends the other row's columns after this row's own rather than replacing them.
      columns_.Add(other.columns_);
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
            // Unrecognised tags are kept rather than dropped, and InternalWriteTo writes them back
            // out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each tag 10 adds one DataPoint at the end, so repeated occurrences rebuild the
            // column list in wire order.
            columns_.AddEntriesFrom(ref input, _repeated_columns_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
