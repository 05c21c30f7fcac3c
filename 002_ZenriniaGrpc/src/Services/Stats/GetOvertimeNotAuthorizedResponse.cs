using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Zenrinia.Grpc.Services.Stats
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetOvertimeNotAuthorizedResponse : IMessage<GetOvertimeNotAuthorizedResponse>, IBufferMessage
    {
        private static readonly MessageParser<GetOvertimeNotAuthorizedResponse> _parser = new MessageParser<GetOvertimeNotAuthorizedResponse>(() => new GetOvertimeNotAuthorizedResponse());
        private UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<GetOvertimeNotAuthorizedResponse> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return StatsReflection.Descriptor.MessageTypes[7]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetOvertimeNotAuthorizedResponse()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetOvertimeNotAuthorizedResponse(GetOvertimeNotAuthorizedResponse other) : this()
        {
            results_ = other.results_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetOvertimeNotAuthorizedResponse Clone()
        {
            return new GetOvertimeNotAuthorizedResponse(this);
        }

        /// <summary>Field number for the "results" field.</summary>
        public const int ResultsFieldNumber = 1;
        private static readonly FieldCodec<OvertimeNotAuthorizedDto> _repeated_results_codec
            = FieldCodec.ForMessage(10, OvertimeNotAuthorizedDto.Parser);
        private readonly RepeatedField<OvertimeNotAuthorizedDto> results_ = new RepeatedField<OvertimeNotAuthorizedDto>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<OvertimeNotAuthorizedDto> Results
        {
            get { return results_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as GetOvertimeNotAuthorizedResponse);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(GetOvertimeNotAuthorizedResponse other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!results_.Equals(other.results_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= results_.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            results_.WriteTo(ref output, _repeated_results_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            size += results_.CalculateSize(_repeated_results_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(GetOvertimeNotAuthorizedResponse other)
        {
            if (other == null)
            {
                return;
            }
            results_.Add(other.results_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        {
                            results_.AddEntriesFrom(ref input, _repeated_results_codec);
                            break;
                        }
                }
            }
        }
    }
}
