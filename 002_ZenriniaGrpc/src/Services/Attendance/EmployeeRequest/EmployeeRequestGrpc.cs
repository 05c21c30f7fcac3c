/*
 * Defines three protobuf message classes. Two are responses, and each carries an ordered list of
 * EmployeeRequestDto entries. The third is a request carrying a company id, a responsible-employee
 * id and two optional creation-date Timestamps. Serialization starts at WriteTo, which hands the
 * message to the output stream, and the stream calls back into InternalWriteTo. CalculateSize must
 * count exactly the bytes that InternalWriteTo emits. Parsing runs from
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on wire tags and keeps
 * unrecognised tags in _unknownFields so they are written back out unchanged.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Zenrinia.Grpc.Services.Attendance.EmployeeRequest {
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class GetEmployeeRequestsResponse : pb::IMessage<GetEmployeeRequestsResponse>, pb::IBufferMessage {
    /// <summary>
    /// There is one shared parser per type, and its factory builds a fresh empty message for every
    /// parse, so parsed instances do not share field state.
    /// </summary>
    private static readonly pb::MessageParser<GetEmployeeRequestsResponse> _parser = new pb::MessageParser<GetEmployeeRequestsResponse>(() => new GetEmployeeRequestsResponse());
    /// <summary>
    /// Holds wire fields whose tags this class does not handle. It stays null until the first such
    /// field arrives, which is why writing, sizing and hashing check it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetEmployeeRequestsResponse> Parser { get { return _parser; } }

    /// <summary>
    /// Index 4 is this message's position in EmployeeRequestReflection's message list. If messages
    /// in the schema are inserted or reordered, this index must move with them, or reflection and
    /// JSON output describe the wrong type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Zenrinia.Grpc.Services.Attendance.EmployeeRequest.EmployeeRequestReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeeRequestsResponse() {
      // OnConstruction is a partial hook. Without an implementing part, the compiler drops the
      // call entirely.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeeRequestsResponse(GetEmployeeRequestsResponse other) : this() {
      // The list is cloned, so adding or removing entries on the copy leaves the source's list
      // untouched. Unknown fields are cloned too.
      requests_ = other.requests_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeeRequestsResponse Clone() {
      return new GetEmployeeRequestsResponse(this);
    }

    /// <summary>Field number for the "requests" field.</summary>
    public const int RequestsFieldNumber = 1;
    /// <summary>
    /// This is the codec for field 1 as embedded messages. Tag 10 is field number 1 shifted left
    /// three bits (8) plus wire type 2 (length-delimited), and each entry is parsed with
    /// EmployeeRequestDto.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestDto> _repeated_requests_codec
        = pb::FieldCodec.ForMessage(10, global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestDto.Parser);
    /// <summary>
    /// The list is readonly and never null, so callers fill it through the Requests getter. An
    /// empty list produces no bytes on the wire, because a repeated field with no entries writes
    /// nothing.
    /// </summary>
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestDto> requests_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestDto> Requests {
      get { return requests_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast turns an argument of any other type into null, which the typed overload
      // reports as unequal.
      return Equals(other as GetEmployeeRequestsResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetEmployeeRequestsResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Lists match only with the same count and pairwise-equal entries in the same order, so the
      // same requests in a different order compare unequal.
      if(!requests_.Equals(other.requests_)) return false;
      // object.Equals counts two null sets as equal, so messages that never received unknown
      // fields still match each other.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The list's hash is XORed into a seed of 1. Unknown fields contribute only when present,
      // which mirrors how Equals treats them.
      hash ^= requests_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writing goes through the stream's buffer API, which calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each entry is written as tag 10, then a length prefix, then the entry's bytes, and an
      // empty list writes nothing. Unknown fields are appended after the known ones.
      requests_.WriteTo(ref output, _repeated_requests_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // This must count the same bytes InternalWriteTo writes, because an enclosing message uses
      // this size as the length prefix placed before this content. If the two disagree, the
      // encoding is corrupted.
      size += requests_.CalculateSize(_repeated_requests_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetEmployeeRequestsResponse other) {
      if (other == null) {
        return;
      }
      // Merging appends the other message's entries after the current ones instead of replacing
      // them. For example, two entries merged with three gives five, with the original two first.
      requests_.Add(other.requests_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reading runs through the stream's buffer API into InternalMergeFrom. Existing contents
      // stay unless the input overwrites or appends to them.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Every occurrence of a tag
      // is handled separately, so the list may arrive split across several runs of tag 10.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 is kept as an unknown field rather than rejected. This
            // includes field 1 arriving with a different wire type, such as tag 8.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Reads one length-delimited entry for this occurrence of tag 10 and appends it to the
            // list.
            requests_.AddEntriesFrom(ref input, _repeated_requests_codec);
            break;
          }
        }
      }
    }
  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class GetEmployeeRequestsApprovedByResponsibleRequest : pb::IMessage<GetEmployeeRequestsApprovedByResponsibleRequest>, pb::IBufferMessage {
    /// <summary>
    /// Both ids default to 0 and both Timestamps to null. Each default means the field is simply
    /// not written, so on the wire a zero id cannot be told apart from a missing one.
    /// </summary>
    private static readonly pb::MessageParser<GetEmployeeRequestsApprovedByResponsibleRequest> _parser = new pb::MessageParser<GetEmployeeRequestsApprovedByResponsibleRequest>(() => new GetEmployeeRequestsApprovedByResponsibleRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetEmployeeRequestsApprovedByResponsibleRequest> Parser { get { return _parser; } }

    /// <summary>
    /// Index 5 in the descriptor's message list must stay in step with this message's position in
    /// the schema.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Zenrinia.Grpc.Services.Attendance.EmployeeRequest.EmployeeRequestReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeeRequestsApprovedByResponsibleRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeeRequestsApprovedByResponsibleRequest(GetEmployeeRequestsApprovedByResponsibleRequest other) : this() {
      // The ids are plain values and copy directly. Each Timestamp is cloned when present so the
      // copy can change without touching the source, and a null stays null.
      idCompany_ = other.idCompany_;
      idEmployeeResponsible_ = other.idEmployeeResponsible_;
      fromCreationDate_ = other.fromCreationDate_ != null ? other.fromCreationDate_.Clone() : null;
      toCreationDate_ = other.toCreationDate_ != null ? other.toCreationDate_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeeRequestsApprovedByResponsibleRequest Clone() {
      return new GetEmployeeRequestsApprovedByResponsibleRequest(this);
    }

    /// <summary>Field number for the "idCompany" field.</summary>
    public const int IdCompanyFieldNumber = 1;
    private long idCompany_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long IdCompany {
      get { return idCompany_; }
      set {
        idCompany_ = value;
      }
    }

    /// <summary>Field number for the "idEmployeeResponsible" field.</summary>
    public const int IdEmployeeResponsibleFieldNumber = 2;
    private long idEmployeeResponsible_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long IdEmployeeResponsible {
      get { return idEmployeeResponsible_; }
      set {
        idEmployeeResponsible_ = value;
      }
    }

    /// <summary>Field number for the "fromCreationDate" field.</summary>
    public const int FromCreationDateFieldNumber = 3;
    /// <summary>
    /// Null means field 3 was never set or was absent from the parsed input.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp fromCreationDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp FromCreationDate {
      get { return fromCreationDate_; }
      // The setter stores the reference it is given, so the caller and this message then share one
      // Timestamp instance. Assigning null clears the field.
      set {
        fromCreationDate_ = value;
      }
    }

    /// <summary>Field number for the "toCreationDate" field.</summary>
    public const int ToCreationDateFieldNumber = 4;
    private global::Google.Protobuf.WellKnownTypes.Timestamp toCreationDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp ToCreationDate {
      get { return toCreationDate_; }
      set {
        toCreationDate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetEmployeeRequestsApprovedByResponsibleRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetEmployeeRequestsApprovedByResponsibleRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IdCompany != other.IdCompany) return false;
      if (IdEmployeeResponsible != other.IdEmployeeResponsible) return false;
      // Timestamps compare by value through object.Equals, which treats two nulls as equal and a
      // single null as unequal.
      if (!object.Equals(FromCreationDate, other.FromCreationDate)) return false;
      if (!object.Equals(ToCreationDate, other.ToCreationDate)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Zero ids and null Timestamps are skipped. A message holding only defaults and no unknown
      // fields therefore hashes to exactly 1.
      if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
      if (IdEmployeeResponsible != 0L) hash ^= IdEmployeeResponsible.GetHashCode();
      if (fromCreationDate_ != null) hash ^= FromCreationDate.GetHashCode();
      if (toCreationDate_ != null) hash ^= ToCreationDate.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Default values are omitted, so an id of 0 is not written at all. Tag 8 is field 1 with
      // wire type 0 (varint), and tag 16 is field 2 as a varint.
      if (IdCompany != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(IdCompany);
      }
      if (IdEmployeeResponsible != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(IdEmployeeResponsible);
      }
      if (fromCreationDate_ != null) {
        // Tags 26 and 34 are fields 3 and 4 with wire type 2. WriteMessage emits the Timestamp's
        // length before its bytes.
        output.WriteRawTag(26);
        output.WriteMessage(FromCreationDate);
      }
      if (toCreationDate_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(ToCreationDate);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (IdCompany != 0L) {
        // The size is one tag byte plus the varint length of the value. For example, IdCompany =
        // 300 needs 9 bits, which fits in two 7-bit varint bytes, for a total of 3. A negative id
        // always takes ten varint bytes, for a total of 11.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompany);
      }
      if (IdEmployeeResponsible != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdEmployeeResponsible);
      }
      if (fromCreationDate_ != null) {
        // ComputeMessageSize covers the Timestamp's length prefix as well as its content, and the
        // leading 1 is the tag byte. The null checks here must match the ones in InternalWriteTo.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FromCreationDate);
      }
      if (toCreationDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ToCreationDate);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetEmployeeRequestsApprovedByResponsibleRequest other) {
      if (other == null) {
        return;
      }
      // Only non-zero ids overwrite the current value. Merging a message whose id is 0 leaves the
      // current id in place, so a merge can never reset an id to 0.
      if (other.IdCompany != 0L) {
        IdCompany = other.IdCompany;
      }
      if (other.IdEmployeeResponsible != 0L) {
        IdEmployeeResponsible = other.IdEmployeeResponsible;
      }
      if (other.fromCreationDate_ != null) {
        // If this side has no Timestamp, a new empty one is created, and the other's fields are
        // merged into it rather than sharing the other's instance.
        if (fromCreationDate_ == null) {
          FromCreationDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        // Timestamp merging copies only non-zero fields. For example, seconds 100 and nanos 5
        // merged with seconds 200 and nanos 0 gives seconds 200 and nanos 5.
        FromCreationDate.MergeFrom(other.FromCreationDate);
      }
      if (other.toCreationDate_ != null) {
        if (toCreationDate_ == null) {
          ToCreationDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ToCreationDate.MergeFrom(other.ToCreationDate);
      }
      // The unknown fields from both sides are combined into one set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A scalar tag that appears more than once is overwritten each time, so the last id on the
      // wire wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            IdCompany = input.ReadInt64();
            break;
          }
          case 16: {
            IdEmployeeResponsible = input.ReadInt64();
            break;
          }
          case 26: {
            // A Timestamp tag seen a second time merges into the existing instance instead of
            // replacing it, following the same rule as MergeFrom.
            if (fromCreationDate_ == null) {
              FromCreationDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(FromCreationDate);
            break;
          }
          case 34: {
            if (toCreationDate_ == null) {
              ToCreationDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ToCreationDate);
            break;
          }
        }
      }
    }
  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class GetEmployeeRequestsApprovedByResponsibleResponse : pb::IMessage<GetEmployeeRequestsApprovedByResponsibleResponse>, pb::IBufferMessage {
    /// <summary>
    /// This type has the same shape as GetEmployeeRequestsResponse, holding only field 1 as
    /// EmployeeRequestDto entries, so the two types produce identical bytes for identical lists.
    /// </summary>
    private static readonly pb::MessageParser<GetEmployeeRequestsApprovedByResponsibleResponse> _parser = new pb::MessageParser<GetEmployeeRequestsApprovedByResponsibleResponse>(() => new GetEmployeeRequestsApprovedByResponsibleResponse());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetEmployeeRequestsApprovedByResponsibleResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 in the descriptor's message list must follow this message's position in the
      // schema.
      get { return global::Zenrinia.Grpc.Services.Attendance.EmployeeRequest.EmployeeRequestReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeeRequestsApprovedByResponsibleResponse() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeeRequestsApprovedByResponsibleResponse(GetEmployeeRequestsApprovedByResponsibleResponse other) : this() {
      // The list is cloned so later edits to the copy leave the source's entries list as it was.
      requests_ = other.requests_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeeRequestsApprovedByResponsibleResponse Clone() {
      return new GetEmployeeRequestsApprovedByResponsibleResponse(this);
    }

    /// <summary>Field number for the "requests" field.</summary>
    public const int RequestsFieldNumber = 1;
    /// <summary>
    /// Tag 10 again means field 1 with wire type 2, with each entry parsed by
    /// EmployeeRequestDto.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestDto> _repeated_requests_codec
        = pb::FieldCodec.ForMessage(10, global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestDto> requests_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestDto> Requests {
      get { return requests_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetEmployeeRequestsApprovedByResponsibleResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetEmployeeRequestsApprovedByResponsibleResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Entries must match pairwise in the same order for the messages to be equal.
      if(!requests_.Equals(other.requests_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= requests_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each entry is written under tag 10 with its length first, and unknown fields are written
      // last.
      requests_.WriteTo(ref output, _repeated_requests_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // This size must equal what InternalWriteTo writes, because it becomes this message's length
      // prefix when the message is nested or framed.
      size += requests_.CalculateSize(_repeated_requests_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetEmployeeRequestsApprovedByResponsibleResponse other) {
      if (other == null) {
        return;
      }
      // The other message's entries are appended after the existing ones, so merging three entries
      // into two leaves five.
      requests_.Add(other.requests_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at the end of the input, and each tag 10 adds one
      // entry.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags other than 10 are preserved as unknown fields so they survive a later WriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            requests_.AddEntriesFrom(ref input, _repeated_requests_codec);
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
