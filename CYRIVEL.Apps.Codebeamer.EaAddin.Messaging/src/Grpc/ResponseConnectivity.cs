/*
 * Carries the outcome of a connectivity request: the request id it answers, a message text, a
 * completion flag and a repeated list of exception strings. The two New overloads build a response
 * from a request id and a completion flag. When an exception is supplied, they fill the list from
 * ExceptionHandler.ExceptionsToList. Both overloads leave Message empty, so it is not encoded
 * unless set afterwards. WriteTo, CalculateSize and MergeFrom follow protobuf wire rules and keep
 * unknown fields in _unknownFields. The list is a readonly field with no setter, so callers change
 * it in place.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc
{
    public sealed class ResponseConnectivity : pb::IMessage<ResponseConnectivity>
    {
        /// <summary>
        /// Shared parser that creates a fresh empty response for each parse.
        /// </summary>
        private static readonly pb::MessageParser<ResponseConnectivity> _parser = new pb::MessageParser<ResponseConnectivity>(() => new ResponseConnectivity());
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pb::MessageParser<ResponseConnectivity> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pbr::MessageDescriptor Descriptor
        {
            // Descriptor lookup by position in MessagingReflection's message list; the index must
            // follow that list's order.
            get { return MessagingReflection.Descriptor.MessageTypes[5]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ResponseConnectivity()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ResponseConnectivity(ResponseConnectivity other) : this()
        {
            reqId_ = other.reqId_;
            message_ = other.message_;
            isComplete_ = other.isComplete_;
            // Cloning gives the copy its own list, so adding entries to one response does not
            // change the other.
            exception_ = other.exception_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public ResponseConnectivity Clone()
        {
            return new ResponseConnectivity(this);
        }

        public const int ReqIdFieldNumber = 1;
        private string reqId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string ReqId
        {
            get { return reqId_; }
            // Null throws ArgumentNullException, and so does the Message setter below; empty means
            // unset.
            set { reqId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int MessageFieldNumber = 2;
        private string message_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Message
        {
            get { return message_; }
            set { message_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int IsCompleteFieldNumber = 3;
        private bool isComplete_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool IsComplete
        {
            get { return isComplete_; }
            set { isComplete_ = value; }
        }

        public const int ExceptionFieldNumber = 4;
        /// <summary>
        /// Codec for tag 34, which is field 4 with the length-delimited wire type. Each list
        /// element is written as its own tagged string.
        /// </summary>
        private static readonly pb::FieldCodec<string> _repeated_exception_codec = pb::FieldCodec.ForString(34);
        /// <summary>
        /// Readonly and created with the instance, so Exception is never null. It starts empty.
        /// </summary>
        private readonly pbc::RepeatedField<string> exception_ = new pbc::RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCode]
        public pbc::RepeatedField<string> Exception
        {
            get { return exception_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as ResponseConnectivity);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(ResponseConnectivity other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (ReqId != other.ReqId) return false;
            if (Message != other.Message) return false;
            if (IsComplete != other.IsComplete) return false;
            // RepeatedField equality compares the two lists element by element, in order.
            if (!exception_.Equals(other.exception_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (ReqId.Length != 0) hash ^= ReqId.GetHashCode();
            if (Message.Length != 0) hash ^= Message.GetHashCode();
            // false is the default and adds nothing. The list hash is always mixed in, even when
            // the list is empty.
            if (IsComplete != false) hash ^= IsComplete.GetHashCode();
            hash ^= exception_.GetHashCode();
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
            if (Message.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Message);
            }
            if (IsComplete != false)
            {
                // Tag 24 is field 3 with wire type 0 (varint).
                output.WriteRawTag(24);
                output.WriteBool(IsComplete);
            }
            // An empty list writes nothing. Otherwise it writes one tag and one string per entry,
            // in list order.
            exception_.WriteTo(output, _repeated_exception_codec);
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
            if (Message.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Message);
            }
            if (IsComplete != false)
            {
                // One tag byte plus one byte for the varint-encoded true.
                size += 1 + 1;
            }
            // Each entry costs a tag byte, a length prefix and its UTF-8 bytes; a single entry
            // "ab" adds 1 + 1 + 2 = 4 bytes.
            size += exception_.CalculateSize(_repeated_exception_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(ResponseConnectivity other)
        {
            if (other == null)
            {
                return;
            }
            if (other.ReqId.Length != 0)
            {
                ReqId = other.ReqId;
            }
            if (other.Message.Length != 0)
            {
                Message = other.Message;
            }
            // Only true is copied, so a merge never resets IsComplete to false.
            if (other.IsComplete != false)
            {
                IsComplete = other.IsComplete;
            }
            // Entries are appended, not replaced. Merging two responses that each hold one
            // exception string gives two entries, duplicates included.
            exception_.Add(other.exception_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of input. Tags not listed below, including known field
            // numbers with another wire type, go to _unknownFields.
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
                        Message = input.ReadString();
                        break;
                    case 24:
                        IsComplete = input.ReadBool();
                        break;
                    case 34:
                        // Each occurrence of tag 34 appends one more entry to the list.
                        exception_.AddEntriesFrom(input, _repeated_exception_codec);
                        break;
                }
            }
        }

        /// <summary>
        /// With a null agex the list stays empty. A literal null argument resolves to this
        /// overload, because AggregateException is the more specific parameter type.
        /// </summary>
        public static ResponseConnectivity New(string requestId, bool isComplete, global::System.AggregateException agex)
        {
            var response = new ResponseConnectivity
            {
                ReqId = requestId,
                IsComplete = isComplete
            };
            if (agex != null)
            {
                response.Exception.AddRange(ExceptionHandler.ExceptionsToList(agex));
            }
            return response;
        }

        /// <summary>
        /// Same as the AggregateException overload but takes a single exception. An
        /// AggregateException whose static type is Exception comes through this overload.
        /// </summary>
        public static ResponseConnectivity New(string requestId, bool isComplete, global::System.Exception ex)
        {
            var response = new ResponseConnectivity
            {
                ReqId = requestId,
                IsComplete = isComplete
            };
            if (ex != null)
            {
                response.Exception.AddRange(ExceptionHandler.ExceptionsToList(ex));
            }
            return response;
        }
    }
}
