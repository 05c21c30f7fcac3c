/*
 * Carries the response holding an employee's planned band shifts as a protobuf message with three
 * lists: planned band shifts and planned external band shifts (both PlannedBandShiftDto) and
 * absence proofs (AbsenceProofDto). The lists are readonly fields exposed through getter-only
 * properties, so callers fill them in place and can never set them to null. Parsing goes from
 * Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, which appends what each tag
 * carries. Writing goes from WriteTo into InternalWriteTo, and CalculateSize sums the same lists
 * so that a length prefix matches. Merging appends and does not replace, and tags not read here
 * are kept in _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift {
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class GetEmployeePlannedBandShiftsResponse : pb::IMessage<GetEmployeePlannedBandShiftsResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser: each parse creates a fresh instance with three empty lists and merges the
    /// input into it.
    /// </summary>
    private static readonly pb::MessageParser<GetEmployeePlannedBandShiftsResponse> _parser = new pb::MessageParser<GetEmployeePlannedBandShiftsResponse>(() => new GetEmployeePlannedBandShiftsResponse());
    /// <summary>
    /// Stays null until an unrecognised tag is read; writing, sizing, equality and hashing all
    /// include it once set.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetEmployeePlannedBandShiftsResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks the descriptor by position 11 in the reflection class's message list, so it depends
      // on the declaration order there.
      get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeePlannedBandShiftsResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeePlannedBandShiftsResponse(GetEmployeePlannedBandShiftsResponse other) : this() {
      // Each list is cloned, so adding to or removing from the copy's lists leaves the source's
      // lists untouched.
      plannedBandShifts_ = other.plannedBandShifts_.Clone();
      plannedExternalBandShifts_ = other.plannedExternalBandShifts_.Clone();
      absenceProofs_ = other.absenceProofs_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeePlannedBandShiftsResponse Clone() {
      return new GetEmployeePlannedBandShiftsResponse(this);
    }

    /// <summary>Field number for the "plannedBandShifts" field.</summary>
    public const int PlannedBandShiftsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2; each element is written as its own tag followed by a
    /// length-prefixed PlannedBandShiftDto.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> _repeated_plannedBandShifts_codec
        = pb::FieldCodec.ForMessage(10, global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto.Parser);
    /// <summary>
    /// Created once with the instance and never reassigned, so it is empty rather than null when
    /// nothing was received.
    /// </summary>
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> plannedBandShifts_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> PlannedBandShifts {
      get { return plannedBandShifts_; }
    }

    /// <summary>Field number for the "plannedExternalBandShifts" field.</summary>
    public const int PlannedExternalBandShiftsFieldNumber = 2;
    /// <summary>
    /// Same element type as field 1 but tag 18 (field 2), which keeps external shifts apart from
    /// planned shifts on the wire.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> _repeated_plannedExternalBandShifts_codec
        = pb::FieldCodec.ForMessage(18, global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> plannedExternalBandShifts_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.PlanningWithBandShifts.PlannedBandShiftDto> PlannedExternalBandShifts {
      get { return plannedExternalBandShifts_; }
    }

    /// <summary>Field number for the "absenceProofs" field.</summary>
    public const int AbsenceProofsFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with wire type 2, holding length-prefixed AbsenceProofDto elements.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.Attendance.AbsenceProofDto> _repeated_absenceProofs_codec
        = pb::FieldCodec.ForMessage(26, global::Zenrinia.Grpc.Model.Attendance.AbsenceProofDto.Parser);
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.AbsenceProofDto> absenceProofs_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.AbsenceProofDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.Attendance.AbsenceProofDto> AbsenceProofs {
      get { return absenceProofs_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetEmployeePlannedBandShiftsResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetEmployeePlannedBandShiftsResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares counts and then elements in order, so the same shifts in a
      // different order make two responses unequal.
      if(!plannedBandShifts_.Equals(other.plannedBandShifts_)) return false;
      if(!plannedExternalBandShifts_.Equals(other.plannedExternalBandShifts_)) return false;
      if(!absenceProofs_.Equals(other.absenceProofs_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Lists are always mixed in, since an empty list still has a hash; unknown fields count only
      // when present.
      hash ^= plannedBandShifts_.GetHashCode();
      hash ^= plannedExternalBandShifts_.GetHashCode();
      hash ^= absenceProofs_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each list writes every element with its own tag, in field order 1, 2, 3; an empty list
      // writes nothing.
      plannedBandShifts_.WriteTo(ref output, _repeated_plannedBandShifts_codec);
      plannedExternalBandShifts_.WriteTo(ref output, _repeated_plannedExternalBandShifts_codec);
      absenceProofs_.WriteTo(ref output, _repeated_absenceProofs_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Each term counts the tag, length prefix and body of every element; for example, two shifts
      // of 20 bytes each add 2 × (1 + 1 + 20) = 44.
      size += plannedBandShifts_.CalculateSize(_repeated_plannedBandShifts_codec);
      size += plannedExternalBandShifts_.CalculateSize(_repeated_plannedExternalBandShifts_codec);
      size += absenceProofs_.CalculateSize(_repeated_absenceProofs_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetEmployeePlannedBandShiftsResponse other) {
      // A null source merges nothing.
      if (other == null) {
        return;
      }
      // Appends the source's elements after this message's own: 2 shifts here plus 3 there gives
      // 5, with duplicates kept.
      plannedBandShifts_.Add(other.plannedBandShifts_);
      plannedExternalBandShifts_.Add(other.plannedExternalBandShifts_);
      absenceProofs_.Add(other.absenceProofs_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage hands over to InternalMergeFrom, which appends to the lists already present
      // instead of clearing them.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below is kept in _unknownFields, so it is written back out by
            // InternalWriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each tag 10 adds parsed elements to this list, so planned and external shifts may be
            // interleaved on the wire and still land in their own lists in arrival order.
            plannedBandShifts_.AddEntriesFrom(ref input, _repeated_plannedBandShifts_codec);
            break;
          }
          case 18: {
            plannedExternalBandShifts_.AddEntriesFrom(ref input, _repeated_plannedExternalBandShifts_codec);
            break;
          }
          case 26: {
            // Absence proofs arrive under tag 26 and are appended the same way.
            absenceProofs_.AddEntriesFrom(ref input, _repeated_absenceProofs_codec);
            break;
          }
        }
      }
    }
  }
}
#endregion
#endregion
