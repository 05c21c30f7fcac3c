/*
 * Carries one planning shift as a protobuf message: a domain id, a planning unit id, three
 * optional ids held in wrapper messages, a start and an end Timestamp, and a constrained flag.
 * Values enter through the setters, the copy constructor, MergeFrom from another instance, or
 * parsing through Parser, which drives InternalMergeFrom tag by tag. They leave through WriteTo,
 * which drives InternalWriteTo. CalculateSize must predict exactly the bytes InternalWriteTo
 * emits, so both skip the same defaults: zero ids, null wrappers or timestamps, and a false flag.
 * Unrecognised tags are kept in _unknownFields and written back out, so a parse-and-write round
 * trip preserves fields this type does not handle.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Planning {

  /// <summary>
  ///     Planning shift data transfer object
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
  public sealed partial class PlanningShiftDto : pb::IMessage<PlanningShiftDto>
      , pb::IBufferMessage {
    /// <summary>
    /// Shared parser. Each parse starts from a fresh instance made by the factory lambda and then
    /// merges the input into it.
    /// </summary>
    private static readonly pb::MessageParser<PlanningShiftDto> _parser = new pb::MessageParser<PlanningShiftDto>(() => new PlanningShiftDto());
    /// <summary>
    /// Tags not handled by InternalMergeFrom are stored here. It stays null until the first unknown
    /// tag arrives, and it is cloned, compared, hashed, sized and rewritten along with the message.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<PlanningShiftDto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves to the first message type in the planning shift file descriptor, so this message
      // has to be declared first in that descriptor.
      get { return PlanningShiftReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Forwards the interface member to the static Descriptor, so reflection through IMessage
      // sees the same descriptor.
      get { return Descriptor; }
    }

    /// <summary>
    ///     Field number for the "id_domain" field.
    /// </summary>
    public const int IdDomainFieldNumber = 1;

    /// <summary>
    /// Plain int64: zero means unset, so it is neither written nor merged over an existing value.
    /// </summary>
    private long idDomain_;

    /// <summary>
    ///     Field number for the "id_planning_simulation" field.
    /// </summary>
    public const int IdPlanningSimulationFieldNumber = 2;

    /// <summary>
    /// Codec for a wrapped int64 on field 2. Tag 18 is 2 &lt;&lt; 3 | 2 (length-delimited) because
    /// the value travels as a nested wrapper message rather than a bare varint.
    /// </summary>
    private static readonly pb::FieldCodec<long?> _single_idPlanningSimulation_codec = pb::FieldCodec.ForStructWrapper<long>(18);
    /// <summary>
    /// Null means absent. Unlike idDomain_, a present zero is distinct from absent and is written
    /// on the wire.
    /// </summary>
    private long? idPlanningSimulation_;

    /// <summary>
    ///     Field number for the "planning_unit" field.
    /// </summary>
    public const int PlanningUnitFieldNumber = 3;

    private long planningUnit_;

    /// <summary>
    ///     Field number for the "id_planning_unit_position" field.
    /// </summary>
    public const int IdPlanningUnitPositionFieldNumber = 4;

    /// <summary>
    /// Same wrapped scheme on field 4: tag 34 is 4 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pb::FieldCodec<long?> _single_idPlanningUnitPosition_codec = pb::FieldCodec.ForStructWrapper<long>(34);
    private long? idPlanningUnitPosition_;

    /// <summary>
    ///     Field number for the "id_employee" field.
    /// </summary>
    public const int IdEmployeeFieldNumber = 5;

    /// <summary>
    /// Same wrapped scheme on field 5: tag 42 is 5 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pb::FieldCodec<long?> _single_idEmployee_codec = pb::FieldCodec.ForStructWrapper<long>(42);
    private long? idEmployee_;

    /// <summary>
    ///     Field number for the "from_date_time" field.
    /// </summary>
    public const int FromDateTimeFieldNumber = 6;

    /// <summary>
    /// Null means no start time. A non-null instance is cloned on copy and merged in place when
    /// parsing.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp fromDateTime_;

    /// <summary>
    ///     Field number for the "to_date_time" field.
    /// </summary>
    public const int ToDateTimeFieldNumber = 7;

    private global::Google.Protobuf.WellKnownTypes.Timestamp toDateTime_;

    /// <summary>
    ///     Field number for the "constrained" field.
    /// </summary>
    public const int ConstrainedFieldNumber = 8;

    /// <summary>
    /// Written as tag 64 (8 &lt;&lt; 3 | 0, varint) only when true.
    /// </summary>
    private bool constrained_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PlanningShiftDto() {
      // Partial hook that runs before any field is set, including in the copy constructor, which
      // chains to this constructor.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PlanningShiftDto(
        PlanningShiftDto other) : this() {
      // Longs and nullable longs are value types, so assignment copies them. The Timestamps are
      // cloned so that the copy and the source never share a mutable instance.
      idDomain_ = other.idDomain_;
      IdPlanningSimulation = other.IdPlanningSimulation;
      planningUnit_ = other.planningUnit_;
      IdPlanningUnitPosition = other.IdPlanningUnitPosition;
      IdEmployee = other.IdEmployee;
      fromDateTime_ = other.fromDateTime_ != null ? other.fromDateTime_.Clone() : null;
      toDateTime_ = other.toDateTime_ != null ? other.toDateTime_.Clone() : null;
      constrained_ = other.constrained_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PlanningShiftDto Clone() {
      return new PlanningShiftDto(this);
    }

    /// <summary>
    ///     Unique domain ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdDomain {
      get { return idDomain_; }
      set {
        idDomain_ = value;
      }
    }

    /// <summary>
    ///     Unique planning simulation ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long? IdPlanningSimulation {
      get { return idPlanningSimulation_; }
      set {
        // Accepts any value without validation; null removes the field from the output.
        idPlanningSimulation_ = value;
      }
    }

    /// <summary>
    ///     Planning unit domain ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long PlanningUnit {
      get { return planningUnit_; }
      set {
        planningUnit_ = value;
      }
    }

    /// <summary>
    ///     Optional "id_planning_unit_position" info
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long? IdPlanningUnitPosition {
      get { return idPlanningUnitPosition_; }
      set {
        idPlanningUnitPosition_ = value;
      }
    }

    /// <summary>
    ///     Optional "id_employee" info
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long? IdEmployee {
      get { return idEmployee_; }
      set {
        idEmployee_ = value;
      }
    }

    /// <summary>
    ///     Shift from date and time
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp FromDateTime {
      get { return fromDateTime_; }
      set {
        // Accepts null to clear the start time. The instance is stored by reference, so later
        // edits to it show through this message.
        fromDateTime_ = value;
      }
    }

    /// <summary>
    ///     Shift to date and time
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp ToDateTime {
      get { return toDateTime_; }
      set {
        toDateTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Constrained {
      get { return constrained_; }
      set {
        constrained_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not a PlanningShiftDto, including null, becomes null here and therefore
      // compares unequal.
      return Equals(other as PlanningShiftDto);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(PlanningShiftDto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IdDomain != other.IdDomain) return false;
      // Nullable comparison: null against 0 is unequal, so an absent wrapped id never equals an
      // explicit zero.
      if (IdPlanningSimulation != other.IdPlanningSimulation) return false;
      if (PlanningUnit != other.PlanningUnit) return false;
      if (IdPlanningUnitPosition != other.IdPlanningUnitPosition) return false;
      if (IdEmployee != other.IdEmployee) return false;
      // Timestamps compare through object.Equals: two nulls are equal, while null against a set
      // Timestamp is not.
      if (!object.Equals(FromDateTime, other.FromDateTime)) return false;
      if (!object.Equals(ToDateTime, other.ToDateTime)) return false;
      if (Constrained != other.Constrained) return false;
      // Unknown fields count as well, so two messages with the same known values but different
      // unknown tags are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // XORs the hashes of non-default fields onto 1; a default scalar adds nothing, matching the
      // fact that it is not serialized. Wrapped ids are tested for null rather than zero, but an
      // explicit zero contributes 0L.GetHashCode(), which is 0, so it hashes the same as absent
      // while still comparing unequal.
      int hash = 1;
      if (IdDomain != 0L) hash ^= IdDomain.GetHashCode();
      if (idPlanningSimulation_ != null) hash ^= IdPlanningSimulation.GetHashCode();
      if (PlanningUnit != 0L) hash ^= PlanningUnit.GetHashCode();
      if (idPlanningUnitPosition_ != null) hash ^= IdPlanningUnitPosition.GetHashCode();
      if (idEmployee_ != null) hash ^= IdEmployee.GetHashCode();
      if (fromDateTime_ != null) hash ^= FromDateTime.GetHashCode();
      if (toDateTime_ != null) hash ^= ToDateTime.GetHashCode();
      if (Constrained != false) hash ^= Constrained.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as diagnostic JSON, which the DebuggerDisplay attribute on the class
      // also shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Routes through the buffer writer, so InternalWriteTo does the actual encoding.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in field-number order. Each raw tag is field << 3 | wire type; for
      // example, 8 is field 1 as a varint.
      if (IdDomain != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(IdDomain);
      }
      if (idPlanningSimulation_ != null) {
        // Emits tag 18, a length prefix and the nested wrapper holding the value.
        _single_idPlanningSimulation_codec.WriteTagAndValue(ref output, IdPlanningSimulation);
      }
      if (PlanningUnit != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(PlanningUnit);
      }
      if (idPlanningUnitPosition_ != null) {
        _single_idPlanningUnitPosition_codec.WriteTagAndValue(ref output, IdPlanningUnitPosition);
      }
      if (idEmployee_ != null) {
        _single_idEmployee_codec.WriteTagAndValue(ref output, IdEmployee);
      }
      if (fromDateTime_ != null) {
        // Tag 50 is 6 << 3 | 2, and the Timestamp follows as a length-delimited submessage.
        output.WriteRawTag(50);
        output.WriteMessage(FromDateTime);
      }
      if (toDateTime_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(ToDateTime);
      }
      if (Constrained != false) {
        output.WriteRawTag(64);
        output.WriteBool(Constrained);
      }
      if (_unknownFields != null) {
        // Unknown fields are written last, after all known fields.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Each term must match InternalWriteTo. The leading 1 is the single tag byte, since every
      // tag here is below 128.
      int size = 0;
      if (IdDomain != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdDomain);
      }
      if (idPlanningSimulation_ != null) {
        size += _single_idPlanningSimulation_codec.CalculateSizeWithTag(IdPlanningSimulation);
      }
      if (PlanningUnit != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(PlanningUnit);
      }
      if (idPlanningUnitPosition_ != null) {
        size += _single_idPlanningUnitPosition_codec.CalculateSizeWithTag(IdPlanningUnitPosition);
      }
      if (idEmployee_ != null) {
        size += _single_idEmployee_codec.CalculateSizeWithTag(IdEmployee);
      }
      if (fromDateTime_ != null) {
        // ComputeMessageSize counts the length prefix plus the Timestamp's own encoded size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FromDateTime);
      }
      if (toDateTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ToDateTime);
      }
      if (Constrained != false) {
        // One tag byte plus one byte for the bool varint.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(PlanningShiftDto other) {
      // Merging null changes nothing.
      if (other == null) {
        return;
      }
      // Scalars merge only when the source is non-zero, so a merge cannot reset a field to zero.
      if (other.IdDomain != 0L) {
        IdDomain = other.IdDomain;
      }
      if (other.idPlanningSimulation_ != null) {
        // Worked case: if this is 5 and other is 0, 5 is kept; if this is null and other is 0, it
        // becomes 0; if other is 9, it overwrites in either case.
        if (idPlanningSimulation_ == null || other.IdPlanningSimulation != 0L) {
          IdPlanningSimulation = other.IdPlanningSimulation;
        }
      }
      if (other.PlanningUnit != 0L) {
        PlanningUnit = other.PlanningUnit;
      }
      if (other.idPlanningUnitPosition_ != null) {
        if (idPlanningUnitPosition_ == null || other.IdPlanningUnitPosition != 0L) {
          IdPlanningUnitPosition = other.IdPlanningUnitPosition;
        }
      }
      if (other.idEmployee_ != null) {
        if (idEmployee_ == null || other.IdEmployee != 0L) {
          IdEmployee = other.IdEmployee;
        }
      }
      if (other.fromDateTime_ != null) {
        // Timestamps merge field by field into this message's own instance, creating one first
        // when absent, so the source instance is never shared.
        if (fromDateTime_ == null) {
          FromDateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        FromDateTime.MergeFrom(other.FromDateTime);
      }
      if (other.toDateTime_ != null) {
        if (toDateTime_ == null) {
          ToDateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ToDateTime.MergeFrom(other.ToDateTime);
      }
      // Only true is copied, so a false source never clears a true flag.
      if (other.Constrained != false) {
        Constrained = other.Constrained;
      }
      // Unknown fields from the other message are combined into this message's set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads into this existing instance, so values already set are the starting point and parsed
      // fields merge over them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below lands here and is kept as unknown. This includes a known
            // field number arriving with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 repeats, each occurrence overwrites the previous one, so the last wins.
            IdDomain = input.ReadInt64();
            break;
          }
          case 18: {
            long? value = _single_idPlanningSimulation_codec.Read(ref input);
            // Same rule as MergeFrom: a decoded zero does not replace a value that is already
            // present.
            if (idPlanningSimulation_ == null || value != 0L) {
              IdPlanningSimulation = value;
            }
            break;
          }
          case 24: {
            PlanningUnit = input.ReadInt64();
            break;
          }
          case 34: {
            long? value = _single_idPlanningUnitPosition_codec.Read(ref input);
            if (idPlanningUnitPosition_ == null || value != 0L) {
              IdPlanningUnitPosition = value;
            }
            break;
          }
          case 42: {
            long? value = _single_idEmployee_codec.Read(ref input);
            if (idEmployee_ == null || value != 0L) {
              IdEmployee = value;
            }
            break;
          }
          case 50: {
            // Repeated occurrences merge into the same Timestamp instead of replacing it.
            if (fromDateTime_ == null) {
              FromDateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(FromDateTime);
            break;
          }
          case 58: {
            if (toDateTime_ == null) {
              ToDateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ToDateTime);
            break;
          }
          case 64: {
            // A decoded false does set the flag here, unlike in MergeFrom(PlanningShiftDto).
            Constrained = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}
#nullable restore
#endregion
