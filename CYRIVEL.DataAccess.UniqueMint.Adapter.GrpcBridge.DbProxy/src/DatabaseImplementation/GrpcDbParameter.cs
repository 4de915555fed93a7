/*
 * Wraps a RemoteDbParameter so that the name, value and data type set through the ADO.NET
 * DbParameter API go directly into the message sent with the command. DbType is translated to and
 * from a smaller set of GrpcDataType values, so some types do not survive a round trip. The other
 * DbParameter properties are only stored on this object.
 */
using System.Data;
using System.Data.Common;
using CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy.DatabaseImplementation
{
    public class GrpcDbParameter :DbParameter
    {
        public RemoteDbParameter RemoteDbParameter { get; } = new RemoteDbParameter();
        public override void ResetDbType()
        {
            // String is also what any unmapped DbType turns into.
            DbType = DbType.String;
        }

        /// <summary>
        /// Read side of the mapping: Integer always reads back as Int32, and anything unmapped
        /// reads back as String.
        /// </summary>
        public override DbType DbType { get => RemoteDbParameter.DataType switch
        {
            GrpcDataType.Binary => DbType.Binary,
            GrpcDataType.DateTime => DbType.DateTime,
            GrpcDataType.Double => DbType.Double,
            GrpcDataType.Guid => DbType.Guid,
            GrpcDataType.Integer => DbType.Int32,
            _ => DbType.String
        };
            set
            {
                switch (value)
                {
                    case DbType.Binary:
                        RemoteDbParameter.DataType = GrpcDataType.Binary;
                        break;
                    case DbType.DateTime:
                        RemoteDbParameter.DataType = GrpcDataType.DateTime;
                        break;
                    case DbType.Double:
                        RemoteDbParameter.DataType = GrpcDataType.Double;
                        break;
                    case DbType.Guid:
                        RemoteDbParameter.DataType = GrpcDataType.Guid;
                        break;
                    // All three integer widths share one wire type, so setting Int64 and then
                    // reading DbType gives Int32.
                    case DbType.Int16:
                    case DbType.Int32:
                    case DbType.Int64:
                        RemoteDbParameter.DataType = GrpcDataType.Integer;
                        break;
                    // Every other type, such as Decimal or Boolean, is stored as String.
                    default:
                        RemoteDbParameter.DataType = GrpcDataType.String;
                        break;
                }
            }
        }

        /// <summary>
        /// This property and the auto-properties that follow are not copied into RemoteDbParameter.
        /// </summary>
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get => RemoteDbParameter.Name;
            set => RemoteDbParameter.Name = value; }
        public override string SourceColumn { get; set; }
        public override object Value { get => RemoteDbParameter.Value;
            set => RemoteDbParameter.Value = value; }
        public override bool SourceColumnNullMapping { get; set; }
        public override int Size { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
    }
}
