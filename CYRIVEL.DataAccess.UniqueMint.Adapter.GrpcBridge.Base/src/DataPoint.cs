/*
 * Carries one value as a protobuf oneof: a string, a null flag, a database-null flag, bytes, a
 * double, an int or a timestamp, or nothing. All cases share the object field data_, and dataCase_
 * records which one it holds; each setter writes both, so setting one case discards the previous
 * one. Getters for a case other than the current one return that type's default instead of
 * throwing. Writing, sizing, equality and hashing all test the current case, so only the held
 * value reaches the wire, and it is written even at its default value. Parsing sets cases in tag
 * order, so when several oneof tags arrive the last one read wins.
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
  public sealed partial class DataPoint : pb::IMessage<DataPoint>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser; its factory builds an empty DataPoint with case None.
    /// </summary>
    private static readonly pb::MessageParser<DataPoint> _parser = new pb::MessageParser<DataPoint>(() => new DataPoint());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DataPoint> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index of this message in the reflection class's message list.
      get { return global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcBridgeReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DataPoint() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DataPoint(DataPoint other) : this() {
      // Copies only the current case; None leaves data_ null. Strings and ByteString values are
      // immutable and are shared, while the Timestamp is cloned.
      switch (other.DataCase) {
        case DataOneofCase.StringValue:
          StringValue = other.StringValue;
          break;
        case DataOneofCase.Null:
          Null = other.Null;
          break;
        case DataOneofCase.DbNull:
          DbNull = other.DbNull;
          break;
        case DataOneofCase.BinaryValue:
          BinaryValue = other.BinaryValue;
          break;
        case DataOneofCase.DoubleValue:
          DoubleValue = other.DoubleValue;
          break;
        case DataOneofCase.IntValue:
          IntValue = other.IntValue;
          break;
        case DataOneofCase.DateTimeValue:
          DateTimeValue = other.DateTimeValue.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DataPoint Clone() {
      return new DataPoint(this);
    }

    /// <summary>Field number for the "StringValue" field.</summary>
    public const int StringValueFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string StringValue {
      // Reads "" whenever another case is held, e.g. after IntValue = 5, StringValue is "" and
      // HasStringValue is false.
      get { return HasStringValue ? (string) data_ : ""; }
      set {
        // Null throws; to remove the value use ClearStringValue or ClearData.
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        dataCase_ = DataOneofCase.StringValue;
      }
    }
    /// <summary>Gets whether the "StringValue" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasStringValue {
      get { return dataCase_ == DataOneofCase.StringValue; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "StringValue" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearStringValue() {
      if (HasStringValue) {
        // Clears only when this case is current, so calling it while an int is held leaves the int
        // alone.
        ClearData();
      }
    }

    /// <summary>Field number for the "Null" field.</summary>
    public const int NullFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Null {
      // Reads false both when unset and when set to false; HasNull or DataCase is the way to tell
      // them apart.
      get { return HasNull ? (bool) data_ : false; }
      set {
        // Setting false still makes Null the current case, and it is then written as tag 16 with
        // value 0.
        data_ = value;
        dataCase_ = DataOneofCase.Null;
      }
    }
    /// <summary>Gets whether the "Null" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasNull {
      get { return dataCase_ == DataOneofCase.Null; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "Null" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearNull() {
      if (HasNull) {
        ClearData();
      }
    }

    /// <summary>Field number for the "DbNull" field.</summary>
    public const int DbNullFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool DbNull {
      // Same rules as Null: false is returned when another case is held, and an explicit false
      // still marks the case.
      get { return HasDbNull ? (bool) data_ : false; }
      set {
        data_ = value;
        dataCase_ = DataOneofCase.DbNull;
      }
    }
    /// <summary>Gets whether the "DbNull" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasDbNull {
      get { return dataCase_ == DataOneofCase.DbNull; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "DbNull" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearDbNull() {
      if (HasDbNull) {
        ClearData();
      }
    }

    /// <summary>Field number for the "BinaryValue" field.</summary>
    public const int BinaryValueFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString BinaryValue {
      // Returns ByteString.Empty, never null, when another case is held.
      get { return HasBinaryValue ? (pb::ByteString) data_ : pb::ByteString.Empty; }
      set {
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        dataCase_ = DataOneofCase.BinaryValue;
      }
    }
    /// <summary>Gets whether the "BinaryValue" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasBinaryValue {
      get { return dataCase_ == DataOneofCase.BinaryValue; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "BinaryValue" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearBinaryValue() {
      if (HasBinaryValue) {
        ClearData();
      }
    }

    /// <summary>Field number for the "DoubleValue" field.</summary>
    public const int DoubleValueFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double DoubleValue {
      // Returns 0 when another case is held, so HasDoubleValue separates a stored 0 from no value.
      get { return HasDoubleValue ? (double) data_ : 0D; }
      set {
        data_ = value;
        dataCase_ = DataOneofCase.DoubleValue;
      }
    }
    /// <summary>Gets whether the "DoubleValue" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasDoubleValue {
      get { return dataCase_ == DataOneofCase.DoubleValue; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "DoubleValue" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearDoubleValue() {
      if (HasDoubleValue) {
        ClearData();
      }
    }

    /// <summary>Field number for the "IntValue" field.</summary>
    public const int IntValueFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int IntValue {
      // Returns 0 when another case is held; an explicit 0 is still written because writing tests
      // HasIntValue.
      get { return HasIntValue ? (int) data_ : 0; }
      set {
        data_ = value;
        dataCase_ = DataOneofCase.IntValue;
      }
    }
    /// <summary>Gets whether the "IntValue" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasIntValue {
      get { return dataCase_ == DataOneofCase.IntValue; }
    }
    /// <summary> Clears the value of the oneof if it's currently set to "IntValue" </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearIntValue() {
      if (HasIntValue) {
        ClearData();
      }
    }

    /// <summary>Field number for the "DateTimeValue" field.</summary>
    public const int DateTimeValueFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp DateTimeValue {
      // Returns null, not a default Timestamp, when another case is held.
      get { return dataCase_ == DataOneofCase.DateTimeValue ? (global::Google.Protobuf.WellKnownTypes.Timestamp) data_ : null; }
      set {
        data_ = value;
        // Assigning null sets the case to None, so it clears whatever the oneof held, even an int
        // or string.
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.DateTimeValue;
      }
    }

    /// <summary>
    /// Holds the current case's value; bools, doubles and ints are boxed here and unboxed by the
    /// getters after the case check.
    /// </summary>
    private object data_;
    /// <summary>Enum of possible cases for the "Data" oneof.</summary>
    public enum DataOneofCase {
      None = 0,
      StringValue = 1,
      Null = 2,
      DbNull = 3,
      BinaryValue = 4,
      DoubleValue = 5,
      IntValue = 6,
      DateTimeValue = 7,
    }
    /// <summary>
    /// None means no value; it is also what ClearData resets to.
    /// </summary>
    private DataOneofCase dataCase_ = DataOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DataOneofCase DataCase {
      get { return dataCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearData() {
      dataCase_ = DataOneofCase.None;
      // Dropping the reference makes the getters fall back to defaults.
      data_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as DataPoint);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DataPoint other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Each getter yields a default for inactive cases, so these lines compare at most one real
      // value; the DataCase check below separates, say, IntValue 0 from an unset point, which read
      // the same here.
      if (StringValue != other.StringValue) return false;
      if (Null != other.Null) return false;
      if (DbNull != other.DbNull) return false;
      if (BinaryValue != other.BinaryValue) return false;
      // Compares the raw bits, so NaN equals an identical NaN, while 0.0 and -0.0 differ.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DoubleValue, other.DoubleValue)) return false;
      if (IntValue != other.IntValue) return false;
      // Null-safe; both sides read null unless the timestamp case is current.
      if (!object.Equals(DateTimeValue, other.DateTimeValue)) return false;
      if (DataCase != other.DataCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (HasStringValue) hash ^= StringValue.GetHashCode();
      if (HasNull) hash ^= Null.GetHashCode();
      if (HasDbNull) hash ^= DbNull.GetHashCode();
      if (HasBinaryValue) hash ^= BinaryValue.GetHashCode();
      if (HasDoubleValue) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DoubleValue);
      if (HasIntValue) hash ^= IntValue.GetHashCode();
      if (dataCase_ == DataOneofCase.DateTimeValue) hash ^= DateTimeValue.GetHashCode();
      // Mixing in the case number separates equal-looking values: IntValue 0 hashes to 1 ^ 0 ^ 6 =
      // 7, while an unset point hashes to 1.
      hash ^= (int) dataCase_;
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
      if (HasStringValue) {
        // Tag 10 is field 1, length-delimited.
        output.WriteRawTag(10);
        output.WriteString(StringValue);
      }
      if (HasNull) {
        output.WriteRawTag(16);
        output.WriteBool(Null);
      }
      if (HasDbNull) {
        output.WriteRawTag(24);
        output.WriteBool(DbNull);
      }
      if (HasBinaryValue) {
        output.WriteRawTag(34);
        output.WriteBytes(BinaryValue);
      }
      if (HasDoubleValue) {
        // Tag 41 is field 5 with wire type 1, a fixed 8-byte value, which is why its size below is
        // 1 + 8.
        output.WriteRawTag(41);
        output.WriteDouble(DoubleValue);
      }
      if (HasIntValue) {
        // Tag 48 is field 6 as a varint; negative ints take 10 bytes.
        output.WriteRawTag(48);
        output.WriteInt32(IntValue);
      }
      if (dataCase_ == DataOneofCase.DateTimeValue) {
        // Tag 58 is field 7, length-delimited, holding the nested Timestamp.
        output.WriteRawTag(58);
        output.WriteMessage(DateTimeValue);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (HasStringValue) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(StringValue);
      }
      if (HasNull) {
        // One tag byte plus one byte for the bool, even when it is false.
        size += 1 + 1;
      }
      if (HasDbNull) {
        size += 1 + 1;
      }
      if (HasBinaryValue) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(BinaryValue);
      }
      if (HasDoubleValue) {
        size += 1 + 8;
      }
      if (HasIntValue) {
        // E.g. IntValue -1 gives 1 + 10 = 11 bytes, and IntValue 5 gives 1 + 1 = 2.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IntValue);
      }
      if (dataCase_ == DataOneofCase.DateTimeValue) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DateTimeValue);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DataPoint other) {
      if (other == null) {
        return;
      }
      // Other's case replaces this one's unless other holds None, in which case the current value
      // stays.
      switch (other.DataCase) {
        case DataOneofCase.StringValue:
          StringValue = other.StringValue;
          break;
        case DataOneofCase.Null:
          Null = other.Null;
          break;
        case DataOneofCase.DbNull:
          DbNull = other.DbNull;
          break;
        case DataOneofCase.BinaryValue:
          BinaryValue = other.BinaryValue;
          break;
        case DataOneofCase.DoubleValue:
          DoubleValue = other.DoubleValue;
          break;
        case DataOneofCase.IntValue:
          IntValue = other.IntValue;
          break;
        case DataOneofCase.DateTimeValue:
          // The getter reads null unless this point already holds a timestamp, so a point that
          // held a string gets a fresh Timestamp here.
          if (DateTimeValue == null) {
            DateTimeValue = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          // Merging into an existing timestamp combines fields rather than replacing the instance.
          DateTimeValue.MergeFrom(other.DateTimeValue);
          break;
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
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each case setter overwrites whatever an earlier tag set, so the last oneof tag in
            // the input wins.
            StringValue = input.ReadString();
            break;
          }
          case 16: {
            Null = input.ReadBool();
            break;
          }
          case 24: {
            DbNull = input.ReadBool();
            break;
          }
          case 34: {
            BinaryValue = input.ReadBytes();
            break;
          }
          case 41: {
            DoubleValue = input.ReadDouble();
            break;
          }
          case 48: {
            IntValue = input.ReadInt32();
            break;
          }
          case 58: {
            // A new Timestamp is built and seeded from the current one only if the timestamp case
            // is active, so a repeated tag 58 merges into it while one after another case starts
            // fresh.
            global::Google.Protobuf.WellKnownTypes.Timestamp subBuilder = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            if (dataCase_ == DataOneofCase.DateTimeValue) {
              subBuilder.MergeFrom(DateTimeValue);
            }
            input.ReadMessage(subBuilder);
            // Assigning at the end switches the case to DateTimeValue only after a successful
            // read.
            DateTimeValue = subBuilder;
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
