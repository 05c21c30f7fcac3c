/*
 * Holds three protobuf message classes for a worked-days statistics reply. GetWorkedDaysResponse
 * wraps one optional WorkedDaysDto, which carries a total day count and a list of
 * WorkedDaysEmployeeDto entries with per-employee worked and absence counts. Each class follows
 * the same pattern: InternalMergeFrom reads fields in a tag-driven loop, InternalWriteTo writes
 * them in field-number order, and CalculateSize sizes them and must agree with the writer. Parsing
 * or merging a reply recurses into the nested DTO and then into each list entry. Tags a class does
 * not recognise are kept in _unknownFields, so they survive a parse-and-write round trip and take
 * part in equality.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace Zenrinia.Grpc.Services.Stats {
    /// <summary>
    /// The outer reply. Its only field is the nested result, which stays null until set or parsed;
    /// a null result is left off the wire entirely.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class GetWorkedDaysResponse : IMessage<GetWorkedDaysResponse>, IEquatable<GetWorkedDaysResponse>, IDeepCloneable<GetWorkedDaysResponse>, IBufferMessage {
        /// <summary>
        /// Shared static parser; the factory lambda gives each parse a fresh empty instance to
        /// merge into.
        /// </summary>
        private static readonly MessageParser<GetWorkedDaysResponse> _parser = new(() => new GetWorkedDaysResponse());
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not handle; stays null until
        /// such a field arrives.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        /// <summary>
        /// Field number 1; the wire tag 10 used below is derived from it.
        /// </summary>
        public const int ResultFieldNumber = 1;
        private WorkedDaysDto result_;

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageParser<GetWorkedDaysResponse> Parser => _parser;

        /// <summary>
        /// Picks this message's descriptor by its position in StatsReflection's message list, so
        /// the index has to match the order of messages there.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor => StatsReflection.Descriptor.MessageTypes[14];

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public GetWorkedDaysResponse() {
        }

        /// <summary>
        /// Copy constructor makes a deep copy: the nested result is cloned rather than shared, so
        /// later changes to either copy's result do not reach the other.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public GetWorkedDaysResponse(GetWorkedDaysResponse other) : this() {
            result_ = other.result_ != null ? other.result_.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public GetWorkedDaysResponse Clone() => new(this);

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public WorkedDaysDto Result {
            get => result_;
            set => result_ = value;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override bool Equals(object other) => Equals(other as GetWorkedDaysResponse);

        /// <summary>
        /// Compares the nested result with the static Equals, which treats two null results as
        /// equal and otherwise calls WorkedDaysDto.Equals. Unknown fields are compared too, so two
        /// replies that differ only in unrecognised fields are not equal.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public bool Equals(GetWorkedDaysResponse other) {
            if (other is null) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (!Equals(Result, other.Result)) {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts from 1 and XORs in the hash of each present part. A null result adds nothing,
        /// matching Equals, where two null results count as equal.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (result_ != null) {
                hash ^= Result.GetHashCode();
            }
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        /// <summary>
        /// WriteRawMessage hands the stream to InternalWriteTo below through the IBufferMessage
        /// interface.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output) {
            // Tag 10 is field 1 with wire type 2 (length-delimited), that is (1 << 3) | 2.
            // WriteMessage then writes the nested message's length followed by its bytes.
            if (result_ != null) {
                output.WriteRawTag(10);
                output.WriteMessage(Result);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// Must give exactly the byte count InternalWriteTo produces, because a parent writes this
        /// number as the length prefix of the nested message.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (result_ != null) {
                // Counts one byte for tag 10 plus ComputeMessageSize, which covers the length
                // varint and the nested CalculateSize. For example, a 5-byte result costs 1 + 1 +
                // 5 = 7.
                size += 1 + CodedOutputStream.ComputeMessageSize(Result);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// Merging combines rather than replaces: an incoming result is merged field by field into
        /// the existing one, which is created first if absent. A null other is ignored.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(GetWorkedDaysResponse other) {
            if (other == null) {
                return;
            }
            if (other.result_ != null) {
                if (result_ == null) {
                    Result = new WorkedDaysDto();
                }
                Result.MergeFrom(other.Result);
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        /// <summary>
        /// ReadTag returns 0 at the end of this message's input, which ends the loop. Any tag not
        /// listed is stored in unknown fields instead of failing the parse.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    // If field 1 appears more than once, each later occurrence merges into the
                    // same result object rather than replacing it, as protobuf does for embedded
                    // messages.
                    case 10:
                        if (result_ == null) {
                            Result = new WorkedDaysDto();
                        }
                        input.ReadMessage(Result);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Body of the reply: a total day count and a repeated list of per-employee entries.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class WorkedDaysDto : IMessage<WorkedDaysDto>, IEquatable<WorkedDaysDto>, IDeepCloneable<WorkedDaysDto>, IBufferMessage {
        private static readonly MessageParser<WorkedDaysDto> _parser = new(() => new WorkedDaysDto());
        private UnknownFieldSet _unknownFields;

        public const int AllDaysCountFieldNumber = 1;
        private int allDaysCount_;

        public const int EmployeesResultsFieldNumber = 2;
        /// <summary>
        /// Codec for the repeated entries. Tag 18 is field 2 with wire type 2, that is (2 &lt;&lt;
        /// 3) | 2, and each entry is read with WorkedDaysEmployeeDto's parser.
        /// </summary>
        private static readonly FieldCodec<WorkedDaysEmployeeDto> _repeated_employeesResults_codec
            = FieldCodec.ForMessage(18, WorkedDaysEmployeeDto.Parser);
        /// <summary>
        /// Readonly and created here, so EmployeesResults is never null; callers change the list's
        /// contents rather than replacing the list.
        /// </summary>
        private readonly RepeatedField<WorkedDaysEmployeeDto> employeesResults_ = new();

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageParser<WorkedDaysDto> Parser => _parser;

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor => StatsReflection.Descriptor.MessageTypes[13];

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public WorkedDaysDto() {
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public WorkedDaysDto(WorkedDaysDto other) : this() {
            allDaysCount_ = other.allDaysCount_;
            // Cloning a RepeatedField of messages clones each element as well, so the copy's
            // entries are independent objects.
            employeesResults_ = other.employeesResults_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public WorkedDaysDto Clone() => new(this);

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int AllDaysCount {
            get => allDaysCount_;
            set => allDaysCount_ = value;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public RepeatedField<WorkedDaysEmployeeDto> EmployeesResults => employeesResults_;

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override bool Equals(object other) => Equals(other as WorkedDaysDto);

        /// <summary>
        /// List equality is element by element in order, so the same entries in a different order
        /// make two DTOs unequal.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public bool Equals(WorkedDaysDto other) {
            if (other is null) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (AllDaysCount != other.AllDaysCount) {
                return false;
            }
            if (!employeesResults_.Equals(other.employeesResults_)) {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // A zero count is skipped and contributes nothing, the same as an unset count under
            // proto3 defaults; the list hash is always mixed in.
            if (AllDaysCount != 0) {
                hash ^= AllDaysCount.GetHashCode();
            }
            hash ^= employeesResults_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output) {
            // Tag 8 is field 1 as a varint. A count of 0 is the proto3 default and is not written,
            // so a reader sees 0 either way.
            if (AllDaysCount != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(AllDaysCount);
            }
            // Writes one tag-18 length-delimited record per entry, in list order; an empty list
            // writes nothing.
            employeesResults_.WriteTo(ref output, _repeated_employeesResults_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            // For example, an AllDaysCount of 300 needs two varint bytes at 7 bits each, so it
            // adds 1 + 2 = 3. A negative count takes ten bytes, because int32 varints are
            // sign-extended to 64 bits.
            if (AllDaysCount != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(AllDaysCount);
            }
            size += employeesResults_.CalculateSize(_repeated_employeesResults_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// A nonzero incoming count overwrites the current one, and zero leaves it unchanged. List
        /// entries from other are appended after the existing ones and are never merged by
        /// position.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(WorkedDaysDto other) {
            if (other == null) {
                return;
            }
            if (other.AllDaysCount != 0) {
                AllDaysCount = other.AllDaysCount;
            }
            employeesResults_.Add(other.employeesResults_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    // A repeated scalar tag overwrites the earlier value, so the last AllDaysCount
                    // in the input wins.
                    case 8:
                        AllDaysCount = input.ReadInt32();
                        break;
                    // Each tag-18 occurrence adds one parsed entry, so entries build up in input
                    // order.
                    case 18:
                        employeesResults_.AddEntriesFrom(ref input, _repeated_employeesResults_codec);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// One employee's figures: an id and two day counts. All three are plain scalars, so copying,
    /// comparing and merging work value by value.
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class WorkedDaysEmployeeDto : IMessage<WorkedDaysEmployeeDto>, IEquatable<WorkedDaysEmployeeDto>, IDeepCloneable<WorkedDaysEmployeeDto>, IBufferMessage {
        private static readonly MessageParser<WorkedDaysEmployeeDto> _parser = new(() => new WorkedDaysEmployeeDto());
        private UnknownFieldSet _unknownFields;

        public const int IdEmployeeFieldNumber = 1;
        private long idEmployee_;

        public const int WorkedDaysCountFieldNumber = 2;
        private int workedDaysCount_;

        public const int AbsenceDaysCountFieldNumber = 3;
        private int absenceDaysCount_;

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageParser<WorkedDaysEmployeeDto> Parser => _parser;

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor => StatsReflection.Descriptor.MessageTypes[12];

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor => Descriptor;

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public WorkedDaysEmployeeDto() {
        }

        /// <summary>
        /// All three fields are value types, so assigning them is a full copy; only the unknown
        /// fields need cloning.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public WorkedDaysEmployeeDto(WorkedDaysEmployeeDto other) : this() {
            idEmployee_ = other.idEmployee_;
            workedDaysCount_ = other.workedDaysCount_;
            absenceDaysCount_ = other.absenceDaysCount_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public WorkedDaysEmployeeDto Clone() => new(this);

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public long IdEmployee {
            get => idEmployee_;
            set => idEmployee_ = value;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int WorkedDaysCount {
            get => workedDaysCount_;
            set => workedDaysCount_ = value;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int AbsenceDaysCount {
            get => absenceDaysCount_;
            set => absenceDaysCount_ = value;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override bool Equals(object other) => Equals(other as WorkedDaysEmployeeDto);

        /// <summary>
        /// Compares fields in order and returns on the first mismatch; the unknown fields are
        /// compared last.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public bool Equals(WorkedDaysEmployeeDto other) {
            if (other is null) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (IdEmployee != other.IdEmployee) {
                return false;
            }
            if (WorkedDaysCount != other.WorkedDaysCount) {
                return false;
            }
            if (AbsenceDaysCount != other.AbsenceDaysCount) {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Zero-valued fields are left out of the hash, matching how they are left off the wire.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (IdEmployee != 0L) {
                hash ^= IdEmployee.GetHashCode();
            }
            if (WorkedDaysCount != 0) {
                hash ^= WorkedDaysCount.GetHashCode();
            }
            if (AbsenceDaysCount != 0) {
                hash ^= AbsenceDaysCount.GetHashCode();
            }
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        /// <summary>
        /// Tags 8, 16 and 24 are fields 1, 2 and 3 with wire type 0 (varint), that is field
        /// &lt;&lt; 3. Each is written only when nonzero, so an all-zero entry serializes to no
        /// bytes apart from any unknown fields.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output) {
            if (IdEmployee != 0L) {
                output.WriteRawTag(8);
                output.WriteInt64(IdEmployee);
            }
            if (WorkedDaysCount != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(WorkedDaysCount);
            }
            if (AbsenceDaysCount != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(AbsenceDaysCount);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// For example, IdEmployee 5, WorkedDaysCount 20 and AbsenceDaysCount 0 give (1 + 1) + (1 +
        /// 1) + 0 = 4 bytes.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (IdEmployee != 0L) {
                size += 1 + CodedOutputStream.ComputeInt64Size(IdEmployee);
            }
            if (WorkedDaysCount != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(WorkedDaysCount);
            }
            if (AbsenceDaysCount != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(AbsenceDaysCount);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// Zero in other means unset under proto3, so it never clears a value already here; merging
        /// in an entry with id 0 keeps this entry's id.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(WorkedDaysEmployeeDto other) {
            if (other == null) {
                return;
            }
            if (other.IdEmployee != 0L) {
                IdEmployee = other.IdEmployee;
            }
            if (other.WorkedDaysCount != 0) {
                WorkedDaysCount = other.WorkedDaysCount;
            }
            if (other.AbsenceDaysCount != 0) {
                AbsenceDaysCount = other.AbsenceDaysCount;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode, GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    // Field 1 is read as int64, matching WriteInt64. Field numbers and wire types
                    // here must stay in step with InternalWriteTo and CalculateSize.
                    case 8:
                        IdEmployee = input.ReadInt64();
                        break;
                    case 16:
                        WorkedDaysCount = input.ReadInt32();
                        break;
                    case 24:
                        AbsenceDaysCount = input.ReadInt32();
                        break;
                }
            }
        }
    }
}
