/*
 * Builds the protobuf file descriptor for the bridge service's messages once, when the class is
 * first used, from an embedded serialized descriptor. The descriptor of the well-known Timestamp
 * type is passed in as a dependency. Two enum types and fifteen message types are bound to it in a
 * fixed order. Each message class reaches its own descriptor by indexing into this one, as Empty
 * does with MessageTypes[0], so message classes, their parsers and this list all depend on the
 * order set here.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services {

  /// <summary>Holder for reflection information generated from Services/GrpcBridge.proto</summary>
  public static class GrpcBridgeReflection {

    #region Descriptor
    /// <summary>File descriptor for Services/GrpcBridge.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The runtime runs the static constructor before this getter first returns, so callers see
      // the built descriptor. If construction fails, the class is left unusable and every access
      // throws TypeInitializationException.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, inside the static constructor, and never changed afterwards. It is
    /// shared by every message class that asks for its descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once per application domain and blocks other threads until it
    /// finishes. Decoding and building therefore happen at most once, even when several message
    /// types are first used concurrently.
    /// </summary>
    static GrpcBridgeReflection() {
      // The Base64 pieces are joined in order and then decoded into the bytes of a serialized file
      // descriptor. A malformed piece makes FromBase64String throw FormatException, which surfaces
      // as a type-initialization failure on first use. The decoded bytes must describe the same
      // enums, messages, fields and oneofs, in the same order, as the type information passed to
      // FromGeneratedCode below. A mismatch does not show up here when compiling, only when the
      // descriptor is built.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChlTZXJ2aWNlcy9HcnBjQnJpZGdlLnByb3RvEj1MTC5NREUuRGF0YUFjY2Vz",
            "cy5VbmlxdWVNaW50LkFkYXB0ZXIuR3JwY0JyaWRnZS5CYXNlLlNlcnZpY2Vz",
            "Gh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvIgcKBUVtcHR5IicK",
            "D0luaXRpYXRlTWVzc2FnZRIUCgxDb25uZWN0aW9uSWQYASABKAkiIwoPQ2xv",
            "c2VDb25uZWN0aW9uEhAKCFNodXRkb3duGAEgASgIInQKD0V4ZWN1dGVOb25R",
            "dWVyeRJhCglEYkNvbW1hbmQYASABKAsyTi5MTC5NREUuRGF0YUFjY2Vzcy5V",
            "bmlxdWVNaW50LkFkYXB0ZXIuR3JwY0JyaWRnZS5CYXNlLlNlcnZpY2VzLlJl",
            "bW90ZURiQ29tbWFuZCJyCg1FeGVjdXRlUmVhZGVyEmEKCURiQ29tbWFuZBgB",
            "IAEoCzJOLkxMLk1ERS5EYXRhQWNjZXNzLlVuaXF1ZU1pbnQuQWRhcHRlci5H",
            "cnBjQnJpZGdlLkJhc2UuU2VydmljZXMuUmVtb3RlRGJDb21tYW5kInIKDUV4",
            "ZWN1dGVTY2FsYXISYQoJRGJDb21tYW5kGAEgASgLMk4uTEwuTURFLkRhdGFB",
            "Y2Nlc3MuVW5pcXVlTWludC5BZGFwdGVyLkdycGNCcmlkZ2UuQmFzZS5TZXJ2",
            "aWNlcy5SZW1vdGVEYkNvbW1hbmQiKgoOT3BlbkNvbm5lY3Rpb24SGAoQQ29u",
            "bmVjdGlvblN0cmluZxgBIAEoCSI+CglHZXRTY2hlbWESFgoOQ29sbGVjdGlv",
            "bk5hbWUYASABKAkSGQoRUmVzdHJpY3Rpb25WYWx1ZXMYAiADKAkihQIKD1Jl",
            "bW90ZURiQ29tbWFuZBITCgtDb21tYW5kVGV4dBgBIAEoCRIWCg5Db21tYW5k",
            "VGltZW91dBgCIAEoBRJfCgtDb21tYW5kVHlwZRgDIAEoDjJKLkxMLk1ERS5E",
            "YXRhQWNjZXNzLlVuaXF1ZU1pbnQuQWRhcHRlci5HcnBjQnJpZGdlLkJhc2Uu",
            "U2VydmljZXMuQ29tbWFuZFR5cGUSZAoKUGFyYW1ldGVycxgEIAMoCzJQLkxM",
            "Lk1ERS5EYXRhQWNjZXNzLlVuaXF1ZU1pbnQuQWRhcHRlci5HcnBjQnJpZGdl",
            "LkJhc2UuU2VydmljZXMuUmVtb3RlRGJQYXJhbWV0ZXIi2AEKEVJlbW90ZURi",
            "UGFyYW1ldGVyEgwKBE5hbWUYASABKAkSXQoIRGF0YVR5cGUYAiABKA4ySy5M",
            "TC5NREUuRGF0YUFjY2Vzcy5VbmlxdWVNaW50LkFkYXB0ZXIuR3JwY0JyaWRn",
            "ZS5CYXNlLlNlcnZpY2VzLkdycGNEYXRhVHlwZRJWCgREYXRhGAMgASgLMkgu",
            "TEwuTURFLkRhdGFBY2Nlc3MuVW5pcXVlTWludC5BZGFwdGVyLkdycGNCcmlk",
            "Z2UuQmFzZS5TZXJ2aWNlcy5EYXRhUG9pbnQimgUKDlNlcnZlclRvQ2xpZW50",
            "EhEKCU1lc3NhZ2VJZBgBIAEoAxJpCg9DbG9zZUNvbm5lY3Rpb24YAiABKAsy",
            "Ti5MTC5NREUuRGF0YUFjY2Vzcy5VbmlxdWVNaW50LkFkYXB0ZXIuR3JwY0Jy",
            "aWRnZS5CYXNlLlNlcnZpY2VzLkNsb3NlQ29ubmVjdGlvbkgAEmcKDk9wZW5D",
            "b25uZWN0aW9uGAMgASgLMk0uTEwuTURFLkRhdGFBY2Nlc3MuVW5pcXVlTWlu",
            "dC5BZGFwdGVyLkdycGNCcmlkZ2UuQmFzZS5TZXJ2aWNlcy5PcGVuQ29ubmVj",
            "dGlvbkgAEmUKDUV4ZWN1dGVSZWFkZXIYBCABKAsyTC5MTC5NREUuRGF0YUFj",
            "Y2Vzcy5VbmlxdWVNaW50LkFkYXB0ZXIuR3JwY0JyaWRnZS5CYXNlLlNlcnZp",
            "Y2VzLkV4ZWN1dGVSZWFkZXJIABJlCg1FeGVjdXRlU2NhbGFyGAUgASgLMkwu",
            "TEwuTURFLkRhdGFBY2Nlc3MuVW5pcXVlTWludC5BZGFwdGVyLkdycGNCcmlk",
            "Z2UuQmFzZS5TZXJ2aWNlcy5FeGVjdXRlU2NhbGFySAASaQoPRXhlY3V0ZU5v",
            "blF1ZXJ5GAYgASgLMk4uTEwuTURFLkRhdGFBY2Nlc3MuVW5pcXVlTWludC5B",
            "ZGFwdGVyLkdycGNCcmlkZ2UuQmFzZS5TZXJ2aWNlcy5FeGVjdXRlTm9uUXVl",
            "cnlIABJdCglHZXRTY2hlbWEYByABKAsySC5MTC5NREUuRGF0YUFjY2Vzcy5V",
            "bmlxdWVNaW50LkFkYXB0ZXIuR3JwY0JyaWRnZS5CYXNlLlNlcnZpY2VzLkdl",
            "dFNjaGVtYUgAQgkKB3N1YnR5cGUiwwEKCURhdGFQb2ludBIVCgtTdHJpbmdW",
            "YWx1ZRgBIAEoCUgAEg4KBE51bGwYAiABKAhIABIQCgZEYk51bGwYAyABKAhI",
            "ABIVCgtCaW5hcnlWYWx1ZRgEIAEoDEgAEhUKC0RvdWJsZVZhbHVlGAUgASgB",
            "SAASEgoISW50VmFsdWUYBiABKAVIABIzCg1EYXRlVGltZVZhbHVlGAcgASgL",
            "MhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcEgAQgYKBERhdGEiZAoHRGF0",
            "YVJvdxJZCgdDb2x1bW5zGAEgAygLMkguTEwuTURFLkRhdGFBY2Nlc3MuVW5p",
            "cXVlTWludC5BZGFwdGVyLkdycGNCcmlkZ2UuQmFzZS5TZXJ2aWNlcy5EYXRh",
            "UG9pbnQi4QEKCkNhbGxSZXN1bHQSDwoHSXNFcnJvchgBIAEoCBIUCgxFcnJv",
            "ck1lc3NhZ2UYAiABKAkSVgoERGF0YRgDIAEoCzJILkxMLk1ERS5EYXRhQWNj",
            "ZXNzLlVuaXF1ZU1pbnQuQWRhcHRlci5HcnBjQnJpZGdlLkJhc2UuU2Vydmlj",
            "ZXMuRGF0YVBvaW50ElQKBFJvd3MYBCADKAsyRi5MTC5NREUuRGF0YUFjY2Vz",
            "cy5VbmlxdWVNaW50LkFkYXB0ZXIuR3JwY0JyaWRnZS5CYXNlLlNlcnZpY2Vz",
            "LkRhdGFSb3ciggEKDkNsaWVudFRvU2VydmVyEhEKCU1lc3NhZ2VJZBgBIAEo",
            "AxJdCgpDYWxsUmVzdWx0GAIgASgLMkkuTEwuTURFLkRhdGFBY2Nlc3MuVW5p",
            "cXVlTWludC5BZGFwdGVyLkdycGNCcmlkZ2UuQmFzZS5TZXJ2aWNlcy5DYWxs",
            "UmVzdWx0KkgKC0NvbW1hbmRUeXBlEggKBFpFUk8QABIICgRUZXh0EAESEwoP",
            "U3RvcmVkUHJvY2VkdXJlEAQSEAoLVGFibGVEaXJlY3QQgAQqZgoMR3JwY0Rh",
            "dGFUeXBlEg0KCVVuZGVmaW5lZBAAEgsKB0ludGVnZXIQARIICgRHdWlkEAIS",
            "CgoGU3RyaW5nEAMSCgoGQmluYXJ5EAQSDAoIRGF0ZVRpbWUQBRIKCgZEb3Vi",
            "bGUQBjKlBAoRR3JwY0JyaWRnZVNlcnZpY2USuAEKFUluaXRpYXRlQ29tbXVu",
            "aWNhdGlvbhJOLkxMLk1ERS5EYXRhQWNjZXNzLlVuaXF1ZU1pbnQuQWRhcHRl",
            "ci5HcnBjQnJpZGdlLkJhc2UuU2VydmljZXMuSW5pdGlhdGVNZXNzYWdlGk0u",
            "TEwuTURFLkRhdGFBY2Nlc3MuVW5pcXVlTWludC5BZGFwdGVyLkdycGNCcmlk",
            "Z2UuQmFzZS5TZXJ2aWNlcy5TZXJ2ZXJUb0NsaWVudDABEqUBCgxSZXBvcnRS",
            "ZXN1bHQSTS5MTC5NREUuRGF0YUFjY2Vzcy5VbmlxdWVNaW50LkFkYXB0ZXIu",
            "R3JwY0JyaWRnZS5CYXNlLlNlcnZpY2VzLkNsaWVudFRvU2VydmVyGkQuTEwu",
            "TURFLkRhdGFBY2Nlc3MuVW5pcXVlTWludC5BZGFwdGVyLkdycGNCcmlkZ2Uu",
            "QmFzZS5TZXJ2aWNlcy5FbXB0eSgBEqwBChNSZXBvcnRSZXN1bHRzU3RyZWFt",
            "Ek0uTEwuTURFLkRhdGFBY2Nlc3MuVW5pcXVlTWludC5BZGFwdGVyLkdycGNC",
            "cmlkZ2UuQmFzZS5TZXJ2aWNlcy5DbGllbnRUb1NlcnZlchpELkxMLk1ERS5E",
            "YXRhQWNjZXNzLlVuaXF1ZU1pbnQuQWRhcHRlci5HcnBjQnJpZGdlLkJhc2Uu",
            "U2VydmljZXMuRW1wdHkoAWIGcHJvdG8z"));
      // FromGeneratedCode receives the decoded bytes, the already built Timestamp descriptor as a
      // dependency, and the C# types bound to the descriptor: the enums CommandType and
      // GrpcDataType, no extensions, and fifteen message entries. Each entry gives the message
      // type, its parser and its property names in field order. ServerToClient also names its
      // oneof Subtype, and DataPoint names its oneof Data. The position of each entry must equal
      // the message's index in the descriptor. For example, Empty is entry 0, which
      // Empty.Descriptor reads as MessageTypes[0], and ClientToServer is entry 14.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CommandType), typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcDataType), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.Empty.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.InitiateMessage), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.InitiateMessage.Parser, new[]{ "ConnectionId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CloseConnection), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CloseConnection.Parser, new[]{ "Shutdown" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteNonQuery), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteNonQuery.Parser, new[]{ "DbCommand" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteReader), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteReader.Parser, new[]{ "DbCommand" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteScalar), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ExecuteScalar.Parser, new[]{ "DbCommand" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.OpenConnection), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.OpenConnection.Parser, new[]{ "ConnectionString" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GetSchema), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GetSchema.Parser, new[]{ "CollectionName", "RestrictionValues" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.RemoteDbCommand), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.RemoteDbCommand.Parser, new[]{ "CommandText", "CommandTimeout", "CommandType", "Parameters" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.RemoteDbParameter), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.RemoteDbParameter.Parser, new[]{ "Name", "DataType", "Data" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ServerToClient), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ServerToClient.Parser, new[]{ "MessageId", "CloseConnection", "OpenConnection", "ExecuteReader", "ExecuteScalar", "ExecuteNonQuery", "GetSchema" }, new[]{ "Subtype" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataPoint.Parser, new[]{ "StringValue", "Null", "DbNull", "BinaryValue", "DoubleValue", "IntValue", "DateTimeValue" }, new[]{ "Data" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataRow), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.DataRow.Parser, new[]{ "Columns" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CallResult), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.CallResult.Parser, new[]{ "IsError", "ErrorMessage", "Data", "Rows" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer), global::CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.ClientToServer.Parser, new[]{ "MessageId", "CallResult" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
