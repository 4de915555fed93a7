/*
 * Carries a request that names one package by GUID along with a per-request id, and converts it to
 * and from the protobuf binary format. Callers normally build it with New, which fills ReqId with
 * a fresh GUID. WriteTo and CalculateSize encode it, and Parser or MergeFrom(CodedInputStream)
 * rebuild it. Field numbers the type does not handle are kept in _unknownFields, so those bytes
 * survive a decode and re-encode. Both string fields follow proto3 rules: an empty string is the
 * default, it is not written, and it is skipped when merging.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc
{
    public sealed class RequestSyncToEa : pb::IMessage<RequestSyncToEa>
    {
        /// <summary>
        /// Shared parser whose factory creates a new empty instance for each parse; Parser exposes
        /// it.
        /// </summary>
        private static readonly pb::MessageParser<RequestSyncToEa> _parser = new pb::MessageParser<RequestSyncToEa>(() => new RequestSyncToEa());
        /// <summary>
        /// Holds fields read with tags this type does not handle; it stays null until such a field
        /// is read or merged in.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pb::MessageParser<RequestSyncToEa> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pbr::MessageDescriptor Descriptor
        {
            // Looks up this message's descriptor by position in MessagingReflection's message
            // list, so the index must match that list's order.
            get { return MessagingReflection.Descriptor.MessageTypes[8]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public RequestSyncToEa()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public RequestSyncToEa(RequestSyncToEa other) : this()
        {
            reqId_ = other.reqId_;
            packageGuid_ = other.packageGuid_;
            // Strings are immutable, so copying the references is enough; only the unknown-field
            // set gets its own copy.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public RequestSyncToEa Clone()
        {
            return new RequestSyncToEa(this);
        }

        public const int ReqIdFieldNumber = 1;
        private string reqId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string ReqId
        {
            get { return reqId_; }
            // Null throws ArgumentNullException; use an empty string to mean unset.
            set { reqId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int PackageGuidFieldNumber = 2;
        private string packageGuid_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string PackageGuid
        {
            get { return packageGuid_; }
            set { packageGuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as RequestSyncToEa);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(RequestSyncToEa other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (ReqId != other.ReqId) return false;
            if (PackageGuid != other.PackageGuid) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // Starts at 1 and XORs in only non-empty fields, so a message with only defaults and
            // no unknown fields hashes to 1.
            if (ReqId.Length != 0) hash ^= ReqId.GetHashCode();
            if (PackageGuid.Length != 0) hash ^= PackageGuid.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Under the protobuf encoding, tag 10 is field 1 with wire type 2 (length-delimited),
            // and tag 18 below is field 2 with the same wire type.
            if (ReqId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ReqId);
            }
            if (PackageGuid.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(PackageGuid);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (ReqId.Length != 0)
            {
                // One tag byte, plus the length prefix, plus the UTF-8 bytes. A ReqId from New has
                // 38 characters, so it takes 1 + 1 + 38 = 40 bytes.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ReqId);
            }
            if (PackageGuid.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(PackageGuid);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(RequestSyncToEa other)
        {
            if (other == null)
            {
                return;
            }
            // Only non-empty values overwrite, so a merge can never clear a field back to empty.
            if (other.ReqId.Length != 0)
            {
                ReqId = other.ReqId;
            }
            if (other.PackageGuid.Length != 0)
            {
                PackageGuid = other.PackageGuid;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop. If a tag repeats, the
            // later string replaces the earlier one.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10:
                        ReqId = input.ReadString();
                        break;
                    case 18:
                        PackageGuid = input.ReadString();
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a request for the given package with a new id in the "B" GUID format, which is
        /// hyphenated hex inside braces. A null packageGuid throws from the PackageGuid setter.
        /// </summary>
        public static RequestSyncToEa New(string packageGuid)
        {
            return new RequestSyncToEa
            {
                ReqId = System.Guid.NewGuid().ToString("B"),
                PackageGuid = packageGuid
            };
        }
    }
}
