/*
 * Holds one day rounding interval record as a protobuf message: two int64 ids, three Timestamp
 * fields, a ClockingRoundingType enum and two int32 values, each kept in a private backing field
 * behind a plain property. Bytes come in through Parser or MergeFrom(CodedInputStream), which both
 * end in InternalMergeFrom. Bytes go out through WriteTo, which ends in InternalWriteTo, and
 * CalculateSize must agree with what InternalWriteTo emits. Fields left at zero or null are
 * skipped on the wire, in the hash and in merges, so a default value and an absent one look the
 * same. Unrecognized tags are kept in _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Timetables {
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class DayRoundingIntervalDto : pb::IMessage<DayRoundingIntervalDto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory gives each parse a fresh empty instance for InternalMergeFrom to
    /// fill.
    /// </summary>
    private static readonly pb::MessageParser<DayRoundingIntervalDto> _parser = new pb::MessageParser<DayRoundingIntervalDto>(() => new DayRoundingIntervalDto());
    /// <summary>
    /// Stays null until a tag with no matching case is read or unknown fields are merged in, and
    /// every use of it in this class handles null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Field numbers fix the wire tags used below as number &lt;&lt; 3 | wire type, so Id (field 1,
    /// varint type 0) gets tag 8 and BeginInterval (field 3, length-delimited type 2) gets tag 26.
    /// </summary>
    public const int IdFieldNumber = 1;
    private long id_;

    public const int IdTimetableFieldNumber = 2;
    private long idTimetable_;

    public const int BeginIntervalFieldNumber = 3;
    /// <summary>
    /// Timestamp fields are reference types: null means absent, and the property setter stores the
    /// given instance as is rather than a copy.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp beginInterval_;

    public const int EndIntervalFieldNumber = 4;
    private global::Google.Protobuf.WellKnownTypes.Timestamp endInterval_;

    public const int RoundingTypeFieldNumber = 5;
    /// <summary>
    /// An enum value of 0 counts as unset and is never written.
    /// </summary>
    private global::Zenrinia.Grpc.Model.Timetables.ClockingRoundingType roundingType_;

    public const int TimeToBeAssignedFieldNumber = 6;
    private global::Google.Protobuf.WellKnownTypes.Timestamp timeToBeAssigned_;

    public const int RoundingIntervalFieldNumber = 7;
    private int roundingInterval_;

    public const int ToleranceFieldNumber = 8;
    private int tolerance_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DayRoundingIntervalDto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the first message type declared in the companion reflection class's file
      // descriptor.
      get { return global::Zenrinia.Grpc.Model.Timetables.DayRoundingIntervalReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DayRoundingIntervalDto() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DayRoundingIntervalDto(DayRoundingIntervalDto other) : this() {
      id_ = other.id_;
      idTimetable_ = other.idTimetable_;
      beginInterval_ = other.beginInterval_ != null ? other.beginInterval_.Clone() : null;
      endInterval_ = other.endInterval_ != null ? other.endInterval_.Clone() : null;
      roundingType_ = other.roundingType_;
      timeToBeAssigned_ = other.timeToBeAssigned_ != null ? other.timeToBeAssigned_.Clone() : null;
      roundingInterval_ = other.roundingInterval_;
      tolerance_ = other.tolerance_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DayRoundingIntervalDto Clone() {
      return new DayRoundingIntervalDto(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long IdTimetable {
      get { return idTimetable_; }
      set {
        idTimetable_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp BeginInterval {
      get { return beginInterval_; }
      set {
        beginInterval_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp EndInterval {
      get { return endInterval_; }
      set {
        endInterval_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Zenrinia.Grpc.Model.Timetables.ClockingRoundingType RoundingType {
      get { return roundingType_; }
      set {
        roundingType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp TimeToBeAssigned {
      get { return timeToBeAssigned_; }
      set {
        timeToBeAssigned_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RoundingInterval {
      get { return roundingInterval_; }
      set {
        roundingInterval_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Tolerance {
      get { return tolerance_; }
      set {
        tolerance_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as DayRoundingIntervalDto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DayRoundingIntervalDto other) {
      // A null argument is never equal, and the same reference returns true before any
      // field-by-field comparison.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (IdTimetable != other.IdTimetable) return false;
      // Static object.Equals treats two null Timestamps as equal and a null against a set one as
      // unequal.
      if (!object.Equals(BeginInterval, other.BeginInterval)) return false;
      if (!object.Equals(EndInterval, other.EndInterval)) return false;
      if (RoundingType != other.RoundingType) return false;
      if (!object.Equals(TimeToBeAssigned, other.TimeToBeAssigned)) return false;
      if (RoundingInterval != other.RoundingInterval) return false;
      if (Tolerance != other.Tolerance) return false;
      // Unknown fields take part, so two messages with identical known fields still differ if only
      // one of them carried extra tags.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XOR of the hashes of non-default fields, seeded with 1. A zero or null field adds nothing
      // on either side, which keeps the hash consistent with Equals.
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (IdTimetable != 0L) hash ^= IdTimetable.GetHashCode();
      if (beginInterval_ != null) hash ^= BeginInterval.GetHashCode();
      if (endInterval_ != null) hash ^= EndInterval.GetHashCode();
      if (RoundingType != 0) hash ^= RoundingType.GetHashCode();
      if (timeToBeAssigned_ != null) hash ^= TimeToBeAssigned.GetHashCode();
      if (RoundingInterval != 0) hash ^= RoundingInterval.GetHashCode();
      if (Tolerance != 0) hash ^= Tolerance.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON for diagnostics, and the class's DebuggerDisplay attribute
      // shows this output.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to InternalWriteTo through the buffer-based write path.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in field-number order, each only when non-default, as a tag followed by
      // its value. Timestamps go out length-prefixed through WriteMessage.
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (IdTimetable != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(IdTimetable);
      }
      if (beginInterval_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(BeginInterval);
      }
      if (endInterval_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(EndInterval);
      }
      if (RoundingType != 0) {
        // Tag 40 is field 5 with varint type, and the enum is written as its int value.
        output.WriteRawTag(40);
        output.WriteEnum((int) RoundingType);
      }
      if (timeToBeAssigned_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(TimeToBeAssigned);
      }
      if (RoundingInterval != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(RoundingInterval);
      }
      if (Tolerance != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Tolerance);
      }
      // Unknown fields captured while parsing are written after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Every field number here is below 16, so each tag fits in one byte, hence the 1 added per
      // field. For example, Id = 300 costs 1 + 2 = 3 bytes because 300 needs a two-byte varint.
      int size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (IdTimetable != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdTimetable);
      }
      if (beginInterval_ != null) {
        // ComputeMessageSize counts the length prefix as well as the Timestamp's own bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BeginInterval);
      }
      if (endInterval_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EndInterval);
      }
      if (RoundingType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RoundingType);
      }
      if (timeToBeAssigned_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TimeToBeAssigned);
      }
      if (RoundingInterval != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RoundingInterval);
      }
      if (Tolerance != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Tolerance);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DayRoundingIntervalDto other) {
      // Merging null is a no-op.
      if (other == null) {
        return;
      }
      // Scalars are copied only when non-zero in the source, so a merge can never reset a field to
      // 0. For example, merging Tolerance 0 into Tolerance 5 leaves 5.
      if (other.Id != 0L) {
        Id = other.Id;
      }
      if (other.IdTimetable != 0L) {
        IdTimetable = other.IdTimetable;
      }
      // A set Timestamp in the source is merged into this message's Timestamp, creating an empty
      // one first if needed, instead of replacing the reference.
      if (other.beginInterval_ != null) {
        if (beginInterval_ == null) {
          BeginInterval = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        BeginInterval.MergeFrom(other.BeginInterval);
      }
      if (other.endInterval_ != null) {
        if (endInterval_ == null) {
          EndInterval = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        EndInterval.MergeFrom(other.EndInterval);
      }
      if (other.RoundingType != 0) {
        RoundingType = other.RoundingType;
      }
      if (other.timeToBeAssigned_ != null) {
        if (timeToBeAssigned_ == null) {
          TimeToBeAssigned = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        TimeToBeAssigned.MergeFrom(other.TimeToBeAssigned);
      }
      if (other.RoundingInterval != 0) {
        RoundingInterval = other.RoundingInterval;
      }
      if (other.Tolerance != 0) {
        Tolerance = other.Tolerance;
      }
      // Unknown fields from both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Delegates to InternalMergeFrom through the buffer-based parse path. Existing values stay
      // unless the input overwrites them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads tags until ReadTag returns 0, which marks the end of the input or of the enclosing
      // length-delimited message.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag without a case here, including a known field number sent with a different
            // wire type, is kept in _unknownFields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // If a scalar tag repeats, the last value read wins.
          case 8: {
            Id = input.ReadInt64();
            break;
          }
          case 16: {
            IdTimetable = input.ReadInt64();
            break;
          }
          case 26: {
            // A Timestamp that appears more than once is merged into the same instance, which is
            // created the first time its tag is seen.
            if (beginInterval_ == null) {
              BeginInterval = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(BeginInterval);
            break;
          }
          case 34: {
            if (endInterval_ == null) {
              EndInterval = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(EndInterval);
            break;
          }
          case 40: {
            // The int that is read is cast without a range check, so numbers outside the declared
            // enum members survive as plain values.
            RoundingType = (global::Zenrinia.Grpc.Model.Timetables.ClockingRoundingType) input.ReadEnum();
            break;
          }
          case 50: {
            if (timeToBeAssigned_ == null) {
              TimeToBeAssigned = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(TimeToBeAssigned);
            break;
          }
          case 56: {
            RoundingInterval = input.ReadInt32();
            break;
          }
          case 64: {
            Tolerance = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
