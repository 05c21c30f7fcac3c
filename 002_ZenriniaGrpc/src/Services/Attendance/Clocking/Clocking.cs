/*
 * Defines three protobuf messages for an attendance clocking service. The first asks for one
 * employee's clockings over a UTC time range, the second returns a list of clocking records, and
 * the third replaces one clocking by id with a new record. Each message keeps private backing
 * fields behind plain accessors, a copy constructor used by Clone, value equality and hashing, a
 * write path (CalculateSize and InternalWriteTo) and a matching read path (the MergeFrom overloads
 * and InternalMergeFrom). Fields still at their default (0, false, null or an empty list) are
 * skipped on write, so a reader cannot tell an unset field from a default one. Tags this code does
 * not recognise are kept in _unknownFields and written back out, so such fields survive a read
 * followed by a re-write.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Services.Attendance.Clocking {

  #region Messages
  /// <summary>
  /// Request parameters which we send to Server to get employee clockings.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class GetEmployeeClockingsRequest : pb::IMessage<GetEmployeeClockingsRequest>
      , pb::IBufferMessage {
    /// <summary>
    /// Shared parser with no state of its own; its factory gives each parse a fresh empty request,
    /// which InternalMergeFrom then fills.
    /// </summary>
    private static readonly pb::MessageParser<GetEmployeeClockingsRequest> _parser = new pb::MessageParser<GetEmployeeClockingsRequest>(() => new GetEmployeeClockingsRequest());
    /// <summary>
    /// Holds wire fields whose tags this type does not handle. It stays null until one is met, and
    /// Equals, GetHashCode, CalculateSize and InternalWriteTo each account for it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetEmployeeClockingsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the descriptor by position 4 in ClockingReflection's message list, so this index
      // and that list must stay in step.
      get { return global::Zenrinia.Grpc.Services.Attendance.Clocking.ClockingReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetEmployeeClockingsRequest() {
    }

    /// <summary>
    /// Copy constructor behind Clone. The two scalars copy by value and each Timestamp is cloned,
    /// so changing the copy's range never reaches the source; a null Timestamp stays null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetEmployeeClockingsRequest(GetEmployeeClockingsRequest other) : this() {
      idEmployee_ = other.idEmployee_;
      validClockings_ = other.validClockings_;
      fromDateTimeUtc_ = other.fromDateTimeUtc_ != null ? other.fromDateTimeUtc_.Clone() : null;
      untilDateTimeUtc_ = other.untilDateTimeUtc_ != null ? other.untilDateTimeUtc_.Clone() : null;
      // Unknown fields are cloned too, so the copy writes out the same extra bytes as the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetEmployeeClockingsRequest Clone() {
      return new GetEmployeeClockingsRequest(this);
    }

    /// <summary>Field number for the "idEmployee" field.</summary>
    public const int IdEmployeeFieldNumber = 1;
    /// <summary>
    /// Zero means unset: it is not written, and MergeFrom will not copy a zero over an id already
    /// present.
    /// </summary>
    private long idEmployee_;
    /// <summary>
    /// Employee id for which we get clockings.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdEmployee {
      get { return idEmployee_; }
      set {
        idEmployee_ = value;
      }
    }

    /// <summary>Field number for the "validClockings" field.</summary>
    public const int ValidClockingsFieldNumber = 2;
    /// <summary>
    /// False is the default and is never written, so the receiver reads an absent field as false.
    /// </summary>
    private bool validClockings_;
    /// <summary>
    ///Return only valid clockings or both valid and invalid.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool ValidClockings {
      get { return validClockings_; }
      set {
        validClockings_ = value;
      }
    }

    /// <summary>Field number for the "fromDateTimeUtc" field.</summary>
    public const int FromDateTimeUtcFieldNumber = 3;
    /// <summary>
    /// A null reference means no start time was given; the field is then left out of the output,
    /// the size and the hash.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp fromDateTimeUtc_;
    /// <summary>
    /// Starting date time form which we get clockings.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp FromDateTimeUtc {
      get { return fromDateTimeUtc_; }
      set {
        // The setter keeps the caller's instance itself, so later changes to that Timestamp show
        // through this request. It also accepts null, which clears the field.
        fromDateTimeUtc_ = value;
      }
    }

    /// <summary>Field number for the "untilDateTimeUtc" field.</summary>
    public const int UntilDateTimeUtcFieldNumber = 4;
    /// <summary>
    /// Null means no end time; as with the start time, the write and size paths both skip the field
    /// in that case.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp untilDateTimeUtc_;
    /// <summary>
    /// Ending date time until which we get clockings.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp UntilDateTimeUtc {
      get { return untilDateTimeUtc_; }
      set {
        untilDateTimeUtc_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, which the typed overload then reports as
      // unequal.
      return Equals(other as GetEmployeeClockingsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetEmployeeClockingsRequest other) {
      // Null compares unequal, and the same reference returns true before any field is checked.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IdEmployee != other.IdEmployee) return false;
      if (ValidClockings != other.ValidClockings) return false;
      // The Timestamps go through object.Equals, which treats two nulls as equal and null against
      // a set value as unequal.
      if (!object.Equals(FromDateTimeUtc, other.FromDateTimeUtc)) return false;
      if (!object.Equals(UntilDateTimeUtc, other.UntilDateTimeUtc)) return false;
      // Unknown fields take part too, so two requests with the same known fields still differ if
      // only one carried an unrecognised field.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the non-default fields, so a field at 0, false or null adds
      // nothing. For IdEmployee 5 with nothing else set, the hash is 1 ^ 5 = 4, since a long of 5
      // hashes to 5.
      int hash = 1;
      if (IdEmployee != 0L) hash ^= IdEmployee.GetHashCode();
      if (ValidClockings != false) hash ^= ValidClockings.GetHashCode();
      if (fromDateTimeUtc_ != null) hash ^= FromDateTimeUtc.GetHashCode();
      if (untilDateTimeUtc_ != null) hash ^= UntilDateTimeUtc.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for logs and debugging; the DebuggerDisplay attribute on the
      // class shows this same text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the message to the stream, which calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes fields in field-number order, skipping each one still at its default, then appends
    /// any unknown fields as they were read.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (IdEmployee != 0L) {
        // Each tag is the field number shifted left three bits plus the wire type. 8 is field 1 as
        // a varint (1<<3|0), 16 is field 2 as a varint, 26 is field 3 length-delimited (3<<3|2)
        // and 34 is field 4 length-delimited.
        output.WriteRawTag(8);
        output.WriteInt64(IdEmployee);
      }
      if (ValidClockings != false) {
        output.WriteRawTag(16);
        output.WriteBool(ValidClockings);
      }
      if (fromDateTimeUtc_ != null) {
        output.WriteRawTag(26);
        // WriteMessage puts the Timestamp's length before its bytes, so that length must agree
        // with what is then written.
        output.WriteMessage(FromDateTimeUtc);
      }
      if (untilDateTimeUtc_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(UntilDateTimeUtc);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Returns the byte count that InternalWriteTo produces, so the two methods must skip the same
    /// fields under the same conditions.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (IdEmployee != 0L) {
        // One byte for tag 8 plus the varint length of the id. An id of 300 takes 2 bytes, giving
        // 3, while any negative id takes the full 10 bytes, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdEmployee);
      }
      if (ValidClockings != false) {
        // Tag 16 fits in one byte and a true bool encodes as the single byte 1, so this field
        // costs 2 whenever it is written.
        size += 1 + 1;
      }
      if (fromDateTimeUtc_ != null) {
        // ComputeMessageSize counts the length prefix as well as the Timestamp's own bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FromDateTimeUtc);
      }
      if (untilDateTimeUtc_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UntilDateTimeUtc);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Overlays other onto this request and ignores a null other. Non-default scalars overwrite,
    /// and a set Timestamp is merged into this request's own instance, so a zero or null in other
    /// never clears a value already here.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetEmployeeClockingsRequest other) {
      if (other == null) {
        return;
      }
      if (other.IdEmployee != 0L) {
        IdEmployee = other.IdEmployee;
      }
      if (other.ValidClockings != false) {
        ValidClockings = other.ValidClockings;
      }
      if (other.fromDateTimeUtc_ != null) {
        // A new Timestamp is created only when this side has none. Other's instance is therefore
        // never stored here, only its values.
        if (fromDateTimeUtc_ == null) {
          FromDateTimeUtc = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        // Merges rather than replaces. If this start has Seconds 100 and other's has Seconds 0 and
        // Nanos 5, the result keeps Seconds 100 and takes Nanos 5.
        FromDateTimeUtc.MergeFrom(other.FromDateTimeUtc);
      }
      if (other.untilDateTimeUtc_ != null) {
        if (untilDateTimeUtc_ == null) {
          UntilDateTimeUtc = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        UntilDateTimeUtc.MergeFrom(other.UntilDateTimeUtc);
      }
      // Unknown fields from both sides are combined rather than one set replacing the other.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads up to the end of the input through InternalMergeFrom. Scalars found on the wire
      // overwrite the values here, and Timestamps are read into any instances already present.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of this message's data, which ends the loop. Each recognised
      // tag goes to its field, and any other tag is kept as an unknown field rather than dropped.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once, the last value read wins.
            IdEmployee = input.ReadInt64();
            break;
          }
          case 16: {
            ValidClockings = input.ReadBool();
            break;
          }
          case 26: {
            // Reading into an existing Timestamp merges the bytes into it, so repeated occurrences
            // of field 3 combine rather than replace.
            if (fromDateTimeUtc_ == null) {
              FromDateTimeUtc = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(FromDateTimeUtc);
            break;
          }
          case 34: {
            // Same handling as the start time: the end Timestamp is created on first sight of tag
            // 34 and merged into afterwards.
            if (untilDateTimeUtc_ == null) {
              UntilDateTimeUtc = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(UntilDateTimeUtc);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Response for clockings of specified employee.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class GetEmployeeClockingsResponse : pb::IMessage<GetEmployeeClockingsResponse>
      , pb::IBufferMessage {
    /// <summary>
    /// Shared parser; each parse starts from a new response whose clocking list is empty.
    /// </summary>
    private static readonly pb::MessageParser<GetEmployeeClockingsResponse> _parser = new pb::MessageParser<GetEmployeeClockingsResponse>(() => new GetEmployeeClockingsResponse());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetEmployeeClockingsResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 5 in ClockingReflection's message list.
      get { return global::Zenrinia.Grpc.Services.Attendance.Clocking.ClockingReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetEmployeeClockingsResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetEmployeeClockingsResponse(GetEmployeeClockingsResponse other) : this() {
      // Clones the repeated field, so the copy has its own list and adding or removing entries on
      // one does not affect the other.
      clockings_ = other.clockings_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetEmployeeClockingsResponse Clone() {
      return new GetEmployeeClockingsResponse(this);
    }

    /// <summary>Field number for the "clockings" field.</summary>
    public const int ClockingsFieldNumber = 1;
    /// <summary>
    /// Codec for field 1 with tag 10 (1&lt;&lt;3|2, length-delimited). Each clocking is written as
    /// its own tagged, length-prefixed entry and parsed back with ClockingDto.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Attendance.ClockingDto> _repeated_clockings_codec
        = pb::FieldCodec.ForMessage(10, global::Zenrinia.Grpc.Model.Attendance.ClockingDto.Parser);
    /// <summary>
    /// Created once and readonly, so Clockings is never null. The property has no setter, so
    /// callers change the contents by adding to and removing from this list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.ClockingDto> clockings_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.ClockingDto>();
    /// <summary>
    /// List of valid and invalid clockings
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.ClockingDto> Clockings {
      get { return clockings_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetEmployeeClockingsResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetEmployeeClockingsResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality compares element by element in order, so the same clockings in a different
      // order make two responses unequal.
      if(!clockings_.Equals(other.clockings_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The list's hash is mixed in even when the list is empty, unlike the null-checked fields of
      // the other two messages.
      hash ^= clockings_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes each entry with tag 10. An empty list writes nothing, so an empty response is zero
      // bytes long unless it carries unknown fields.
      clockings_.WriteTo(ref output, _repeated_clockings_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Each entry costs one tag byte, its length prefix and its body. Two clockings of 20 bytes
      // each cost 2 × (1 + 1 + 20) = 44.
      size += clockings_.CalculateSize(_repeated_clockings_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetEmployeeClockingsResponse other) {
      if (other == null) {
        return;
      }
      // Appends other's clockings after this response's own, with nothing deduplicated or
      // replaced.
      clockings_.Add(other.clockings_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each occurrence of tag 10 appends one more clocking, so entries keep the order they
            // had on the wire.
            clockings_.AddEntriesFrom(ref input, _repeated_clockings_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Request parameters which we send to Server to replace existing clocking.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ReplaceClockingRequest : pb::IMessage<ReplaceClockingRequest>
      , pb::IBufferMessage {
    /// <summary>
    /// Shared parser; each parse starts from a new request with id 0 and no new clocking.
    /// </summary>
    private static readonly pb::MessageParser<ReplaceClockingRequest> _parser = new pb::MessageParser<ReplaceClockingRequest>(() => new ReplaceClockingRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ReplaceClockingRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 6 in ClockingReflection's message list.
      get { return global::Zenrinia.Grpc.Services.Attendance.Clocking.ClockingReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReplaceClockingRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReplaceClockingRequest(ReplaceClockingRequest other) : this() {
      // The id copies by value. The new clocking is copied through ClockingDto.Clone rather than
      // shared, and a null one stays null.
      idClockingToReplace_ = other.idClockingToReplace_;
      newClocking_ = other.newClocking_ != null ? other.newClocking_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReplaceClockingRequest Clone() {
      return new ReplaceClockingRequest(this);
    }

    /// <summary>Field number for the "idClockingToReplace" field.</summary>
    public const int IdClockingToReplaceFieldNumber = 1;
    /// <summary>
    /// Zero counts as unset: it is not sent, so the receiver reads a missing id as 0.
    /// </summary>
    private long idClockingToReplace_;
    /// <summary>
    /// Clocking id which is to replace.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdClockingToReplace {
      get { return idClockingToReplace_; }
      set {
        idClockingToReplace_ = value;
      }
    }

    /// <summary>Field number for the "newClocking" field.</summary>
    public const int NewClockingFieldNumber = 2;
    /// <summary>
    /// Null until set. While null, field 2 is left out of the size, the output and the hash, and
    /// the setter stores whatever instance it is given.
    /// </summary>
    private global::Zenrinia.Grpc.Model.Attendance.ClockingDto newClocking_;
    /// <summary>
    /// New clocking which is to replace existing clocking.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Zenrinia.Grpc.Model.Attendance.ClockingDto NewClocking {
      get { return newClocking_; }
      set {
        newClocking_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ReplaceClockingRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ReplaceClockingRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The id compares by value and the new clocking through object.Equals, which handles a null
      // on either side.
      if (IdClockingToReplace != other.IdClockingToReplace) return false;
      if (!object.Equals(NewClocking, other.NewClocking)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // With id 7 and no new clocking, the hash is 1 ^ 7 = 6.
      if (IdClockingToReplace != 0L) hash ^= IdClockingToReplace.GetHashCode();
      if (newClocking_ != null) hash ^= NewClocking.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (IdClockingToReplace != 0L) {
        // Tag 8 is field 1 as a varint; tag 18 below is field 2 length-delimited (2<<3|2).
        output.WriteRawTag(8);
        output.WriteInt64(IdClockingToReplace);
      }
      if (newClocking_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(NewClocking);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (IdClockingToReplace != 0L) {
        // An id of 1 costs 1 + 1 = 2 bytes, and an id of 200 costs 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdClockingToReplace);
      }
      if (newClocking_ != null) {
        // Counts tag 18, the length prefix and the clocking's bytes, matching the WriteMessage
        // call in InternalWriteTo.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NewClocking);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ReplaceClockingRequest other) {
      if (other == null) {
        return;
      }
      // A zero id in other leaves this request's id as it is.
      if (other.IdClockingToReplace != 0L) {
        IdClockingToReplace = other.IdClockingToReplace;
      }
      if (other.newClocking_ != null) {
        if (newClocking_ == null) {
          // Created only when this side has no clocking, then filled by ClockingDto.MergeFrom, so
          // other's instance is never stored here.
          NewClocking = new global::Zenrinia.Grpc.Model.Attendance.ClockingDto();
        }
        NewClocking.MergeFrom(other.NewClocking);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once, the last id read wins.
            IdClockingToReplace = input.ReadInt64();
            break;
          }
          case 18: {
            // A repeated field 2 merges into the same ClockingDto instead of replacing it.
            if (newClocking_ == null) {
              NewClocking = new global::Zenrinia.Grpc.Model.Attendance.ClockingDto();
            }
            input.ReadMessage(NewClocking);
            break;
          }
        }
      }
    }

  }
  #endregion

}

#endregion Designer generated code
