using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Timestamp = Google.Protobuf.WellKnownTypes.Timestamp;

namespace Zenrinia.Grpc.Services.Stats
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetResultsRequest : IMessage<GetResultsRequest>, IBufferMessage
    {
        private static readonly MessageParser<GetResultsRequest> _parser = new MessageParser<GetResultsRequest>(() => new GetResultsRequest());
        private UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<GetResultsRequest> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return StatsReflection.Descriptor.MessageTypes[8]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetResultsRequest()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetResultsRequest(GetResultsRequest other) : this()
        {
            idCompany_ = other.idCompany_;
            idEmployees_ = other.idEmployees_.Clone();
            fromDate_ = other.fromDate_ != null ? other.fromDate_.Clone() : null;
            toDate_ = other.toDate_ != null ? other.toDate_.Clone() : null;
            presenceResults_ = other.presenceResults_;
            absenceResults_ = other.absenceResults_;
            overtimeResults_ = other.overtimeResults_;
            numericResults_ = other.numericResults_;
            otherResults_ = other.otherResults_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public GetResultsRequest Clone()
        {
            return new GetResultsRequest(this);
        }

        /// <summary>Field number for the "IdCompany" field.</summary>
        public const int IdCompanyFieldNumber = 1;
        private long idCompany_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long IdCompany
        {
            get { return idCompany_; }
            set { idCompany_ = value; }
        }

        /// <summary>Field number for the "IdEmployees" field.</summary>
        public const int IdEmployeesFieldNumber = 2;
        private static readonly FieldCodec<long> _repeated_idEmployees_codec
            = FieldCodec.ForInt64(18);
        private readonly RepeatedField<long> idEmployees_ = new RepeatedField<long>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<long> IdEmployees
        {
            get { return idEmployees_; }
        }

        /// <summary>Field number for the "FromDate" field.</summary>
        public const int FromDateFieldNumber = 3;
        private Timestamp fromDate_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Timestamp FromDate
        {
            get { return fromDate_; }
            set { fromDate_ = value; }
        }

        /// <summary>Field number for the "ToDate" field.</summary>
        public const int ToDateFieldNumber = 4;
        private Timestamp toDate_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Timestamp ToDate
        {
            get { return toDate_; }
            set { toDate_ = value; }
        }

        /// <summary>Field number for the "PresenceResults" field.</summary>
        public const int PresenceResultsFieldNumber = 5;
        private bool presenceResults_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool PresenceResults
        {
            get { return presenceResults_; }
            set { presenceResults_ = value; }
        }

        /// <summary>Field number for the "AbsenceResults" field.</summary>
        public const int AbsenceResultsFieldNumber = 6;
        private bool absenceResults_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool AbsenceResults
        {
            get { return absenceResults_; }
            set { absenceResults_ = value; }
        }

        /// <summary>Field number for the "OvertimeResults" field.</summary>
        public const int OvertimeResultsFieldNumber = 7;
        private bool overtimeResults_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool OvertimeResults
        {
            get { return overtimeResults_; }
            set { overtimeResults_ = value; }
        }

        /// <summary>Field number for the "NumericResults" field.</summary>
        public const int NumericResultsFieldNumber = 8;
        private bool numericResults_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool NumericResults
        {
            get { return numericResults_; }
            set { numericResults_ = value; }
        }

        /// <summary>Field number for the "OtherResults" field.</summary>
        public const int OtherResultsFieldNumber = 9;
        private bool otherResults_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool OtherResults
        {
            get { return otherResults_; }
            set { otherResults_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as GetResultsRequest);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(GetResultsRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (IdCompany != other.IdCompany) return false;
            if (!idEmployees_.Equals(other.idEmployees_)) return false;
            if (!object.Equals(FromDate, other.FromDate)) return false;
            if (!object.Equals(ToDate, other.ToDate)) return false;
            if (PresenceResults != other.PresenceResults) return false;
            if (AbsenceResults != other.AbsenceResults) return false;
            if (OvertimeResults != other.OvertimeResults) return false;
            if (NumericResults != other.NumericResults) return false;
            if (OtherResults != other.OtherResults) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
            hash ^= idEmployees_.GetHashCode();
            if (fromDate_ != null) hash ^= FromDate.GetHashCode();
            if (toDate_ != null) hash ^= ToDate.GetHashCode();
            if (PresenceResults != false) hash ^= PresenceResults.GetHashCode();
            if (AbsenceResults != false) hash ^= AbsenceResults.GetHashCode();
            if (OvertimeResults != false) hash ^= OvertimeResults.GetHashCode();
            if (NumericResults != false) hash ^= NumericResults.GetHashCode();
            if (OtherResults != false) hash ^= OtherResults.GetHashCode();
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
            if (IdCompany != 0L)
            {
                output.WriteRawTag(8);
                output.WriteInt64(IdCompany);
            }
            idEmployees_.WriteTo(ref output, _repeated_idEmployees_codec);
            if (fromDate_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(FromDate);
            }
            if (toDate_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(ToDate);
            }
            if (PresenceResults != false)
            {
                output.WriteRawTag(40);
                output.WriteBool(PresenceResults);
            }
            if (AbsenceResults != false)
            {
                output.WriteRawTag(48);
                output.WriteBool(AbsenceResults);
            }
            if (OvertimeResults != false)
            {
                output.WriteRawTag(56);
                output.WriteBool(OvertimeResults);
            }
            if (NumericResults != false)
            {
                output.WriteRawTag(64);
                output.WriteBool(NumericResults);
            }
            if (OtherResults != false)
            {
                output.WriteRawTag(72);
                output.WriteBool(OtherResults);
            }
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
            if (IdCompany != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(IdCompany);
            }
            size += idEmployees_.CalculateSize(_repeated_idEmployees_codec);
            if (fromDate_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(FromDate);
            }
            if (toDate_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(ToDate);
            }
            if (PresenceResults != false)
            {
                size += 1 + 1;
            }
            if (AbsenceResults != false)
            {
                size += 1 + 1;
            }
            if (OvertimeResults != false)
            {
                size += 1 + 1;
            }
            if (NumericResults != false)
            {
                size += 1 + 1;
            }
            if (OtherResults != false)
            {
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(GetResultsRequest other)
        {
            if (other == null)
            {
                return;
            }
            if (other.IdCompany != 0L)
            {
                IdCompany = other.IdCompany;
            }
            idEmployees_.Add(other.idEmployees_);
            if (other.fromDate_ != null)
            {
                if (fromDate_ == null)
                {
                    FromDate = new Timestamp();
                }
                FromDate.MergeFrom(other.FromDate);
            }
            if (other.toDate_ != null)
            {
                if (toDate_ == null)
                {
                    ToDate = new Timestamp();
                }
                ToDate.MergeFrom(other.ToDate);
            }
            if (other.PresenceResults != false)
            {
                PresenceResults = other.PresenceResults;
            }
            if (other.AbsenceResults != false)
            {
                AbsenceResults = other.AbsenceResults;
            }
            if (other.OvertimeResults != false)
            {
                OvertimeResults = other.OvertimeResults;
            }
            if (other.NumericResults != false)
            {
                NumericResults = other.NumericResults;
            }
            if (other.OtherResults != false)
            {
                OtherResults = other.OtherResults;
            }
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
                    case 8:
                        {
                            IdCompany = input.ReadInt64();
                            break;
                        }
                    case 18:
                    case 16:
                        {
                            idEmployees_.AddEntriesFrom(ref input, _repeated_idEmployees_codec);
                            break;
                        }
                    case 26:
                        {
                            if (fromDate_ == null)
                            {
                                FromDate = new Timestamp();
                            }
                            input.ReadMessage(FromDate);
                            break;
                        }
                    case 34:
                        {
                            if (toDate_ == null)
                            {
                                ToDate = new Timestamp();
                            }
                            input.ReadMessage(ToDate);
                            break;
                        }
                    case 40:
                        {
                            PresenceResults = input.ReadBool();
                            break;
                        }
                    case 48:
                        {
                            AbsenceResults = input.ReadBool();
                            break;
                        }
                    case 56:
                        {
                            OvertimeResults = input.ReadBool();
                            break;
                        }
                    case 64:
                        {
                            NumericResults = input.ReadBool();
                            break;
                        }
                    case 72:
                        {
                            OtherResults = input.ReadBool();
                            break;
                        }
                }
            }
        }
    }
}
