/*
 * Defines three protobuf messages: a request holding a company id and a current-result id, a
 * request holding a companies-group id, a company id, a list of employee ids and an optional
 * timestamp, and a response holding per-day entries, a job list and a map of decimal totals keyed
 * by a 64-bit id. Each class runs the same cycle: its static Parser makes an empty instance and
 * fills it through InternalMergeFrom, which switches on wire tags, while InternalWriteTo and
 * CalculateSize walk the same fields in field-number order and must agree byte for byte. Fields
 * left at zero, empty or null are not written. Tags a class does not recognise are kept in
 * _unknownFields and written back out, so they survive a read-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Services.Attendance.Timesheet {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class DeleteManualResultRequest : pb::IMessage<DeleteManualResultRequest>, pb::IBufferMessage {
    /// <summary>
    /// The factory lambda gives every parse a fresh instance built through the public constructor,
    /// so parsed messages share no state and OnConstruction still runs.
    /// </summary>
    private static readonly pb::MessageParser<DeleteManualResultRequest> _parser = new pb::MessageParser<DeleteManualResultRequest>(() => new DeleteManualResultRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; every use below checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<DeleteManualResultRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Binds this class to the entry at position 8 among the message types of
      // TimesheetReflection's file descriptor; reflection users such as JsonFormatter read field
      // names and numbers from it.
      get { return global::Zenrinia.Grpc.Services.Attendance.Timesheet.TimesheetReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteManualResultRequest() {
      // OnConstruction is a partial method; by C# rules the call is dropped when no other part of
      // the class implements it.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteManualResultRequest(DeleteManualResultRequest other) : this() {
      // The copy constructor copies the two scalars by value and clones the unknown-field set, so
      // later changes to the copy do not reach the original.
      idCompany_ = other.idCompany_;
      idCurrentResult_ = other.idCurrentResult_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteManualResultRequest Clone() {
      return new DeleteManualResultRequest(this);
    }

    /// <summary>Field number for the "id_company" field.</summary>
    public const int IdCompanyFieldNumber = 1;
    /// <summary>
    /// A proto3 scalar: 0 is both the default and "not set", so a zero id is never put on the wire
    /// and cannot be told apart from an absent one.
    /// </summary>
    private long idCompany_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdCompany {
      get { return idCompany_; }
      set {
        idCompany_ = value;
      }
    }

    /// <summary>Field number for the "id_currentResult" field.</summary>
    public const int IdCurrentResultFieldNumber = 2;
    private long idCurrentResult_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdCurrentResult {
      get { return idCurrentResult_; }
      set {
        idCurrentResult_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The `as` cast yields null for any other type, and the typed overload returns false for
      // null.
      return Equals(other as DeleteManualResultRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(DeleteManualResultRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Unknown fields take part in equality too, so two requests with the same ids differ if one
      // carries extra unrecognised fields.
      if (IdCompany != other.IdCompany) return false;
      if (IdCurrentResult != other.IdCurrentResult) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in each field's hash, skipping zero scalars. A default
      // instance therefore hashes to 1, and equal messages always hash alike because the same
      // fields are compared in Equals.
      int hash = 1;
      if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
      if (IdCurrentResult != 0L) hash ^= IdCurrentResult.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as diagnostic JSON; the DebuggerDisplay attribute on the class shows
      // this string in the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage passes control to InternalWriteTo through the IBufferMessage interface.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 8 is (field 1 << 3) | wire type 0 (varint). IdCompany = 300 is written as byte 8
      // followed by the two varint bytes of 300.
      if (IdCompany != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(IdCompany);
      }
      if (IdCurrentResult != 0L) {
        // Tag 16 is (field 2 << 3) | wire type 0.
        output.WriteRawTag(16);
        output.WriteInt64(IdCurrentResult);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (IdCompany != 0L) {
        // One tag byte plus the varint length of the value: 300 costs 1 + 2 = 3 bytes. A negative
        // long always takes the full 10 varint bytes, 11 with the tag.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompany);
      }
      if (IdCurrentResult != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCurrentResult);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(DeleteManualResultRequest other) {
      // Merging null changes nothing.
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite, so a merge can never reset a field to 0: with IdCompany 5
      // here, merging 0 keeps 5 and merging 7 gives 7.
      if (other.IdCompany != 0L) {
        IdCompany = other.IdCompany;
      }
      if (other.IdCurrentResult != 0L) {
        IdCurrentResult = other.IdCurrentResult;
      }
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage routes into InternalMergeFrom below.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the current input ends, either the whole buffer or the length limit
      // of an enclosing message, which stops the loop. A scalar tag seen twice keeps the later
      // value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below lands here, including a known field number sent with
            // another wire type, such as field 1 as length-delimited (tag 10); it is stored rather
            // than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            IdCompany = input.ReadInt64();
            break;
          }
          case 16: {
            IdCurrentResult = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class GetDailyTimesheetDataRequest : pb::IMessage<GetDailyTimesheetDataRequest>, pb::IBufferMessage {
    /// <summary>
    /// Same parser pattern as above: each parse starts from a new, empty request.
    /// </summary>
    private static readonly pb::MessageParser<GetDailyTimesheetDataRequest> _parser = new pb::MessageParser<GetDailyTimesheetDataRequest>(() => new GetDailyTimesheetDataRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetDailyTimesheetDataRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Binds this class to the message type at position 9 of the same file descriptor.
      get { return global::Zenrinia.Grpc.Services.Attendance.Timesheet.TimesheetReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetDailyTimesheetDataRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetDailyTimesheetDataRequest(GetDailyTimesheetDataRequest other) : this() {
      // The employee list is cloned and the timestamp is cloned only when set, so the copy owns
      // separate instances; a null date stays null, which means "absent".
      idCompaniesGroup_ = other.idCompaniesGroup_;
      idCompany_ = other.idCompany_;
      idEmployees_ = other.idEmployees_.Clone();
      date_ = other.date_ != null ? other.date_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetDailyTimesheetDataRequest Clone() {
      return new GetDailyTimesheetDataRequest(this);
    }

    /// <summary>Field number for the "id_companiesGroup" field.</summary>
    public const int IdCompaniesGroupFieldNumber = 1;
    private long idCompaniesGroup_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdCompaniesGroup {
      get { return idCompaniesGroup_; }
      set {
        idCompaniesGroup_ = value;
      }
    }

    /// <summary>Field number for the "id_company" field.</summary>
    public const int IdCompanyFieldNumber = 2;
    private long idCompany_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdCompany {
      get { return idCompany_; }
      set {
        idCompany_ = value;
      }
    }

    /// <summary>Field number for the "id_employees" field.</summary>
    public const int IdEmployeesFieldNumber = 3;
    /// <summary>
    /// Tag 26 is (field 3 &lt;&lt; 3) | wire type 2, so the ids are written packed: one tag, one
    /// length, then every varint. Ids 1, 2 and 300 give tag 26, length 4, then bytes for 1, 2 and
    /// the two bytes of 300, 6 bytes in total.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_idEmployees_codec
        = pb::FieldCodec.ForInt64(26);
    /// <summary>
    /// Readonly and created with the instance, so it is never null and there is no setter; callers
    /// change the ids by adding to or clearing this list.
    /// </summary>
    private readonly pbc::RepeatedField<long> idEmployees_ = new pbc::RepeatedField<long>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<long> IdEmployees {
      get { return idEmployees_; }
    }

    /// <summary>Field number for the "date" field.</summary>
    public const int DateFieldNumber = 4;
    /// <summary>
    /// Unlike the scalars, this message field has presence: null means not sent, while a Timestamp
    /// holding zero seconds is still written.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp date_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp Date {
      get { return date_; }
      set {
        date_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetDailyTimesheetDataRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetDailyTimesheetDataRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IdCompaniesGroup != other.IdCompaniesGroup) return false;
      if (IdCompany != other.IdCompany) return false;
      // RepeatedField equality compares element by element, so the same ids in another order make
      // the requests unequal.
      if(!idEmployees_.Equals(other.idEmployees_)) return false;
      // object.Equals covers the cases where one or both dates are null.
      if (!object.Equals(Date, other.Date)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (IdCompaniesGroup != 0L) hash ^= IdCompaniesGroup.GetHashCode();
      if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
      // The list hash is mixed in even when the list is empty.
      hash ^= idEmployees_.GetHashCode();
      // The date hash is mixed in only when a timestamp is present, matching the null check in
      // Equals.
      if (date_ != null) hash ^= Date.GetHashCode();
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
      if (IdCompaniesGroup != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(IdCompaniesGroup);
      }
      if (IdCompany != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(IdCompany);
      }
      // Writes nothing for an empty list, otherwise one packed block as described at the codec.
      idEmployees_.WriteTo(ref output, _repeated_idEmployees_codec);
      if (date_ != null) {
        // Tag 34 is (field 4 << 3) | wire type 2; the timestamp goes out as a length-prefixed
        // nested message.
        output.WriteRawTag(34);
        output.WriteMessage(Date);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (IdCompaniesGroup != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompaniesGroup);
      }
      if (IdCompany != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompany);
      }
      // The codec-based size covers the tag, the length prefix and all packed varints, and is 0
      // for an empty list.
      size += idEmployees_.CalculateSize(_repeated_idEmployees_codec);
      if (date_ != null) {
        // ComputeMessageSize already counts the nested message's length prefix and body; the 1 is
        // the tag byte 34.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Date);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetDailyTimesheetDataRequest other) {
      if (other == null) {
        return;
      }
      if (other.IdCompaniesGroup != 0L) {
        IdCompaniesGroup = other.IdCompaniesGroup;
      }
      if (other.IdCompany != 0L) {
        IdCompany = other.IdCompany;
      }
      // Repeated fields are appended, never deduplicated: ids [1, 2] merged with [2, 3] give [1,
      // 2, 2, 3].
      idEmployees_.Add(other.idEmployees_);
      if (other.date_ != null) {
        // When a timestamp is missing here, a new one is created rather than taking other's
        // instance, so the two messages do not share it; an existing timestamp is merged into in
        // place.
        if (date_ == null) {
          Date = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        Date.MergeFrom(other.Date);
      }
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
          case 8: {
            IdCompaniesGroup = input.ReadInt64();
            break;
          }
          case 16: {
            IdCompany = input.ReadInt64();
            break;
          }
          // Both encodings of field 3 are accepted: tag 26 carries a packed block and tag 24 ((3
          // << 3) | 0) a single unpacked varint, and AddEntriesFrom appends in either case.
          case 26:
          case 24: {
            idEmployees_.AddEntriesFrom(ref input, _repeated_idEmployees_codec);
            break;
          }
          case 34: {
            // A timestamp seen more than once in the input is merged into the same instance rather
            // than replaced, as in the object MergeFrom above.
            if (date_ == null) {
              Date = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(Date);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class DailyTimesheetDataDto : pb::IMessage<DailyTimesheetDataDto>, pb::IBufferMessage {
    /// <summary>
    /// Same parser pattern: every parse begins with an empty response whose lists and map are
    /// already allocated.
    /// </summary>
    private static readonly pb::MessageParser<DailyTimesheetDataDto> _parser = new pb::MessageParser<DailyTimesheetDataDto>(() => new DailyTimesheetDataDto());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<DailyTimesheetDataDto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Binds this class to the message type at position 10 of the same file descriptor.
      get { return global::Zenrinia.Grpc.Services.Attendance.Timesheet.TimesheetReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DailyTimesheetDataDto() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DailyTimesheetDataDto(DailyTimesheetDataDto other) : this() {
      // Both lists and the map are cloned, so adding to or removing from the copy's collections
      // leaves the original's collections as they were.
      daysData_ = other.daysData_.Clone();
      jobsList_ = other.jobsList_.Clone();
      totals_ = other.totals_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DailyTimesheetDataDto Clone() {
      return new DailyTimesheetDataDto(this);
    }

    /// <summary>Field number for the "daysData" field.</summary>
    public const int DaysDataFieldNumber = 1;
    /// <summary>
    /// Tag 10 is (field 1 &lt;&lt; 3) | wire type 2; message elements cannot be packed, so each day
    /// entry is written as its own tagged, length-prefixed record and read back with
    /// TimesheetDayDto's parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Services.Attendance.Timesheet.TimesheetDayDto> _repeated_daysData_codec
        = pb::FieldCodec.ForMessage(10, global::Zenrinia.Grpc.Services.Attendance.Timesheet.TimesheetDayDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Services.Attendance.Timesheet.TimesheetDayDto> daysData_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Services.Attendance.Timesheet.TimesheetDayDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Services.Attendance.Timesheet.TimesheetDayDto> DaysData {
      get { return daysData_; }
    }

    /// <summary>Field number for the "jobsList" field.</summary>
    public const int JobsListFieldNumber = 2;
    /// <summary>
    /// Tag 18 is (field 2 &lt;&lt; 3) | wire type 2; each job item is its own length-prefixed
    /// record.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Jobs.JobListItemDto> _repeated_jobsList_codec
        = pb::FieldCodec.ForMessage(18, global::Zenrinia.Grpc.Model.Jobs.JobListItemDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Jobs.JobListItemDto> jobsList_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Jobs.JobListItemDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Jobs.JobListItemDto> JobsList {
      get { return jobsList_; }
    }

    /// <summary>Field number for the "totals" field.</summary>
    public const int TotalsFieldNumber = 3;
    /// <summary>
    /// Each map entry is encoded as a small nested message under tag 26 (field 3): the key as field
    /// 1 varint (tag 8) and the value as field 2 message (tag 18).
    /// </summary>
    private static readonly pbc::MapField<long, global::Zenrinia.Grpc.CustomTypes.GrpcDecimal>.Codec _map_totals_codec
        = new pbc::MapField<long, global::Zenrinia.Grpc.CustomTypes.GrpcDecimal>.Codec(pb::FieldCodec.ForInt64(8), pb::FieldCodec.ForMessage(18, global::Zenrinia.Grpc.CustomTypes.GrpcDecimal.Parser), 26);
    /// <summary>
    /// Readonly and never null, like the lists; keys are unique, so a key written twice holds only
    /// its last value.
    /// </summary>
    private readonly pbc::MapField<long, global::Zenrinia.Grpc.CustomTypes.GrpcDecimal> totals_ = new pbc::MapField<long, global::Zenrinia.Grpc.CustomTypes.GrpcDecimal>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::MapField<long, global::Zenrinia.Grpc.CustomTypes.GrpcDecimal> Totals {
      get { return totals_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DailyTimesheetDataDto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(DailyTimesheetDataDto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The two lists must match in order and content; map equality compares entries by key, so
      // the order in which totals were added does not matter.
      if(!daysData_.Equals(other.daysData_)) return false;
      if(!jobsList_.Equals(other.jobsList_)) return false;
      if (!Totals.Equals(other.Totals)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= daysData_.GetHashCode();
      hash ^= jobsList_.GetHashCode();
      // The map hash is mixed in even when the map is empty.
      hash ^= Totals.GetHashCode();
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
      // Fields go out in ascending field-number order 1, 2, 3; empty collections write nothing.
      daysData_.WriteTo(ref output, _repeated_daysData_codec);
      jobsList_.WriteTo(ref output, _repeated_jobsList_codec);
      totals_.WriteTo(ref output, _map_totals_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      size += daysData_.CalculateSize(_repeated_daysData_codec);
      size += jobsList_.CalculateSize(_repeated_jobsList_codec);
      // Adds the size of every map entry, each counted as its tag, length prefix and the encoded
      // key and value.
      size += totals_.CalculateSize(_map_totals_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(DailyTimesheetDataDto other) {
      if (other == null) {
        return;
      }
      // Lists are appended, while entries from other's map replace entries with the same key:
      // totals {5: a} merged with {5: b, 6: c} give {5: b, 6: c}.
      daysData_.Add(other.daysData_);
      jobsList_.Add(other.jobsList_);
      totals_.MergeFrom(other.totals_);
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
          case 10: {
            // Each occurrence of tag 10 adds exactly one day entry at the end of the list, so
            // input order is kept.
            daysData_.AddEntriesFrom(ref input, _repeated_daysData_codec);
            break;
          }
          case 18: {
            jobsList_.AddEntriesFrom(ref input, _repeated_jobsList_codec);
            break;
          }
          case 26: {
            // Each tag 26 holds one entry; if the same key shows up again later in the input, the
            // later value replaces the earlier one.
            totals_.AddEntriesFrom(ref input, _map_totals_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
