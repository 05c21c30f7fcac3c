/*
 * Holds one pairing of two 64-bit ids and moves it to and from the protobuf wire format. Copying,
 * merging, equality and hashing all work on the same two fields, plus any unrecognised fields kept
 * from parsing. Reading goes through Parser or MergeFrom(CodedInputStream) and ends in
 * InternalMergeFrom. Writing goes through WriteTo into InternalWriteTo, and CalculateSize must
 * agree byte for byte with what that writer emits. Zero is treated as absent throughout: it is not
 * written, not hashed and not copied by MergeFrom, so an id of 0 cannot be told apart from one
 * that was never set.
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
public sealed class EmployeeWithShiftBand : pb::IMessage<EmployeeWithShiftBand>
    , pb::IBufferMessage
{
  /// <summary>
  /// The shared parser's factory gives each parse a fresh instance, so parsed messages never share
  /// state.
  /// </summary>
  private static readonly pb::MessageParser<EmployeeWithShiftBand> _parser = new pb::MessageParser<EmployeeWithShiftBand>(() => new EmployeeWithShiftBand());
  /// <summary>
  /// Stays null until parsing meets a tag other than 8 or 16. Those fields are then kept and
  /// written back after the known ones, so a round trip loses nothing.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<EmployeeWithShiftBand> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up the descriptor by its position in the file's message list, so the result depends on
    // the order in which messages are declared there.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[7]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public EmployeeWithShiftBand() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public EmployeeWithShiftBand(EmployeeWithShiftBand other) : this() {
    // Both ids are plain values, so assigning them copies them. Only the unknown-field set needs
    // its own clone, so that later merges on one object do not reach the other.
    idEmployee_ = other.idEmployee_;
    idShiftBand_ = other.idShiftBand_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public EmployeeWithShiftBand Clone() {
    return new EmployeeWithShiftBand(this);
  }

  /// <summary>Field number for the "id_employee" field.</summary>
  public const int IdEmployeeFieldNumber = 1;
  private long idEmployee_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public long IdEmployee {
    get { return idEmployee_; }
    set {
      idEmployee_ = value;
    }
  }

  /// <summary>Field number for the "id_shift_band" field.</summary>
  public const int IdShiftBandFieldNumber = 2;
  private long idShiftBand_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public long IdShiftBand {
    get { return idShiftBand_; }
    set {
      idShiftBand_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as EmployeeWithShiftBand);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(EmployeeWithShiftBand other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared one by one and the unknown fields last. Two messages that differ only in
    // unrecognised data are therefore not equal.
    if (IdEmployee != other.IdEmployee) return false;
    if (IdShiftBand != other.IdShiftBand) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Zero ids add nothing to the hash, matching the write path, where zero is not sent.
    if (IdEmployee != 0L) hash ^= IdEmployee.GetHashCode();
    if (IdShiftBand != 0L) hash ^= IdShiftBand.GetHashCode();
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
    // Tag 8 is field 1 with varint wire type (1 << 3 | 0). A zero id is skipped entirely, since
    // proto3 treats it as the default.
    if (IdEmployee != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(IdEmployee);
    }
    if (IdShiftBand != 0L) {
      // Tag 16 is field 2 with varint wire type (2 << 3 | 0).
      output.WriteRawTag(16);
      output.WriteInt64(IdShiftBand);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (IdEmployee != 0L) {
      // One byte for the tag plus the varint length. For IdEmployee = 300 that is 1 + 2 = 3 bytes.
      // A negative id takes 1 + 10 = 11 bytes, because int64 is not zigzag-encoded.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdEmployee);
    }
    if (IdShiftBand != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdShiftBand);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(EmployeeWithShiftBand other) {
    if (other == null) {
      return;
    }
    // Only nonzero ids overwrite, so merging a message whose id is 0 leaves this one's id as it
    // was.
    if (other.IdEmployee != 0L) {
      IdEmployee = other.IdEmployee;
    }
    if (other.IdShiftBand != 0L) {
      IdShiftBand = other.IdShiftBand;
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
    // ReadTag returns 0 at the end of the current message, which ends the loop. A tag seen twice
    // simply overwrites, so the last value wins.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not handled below is stored whole rather than rejected, including a known
          // field number sent with another wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          IdEmployee = input.ReadInt64();
          break;
        }
        case 16: {
          IdShiftBand = input.ReadInt64();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
