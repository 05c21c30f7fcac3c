/*
 * Carries the inputs of one request as a protobuf message: two 64-bit ids, an optional third id, a
 * date range as two Timestamps, and one flag. The plain ids and the flag follow proto3 rules,
 * where zero or false means absent. IdPlanningSimulation is a nullable long sent inside a wrapper
 * message, so null and 0 are distinct, and the two dates stay null until set. Parsing through
 * Parser or MergeFrom(CodedInputStream) ends in InternalMergeFrom, writing through WriteTo ends in
 * InternalWriteTo, and CalculateSize mirrors that writer field for field. Equality, hashing,
 * cloning and MergeFrom all cover the same six fields plus any unrecognised fields kept from
 * parsing.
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
public sealed class GetAnomalousShiftRepairDataRequest : pb::IMessage<GetAnomalousShiftRepairDataRequest>
    , pb::IBufferMessage
{
  private static readonly pb::MessageParser<GetAnomalousShiftRepairDataRequest> _parser = new pb::MessageParser<GetAnomalousShiftRepairDataRequest>(() => new GetAnomalousShiftRepairDataRequest());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<GetAnomalousShiftRepairDataRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Returns the message at position 6 of the file's message list, so it depends on the
    // declaration order there.
    get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[6]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetAnomalousShiftRepairDataRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetAnomalousShiftRepairDataRequest(GetAnomalousShiftRepairDataRequest other) : this() {
    idPlanningUnit_ = other.idPlanningUnit_;
    idPlanningConfiguration_ = other.idPlanningConfiguration_;
    // The nullable id is copied by value. The Timestamps are cloned, so changing the copy's dates
    // does not touch the source, and a null date stays null.
    IdPlanningSimulation = other.IdPlanningSimulation;
    fromDate_ = other.fromDate_ != null ? other.fromDate_.Clone() : null;
    toDate_ = other.toDate_ != null ? other.toDate_.Clone() : null;
    includeAllEmployees_ = other.includeAllEmployees_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetAnomalousShiftRepairDataRequest Clone() {
    return new GetAnomalousShiftRepairDataRequest(this);
  }

  /// <summary>Field number for the "id_planning_unit" field.</summary>
  public const int IdPlanningUnitFieldNumber = 1;
  private long idPlanningUnit_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public long IdPlanningUnit {
    get { return idPlanningUnit_; }
    set {
      idPlanningUnit_ = value;
    }
  }

  /// <summary>Field number for the "id_planning_configuration" field.</summary>
  public const int IdPlanningConfigurationFieldNumber = 2;
  private long idPlanningConfiguration_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public long IdPlanningConfiguration {
    get { return idPlanningConfiguration_; }
    set {
      idPlanningConfiguration_ = value;
    }
  }

  /// <summary>Field number for the "id_planning_simulation" field.</summary>
  public const int IdPlanningSimulationFieldNumber = 3;
  /// <summary>
  /// Codec for a wrapper message under tag 26 (field 3, length-delimited). It writes the long
  /// inside its own nested message, which is how a present 0 can still be sent.
  /// </summary>
  private static readonly pb::FieldCodec<long?> _single_idPlanningSimulation_codec = pb::FieldCodec.ForStructWrapper<long>(26);
  /// <summary>
  /// Null means the field was not sent; any value, 0 included, means it was.
  /// </summary>
  private long? idPlanningSimulation_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public long? IdPlanningSimulation {
    get { return idPlanningSimulation_; }
    set {
      idPlanningSimulation_ = value;
    }
  }

  /// <summary>Field number for the "from_date" field.</summary>
  public const int FromDateFieldNumber = 4;
  /// <summary>
  /// Null until set or parsed, and a null date is not written at all.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp fromDate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Google.Protobuf.WellKnownTypes.Timestamp FromDate {
    get { return fromDate_; }
    set {
      fromDate_ = value;
    }
  }

  /// <summary>Field number for the "to_date" field.</summary>
  public const int ToDateFieldNumber = 5;
  private global::Google.Protobuf.WellKnownTypes.Timestamp toDate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ToDate {
    get { return toDate_; }
    set {
      toDate_ = value;
    }
  }

  /// <summary>Field number for the "include_all_employees" field.</summary>
  public const int IncludeAllEmployeesFieldNumber = 6;
  private bool includeAllEmployees_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool IncludeAllEmployees {
    get { return includeAllEmployees_; }
    set {
      includeAllEmployees_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GetAnomalousShiftRepairDataRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(GetAnomalousShiftRepairDataRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (IdPlanningUnit != other.IdPlanningUnit) return false;
    if (IdPlanningConfiguration != other.IdPlanningConfiguration) return false;
    // This is a lifted comparison of long?, where null equals only null. A request with no
    // simulation id therefore differs from one whose id is 0.
    if (IdPlanningSimulation != other.IdPlanningSimulation) return false;
    // object.Equals handles a null on either side and otherwise defers to Timestamp's own Equals,
    // so two separate instances with the same value match.
    if (!object.Equals(FromDate, other.FromDate)) return false;
    if (!object.Equals(ToDate, other.ToDate)) return false;
    if (IncludeAllEmployees != other.IncludeAllEmployees) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (IdPlanningUnit != 0L) hash ^= IdPlanningUnit.GetHashCode();
    if (IdPlanningConfiguration != 0L) hash ^= IdPlanningConfiguration.GetHashCode();
    // Checked on the backing field, so a present 0 still adds its hash while null adds nothing.
    if (idPlanningSimulation_ != null) hash ^= IdPlanningSimulation.GetHashCode();
    if (fromDate_ != null) hash ^= FromDate.GetHashCode();
    if (toDate_ != null) hash ^= ToDate.GetHashCode();
    if (IncludeAllEmployees != false) hash ^= IncludeAllEmployees.GetHashCode();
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
    // Fields are written in ascending field number with unknown fields last, and zero ids and a
    // false flag are skipped.
    if (IdPlanningUnit != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(IdPlanningUnit);
    }
    if (IdPlanningConfiguration != 0L) {
      output.WriteRawTag(16);
      output.WriteInt64(IdPlanningConfiguration);
    }
    if (idPlanningSimulation_ != null)
    {
      // Written whenever the value is not null, even when it is 0, unlike the plain ids above.
      _single_idPlanningSimulation_codec.WriteTagAndValue(ref output, IdPlanningSimulation);
    }
    if (fromDate_ != null) {
      // Tag 34 is field 4, length-delimited (4 << 3 | 2). The Timestamp goes out as a nested
      // message with a length prefix.
      output.WriteRawTag(34);
      output.WriteMessage(FromDate);
    }
    if (toDate_ != null) {
      // Tag 42 is field 5, with the same encoding as FromDate.
      output.WriteRawTag(42);
      output.WriteMessage(ToDate);
    }
    if (IncludeAllEmployees != false) {
      // Tag 48 is field 6, varint (6 << 3 | 0), and only true is ever sent.
      output.WriteRawTag(48);
      output.WriteBool(IncludeAllEmployees);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (IdPlanningUnit != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdPlanningUnit);
    }
    if (IdPlanningConfiguration != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdPlanningConfiguration);
    }
    if (idPlanningSimulation_ != null)
    {
      // Counts the tag, the wrapper's length prefix and the wrapper body. A simulation id of 0
      // therefore still costs a tag byte and a zero length byte.
      size += _single_idPlanningSimulation_codec.CalculateSizeWithTag(IdPlanningSimulation);
    }
    if (fromDate_ != null) {
      // One tag byte, plus the length prefix and the Timestamp's own encoded size.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(FromDate);
    }
    if (toDate_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ToDate);
    }
    if (IncludeAllEmployees != false) {
      // One tag byte and one byte for the encoded true.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(GetAnomalousShiftRepairDataRequest other) {
    if (other == null) {
      return;
    }
    // Zero ids and a false flag in other count as unset and never overwrite values here, so a
    // merge can set the flag but never clear it.
    if (other.IdPlanningUnit != 0L) {
      IdPlanningUnit = other.IdPlanningUnit;
    }
    if (other.IdPlanningConfiguration != 0L) {
      IdPlanningConfiguration = other.IdPlanningConfiguration;
    }
    if (other.idPlanningSimulation_ != null) {
      // Copies a present value unless it is 0 and this side already holds one. Merging 0 into 7
      // keeps 7, merging 0 into null gives 0, and merging 9 into 7 gives 9.
      if (idPlanningSimulation_ == null || other.IdPlanningSimulation != 0L) {
        IdPlanningSimulation = other.IdPlanningSimulation;
      }
    }
    if (other.fromDate_ != null) {
      // The date is merged into the existing Timestamp rather than replaced, and a fresh instance
      // is created first when this side has none.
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
    if (other.IncludeAllEmployees != false) {
      IncludeAllEmployees = other.IncludeAllEmployees;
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
    // ReadTag returns 0 at the end of the message, ending the loop, and a scalar tag seen twice
    // keeps its last value.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          IdPlanningUnit = input.ReadInt64();
          break;
        }
        case 16: {
          IdPlanningConfiguration = input.ReadInt64();
          break;
        }
        case 26: {
          long? value = _single_idPlanningSimulation_codec.Read(ref input);
          // Same rule as MergeFrom: a 0 read from the wire does not replace a value already held,
          // but it does fill an empty field.
          if (idPlanningSimulation_ == null || value != 0L) {
            IdPlanningSimulation = value;
          }
          break;
        }
        case 34: {
          // A repeated date tag merges into the Timestamp already read instead of starting over.
          if (fromDate_ == null) {
            FromDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(FromDate);
          break;
        }
        case 42: {
          if (toDate_ == null) {
            ToDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(ToDate);
          break;
        }
        case 48: {
          // The value read is assigned as is, so a false on the wire clears a true read earlier in
          // the same input.
          IncludeAllEmployees = input.ReadBool();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
