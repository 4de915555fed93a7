using System;
using Google.Protobuf.WellKnownTypes;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services
{
    /// <summary>
    /// Reads the one value a DataPoint holds as a plain object, the way a data reader hands it out.
    /// </summary>
    public sealed partial class DataPoint
    {
        /// <summary>
        /// Null and an unset point read as null, DbNull as DBNull.Value, a timestamp as a UTC DateTime.
        /// </summary>
        public object Value
        {
            get
            {
                switch (DataCase)
                {
                    case DataOneofCase.StringValue:
                        return StringValue;
                    case DataOneofCase.DbNull:
                        return DBNull.Value;
                    case DataOneofCase.BinaryValue:
                        return BinaryValue.ToByteArray();
                    case DataOneofCase.DoubleValue:
                        return DoubleValue;
                    case DataOneofCase.IntValue:
                        return IntValue;
                    case DataOneofCase.DateTimeValue:
                        return DateTimeValue.ToDateTime();
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Builds the point for a value by its runtime type. Integers other than byte, short and int,
        /// and every other type, go as invariant text for the other side to convert.
        /// </summary>
        internal static DataPoint FromValue(object value)
        {
            switch (value)
            {
                case null:
                    return new DataPoint { Null = true };
                case DBNull _:
                    return new DataPoint { DbNull = true };
                case string text:
                    return new DataPoint { StringValue = text };
                case byte[] bytes:
                    return new DataPoint { BinaryValue = Google.Protobuf.ByteString.CopyFrom(bytes) };
                case int _:
                case short _:
                case byte _:
                    return new DataPoint { IntValue = Convert.ToInt32(value) };
                case double _:
                case float _:
                case decimal _:
                    return new DataPoint { DoubleValue = Convert.ToDouble(value) };
                case DateTime dateTime:
                    // The wall-clock time is kept; Timestamp only takes UTC kinds.
                    return new DataPoint { DateTimeValue = Timestamp.FromDateTime(
                        dateTime.Kind == DateTimeKind.Utc ? dateTime : DateTime.SpecifyKind(dateTime, DateTimeKind.Utc)) };
                default:
                    return new DataPoint { StringValue = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) };
            }
        }
    }
}
