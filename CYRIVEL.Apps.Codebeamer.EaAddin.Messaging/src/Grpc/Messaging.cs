/*
 * Defines the wire messages for a request/response relay and some helpers around them. A
 * reflection holder builds one file descriptor from an embedded serialized schema and registers
 * the CLR message types against it in a fixed order. Each message class (here the ping request)
 * reads and writes the protobuf binary format, and can also compare, hash, clone and merge itself.
 * A message class finds its descriptor by index into the holder's list, so the registration order
 * and the index each class uses must agree. Extension helpers carry arbitrary objects as JSON
 * inside protobuf bytes, and an exception type collects detail strings next to its message.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc
{
    /// <summary>
    /// Helpers that move arbitrary objects through a protobuf bytes value by encoding them as UTF-8
    /// JSON text.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Converts obj to a JSON string with Json.NET's default settings, then to UTF-8 bytes,
        /// then into an immutable ByteString. The JSON shape follows obj's runtime type. Example:
        /// an object with one property Id = 5 becomes the 8 bytes of {"Id":5}.
        /// </summary>
        public static pb.ByteString Serialize<T>(this object obj)
        {
            var arr = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj));
            // CopyFrom copies the buffer, so later changes to arr cannot alter the returned
            // ByteString.
            return pb.ByteString.CopyFrom(arr, 0, arr.Length);
        }

        /// <summary>
        /// Reverses Serialize. The bytes must be UTF-8 JSON text that Json.NET can bind to T.
        /// </summary>
        public static T Deserialize<T>(this pb.ByteString data)
        {
            // ToByteArray returns a fresh copy of the bytes, and the next line decodes that copy
            // as UTF-8 over its full length.
            var arr = data.ToByteArray();
            // Encoding.UTF8 turns invalid byte sequences into replacement characters rather than
            // failing, but JSON that is malformed or does not fit T makes Json.NET throw.
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(arr, 0, arr.Length));
        }
    }
    
    /// <summary>
    /// Exception that keeps a list of extra detail strings next to its message, so whoever catches
    /// it can read every detail, not just the message text.
    /// </summary>
    public class GrpcException : Exception
    {
        /// <summary>
        /// Copies each element of the repeated field into the local list, so the exception holds
        /// its own collection rather than the message's.
        /// </summary>
        public GrpcException(string msg, pbc::RepeatedField<string> exceptionDetails) : base(msg)
        {
            // The list already exists here because the property initializer runs before the
            // constructor body.
            ExceptionDetails.AddRange(exceptionDetails);
        }

        public GrpcException(string msg, string exceptionDetails) : base(msg)
        {
            // Stores the single detail as a one-item list, so readers of ExceptionDetails handle
            // both constructors the same way.
            ExceptionDetails.Add(exceptionDetails);
        }

        /// <summary>
        /// The private setter stops callers from replacing the list, though they can still add
        /// items to it or remove them.
        /// </summary>
        public List<string> ExceptionDetails { get; private set; } = new List<string>();

    }
    
    /// <summary>Holder for reflection information generated from Messaging.proto</summary>

    public static class MessagingReflection
    {
        #region Descriptor

        /// <summary>File descriptor for Messaging.proto</summary>
        public static pbr::FileDescriptor Descriptor
        {
            // Reading this property first triggers the static constructor, so once it returns, the
            // field has been filled.
            get { return descriptor; }
        }

        /// <summary>
        /// A single process-wide descriptor; the Descriptor property of every message class reads
        /// its entry from here.
        /// </summary>
        private static pbr::FileDescriptor descriptor;

        /// <summary>
        /// Runs once, on first use of the class, and must finish before any message descriptor can
        /// be looked up.
        /// </summary>
        static MessagingReflection()
        {
            // The schema is stored as base64 text in chunks joined by Concat, and decodes to a
            // serialized protobuf file descriptor. Editing any chunk changes or breaks the schema
            // the runtime sees.
            byte[] descriptorData = global::System.Convert.FromBase64String(
                string.Concat(
                    "Cg9NZXNzYWdpbmcucHJvdG8SLUxMLk1ERS5BcHBzLkNvZGViZWFtZXIuRWFB",
                    "ZGRpbi5NZXNzYWdpbmcuR3JwYyI4CgtSZXF1ZXN0UGluZxINCgVyZXFJZBgB",
                    "IAEoCRIaChJtZXNzYWdlRm9yUmVzcG9uc2UYAiABKAkiOgoMUmVzcG9uc2VQ",
                    "aW5nEg0KBXJlcUlkGAEgASgJEhsKE21lc3NhZ2VBbmRUaW1lU3RhbXAYAiAB",
                    "KAkizAEKE1JlcXVlc3RDb25uZWN0aXZpdHkSDQoFUmVxSWQYASABKAkSGAoQ",
                    "Q29ubmVjdGlvblN0cmluZxgCIAEoCRIRCglJc0VBTW9kZWwYAyABKAgSWwoK",
                    "Q29kZWJlYW1lchgEIAEoCzJHLkxMLk1ERS5BcHBzLkNvZGViZWFtZXIuRWFB",
                    "ZGRpbi5NZXNzYWdpbmcuR3JwYy5Db2RlYmVhbWVyQ29ubmVjdGlvbkluZm8S",
                    "HAoUV3JpdGVOYXZpZ2F0aW9uTGlua3MYBSABKAgiOwoVQ29kZWJlYW1lckNy",
                    "ZWRlbnRpYWxzEhAKCFVzZXJuYW1lGAEgASgJEhAKCFBhc3N3b3JkGAIgASgJ",
                    "IuABChhDb2RlYmVhbWVyQ29ubmVjdGlvbkluZm8SCwoDVXJsGAEgASgJElkK",
                    "C0NyZWRlbnRpYWxzGAIgASgLMkQuTEwuTURFLkFwcHMuQ29kZWJlYW1lci5F",
                    "YUFkZGluLk1lc3NhZ2luZy5HcnBjLkNvZGViZWFtZXJDcmVkZW50aWFscxIT",
                    "CgtBY2Nlc3NUb2tlbhgDIAEoCRIYChBVc2VPcGVuSWRDb25uZWN0GAQgASgI",
                    "EhEKCVRyYWNrZXJJZBgFIAEoCRIaChJNYXBwaW5nUGFja2FnZUd1aWQYBiAB",
                    "KAkiXQoUUmVzcG9uc2VDb25uZWN0aXZpdHkSDQoFUmVxSWQYASABKAkSDwoH",
                    "TWVzc2FnZRgCIAEoCRISCgpJc0NvbXBsZXRlGAMgASgIEhEKCUV4Y2VwdGlv",
                    "bhgEIAMoCSKIAQoaUmVxdWVzdFZhbGlkYXRlQ3JlZGVudGlhbHMSDQoFUmVx",
                    "SWQYASABKAkSWwoKQ29kZWJlYW1lchgCIAEoCzJHLkxMLk1ERS5BcHBzLkNv",
                    "ZGViZWFtZXIuRWFBZGRpbi5NZXNzYWdpbmcuR3JwYy5Db2RlYmVhbWVyQ29u",
                    "bmVjdGlvbkluZm8iUAobUmVzcG9uc2VWYWxpZGF0ZUNyZWRlbnRpYWxzEg0K",
                    "BVJlcUlkGAEgASgJEg8KB0xvZ2luT2sYAiABKAgSEQoJRXhjZXB0aW9uGAMg",
                    "ASgJIjUKD1JlcXVlc3RTeW5jVG9FYRINCgVSZXFJZBgBIAEoCRITCgtQYWNr",
                    "YWdlR3VpZBgCIAEoCSKzAQoXUmVxdWVzdFN5bmNUb0NvZGViZWFtZXISDQoF",
                    "UmVxSWQYASABKAkSEwoLUGFja2FnZUd1aWQYAiABKAkSFgoORXhwb3J0RGlh",
                    "Z3JhbXMYAyABKAgSIAoYRGlhZ3JhbXNPbmx5RnJvbVBhY2thZ2VzGAQgASgI",
                    "EhoKEkV4cG9ydE9ubHlEaWFncmFtcxgFIAEoCBIeChZFbWJlZENvbXBvc2l0",
                    "ZURpYWdyYW1zGAYgASgIImgKEVJlc3BvbnNlT3BlcmF0aW9uEg0KBVJlcUlk",
                    "GAEgASgJEg8KB01lc3NhZ2UYAiABKAkSEgoKSXNDb21wbGV0ZRgDIAEoCBIM",
                    "CgREYXRhGAQgASgMEhEKCUV4Y2VwdGlvbhgFIAMoCSKHAQoZUmVxdWVzdENv",
                    "ZGViZWFtZXJQcm9qZWN0cxINCgVSZXFJZBgBIAEoCRJbCgpDb2RlYmVhbWVy",
                    "GAIgASgLMkcuTEwuTURFLkFwcHMuQ29kZWJlYW1lci5FYUFkZGluLk1lc3Nh",
                    "Z2luZy5HcnBjLkNvZGViZWFtZXJDb25uZWN0aW9uSW5mbyJMChpSZXNwb25z",
                    "ZUNvZGViZWFtZXJQcm9qZWN0cxINCgVSZXFJZBgBIAEoCRIMCgREYXRhGAIg",
                    "ASgMEhEKCUV4Y2VwdGlvbhgDIAEoCSKaAQoZUmVxdWVzdENvZGViZWFtZXJU",
                    "cmFja2VycxINCgVSZXFJZBgBIAEoCRIRCglQcm9qZWN0SWQYAiABKAUSWwoK",
                    "Q29kZWJlYW1lchgDIAEoCzJHLkxMLk1ERS5BcHBzLkNvZGViZWFtZXIuRWFB",
                    "ZGRpbi5NZXNzYWdpbmcuR3JwYy5Db2RlYmVhbWVyQ29ubmVjdGlvbkluZm8i",
                    "TAoaUmVzcG9uc2VDb2RlYmVhbWVyVHJhY2tlcnMSDQoFUmVxSWQYASABKAkS",
                    "DAoERGF0YRgCIAEoDBIRCglFeGNlcHRpb24YAyABKAkiogEKIVJlcXVlc3RD",
                    "b2RlYmVhbWVyRmllbGREZWZpbml0aW9ucxINCgVSZXFJZBgBIAEoCRIRCglU",
                    "cmFja2VySWQYAiABKAUSWwoKQ29kZWJlYW1lchgDIAEoCzJHLkxMLk1ERS5B",
                    "cHBzLkNvZGViZWFtZXIuRWFBZGRpbi5NZXNzYWdpbmcuR3JwYy5Db2RlYmVh",
                    "bWVyQ29ubmVjdGlvbkluZm8iVAoiUmVzcG9uc2VDb2RlYmVhbWVyRmllbGRE",
                    "ZWZpbml0aW9ucxINCgVSZXFJZBgBIAEoCRIMCgREYXRhGAIgASgMEhEKCUV4",
                    "Y2VwdGlvbhgDIAEoCSJCChFSZXF1ZXN0U2F2ZUltYWdlcxINCgVSZXFJZBgB",
                    "IAEoCRIeChZFbWJlZENvbXBvc2l0ZURpYWdyYW1zGAIgASgIInkKGFJlcXVl",
                    "c3REaWZmV2l0aExlbW9uVHJlZRINCgVSZXFJZBgBIAEoCRITCgtQYWNrYWdl",
                    "R3VpZBgCIAEoCRITCgtUcmFja2VyTmFtZRgDIAEoCRIRCglUcmFja2VySWQY",
                    "BCABKAUSEQoJRGlyZWN0aW9uGAUgASgJIj4KGFJlcXVlc3RVcGRhdGVBY2Nl",
                    "c3NUb2tlbhINCgVSZXFJZBgBIAEoCRITCgtBY2Nlc3NUb2tlbhgCIAEoCSI9",
                    "ChlSZXNwb25zZVVwZGF0ZUFjY2Vzc1Rva2VuEg0KBVJlcUlkGAEgASgJEhEK",
                    "CUV4Y2VwdGlvbhgCIAEoCTLNEQoMUmVsYXlTZXJ2aWNlEn8KBFBpbmcSOi5M",
                    "TC5NREUuQXBwcy5Db2RlYmVhbWVyLkVhQWRkaW4uTWVzc2FnaW5nLkdycGMu",
                    "UmVxdWVzdFBpbmcaOy5MTC5NREUuQXBwcy5Db2RlYmVhbWVyLkVhQWRkaW4u",
                    "TWVzc2FnaW5nLkdycGMuUmVzcG9uc2VQaW5nEqwBChNWYWxpZGF0ZUNyZWRl",
                    "bnRpYWxzEkkuTEwuTURFLkFwcHMuQ29kZWJlYW1lci5FYUFkZGluLk1lc3Nh",
                    "Z2luZy5HcnBjLlJlcXVlc3RWYWxpZGF0ZUNyZWRlbnRpYWxzGkouTEwuTURF",
                    "LkFwcHMuQ29kZWJlYW1lci5FYUFkZGluLk1lc3NhZ2luZy5HcnBjLlJlc3Bv",
                    "bnNlVmFsaWRhdGVDcmVkZW50aWFscxKsAQoVR2V0Q29kZWJlYW1lclByb2pl",
                    "Y3RzEkguTEwuTURFLkFwcHMuQ29kZWJlYW1lci5FYUFkZGluLk1lc3NhZ2lu",
                    "Zy5HcnBjLlJlcXVlc3RDb2RlYmVhbWVyUHJvamVjdHMaSS5MTC5NREUuQXBw",
                    "cy5Db2RlYmVhbWVyLkVhQWRkaW4uTWVzc2FnaW5nLkdycGMuUmVzcG9uc2VD",
                    "b2RlYmVhbWVyUHJvamVjdHMSrAEKFUdldENvZGViZWFtZXJUcmFja2VycxJI",
                    "LkxMLk1ERS5BcHBzLkNvZGViZWFtZXIuRWFBZGRpbi5NZXNzYWdpbmcuR3Jw",
                    "Yy5SZXF1ZXN0Q29kZWJlYW1lclRyYWNrZXJzGkkuTEwuTURFLkFwcHMuQ29k",
                    "ZWJlYW1lci5FYUFkZGluLk1lc3NhZ2luZy5HcnBjLlJlc3BvbnNlQ29kZWJl",
                    "YW1lclRyYWNrZXJzEsQBCh1HZXRDb2RlYmVhbWVyRmllbGREZWZpbml0aW9u",
                    "cxJQLkxMLk1ERS5BcHBzLkNvZGViZWFtZXIuRWFBZGRpbi5NZXNzYWdpbmcu",
                    "R3JwYy5SZXF1ZXN0Q29kZWJlYW1lckZpZWxkRGVmaW5pdGlvbnMaUS5MTC5N",
                    "REUuQXBwcy5Db2RlYmVhbWVyLkVhQWRkaW4uTWVzc2FnaW5nLkdycGMuUmVz",
                    "cG9uc2VDb2RlYmVhbWVyRmllbGREZWZpbml0aW9ucxKUAQoJTG9hZE1vZGVs",
                    "EkIuTEwuTURFLkFwcHMuQ29kZWJlYW1lci5FYUFkZGluLk1lc3NhZ2luZy5H",
                    "cnBjLlJlcXVlc3RDb25uZWN0aXZpdHkaQy5MTC5NREUuQXBwcy5Db2RlYmVh",
                    "bWVyLkVhQWRkaW4uTWVzc2FnaW5nLkdycGMuUmVzcG9uc2VDb25uZWN0aXZp",
                    "dHkSlAEKCVNhdmVNb2RlbBJCLkxMLk1ERS5BcHBzLkNvZGViZWFtZXIuRWFB",
                    "ZGRpbi5NZXNzYWdpbmcuR3JwYy5SZXF1ZXN0Q29ubmVjdGl2aXR5GkMuTEwu",
                    "TURFLkFwcHMuQ29kZWJlYW1lci5FYUFkZGluLk1lc3NhZ2luZy5HcnBjLlJl",
                    "c3BvbnNlQ29ubmVjdGl2aXR5EpUBCgpDbG9zZU1vZGVsEkIuTEwuTURFLkFw",
                    "cHMuQ29kZWJlYW1lci5FYUFkZGluLk1lc3NhZ2luZy5HcnBjLlJlcXVlc3RD",
                    "b25uZWN0aXZpdHkaQy5MTC5NREUuQXBwcy5Db2RlYmVhbWVyLkVhQWRkaW4u",
                    "TWVzc2FnaW5nLkdycGMuUmVzcG9uc2VDb25uZWN0aXZpdHkSnAEKEFN5bmNU",
                    "b0NvZGViZWFtZXISRi5MTC5NREUuQXBwcy5Db2RlYmVhbWVyLkVhQWRkaW4u",
                    "TWVzc2FnaW5nLkdycGMuUmVxdWVzdFN5bmNUb0NvZGViZWFtZXIaQC5MTC5N",
                    "REUuQXBwcy5Db2RlYmVhbWVyLkVhQWRkaW4uTWVzc2FnaW5nLkdycGMuUmVz",
                    "cG9uc2VPcGVyYXRpb24SjAEKCFN5bmNUb0VBEj4uTEwuTURFLkFwcHMuQ29k",
                    "ZWJlYW1lci5FYUFkZGluLk1lc3NhZ2luZy5HcnBjLlJlcXVlc3RTeW5jVG9F",
                    "YRpALkxMLk1ERS5BcHBzLkNvZGViZWFtZXIuRWFBZGRpbi5NZXNzYWdpbmcu",
                    "R3JwYy5SZXNwb25zZU9wZXJhdGlvbhKWAQoKU3luY0ltYWdlcxJGLkxMLk1E",
                    "RS5BcHBzLkNvZGViZWFtZXIuRWFBZGRpbi5NZXNzYWdpbmcuR3JwYy5SZXF1",
                    "ZXN0U3luY1RvQ29kZWJlYW1lchpALkxMLk1ERS5BcHBzLkNvZGViZWFtZXIu",
                    "RWFBZGRpbi5NZXNzYWdpbmcuR3JwYy5SZXNwb25zZU9wZXJhdGlvbhKQAQoK",
                    "U2F2ZUltYWdlcxJALkxMLk1ERS5BcHBzLkNvZGViZWFtZXIuRWFBZGRpbi5N",
                    "ZXNzYWdpbmcuR3JwYy5SZXF1ZXN0U2F2ZUltYWdlcxpALkxMLk1ERS5BcHBz",
                    "LkNvZGViZWFtZXIuRWFBZGRpbi5NZXNzYWdpbmcuR3JwYy5SZXNwb25zZU9w",
                    "ZXJhdGlvbhKeAQoRRGlmZldpdGhMZW1vblRyZWUSRy5MTC5NREUuQXBwcy5D",
                    "b2RlYmVhbWVyLkVhQWRkaW4uTWVzc2FnaW5nLkdycGMuUmVxdWVzdERpZmZX",
                    "aXRoTGVtb25UcmVlGkAuTEwuTURFLkFwcHMuQ29kZWJlYW1lci5FYUFkZGlu",
                    "Lk1lc3NhZ2luZy5HcnBjLlJlc3BvbnNlT3BlcmF0aW9uEqYBChFVcGRhdGVB",
                    "Y2Nlc3NUb2tlbhJHLkxMLk1ERS5BcHBzLkNvZGViZWFtZXIuRWFBZGRpbi5N",
                    "ZXNzYWdpbmcuR3JwYy5SZXF1ZXN0VXBkYXRlQWNjZXNzVG9rZW4aSC5MTC5N",
                    "REUuQXBwcy5Db2RlYmVhbWVyLkVhQWRkaW4uTWVzc2FnaW5nLkdycGMuUmVz",
                    "cG9uc2VVcGRhdGVBY2Nlc3NUb2tlbmIGcHJvdG8z"));
            // Builds the descriptor with no imported files and attaches one GeneratedClrTypeInfo
            // per message. Each entry names a CLR type, its parser and the property names for the
            // schema's fields, and its position must follow the schema's message order, because
            // that position is the index a class reads from MessageTypes. RequestPing is entry 0,
            // which is why its Descriptor reads MessageTypes[0]; inserting a type before it would
            // shift that index.
            descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
                new pbr::FileDescriptor[] {},
                new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestPing), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestPing.Parser, new[]{ "ReqId", "MessageForResponse" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponsePing), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponsePing.Parser, new[]{ "ReqId", "MessageAndTimeStamp" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestConnectivity), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestConnectivity.Parser, new[]{ "ReqId", "ConnectionString", "IsEAModel", "Codebeamer", "WriteNavigationLinks" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.CodebeamerCredentials), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.CodebeamerCredentials.Parser, new[]{ "Username", "Password" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.CodebeamerConnectionInfo), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.CodebeamerConnectionInfo.Parser, new[]{ "Url", "Credentials", "AccessToken", "UseOpenIdConnect", "TrackerId", "MappingPackageGuid" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseConnectivity), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseConnectivity.Parser, new[]{ "ReqId", "Message", "IsComplete", "Exception" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestValidateCredentials), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestValidateCredentials.Parser, new[]{ "ReqId", "Codebeamer" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseValidateCredentials), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseValidateCredentials.Parser, new[]{ "ReqId", "LoginOk", "Exception" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestSyncToEa), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestSyncToEa.Parser, new[]{ "ReqId", "PackageGuid" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestSyncToCodebeamer), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestSyncToCodebeamer.Parser, new[]{ "ReqId", "PackageGuid", "ExportDiagrams", "DiagramsOnlyFromPackages", "ExportOnlyDiagrams", "EmbedCompositeDiagrams" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseOperation), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseOperation.Parser, new[]{ "ReqId", "Message", "IsComplete", "Data", "Exception" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestCodebeamerProjects), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestCodebeamerProjects.Parser, new[]{ "ReqId", "Codebeamer" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseCodebeamerProjects), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseCodebeamerProjects.Parser, new[]{ "ReqId", "Data", "Exception" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestCodebeamerTrackers), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestCodebeamerTrackers.Parser, new[]{ "ReqId", "ProjectId", "Codebeamer" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseCodebeamerTrackers), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseCodebeamerTrackers.Parser, new[]{ "ReqId", "Data", "Exception" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestCodebeamerFieldDefinitions), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestCodebeamerFieldDefinitions.Parser, new[]{ "ReqId", "TrackerId", "Codebeamer" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseCodebeamerFieldDefinitions), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseCodebeamerFieldDefinitions.Parser, new[]{ "ReqId", "Data", "Exception" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestSaveImages), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestSaveImages.Parser, new[]{ "ReqId", "EmbedCompositeDiagrams" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestDiffWithLemonTree), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestDiffWithLemonTree.Parser, new[]{ "ReqId", "PackageGuid", "TrackerName", "TrackerId", "Direction" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestUpdateAccessToken), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.RequestUpdateAccessToken.Parser, new[]{ "ReqId", "AccessToken" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseUpdateAccessToken), global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.ResponseUpdateAccessToken.Parser, new[]{ "ReqId", "Exception" }, null, null, null, null)
                }));
        }

        #endregion
    }

    #region Messages

    /// <summary>
    /// A protobuf message with two string fields, a request id and a MessageForResponse text. Each
    /// string starts empty, and empty strings are never written, hashed or merged, as proto3
    /// requires. Fields read from input that this class does not know are kept and written back
    /// out.
    /// </summary>
    public sealed class RequestPing : pb::IMessage<RequestPing>
    {
        /// <summary>
        /// One parser shared by all callers; its factory lambda gives each parse a new blank
        /// instance to merge into.
        /// </summary>
        private static readonly pb::MessageParser<RequestPing> _parser = new pb::MessageParser<RequestPing>(() => new RequestPing());
        /// <summary>
        /// Holds fields whose tags this class does not recognise. It stays null until one is read
        /// or merged, and the code below guards each direct use against null.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>
        /// Leaves both strings at their empty defaults.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RequestPing()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RequestPing(RequestPing other) : this()
        {
            // Strings are immutable, so the copy can share them. The backing fields are read
            // directly, which skips the setter's null check; they never hold null, because they
            // start empty and the setter rejects null.
            reqId_ = other.reqId_;
            messageForResponse_ = other.messageForResponse_;
            // Cloned rather than shared, so later merges into one message's unknown fields do not
            // show up in the other.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RequestPing Clone()
        {
            // Goes through the copy constructor, so the result is independent of this instance in
            // the way described there.
            return new RequestPing(this);
        }

        /// <summary>
        /// Exposes the shared parser, for example for RequestPing.Parser.ParseFrom(bytes) and for
        /// the type registration in the reflection holder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<RequestPing> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor
        {
            // Index 0 must match this class's position in the reflection holder's registration
            // list.
            get { return global::CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.MessagingReflection.Descriptor.MessageTypes[0]; }
        }

        /// <summary>
        /// Explicit interface member, so generic protobuf code that reaches the message through
        /// IMessage gets the same static descriptor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        /// <summary>
        /// Field number 1 on the wire. With the length-delimited wire type 2 it gives the tag byte
        /// used when writing and reading: (1 &lt;&lt; 3) | 2 = 10.
        /// </summary>
        public const int ReqIdFieldNumber = 1;
        private string reqId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ReqId
        {
            get { return reqId_; }
            set {
                // Null is rejected with an ArgumentNullException. This keeps the field non-null,
                // which the Length checks in hashing, writing, sizing and merging rely on.
                reqId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }
        /// <summary>
        /// Field number 2, giving the tag byte (2 &lt;&lt; 3) | 2 = 18.
        /// </summary>
        public const int MessageForResponseFieldNumber = 2;
        private string messageForResponse_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string MessageForResponse
        {
            get { return messageForResponse_; }
            set {
                messageForResponse_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other)
        { return Equals(other as RequestPing); }
        /// <summary>
        /// Value equality. The same reference gives true at once and a null argument gives false.
        /// Otherwise each string is compared ordinally by content, and finally the unknown-field
        /// sets, where two null sets count as equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(RequestPing other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (ReqId != other.ReqId)
            {
                return false;
            }
            if (MessageForResponse != other.MessageForResponse)
            {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode()
        {
            // Starts at 1 and XORs in only non-empty fields, so a message with both strings empty
            // and no unknown fields hashes to 1.
            int hash = 1;
            if (ReqId.Length != 0)
                hash ^= ReqId.GetHashCode();
            if (MessageForResponse.Length != 0)
                hash ^= MessageForResponse.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString()
        {
            // Renders the message as JSON text for logs and debugging.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Proto3 leaves out fields equal to their default, so an empty string writes nothing
            // and a reader gets the same empty value. Fields go out in number order, followed by
            // any retained unknown fields.
            if (ReqId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ReqId);
            }
            if (MessageForResponse.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(MessageForResponse);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize()
        {
            // Must count exactly the bytes WriteTo emits. Each non-empty string costs one tag byte
            // plus ComputeStringSize, which is the varint length prefix plus the UTF-8 byte count.
            // Example: a ReqId from New has 38 ASCII characters, so 1 + 1 + 38 = 40 bytes.
            int size = 0;
            if (ReqId.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ReqId);
            }
            if (MessageForResponse.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(MessageForResponse);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(RequestPing other)
        {
            // Merging from null changes nothing.
            if (other == null)
            {
                return;
            }
            // Non-empty fields in other overwrite this message's values, and empty ones leave the
            // current values in place. Example: merging {ReqId "a", MessageForResponse ""} into
            // {ReqId "b", MessageForResponse "hi"} yields {ReqId "a", MessageForResponse "hi"}.
            if (other.ReqId.Length != 0)
            {
                ReqId = other.ReqId;
            }
            if (other.MessageForResponse.Length != 0)
            {
                MessageForResponse = other.MessageForResponse;
            }
            // Adds other's unknown fields to this message's set, creating the set if it was null.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            // Reads tags until ReadTag returns 0, which marks the end of the input. If a field
            // appears more than once, the later value overwrites the earlier one.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Tags other than 10 and 18 are kept as unknown fields rather than
                        // dropped. A message from a sender whose schema has more fields therefore
                        // keeps that extra data when this instance is written again with WriteTo.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10:
                        {
                            // Assigns through the property setter, so the null check there also
                            // applies to parsed values.
                            ReqId = input.ReadString();
                            break;
                        }
                    case 18:
                        {
                            MessageForResponse = input.ReadString();
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Factory for an outgoing ping. It gives each request a new GUID in "B" format (38
        /// characters with braces and hyphens) as its ReqId, then sets the text. A null
        /// messageForResponse throws in the setter.
        /// </summary>
        public static RequestPing New(string messageForResponse)
        {
            var item = new RequestPing();
            item.ReqId = Guid.NewGuid().ToString("B");
            item.MessageForResponse = messageForResponse;
            return item;
        }
    }
    #endregion
}
#endregion Designer generated code
