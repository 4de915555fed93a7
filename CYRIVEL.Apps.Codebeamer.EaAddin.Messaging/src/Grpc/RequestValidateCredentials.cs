/*
 * Carries a credentials check request: a per-request id plus a nested CodebeamerConnectionInfo
 * that holds a URL and a CodebeamerCredentials with username and password. New assembles the whole
 * tree and gives it a fresh GUID id. WriteTo and CalculateSize encode it to protobuf, and Parser
 * or MergeFrom(CodedInputStream) decode it, storing unrecognised fields in _unknownFields. The
 * ReqId string must never be null. The nested Codebeamer field may be null, which means absent: it
 * is then not written, not hashed and not merged.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc
{
    public sealed class RequestValidateCredentials : pb::IMessage<RequestValidateCredentials>
    {
        /// <summary>
        /// Shared parser; each parse starts from a new empty instance.
        /// </summary>
        private static readonly pb::MessageParser<RequestValidateCredentials> _parser = new pb::MessageParser<RequestValidateCredentials>(() => new RequestValidateCredentials());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pb::MessageParser<RequestValidateCredentials> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pbr::MessageDescriptor Descriptor
        {
            // Descriptor lookup by position in MessagingReflection's message list; the index has
            // to match that list's order.
            get { return MessagingReflection.Descriptor.MessageTypes[6]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public RequestValidateCredentials()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public RequestValidateCredentials(RequestValidateCredentials other) : this()
        {
            reqId_ = other.reqId_;
            // Deep copy: the nested message is cloned, so changes to the copy's Codebeamer do not
            // reach other.Codebeamer.
            codebeamer_ = other.codebeamer_ != null ? other.codebeamer_.Clone() : null;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public RequestValidateCredentials Clone()
        {
            return new RequestValidateCredentials(this);
        }

        public const int ReqIdFieldNumber = 1;
        private string reqId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string ReqId
        {
            get { return reqId_; }
            // Null throws ArgumentNullException; an empty string means unset and is not encoded.
            set { reqId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int CodebeamerFieldNumber = 2;
        private CodebeamerConnectionInfo codebeamer_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public CodebeamerConnectionInfo Codebeamer
        {
            get { return codebeamer_; }
            // Unlike ReqId, there is no null check here, because null marks the field as not
            // present.
            set { codebeamer_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as RequestValidateCredentials);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(RequestValidateCredentials other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (ReqId != other.ReqId) return false;
            // object.Equals treats two nulls as equal and otherwise defers to the nested message's
            // own Equals.
            if (!Equals(Codebeamer, other.Codebeamer)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // Starts at 1 and mixes in only fields that differ from their defaults, so an empty
            // request hashes to 1.
            if (ReqId.Length != 0) hash ^= ReqId.GetHashCode();
            if (codebeamer_ != null) hash ^= Codebeamer.GetHashCode();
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
            if (ReqId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ReqId);
            }
            if (codebeamer_ != null)
            {
                // Tag 18 is field 2 with the length-delimited wire type. WriteMessage writes the
                // nested message's size before its bytes.
                output.WriteRawTag(18);
                output.WriteMessage(Codebeamer);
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
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ReqId);
            }
            if (codebeamer_ != null)
            {
                // Counts one tag byte plus ComputeMessageSize, which covers the nested message's
                // length prefix and its CalculateSize result.
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Codebeamer);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(RequestValidateCredentials other)
        {
            if (other == null)
            {
                return;
            }
            if (other.ReqId.Length != 0)
            {
                ReqId = other.ReqId;
            }
            if (other.codebeamer_ != null)
            {
                // A present nested message is handed to Codebeamer.MergeFrom rather than replacing
                // the reference; an empty instance is created first if this side has none.
                if (codebeamer_ == null)
                {
                    Codebeamer = new CodebeamerConnectionInfo();
                }
                Codebeamer.MergeFrom(other.Codebeamer);
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            // Reads tags until ReadTag returns 0 at the end of input.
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
                        // If field 2 occurs more than once, ReadMessage merges each occurrence
                        // into the same instance instead of starting over.
                        if (codebeamer_ == null)
                        {
                            Codebeamer = new CodebeamerConnectionInfo();
                        }
                        input.ReadMessage(Codebeamer);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the full request tree with ReqId set to a new "B"-format GUID. The url, username
        /// and password are handed to the nested setters unchanged.
        /// </summary>
        public static RequestValidateCredentials New(string cbUrl, string username, string password)
        {
            return new RequestValidateCredentials
            {
                ReqId = System.Guid.NewGuid().ToString("B"),
                Codebeamer = new CodebeamerConnectionInfo
                {
                    Url = cbUrl,
                    Credentials = new CodebeamerCredentials
                    {
                        Username = username,
                        Password = password
                    }
                }
            };
        }
    }
}
