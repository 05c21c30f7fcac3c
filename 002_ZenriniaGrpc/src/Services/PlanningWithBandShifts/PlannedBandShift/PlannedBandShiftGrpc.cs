/*
 * Protocol Buffers message classes for saving planned band shifts. There are two single-item
 * messages, a save request and a save response, each holding one PlannedBandShiftDto in field 1. A
 * third, period-based request carries a planning-unit id, an optional simulation id, from and to
 * timestamps and a repeated list of DTOs. Each class writes itself through WriteTo, which hands
 * off to InternalWriteTo, and reports its byte length through CalculateSize. Each parses through
 * its static Parser, whose new instance reads tags in a loop in InternalMergeFrom. Tags the class
 * does not recognise are kept in _unknownFields and written back out, so a round trip through an
 * older schema does not drop them.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift {
  /// <summary>
  /// Save command
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class SavePlannedBandShiftRequest : pb::IMessage<SavePlannedBandShiftRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser for this type; its factory returns a fresh empty request, which
    /// InternalMergeFrom then fills tag by tag.
    /// </summary>
    private static readonly pb::MessageParser<SavePlannedBandShiftRequest> _parser = new pb::MessageParser<SavePlannedBandShiftRequest>(() => new SavePlannedBandShiftRequest());
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not handle; stays null until the
    /// first unknown tag arrives, and every method below checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SavePlannedBandShiftRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this type's schema by its position in the message list of the file descriptor
      // built by PlannedBandShiftReflection, so the index must match the message's order in that
      // descriptor.
      get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SavePlannedBandShiftRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SavePlannedBandShiftRequest(SavePlannedBandShiftRequest other) : this() {
      // Deep copy: the nested DTO is cloned rather than shared, so editing the copy's DTO never
      // changes the source; a missing DTO stays null.
      plannedBandShift_ = other.plannedBandShift_ != null ? other.plannedBandShift_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SavePlannedBandShiftRequest Clone() {
      return new SavePlannedBandShiftRequest(this);
    }

    /// <summary>Field number for the "PlannedBandShift" field.</summary>
    public const int PlannedBandShiftFieldNumber = 1;
    /// <summary>
    /// Null means field 1 is absent; the writer, the size calculation and the hash all skip it in
    /// that case.
    /// </summary>
    private global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto plannedBandShift_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto PlannedBandShift {
      get { return plannedBandShift_; }
      set {
        plannedBandShift_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SavePlannedBandShiftRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SavePlannedBandShiftRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and compares two DTOs by value, so requests with
      // no DTO on either side match here.
      if (!object.Equals(PlannedBandShift, other.PlannedBandShift)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in each present part; an absent DTO contributes nothing,
      // which keeps the hash consistent with Equals treating null as equal to null.
      int hash = 1;
      if (plannedBandShift_ != null) hash ^= PlannedBandShift.GetHashCode();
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
      // WriteRawMessage routes back into InternalWriteTo below via IBufferMessage, so field
      // encoding lives in one place.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (plannedBandShift_ != null) {
        // Tag 10 is field 1 with the length-delimited wire type, (1 << 3) | 2; WriteMessage then
        // writes the DTO's length prefix and body.
        output.WriteRawTag(10);
        output.WriteMessage(PlannedBandShift);
      }
      // Unknown fields are written after the known ones, which preserves data this schema does not
      // describe.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (plannedBandShift_ != null) {
        // The 1 is the single byte for tag 10, since any field number below 16 fits one tag byte;
        // ComputeMessageSize adds the length prefix and the DTO's own size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlannedBandShift);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SavePlannedBandShiftRequest other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      if (other.plannedBandShift_ != null) {
        // The DTO is merged field by field, not replaced: if both sides hold one, the fields that
        // are set in other overwrite, and those left unset keep this instance's values.
        if (plannedBandShift_ == null) {
          PlannedBandShift = new global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto();
        }
        PlannedBandShift.MergeFrom(other.PlannedBandShift);
      }
      // Unknown fields from both messages are combined, so none seen by either side is lost.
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
      // ReadTag returns 0 at the end of the message or stream, which ends the loop; fields may
      // arrive in any order and may repeat.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below, including known field numbers sent with an unexpected
            // wire type, is stored instead of being rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated tag 10 merges into the DTO already read rather than replacing it,
            // matching how MergeFrom(other) combines messages.
            if (plannedBandShift_ == null) {
              PlannedBandShift = new global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto();
            }
            input.ReadMessage(PlannedBandShift);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Save command
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class SavePlannedBandShiftResponse : pb::IMessage<SavePlannedBandShiftResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser for the response; it has the same layout as the request above, with one DTO in
    /// field 1.
    /// </summary>
    private static readonly pb::MessageParser<SavePlannedBandShiftResponse> _parser = new pb::MessageParser<SavePlannedBandShiftResponse>(() => new SavePlannedBandShiftResponse());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SavePlannedBandShiftResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 15 in the reflection descriptor's message list; it must stay aligned with the
      // descriptor's message order.
      get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SavePlannedBandShiftResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SavePlannedBandShiftResponse(SavePlannedBandShiftResponse other) : this() {
      // Clones the nested DTO so the copy and the source never share mutable state.
      plannedBandShift_ = other.plannedBandShift_ != null ? other.plannedBandShift_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SavePlannedBandShiftResponse Clone() {
      return new SavePlannedBandShiftResponse(this);
    }

    /// <summary>Field number for the "PlannedBandShift" field.</summary>
    public const int PlannedBandShiftFieldNumber = 1;
    private global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto plannedBandShift_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto PlannedBandShift {
      get { return plannedBandShift_; }
      set {
        plannedBandShift_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SavePlannedBandShiftResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SavePlannedBandShiftResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two responses are equal only when their DTOs match by value (or are both null) and their
      // unknown fields match.
      if (!object.Equals(PlannedBandShift, other.PlannedBandShift)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (plannedBandShift_ != null) hash ^= PlannedBandShift.GetHashCode();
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
      if (plannedBandShift_ != null) {
        // Same encoding as the request: tag 10 for field 1 as a length-delimited nested message,
        // omitted when the DTO is null.
        output.WriteRawTag(10);
        output.WriteMessage(PlannedBandShift);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (plannedBandShift_ != null) {
        // One tag byte plus the length-prefixed DTO size; this must agree with InternalWriteTo, or
        // buffers sized from it would be wrong.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlannedBandShift);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SavePlannedBandShiftResponse other) {
      if (other == null) {
        return;
      }
      if (other.plannedBandShift_ != null) {
        // A DTO is created only when other carries one, then merged so that unset fields in other
        // do not erase values already present.
        if (plannedBandShift_ == null) {
          PlannedBandShift = new global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto();
        }
        PlannedBandShift.MergeFrom(other.PlannedBandShift);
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
            // Unrecognised tags are preserved, so this response can be re-serialised without
            // losing them.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (plannedBandShift_ == null) {
              PlannedBandShift = new global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto();
            }
            input.ReadMessage(PlannedBandShift);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Save LIST command
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class SavePlannedBandShiftsForPeriodRequest : pb::IMessage<SavePlannedBandShiftsForPeriodRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser for the period request; each parse starts from an empty instance whose list is
    /// empty and whose optional fields are null.
    /// </summary>
    private static readonly pb::MessageParser<SavePlannedBandShiftsForPeriodRequest> _parser = new pb::MessageParser<SavePlannedBandShiftsForPeriodRequest>(() => new SavePlannedBandShiftsForPeriodRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SavePlannedBandShiftsForPeriodRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[16]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SavePlannedBandShiftsForPeriodRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SavePlannedBandShiftsForPeriodRequest(SavePlannedBandShiftsForPeriodRequest other) : this() {
      // The long id and the nullable simulation id are plain value copies; the timestamps and the
      // list are cloned below so the copy owns its own instances.
      idPlanningUnit_ = other.idPlanningUnit_;
      IdPlanningSimulation = other.IdPlanningSimulation;
      fromDate_ = other.fromDate_ != null ? other.fromDate_.Clone() : null;
      toDate_ = other.toDate_ != null ? other.toDate_.Clone() : null;
      // RepeatedField.Clone copies the list and clones each DTO inside it, so adding to or editing
      // the copy leaves the source alone.
      plannedBandShifts_ = other.plannedBandShifts_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SavePlannedBandShiftsForPeriodRequest Clone() {
      return new SavePlannedBandShiftsForPeriodRequest(this);
    }

    /// <summary>Field number for the "IdPlanningUnit" field.</summary>
    public const int IdPlanningUnitFieldNumber = 1;
    /// <summary>
    /// Plain proto3 scalar: 0 is the default and is never written, so a receiver cannot tell 0 from
    /// absent.
    /// </summary>
    private long idPlanningUnit_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdPlanningUnit {
      get { return idPlanningUnit_; }
      set {
        idPlanningUnit_ = value;
      }
    }

    /// <summary>Field number for the "IdPlanningSimulation" field.</summary>
    public const int IdPlanningSimulationFieldNumber = 2;
    /// <summary>
    /// Codec for field 2 as a wrapped 64-bit integer under tag 18, (2 &lt;&lt; 3) | 2, which lets
    /// the wire carry "not set" apart from 0.
    /// </summary>
    private static readonly pb::FieldCodec<long?> _single_idPlanningSimulation_codec = pb::FieldCodec.ForStructWrapper<long>(18);
    /// <summary>
    /// Null means the simulation id was not sent; 0 is a distinct, present value that is still
    /// encoded.
    /// </summary>
    private long? idPlanningSimulation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long? IdPlanningSimulation {
      get { return idPlanningSimulation_; }
      set {
        idPlanningSimulation_ = value;
      }
    }

    /// <summary>Field number for the "FromDate" field.</summary>
    public const int FromDateFieldNumber = 3;
    /// <summary>
    /// Null means no start timestamp was sent; a set Timestamp, even one at its default value, is
    /// written.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp fromDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp FromDate {
      get { return fromDate_; }
      set {
        fromDate_ = value;
      }
    }

    /// <summary>Field number for the "ToDate" field.</summary>
    public const int ToDateFieldNumber = 4;
    private global::Google.Protobuf.WellKnownTypes.Timestamp toDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp ToDate {
      get { return toDate_; }
      set {
        toDate_ = value;
      }
    }

    /// <summary>Field number for the "PlannedBandShifts" field.</summary>
    public const int PlannedBandShiftsFieldNumber = 5;
    /// <summary>
    /// Codec for each list entry under tag 42, (5 &lt;&lt; 3) | 2, parsing every entry with the
    /// DTO's own parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> _repeated_plannedBandShifts_codec
        = pb::FieldCodec.ForMessage(42, global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto.Parser);
    /// <summary>
    /// The list is created once and never replaced, so PlannedBandShifts is never null; callers add
    /// to or clear it instead of assigning a new one.
    /// </summary>
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> plannedBandShifts_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> PlannedBandShifts {
      get { return plannedBandShifts_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SavePlannedBandShiftsForPeriodRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SavePlannedBandShiftsForPeriodRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The nullable comparison treats two nulls as equal and null as unequal to any value,
      // including 0.
      if (IdPlanningUnit != other.IdPlanningUnit) return false;
      // For example, a request with IdPlanningSimulation = 0 and one with it unset are not equal,
      // since 0 and null differ here.
      if (IdPlanningSimulation != other.IdPlanningSimulation) return false;
      if (!object.Equals(FromDate, other.FromDate)) return false;
      if (!object.Equals(ToDate, other.ToDate)) return false;
      // RepeatedField.Equals compares the lists element by element in order, so the same DTOs in a
      // different order make the requests unequal.
      if(!plannedBandShifts_.Equals(other.plannedBandShifts_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Fields at their default or null are skipped, mirroring what Equals and the writer treat as
      // absent.
      if (IdPlanningUnit != 0L) hash ^= IdPlanningUnit.GetHashCode();
      if (idPlanningSimulation_ != null) hash ^= IdPlanningSimulation.GetHashCode();
      if (fromDate_ != null) hash ^= FromDate.GetHashCode();
      if (toDate_ != null) hash ^= ToDate.GetHashCode();
      // The list is hashed even when empty, because it is always present.
      hash ^= plannedBandShifts_.GetHashCode();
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
      // Tag 8 is field 1 as a varint; a zero id is left out entirely.
      if (IdPlanningUnit != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(IdPlanningUnit);
      }
      if (idPlanningSimulation_ != null) {
        // Writes tag 18 and the wrapper message whenever a value is present, including an explicit
        // 0.
        _single_idPlanningSimulation_codec.WriteTagAndValue(ref output, IdPlanningSimulation);
      }
      if (fromDate_ != null) {
        // Tags 26 and 34 are fields 3 and 4, each a length-delimited Timestamp message.
        output.WriteRawTag(26);
        output.WriteMessage(FromDate);
      }
      if (toDate_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(ToDate);
      }
      // Writes one tag-42 entry per DTO in list order; an empty list writes nothing.
      plannedBandShifts_.WriteTo(ref output, _repeated_plannedBandShifts_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (IdPlanningUnit != 0L) {
        // The 1 is the tag byte for field 1; ComputeInt64Size gives the varint length, which for a
        // negative id is ten bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdPlanningUnit);
      }
      if (idPlanningSimulation_ != null) {
        // The codec sizes the tag, the wrapper's length prefix and its inner value together,
        // matching what WriteTagAndValue emits.
        size += _single_idPlanningSimulation_codec.CalculateSizeWithTag(IdPlanningSimulation);
      }
      if (fromDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FromDate);
      }
      if (toDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ToDate);
      }
      // Sums the tag and length-prefixed size of every entry; it is zero for an empty list.
      size += plannedBandShifts_.CalculateSize(_repeated_plannedBandShifts_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SavePlannedBandShiftsForPeriodRequest other) {
      if (other == null) {
        return;
      }
      // A zero id in other never overwrites this one, so merging cannot reset IdPlanningUnit to 0.
      if (other.IdPlanningUnit != 0L) {
        IdPlanningUnit = other.IdPlanningUnit;
      }
      if (other.idPlanningSimulation_ != null) {
        // An incoming 0 is taken only when this side has no value; for example, this = 5 and other
        // = 0 leaves 5, while this = null and other = 0 gives 0.
        if (idPlanningSimulation_ == null || other.IdPlanningSimulation != 0L) {
          IdPlanningSimulation = other.IdPlanningSimulation;
        }
      }
      // Each timestamp is merged into an existing one or into a fresh instance; a null in other
      // leaves this side's timestamp unchanged.
      if (other.fromDate_ != null) {
        if (fromDate_ == null) {
          FromDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        FromDate.MergeFrom(other.FromDate);
      }
      if (other.toDate_ != null) {
        if (toDate_ == null) {
          ToDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ToDate.MergeFrom(other.ToDate);
      }
      // Entries are appended, not replaced: merging a request with 2 DTOs into one holding 3
      // leaves 5, in that order.
      plannedBandShifts_.Add(other.plannedBandShifts_);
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
          // A later tag 8 overwrites the earlier value, so the last occurrence on the wire wins,
          // including a 0.
          case 8: {
            IdPlanningUnit = input.ReadInt64();
            break;
          }
          case 18: {
            long? value = _single_idPlanningSimulation_codec.Read(ref input);
            // The same rule as MergeFrom: a decoded 0 overwrites only a missing value, so an
            // earlier non-zero id survives a later 0.
            if (idPlanningSimulation_ == null || value != 0L) {
              IdPlanningSimulation = value;
            }
            break;
          }
          case 26: {
            if (fromDate_ == null) {
              FromDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(FromDate);
            break;
          }
          // A repeated tag 34 merges into the ToDate already read rather than replacing it, and
          // the same happens for FromDate under tag 26.
          case 34: {
            if (toDate_ == null) {
              ToDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ToDate);
            break;
          }
          case 42: {
            // Appends each entry as it is read, so entries spread across the stream all end up in
            // the list in wire order.
            plannedBandShifts_.AddEntriesFrom(ref input, _repeated_plannedBandShifts_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
