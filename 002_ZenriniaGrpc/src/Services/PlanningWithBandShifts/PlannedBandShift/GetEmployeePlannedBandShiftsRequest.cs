/*
 * Carries the request for an employee's planned band shifts as a protobuf message: three int64
 * ids, an optional planning-simulation id and an optional from/to pair of Timestamps. Parsing goes
 * through Parser or MergeFrom(CodedInputStream), which hand over to InternalMergeFrom. Writing
 * goes through WriteTo into InternalWriteTo. CalculateSize must skip exactly the fields
 * InternalWriteTo skips, so that a length prefix matches the bytes written. Ids left at 0 and a
 * null simulation id or date are not written, not hashed, and do not overwrite existing values in
 * MergeFrom. Tags this class does not read are kept in _unknownFields and written back unchanged.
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
  public sealed class GetEmployeePlannedBandShiftsRequest : pb::IMessage<GetEmployeePlannedBandShiftsRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser: each parse builds a fresh empty instance through the lambda and then merges
    /// the input into it.
    /// </summary>
    private static readonly pb::MessageParser<GetEmployeePlannedBandShiftsRequest> _parser = new pb::MessageParser<GetEmployeePlannedBandShiftsRequest>(() => new GetEmployeePlannedBandShiftsRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read; InternalWriteTo, CalculateSize, Equals and
    /// GetHashCode all include it once set.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetEmployeePlannedBandShiftsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks the descriptor by position 10 in the reflection class's message list, so it depends
      // on the order in which messages are declared there.
      get { return global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftReflection.Descriptor.MessageTypes[10]; }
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
    public GetEmployeePlannedBandShiftsRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeePlannedBandShiftsRequest(GetEmployeePlannedBandShiftsRequest other) : this() {
      idCompany_ = other.idCompany_;
      idEmployee_ = other.idEmployee_;
      idPlanningUnit_ = other.idPlanningUnit_;
      idPlanningSimulation_ = other.idPlanningSimulation_;
      // Timestamps are mutable messages, so they are cloned rather than shared between copy and
      // source; a null date stays null in the copy.
      fromDate_ = other.fromDate_ != null ? other.fromDate_.Clone() : null;
      toDate_ = other.toDate_ != null ? other.toDate_.Clone() : null;
      // Unknown fields are cloned too, so the copy round-trips the same unread tags as the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetEmployeePlannedBandShiftsRequest Clone() {
      return new GetEmployeePlannedBandShiftsRequest(this);
    }

    /// <summary>Field number for the "idCompany" field.</summary>
    public const int IdCompanyFieldNumber = 1;
    /// <summary>
    /// A proto3 scalar: 0 counts as unset, so it is never written and never overwrites a value in
    /// MergeFrom.
    /// </summary>
    private long idCompany_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long IdCompany {
      get { return idCompany_; }
      set {
        idCompany_ = value;
      }
    }

    /// <summary>Field number for the "idEmployee" field.</summary>
    public const int IdEmployeeFieldNumber = 2;
    private long idEmployee_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long IdEmployee {
      get { return idEmployee_; }
      set {
        idEmployee_ = value;
      }
    }

    /// <summary>Field number for the "idPlanningUnit" field.</summary>
    public const int IdPlanningUnitFieldNumber = 3;
    private long idPlanningUnit_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long IdPlanningUnit {
      get { return idPlanningUnit_; }
      set {
        idPlanningUnit_ = value;
      }
    }

    /// <summary>Field number for the "idPlanningSimulation" field.</summary>
    public const int IdPlanningSimulationFieldNumber = 4;
    /// <summary>
    /// Encodes the nullable id as a wrapper message under tag 34 (field 4, wire type 2), which lets
    /// a present 0 be told apart from an absent value.
    /// </summary>
    private static readonly pb::FieldCodec<long?> _single_idPlanningSimulation_codec = pb::FieldCodec.ForStructWrapper<long>(34);
    /// <summary>
    /// Null means the field is absent; any non-null value, 0 included, is written and hashed.
    /// </summary>
    private long? idPlanningSimulation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long? IdPlanningSimulation {
      get { return idPlanningSimulation_; }
      set {
        idPlanningSimulation_ = value;
      }
    }

    /// <summary>Field number for the "fromDate" field.</summary>
    public const int FromDateFieldNumber = 5;
    /// <summary>
    /// The setter stores the given instance without copying, so later changes to that Timestamp
    /// show through this message.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp fromDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp FromDate {
      get { return fromDate_; }
      set {
        fromDate_ = value;
      }
    }

    /// <summary>Field number for the "toDate" field.</summary>
    public const int ToDateFieldNumber = 6;
    private global::Google.Protobuf.WellKnownTypes.Timestamp toDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp ToDate {
      get { return toDate_; }
      set {
        toDate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetEmployeePlannedBandShiftsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetEmployeePlannedBandShiftsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IdCompany != other.IdCompany) return false;
      if (IdEmployee != other.IdEmployee) return false;
      if (IdPlanningUnit != other.IdPlanningUnit) return false;
      // Nullable comparison: null equals only null, and null is not equal to 0.
      if (IdPlanningSimulation != other.IdPlanningSimulation) return false;
      // object.Equals accepts null on either side, so two null dates compare equal, while null
      // against a set date does not.
      if (!object.Equals(FromDate, other.FromDate)) return false;
      if (!object.Equals(ToDate, other.ToDate)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each set field; unset fields are skipped, mirroring what
      // InternalWriteTo leaves out.
      int hash = 1;
      if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
      if (IdEmployee != 0L) hash ^= IdEmployee.GetHashCode();
      if (IdPlanningUnit != 0L) hash ^= IdPlanningUnit.GetHashCode();
      if (idPlanningSimulation_ != null) hash ^= IdPlanningSimulation.GetHashCode();
      if (fromDate_ != null) hash ^= FromDate.GetHashCode();
      if (toDate_ != null) hash ^= ToDate.GetHashCode();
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
      // WriteRawMessage calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tags are (field number << 3) | wire type: 8, 16 and 24 are fields 1 to 3 as varints, and
      // 42 and 50 are fields 5 and 6 as length-delimited messages; fields go out in ascending
      // number order.
      if (IdCompany != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(IdCompany);
      }
      if (IdEmployee != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(IdEmployee);
      }
      if (IdPlanningUnit != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(IdPlanningUnit);
      }
      if (idPlanningSimulation_ != null) {
        // The codec writes its own tag 34 and the wrapper body, so a non-null 0 is still emitted.
        _single_idPlanningSimulation_codec.WriteTagAndValue(ref output, IdPlanningSimulation);
      }
      if (fromDate_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(FromDate);
      }
      if (toDate_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(ToDate);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (IdCompany != 0L) {
        // Every tag here fits in one byte, hence the 1 +; for example IdCompany = 300 is a 2-byte
        // varint and adds 3 bytes, while a negative id takes 10 varint bytes and adds 11.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompany);
      }
      if (IdEmployee != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdEmployee);
      }
      if (IdPlanningUnit != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdPlanningUnit);
      }
      if (idPlanningSimulation_ != null) {
        // The codec's size already includes its tag, so no extra 1 is added.
        size += _single_idPlanningSimulation_codec.CalculateSizeWithTag(IdPlanningSimulation);
      }
      if (fromDate_ != null) {
        // ComputeMessageSize counts the nested Timestamp's length prefix as well as its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FromDate);
      }
      if (toDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ToDate);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetEmployeePlannedBandShiftsRequest other) {
      // A null source merges nothing and leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A 0 id in the source counts as unset and leaves this message's id alone; for example, 7
      // here and 0 there keeps 7.
      if (other.IdCompany != 0L) {
        IdCompany = other.IdCompany;
      }
      if (other.IdEmployee != 0L) {
        IdEmployee = other.IdEmployee;
      }
      if (other.IdPlanningUnit != 0L) {
        IdPlanningUnit = other.IdPlanningUnit;
      }
      if (other.idPlanningSimulation_ != null) {
        // A present value from the source wins unless it is 0 and this message already has one: 5
        // here and 0 there keeps 5; null here and 0 there becomes 0; 5 here and 9 there becomes 9.
        if (idPlanningSimulation_ == null || other.IdPlanningSimulation != 0L) {
          IdPlanningSimulation = other.IdPlanningSimulation;
        }
      }
      if (other.fromDate_ != null) {
        // Merges into the existing Timestamp instead of replacing it, creating an empty one first
        // when this message has none.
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
      // Unknown fields from the source are combined with this message's own.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage hands over to InternalMergeFrom, which adds to the current values instead
      // of clearing them first.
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
            // Any tag not matched below is kept rather than dropped, including a known field
            // number sent with a different wire type, since the tag encodes both.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If the field occurs more than once on the wire, the last value read wins.
            IdCompany = input.ReadInt64();
            break;
          }
          case 16: {
            IdEmployee = input.ReadInt64();
            break;
          }
          case 24: {
            IdPlanningUnit = input.ReadInt64();
            break;
          }
          case 34: {
            long? value = _single_idPlanningSimulation_codec.Read(ref input);
            // Same rule as MergeFrom: a read 0 does not replace a simulation id that is already
            // set.
            if (idPlanningSimulation_ == null || value != 0L) {
              IdPlanningSimulation = value;
            }
            break;
          }
          case 42: {
            // A date sent more than once is merged into the same Timestamp rather than replaced.
            if (fromDate_ == null) {
              FromDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(FromDate);
            break;
          }
          case 50: {
            if (toDate_ == null) {
              ToDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            // Same create-then-merge handling as FromDate, under tag 50.
            input.ReadMessage(ToDate);
            break;
          }
        }
      }
    }
  }
}
#endregion
#endregion
