/*
 * Wraps a list of employee and shift-band pairings so the whole set travels as one protobuf
 * message. Every element is encoded under tag 10 as a nested EmployeeWithShiftBand. The writer,
 * the size calculation and the parser all use the same static codec, which keeps the three in
 * step. Merging, whether from another instance or from bytes, appends to the list rather than
 * replacing it, and no step removes duplicates. Unknown tags are kept aside and written back after
 * the list.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift {

#region Messages
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class EmployeesShiftBands : pb::IMessage<EmployeesShiftBands>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<EmployeesShiftBands> _parser = new pb::MessageParser<EmployeesShiftBands>(() => new EmployeesShiftBands());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<EmployeesShiftBands> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[8]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public EmployeesShiftBands() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public EmployeesShiftBands(EmployeesShiftBands other) : this() {
    // The list is copied through RepeatedField.Clone, so adding to or removing from the copy
    // leaves the source list unchanged.
    employeesShifts_ = other.employeesShifts_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public EmployeesShiftBands Clone() {
    return new EmployeesShiftBands(this);
  }

  /// <summary>Field number for the "employees_shifts" field.</summary>
  public const int EmployeesShiftsFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field 1 with length-delimited wire type (1 &lt;&lt; 3 | 2). Each element is written
  /// as its own tag, length and body, and is read back with EmployeeWithShiftBand.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.EmployeeWithShiftBand> _repeated_employeesShifts_codec
      = pb::FieldCodec.ForMessage(10, global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.EmployeeWithShiftBand.Parser);
  /// <summary>
  /// The list is readonly and created up front, so it is never null. Callers change it in place
  /// through EmployeesShifts, which has no setter.
  /// </summary>
  private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.EmployeeWithShiftBand> employeesShifts_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.EmployeeWithShiftBand>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.EmployeeWithShiftBand> EmployeesShifts {
    get { return employeesShifts_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as EmployeesShiftBands);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(EmployeesShiftBands other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // RepeatedField equality compares the count and each element in order, so the same pairs in a
    // different order are not equal.
    if(!employeesShifts_.Equals(other.employeesShifts_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // The list's hash is always folded in, even when the list is empty, unlike the zero checks on
    // scalar fields elsewhere.
    hash ^= employeesShifts_.GetHashCode();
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
    // An empty list writes nothing, so with no unknown fields an empty message is 0 bytes long.
    employeesShifts_.WriteTo(ref output, _repeated_employeesShifts_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    // Sums, for each element, one tag byte, the length prefix and the element's own size. An
    // element with IdEmployee 300 and IdShiftBand 5 has a 5-byte body, so it counts 1 + 1 + 5 = 7.
    size += employeesShifts_.CalculateSize(_repeated_employeesShifts_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(EmployeesShiftBands other) {
    if (other == null) {
      return;
    }
    // Appends all of other's elements after the current ones. Merging a list of 3 into a list of 2
    // gives 5 entries, duplicates included.
    employeesShifts_.Add(other.employeesShifts_);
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
          // Each occurrence of tag 10 adds to the list, so entries spread over several places in
          // the input are all collected in order.
          employeesShifts_.AddEntriesFrom(ref input, _repeated_employeesShifts_codec);
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
