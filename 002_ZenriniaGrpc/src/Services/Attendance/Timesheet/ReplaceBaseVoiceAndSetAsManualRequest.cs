/*
 * Defines a protobuf message that names an employee, a list of day timestamps, a base voice id to
 * replace, an optional base voice id to assign and a deleteResult flag, with parsing,
 * serialization, merging, cloning and equality. Parsing runs from MergeFrom(CodedInputStream) into
 * InternalMergeFrom, and writing runs from WriteTo into InternalWriteTo. CalculateSize must count
 * exactly the bytes InternalWriteTo emits. Plain scalars treat 0 or false as unset and leave them
 * off the wire. IdBaseVoiceToAssign is nullable, so an absent value (null) is kept apart from an
 * explicit 0. Unrecognized fields are kept in _unknownFields and written back out.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using st = global::System;
using wkt = global::Google.Protobuf.WellKnownTypes;
namespace Zenrinia.Grpc.Services.Attendance.Timesheet {
#region Messages
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class ReplaceBaseVoiceAndSetAsManualRequest : pb::IMessage<ReplaceBaseVoiceAndSetAsManualRequest>, pb::IBufferMessage, pb::IDeepCloneable<ReplaceBaseVoiceAndSetAsManualRequest> {
  private static readonly pb::MessageParser<ReplaceBaseVoiceAndSetAsManualRequest> _parser = new pb::MessageParser<ReplaceBaseVoiceAndSetAsManualRequest>(() => new ReplaceBaseVoiceAndSetAsManualRequest());
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "idEmployee" field.</summary>
  public const int IdEmployeeFieldNumber = 1;
  private long idEmployee_;

  /// <summary>Field number for the "days" field.</summary>
  public const int DaysFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2, length-delimited; each Timestamp is written as its own tagged,
  /// length-prefixed sub-message, one per day.
  /// </summary>
  private static readonly pb::FieldCodec<wkt::Timestamp> _repeated_days_codec
      = pb::FieldCodec.ForMessage(18, wkt::Timestamp.Parser);
  /// <summary>
  /// Created once and only changed in place, so callers add to Days rather than assigning a new
  /// list.
  /// </summary>
  private readonly pbc::RepeatedField<wkt::Timestamp> days_ = new pbc::RepeatedField<wkt::Timestamp>();

  /// <summary>Field number for the "idBaseVoiceToReplace" field.</summary>
  public const int IdBaseVoiceToReplaceFieldNumber = 3;
  private long idBaseVoiceToReplace_;

  /// <summary>Field number for the "idBaseVoiceToAssign" field.</summary>
  public const int IdBaseVoiceToAssignFieldNumber = 4;
  /// <summary>
  /// The value is wrapped in a google.protobuf.Int64Value message under tag 34 (field 4, wire type
  /// 2), which lets null mean absent and 0 mean an explicit zero.
  /// </summary>
  private static readonly pb::FieldCodec<long?> _single_idBaseVoiceToAssign_codec = pb::FieldCodec.ForStructWrapper<long>(34);
  private long? idBaseVoiceToAssign_;

  /// <summary>Field number for the "deleteResult" field.</summary>
  public const int DeleteResultFieldNumber = 5;
  private bool deleteResult_;
  public static pb::MessageParser<ReplaceBaseVoiceAndSetAsManualRequest> Parser { get { return _parser; } }
  public static pbr::MessageDescriptor Descriptor {
    // Index 20 picks this message's descriptor from the TimesheetReflection file descriptor and
    // must match the message order there.
    get { return global::Zenrinia.Grpc.Services.Attendance.Timesheet.TimesheetReflection.Descriptor.MessageTypes[20]; }
  }
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }
  public ReplaceBaseVoiceAndSetAsManualRequest() {
  }

  public ReplaceBaseVoiceAndSetAsManualRequest(ReplaceBaseVoiceAndSetAsManualRequest other) : this() {
    idEmployee_ = other.idEmployee_;
    // Cloning a list of messages also clones each Timestamp, so editing a day in the copy leaves
    // the source alone.
    days_ = other.days_.Clone();
    idBaseVoiceToReplace_ = other.idBaseVoiceToReplace_;
    IdBaseVoiceToAssign = other.IdBaseVoiceToAssign;
    deleteResult_ = other.deleteResult_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  public ReplaceBaseVoiceAndSetAsManualRequest Clone() {
    return new ReplaceBaseVoiceAndSetAsManualRequest(this);
  }

  public long IdEmployee {
    get { return idEmployee_; }
    set {
      idEmployee_ = value;
    }
  }
  public pbc::RepeatedField<wkt::Timestamp> Days {
    get { return days_; }
  }

  public long IdBaseVoiceToReplace {
    get { return idBaseVoiceToReplace_; }
    set {
      idBaseVoiceToReplace_ = value;
    }
  }

  public long? IdBaseVoiceToAssign {
    get { return idBaseVoiceToAssign_; }
    set {
      idBaseVoiceToAssign_ = value;
    }
  }

  public bool DeleteResult {
    get { return deleteResult_; }
    set {
      deleteResult_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as ReplaceBaseVoiceAndSetAsManualRequest);
  }
  public bool Equals(ReplaceBaseVoiceAndSetAsManualRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (IdEmployee != other.IdEmployee) return false;
    if(!days_.Equals(other.days_)) return false;
    if (IdBaseVoiceToReplace != other.IdBaseVoiceToReplace) return false;
    // Lifted comparison on long?: null equals only null and is not equal to 0.
    if (IdBaseVoiceToAssign != other.IdBaseVoiceToAssign) return false;
    if (DeleteResult != other.DeleteResult) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  public override int GetHashCode() {
    int hash = 1;
    if (IdEmployee != 0L) hash ^= IdEmployee.GetHashCode();
    hash ^= days_.GetHashCode();
    if (IdBaseVoiceToReplace != 0L) hash ^= IdBaseVoiceToReplace.GetHashCode();
    // Only a present value is hashed; because 0L hashes to 0, null and 0 give the same hash even
    // though Equals tells them apart.
    if (idBaseVoiceToAssign_ != null) hash ^= IdBaseVoiceToAssign.GetHashCode();
    if (DeleteResult != false) hash ^= DeleteResult.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (IdEmployee != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(IdEmployee);
    }
    // Writes nothing when Days is empty.
    days_.WriteTo(ref output, _repeated_days_codec);
    if (IdBaseVoiceToReplace != 0L) {
      // Tag 24 is field 3, varint; a 0 id is left out.
      output.WriteRawTag(24);
      output.WriteInt64(IdBaseVoiceToReplace);
    }
    if (idBaseVoiceToAssign_ != null) {
      // Written whenever present, even when the value is 0, unlike the plain scalars.
      _single_idBaseVoiceToAssign_codec.WriteTagAndValue(ref output, IdBaseVoiceToAssign);
    }
    if (DeleteResult != false) {
      // Tag 40 is field 5, varint; only true is written.
      output.WriteRawTag(40);
      output.WriteBool(DeleteResult);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (IdEmployee != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdEmployee);
    }
    size += days_.CalculateSize(_repeated_days_codec);
    if (IdBaseVoiceToReplace != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdBaseVoiceToReplace);
    }
    if (idBaseVoiceToAssign_ != null) {
      // Counts outer tag, wrapper length and wrapper body: a value of 5 gives 1 tag byte, 1 length
      // byte and 2 bytes of body (inner tag and varint), 4 in all.
      size += _single_idBaseVoiceToAssign_codec.CalculateSizeWithTag(IdBaseVoiceToAssign);
    }
    if (DeleteResult != false) {
      // One tag byte plus one byte for true.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  public void MergeFrom(ReplaceBaseVoiceAndSetAsManualRequest other) {
    if (other == null) {
      return;
    }
    if (other.IdEmployee != 0L) {
      IdEmployee = other.IdEmployee;
    }
    // Days from other are appended after the current ones.
    days_.Add(other.days_);
    if (other.IdBaseVoiceToReplace != 0L) {
      IdBaseVoiceToReplace = other.IdBaseVoiceToReplace;
    }
    if (other.idBaseVoiceToAssign_ != null) {
      // Other's present value wins unless it is 0 and this instance already has one. Current 7
      // merged with other 0 stays 7, but current null merged with other 0 becomes 0.
      if (idBaseVoiceToAssign_ == null || other.IdBaseVoiceToAssign != 0L) {
        IdBaseVoiceToAssign = other.IdBaseVoiceToAssign;
      }
    }
    // False counts as unset, so merging can set the flag to true but never clear it.
    if (other.DeleteResult != false) {
      DeleteResult = other.DeleteResult;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          IdEmployee = input.ReadInt64();
          break;
        }
        // Each occurrence of tag 18 carries one Timestamp and is appended.
        case 18: {
          days_.AddEntriesFrom(ref input, _repeated_days_codec);
          break;
        }
        case 24: {
          IdBaseVoiceToReplace = input.ReadInt64();
          break;
        }
        case 34: {
          long? value = _single_idBaseVoiceToAssign_codec.Read(ref input);
          // Same rule as in MergeFrom: a wrapped 0 only fills an absent field. A 7 followed by a 0
          // in one stream leaves 7.
          if (idBaseVoiceToAssign_ == null || value != 0L) {
            IdBaseVoiceToAssign = value;
          }
          break;
        }
        case 40: {
          // Later occurrences overwrite earlier ones, so the last value on the wire wins.
          DeleteResult = input.ReadBool();
          break;
        }
      }
    }
  }
}
#endregion
}
