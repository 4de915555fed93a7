/*
 * Lists the value kinds a gRPC payload can carry, and each OriginalName attribute gives the name
 * protobuf reflection uses when formatting or parsing that value.
 */
using System;
using Google.Protobuf.Reflection;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services
{
    public enum GrpcDataType
    {
        /// <summary>
        /// Zero is the proto3 default, so an unset field reads as Undefined.
        /// </summary>
        [OriginalName("Undefined")]
        Undefined = 0,
        [OriginalName("Integer")]
        Integer = 1,
        [OriginalName("Guid")]
        Guid = 2,
        [OriginalName("String")]
        String = 3,
        [OriginalName("Binary")]
        Binary = 4,
        [OriginalName("DateTime")]
        DateTime = 5,
        [OriginalName("Double")]
        Double = 6
    }
}
