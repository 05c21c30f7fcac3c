/*
 * Defines three protobuf message classes: a request holding a company id (long), two optional
 * Timestamps and a list of long ids; a response mapping long keys to EmployeeAbsencePlanData; and
 * that per-key message, which holds a list of EmployeeAbsenceInDayDto messages. Each class follows
 * the same pattern: WriteTo hands the message to the output stream, which calls back into
 * InternalWriteTo, and MergeFrom(CodedInputStream) likewise ends in InternalMergeFrom.
 * CalculateSize must count exactly the bytes InternalWriteTo emits, field by field, so the two
 * must change together. Fields the parser does not recognise are kept in _unknownFields and
 * written back out, so they survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Services.Attendance.Absence
{

    #region Messages
    /// <summary>
    /// Request message with four fields: a long, two Timestamps and a repeated long. The
    /// DebuggerDisplay attribute shows the JSON text from ToString in the debugger instead of the
    /// type name.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class GetAbsencePlanDataRequest : pb::IMessage<GetAbsencePlanDataRequest>
        , pb::IBufferMessage
    {
        /// <summary>
        /// Shared parser; the factory lambda gives every parse a fresh, empty instance to merge the
        /// bytes into.
        /// </summary>
        private static readonly pb::MessageParser<GetAbsencePlanDataRequest> _parser = new pb::MessageParser<GetAbsencePlanDataRequest>(() => new GetAbsencePlanDataRequest());
        /// <summary>
        /// Stays null until an unrecognised tag is read or merged in, which is why every use below
        /// checks it for null first.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        /// <summary>
        /// Readonly and never null, so callers add or remove ids through IdEmployees instead of
        /// replacing the list; the copy constructor is the only place that swaps in another list.
        /// </summary>
        private readonly pbc::RepeatedField<long> idEmployees_ = new pbc::RepeatedField<long>();
        /// <summary>
        /// Tag 34 is field 4 with wire type 2 (4 &lt;&lt; 3 | 2), so ids are written packed: one
        /// tag, one length, then the varints back to back.
        /// </summary>
        private static readonly pb::FieldCodec<long> _repeated_idEmployees_codec
            = pb::FieldCodec.ForInt64(34);

        /// <summary>
        /// Static entry point for parsing, e.g. Parser.ParseFrom(bytes) returns a new
        /// GetAbsencePlanDataRequest.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<GetAbsencePlanDataRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Index 1 must match this message's position in the file descriptor's message list; a
            // mismatch would make reflection and JSON formatting use the wrong schema.
            get { return global::Zenrinia.Grpc.Services.Attendance.Absence.AbsenceReflection.Descriptor.MessageTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetAbsencePlanDataRequest() {
        }

        /// <summary>
        /// Deep copy: the Timestamps, the id list and the unknown fields are cloned, so changing
        /// the copy leaves the source untouched.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetAbsencePlanDataRequest(GetAbsencePlanDataRequest other) : this() {
            idCompany_ = other.idCompany_;
            // A null Timestamp means the field is absent, and that absence is preserved in the
            // copy rather than replaced by an empty Timestamp.
            fromDate_ = other.fromDate_ != null ? other.fromDate_.Clone() : null;
            toDate_ = other.toDate_ != null ? other.toDate_.Clone() : null;
            idEmployees_ = other.idEmployees_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetAbsencePlanDataRequest Clone() {
            return new GetAbsencePlanDataRequest(this);
        }

        /// <summary>Field number for the "idCompany" field.</summary>
        public const int IdCompanyFieldNumber = 1;
        /// <summary>
        /// Proto3 scalar: 0 is the default and is treated as "not set" by the writer, size
        /// calculation, hash and merge below.
        /// </summary>
        private long idCompany_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long IdCompany {
            get { return idCompany_; }
            set {
                idCompany_ = value;
            }
        }

        /// <summary>Field number for the "fromDate" field.</summary>
        public const int FromDateFieldNumber = 2;
        /// <summary>
        /// Message-typed field: null means absent, which is distinct from a Timestamp holding zero
        /// seconds and zero nanos.
        /// </summary>
        private global::Google.Protobuf.WellKnownTypes.Timestamp fromDate_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Timestamp FromDate {
            get { return fromDate_; }
            set {
                fromDate_ = value;
            }
        }

        /// <summary>Field number for the "toDate" field.</summary>
        public const int ToDateFieldNumber = 3;
        private global::Google.Protobuf.WellKnownTypes.Timestamp toDate_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::Google.Protobuf.WellKnownTypes.Timestamp ToDate {
            get { return toDate_; }
            set {
                toDate_ = value;
            }
        }

        /// <summary>Field number for the "idEmployees" field.</summary>
        public const int IdEmployeesFieldNumber = 4;
        /// <summary>
        /// Getter only; the same list instance is returned each time, so edits through it change
        /// this message directly.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<long> IdEmployees {
            get { return idEmployees_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetAbsencePlanDataRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetAbsencePlanDataRequest other) {
            // A null argument, including a non-matching type passed through Equals(object), is
            // never equal.
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Fields are compared by value: Timestamps through their own Equals (two nulls count
            // as equal), the id list element by element in order.
            if (IdCompany != other.IdCompany) return false;
            if (!object.Equals(FromDate, other.FromDate)) return false;
            if (!object.Equals(ToDate, other.ToDate)) return false;
            if(!idEmployees_.Equals(other.idEmployees_)) return false;
            // Unknown fields take part in equality, so two messages with the same known values but
            // different unrecognised data are not equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            // Starts at 1 and XORs in each field's hash; default-valued fields are skipped,
            // matching how Equals treats them.
            int hash = 1;
            if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
            if (fromDate_ != null) hash ^= FromDate.GetHashCode();
            if (toDate_ != null) hash ^= ToDate.GetHashCode();
            hash ^= idEmployees_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            // Produces a JSON rendering meant for logs and debugging, not for exchanging data.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          // The stream calls back into InternalWriteTo below through the IBufferMessage interface.
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Fields are written in field-number order, and each one left at its default (0 or
            // null) is omitted entirely.
            if (IdCompany != 0L) {
                // Tag 8 is field 1 with wire type 0 (varint): 1 << 3 | 0.
                output.WriteRawTag(8);
                output.WriteInt64(IdCompany);
            }
            if (fromDate_ != null) {
                // Tag 18 is field 2, length-delimited (2 << 3 | 2); WriteMessage writes the
                // Timestamp's length before its bytes.
                output.WriteRawTag(18);
                output.WriteMessage(FromDate);
            }
            if (toDate_ != null) {
                output.WriteRawTag(26);
                output.WriteMessage(ToDate);
            }
            // An empty list writes nothing; otherwise it writes tag 34, the byte length, then each
            // varint. Ids 1 and 2 become the four bytes 34, 2, 1, 2.
            idEmployees_.WriteTo(ref output, _repeated_idEmployees_codec);
            // Unknown fields are appended after the known ones, so their original bytes reach the
            // output unchanged.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (IdCompany != 0L) {
                // One byte for the tag plus the varint length of the value: 5 gives 1 + 1 = 2
                // bytes, 300 gives 1 + 2 = 3, and any negative id takes 1 + 10 = 11.
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompany);
            }
            if (fromDate_ != null) {
                // One tag byte plus what ComputeMessageSize returns, which already includes the
                // length prefix in front of the Timestamp's own bytes.
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(FromDate);
            }
            if (toDate_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(ToDate);
            }
            // Counts the packed tag, the length prefix and all the varints together, and adds 0
            // for an empty list, just as the writer emits nothing.
            size += idEmployees_.CalculateSize(_repeated_idEmployees_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetAbsencePlanDataRequest other) {
            // Merging null is a no-op rather than an error.
            if (other == null) {
                return;
            }
            // Only a non-zero id overwrites; merging a message whose IdCompany is 0 keeps this
            // message's current value.
            if (other.IdCompany != 0L) {
                IdCompany = other.IdCompany;
            }
            if (other.fromDate_ != null) {
                // A Timestamp is created only when this side has none, so an existing one is
                // merged into in place instead of being replaced.
                if (fromDate_ == null) {
                    FromDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }
                // Copies the other Timestamp's set fields into this one, so both objects remain
                // separate afterwards.
                FromDate.MergeFrom(other.FromDate);
            }
            if (other.toDate_ != null) {
                if (toDate_ == null) {
                    ToDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                }
                ToDate.MergeFrom(other.ToDate);
            }
            // Appends rather than replaces: merging [1, 2] into [2, 3] gives [2, 3, 1, 2],
            // duplicates included.
            idEmployees_.Add(other.idEmployees_);
            // Combines both sets of unknown fields; the result can stay null when neither side has
            // any.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // The stream calls back into InternalMergeFrom below; bytes are merged into the
            // current contents, not written over a cleared message.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input or of the current length limit, which ends
            // the loop.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    // Any tag not listed below, including known field numbers with an unexpected
                    // wire type, is stored as an unknown field instead of being dropped.
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    // When the same field appears twice in the input, the later value wins.
                    case 8: {
                        IdCompany = input.ReadInt64();
                        break;
                    }
                    case 18: {
                        // A second occurrence of field 2 is merged into the Timestamp already read
                        // instead of replacing it.
                        if (fromDate_ == null) {
                            FromDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                        }
                        input.ReadMessage(FromDate);
                        break;
                    }
                    case 26: {
                        if (toDate_ == null) {
                            ToDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
                        }
                        input.ReadMessage(ToDate);
                        break;
                    }
                    // Both encodings of field 4 are accepted: 34 for a packed run and 32 for a
                    // single unpacked varint, so input from either kind of writer parses into the
                    // same list.
                    case 34:
                    case 32: {
                        // Appends to whatever ids are already present, so parsing into a non-empty
                        // message extends its list.
                        idEmployees_.AddEntriesFrom(ref input, _repeated_idEmployees_codec);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Response message holding one map from long keys to EmployeeAbsencePlanData values; it is
    /// written, sized and read entirely through the map codec.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class GetAbsencePlanDataResponse : pb::IMessage<GetAbsencePlanDataResponse>
        , pb::IBufferMessage
    {
        /// <summary>
        /// Shared parser; each parse starts from a new instance with an empty map.
        /// </summary>
        private static readonly pb::MessageParser<GetAbsencePlanDataResponse> _parser = new pb::MessageParser<GetAbsencePlanDataResponse>(() => new GetAbsencePlanDataResponse());
        private pb::UnknownFieldSet _unknownFields;
        /// <summary>
        /// Readonly and never null; the copy constructor is the only place that replaces it, with a
        /// clone.
        /// </summary>
        private readonly pbc::MapField<long, global::Zenrinia.Grpc.Services.Attendance.Absence.EmployeeAbsencePlanData> perEmployeeAbsenceData_ = new pbc::MapField<long, global::Zenrinia.Grpc.Services.Attendance.Absence.EmployeeAbsencePlanData>();
        /// <summary>
        /// Each map entry is written as a nested message with tag 10 (field 1, length-delimited),
        /// holding the key under tag 8 (field 1, varint, default 0L) and the value under tag 18
        /// (field 2, length-delimited).
        /// </summary>
        private static readonly pbc::MapField<long, global::Zenrinia.Grpc.Services.Attendance.Absence.EmployeeAbsencePlanData>.Codec _map_perEmployeeAbsenceData_codec
            = new pbc::MapField<long, global::Zenrinia.Grpc.Services.Attendance.Absence.EmployeeAbsencePlanData>.Codec(pb::FieldCodec.ForInt64(8, 0L), pb::FieldCodec.ForMessage(18, global::Zenrinia.Grpc.Services.Attendance.Absence.EmployeeAbsencePlanData.Parser), 10);

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<GetAbsencePlanDataResponse> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Index 2 must match this message's position in the file descriptor's message list.
            get { return global::Zenrinia.Grpc.Services.Attendance.Absence.AbsenceReflection.Descriptor.MessageTypes[2]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetAbsencePlanDataResponse() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetAbsencePlanDataResponse(GetAbsencePlanDataResponse other) : this() {
            // Clones the whole map, so adding or removing keys on the copy leaves the source map
            // unchanged.
            perEmployeeAbsenceData_ = other.perEmployeeAbsenceData_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public GetAbsencePlanDataResponse Clone() {
            return new GetAbsencePlanDataResponse(this);
        }

        /// <summary>Field number for the "perEmployeeAbsenceData" field.</summary>
        public const int PerEmployeeAbsenceDataFieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::MapField<long, global::Zenrinia.Grpc.Services.Attendance.Absence.EmployeeAbsencePlanData> PerEmployeeAbsenceData {
            get { return perEmployeeAbsenceData_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetAbsencePlanDataResponse);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(GetAbsencePlanDataResponse other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Map equality ignores order: both maps must hold the same keys, each with an equal
            // value.
            if (!PerEmployeeAbsenceData.Equals(other.PerEmployeeAbsenceData)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // The map's hash is XORed in even when the map is empty, since it has no null state.
            hash ^= PerEmployeeAbsenceData.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Writes one tag 10 entry per key; an empty map writes nothing.
            perEmployeeAbsenceData_.WriteTo(ref output, _map_perEmployeeAbsenceData_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            // Must count what the line above writes: for every entry, one tag byte, the entry's
            // length prefix and the key and value inside it.
            size += perEmployeeAbsenceData_.CalculateSize(_map_perEmployeeAbsenceData_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(GetAbsencePlanDataResponse other) {
            if (other == null) {
                return;
            }
            // For a key present in both maps, the entry from other replaces this one's; keys found
            // only here are kept.
            perEmployeeAbsenceData_.MergeFrom(other.perEmployeeAbsenceData_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // Reading stops at the end of input; a message with no map entries parses to an empty
            // map.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    // Each tag 10 carries one key/value entry; if a key appears twice in the
                    // input, the later entry replaces the earlier one.
                    case 10: {
                        perEmployeeAbsenceData_.AddEntriesFrom(ref input, _map_perEmployeeAbsenceData_codec);
                        break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Per-key value message holding one ordered list of EmployeeAbsenceInDayDto messages.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed class EmployeeAbsencePlanData : pb::IMessage<EmployeeAbsencePlanData>
        , pb::IBufferMessage
    {
        private static readonly pb::MessageParser<EmployeeAbsencePlanData> _parser = new pb::MessageParser<EmployeeAbsencePlanData>(() => new EmployeeAbsencePlanData());
        private pb::UnknownFieldSet _unknownFields;
        /// <summary>
        /// Readonly and never null; entries are added through the getter, and only the copy
        /// constructor swaps in a clone.
        /// </summary>
        private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Services.Attendance.Absence.EmployeeAbsenceInDayDto> employeeAbsenceInDayDto_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Services.Attendance.Absence.EmployeeAbsenceInDayDto>();
        /// <summary>
        /// Tag 10 is field 1, length-delimited; message lists are never packed, so each element
        /// gets its own tag and length prefix.
        /// </summary>
        private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Services.Attendance.Absence.EmployeeAbsenceInDayDto> _repeated_employeeAbsenceInDayDto_codec
            = pb::FieldCodec.ForMessage(10, global::Zenrinia.Grpc.Services.Attendance.Absence.EmployeeAbsenceInDayDto.Parser);

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<EmployeeAbsencePlanData> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Index 3 must match this message's position in the file descriptor's message list.
            get { return global::Zenrinia.Grpc.Services.Attendance.Absence.AbsenceReflection.Descriptor.MessageTypes[3]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EmployeeAbsencePlanData() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EmployeeAbsencePlanData(EmployeeAbsencePlanData other) : this() {
            // Clones the list together with the messages in it, so the copy does not share element
            // objects with the source.
            employeeAbsenceInDayDto_ = other.employeeAbsenceInDayDto_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public EmployeeAbsencePlanData Clone() {
            return new EmployeeAbsencePlanData(this);
        }

        /// <summary>Field number for the "employeeAbsenceInDayDto" field.</summary>
        public const int EmployeeAbsenceInDayDtoFieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::Zenrinia.Grpc.Services.Attendance.Absence.EmployeeAbsenceInDayDto> EmployeeAbsenceInDayDto {
            get { return employeeAbsenceInDayDto_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as EmployeeAbsencePlanData);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(EmployeeAbsencePlanData other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Lists must have the same length and equal elements in the same order; the same items
            // in another order are not equal.
            if(!employeeAbsenceInDayDto_.Equals(other.employeeAbsenceInDayDto_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            // The list's hash is combined even when it is empty, matching Equals, which compares
            // empty lists as equal.
            hash ^= employeeAbsenceInDayDto_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Writes each element as tag 10, its length, then its bytes, keeping list order; an
            // empty list writes nothing.
            employeeAbsenceInDayDto_.WriteTo(ref output, _repeated_employeeAbsenceInDayDto_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            // Adds one tag byte plus each element's length-prefixed size, so it must stay in step
            // with the writer above.
            size += employeeAbsenceInDayDto_.CalculateSize(_repeated_employeeAbsenceInDayDto_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(EmployeeAbsencePlanData other) {
            if (other == null) {
                return;
            }
            // Concatenates the other list onto this one, so merging two messages keeps every
            // element from both.
            employeeAbsenceInDayDto_.Add(other.employeeAbsenceInDayDto_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    // Each tag 10 holds one element, appended to the list in the order it was
                    // read.
                    case 10: {
                        employeeAbsenceInDayDto_.AddEntriesFrom(ref input, _repeated_employeeAbsenceInDayDto_codec);
                        break;
                    }
                }
            }
        }

    }

    #endregion

}

#endregion Designer generated code
