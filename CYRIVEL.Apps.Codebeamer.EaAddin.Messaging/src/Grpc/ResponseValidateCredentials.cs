/*
 * Carries the answer to a credentials check: the request id it answers, whether the login
 * succeeded, and an exception text held as one string. There is no factory method, so callers set
 * ReqId, LoginOk and Exception directly; the two string setters reject null. WriteTo,
 * CalculateSize, Parser and MergeFrom convert it to and from protobuf binary form and keep
 * unrecognised fields in _unknownFields. Default values (an empty string or false) are left out of
 * the encoding. As a result, a failed login with no exception text encodes only its ReqId field.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc
{
    public sealed class ResponseValidateCredentials : pb::IMessage<ResponseValidateCredentials>
    {
        /// <summary>
        /// Shared parser; every parse begins from a new empty response.
        /// </summary>
        private static readonly pb::MessageParser<ResponseValidateCredentials> _parser = new pb::MessageParser<ResponseValidateCredentials>(() => new ResponseValidateCredentials());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pb::MessageParser<ResponseValidateCredentials> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pbr::MessageDescriptor Descriptor
        {
            // Descriptor lookup by position in MessagingReflection's message list; the index must
            // stay aligned with that list.
            get { return MessagingReflection.Descriptor.MessageTypes[7]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ResponseValidateCredentials()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ResponseValidateCredentials(ResponseValidateCredentials other) : this()
        {
            reqId_ = other.reqId_;
            loginOk_ = other.loginOk_;
            // Strings and the bool are immutable values, so a shallow copy is enough for
            // everything except the unknown-field set.
            exception_ = other.exception_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ResponseValidateCredentials Clone()
        {
            return new ResponseValidateCredentials(this);
        }

        public const int ReqIdFieldNumber = 1;
        private string reqId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string ReqId
        {
            get { return reqId_; }
            // Null throws ArgumentNullException; an empty string is the unset value.
            set { reqId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int LoginOkFieldNumber = 2;
        private bool loginOk_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool LoginOk
        {
            get { return loginOk_; }
            set { loginOk_ = value; }
        }

        public const int ExceptionFieldNumber = 3;
        /// <summary>
        /// A single string here, unlike the repeated list in ResponseConnectivity. Empty means no
        /// exception text and is not encoded.
        /// </summary>
        private string exception_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Exception
        {
            get { return exception_; }
            set { exception_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as ResponseValidateCredentials);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(ResponseValidateCredentials other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (ReqId != other.ReqId) return false;
            if (LoginOk != other.LoginOk) return false;
            // String != compares by value, so two separately decoded responses with the same text
            // are equal.
            if (Exception != other.Exception) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (ReqId.Length != 0) hash ^= ReqId.GetHashCode();
            // Only true changes the hash, since false is the default and is skipped.
            if (LoginOk != false) hash ^= LoginOk.GetHashCode();
            if (Exception.Length != 0) hash ^= Exception.GetHashCode();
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
            if (LoginOk != false)
            {
                // Tag 16 is field 2 as a varint. Tag 26 below is field 3 as a length-delimited
                // string.
                output.WriteRawTag(16);
                output.WriteBool(LoginOk);
            }
            if (Exception.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(Exception);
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
            if (LoginOk != false)
            {
                // A tag byte plus one value byte. A response with a 38-character id and LoginOk
                // set to true takes 40 + 2 = 42 bytes.
                size += 1 + 1;
            }
            if (Exception.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Exception);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(ResponseValidateCredentials other)
        {
            if (other == null)
            {
                return;
            }
            if (other.ReqId.Length != 0)
            {
                ReqId = other.ReqId;
            }
            // A false LoginOk in other leaves the current value alone, so a merge can switch
            // success on but never off.
            if (other.LoginOk != false)
            {
                LoginOk = other.LoginOk;
            }
            // Only non-empty exception text replaces the current text; an empty one cannot clear
            // it.
            if (other.Exception.Length != 0)
            {
                Exception = other.Exception;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            // Reads tags until ReadTag returns 0 at the end of input. A repeated field keeps its
            // last value.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Any other tag is stored as unknown, including a known field number that
                    // arrives with an unexpected wire type.
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10:
                        ReqId = input.ReadString();
                        break;
                    case 16:
                        LoginOk = input.ReadBool();
                        break;
                    case 26:
                        Exception = input.ReadString();
                        break;
                }
            }
        }
    }
}
