/*
 * Defines a protobuf message carrying a company id and a list of employee ids, with parsing,
 * serialization, merging, cloning and equality. Bytes come in through MergeFrom(CodedInputStream),
 * which hands off to InternalMergeFrom, and go out through WriteTo, which hands off to
 * InternalWriteTo. CalculateSize must count exactly the bytes InternalWriteTo emits. The employee
 * list belongs to the instance and is only changed in place, so callers add to IdEmployees rather
 * than assign it. Fields that no case recognizes are kept in _unknownFields so they survive a
 * parse-and-write round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Services.Attendance.Timesheet {
#region Messages
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class RecalculateRequest : pb::IMessage<RecalculateRequest>, pb::IBufferMessage, pb::IDeepCloneable<RecalculateRequest> {
  /// <summary>
  /// Shared parser; its factory gives each parse a fresh empty instance to merge into.
  /// </summary>
  private static readonly pb::MessageParser<RecalculateRequest> _parser = new pb::MessageParser<RecalculateRequest>(() => new RecalculateRequest());
  /// <summary>
  /// Holds wire fields not matched by any case in InternalMergeFrom; it stays null until one
  /// arrives, so size, hash and write skip it in the usual case.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "idCompany" field.</summary>
  public const int IdCompanyFieldNumber = 1;
  private long idCompany_;

  /// <summary>Field number for the "idEmployees" field.</summary>
  public const int IdEmployeesFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2 with wire type 2 ((2 &lt;&lt; 3) | 2), so the list is written packed: one
  /// tag, one length, then the varints.
  /// </summary>
  private static readonly pb::FieldCodec<long> _repeated_idEmployees_codec = pb::FieldCodec.ForInt64(18);
  private readonly pbc::RepeatedField<long> idEmployees_ = new pbc::RepeatedField<long>();
  public static pb::MessageParser<RecalculateRequest> Parser { get { return _parser; } }
  public static pbr::MessageDescriptor Descriptor {
    // Index 19 picks this message's descriptor from the TimesheetReflection file descriptor and
    // must match the message order there.
    get { return global::Zenrinia.Grpc.Services.Attendance.Timesheet.TimesheetReflection.Descriptor.MessageTypes[19]; }
  }
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }
  public RecalculateRequest() {
  }

  /// <summary>
  /// Backs Clone: the list and the unknown fields are copied into new objects, so changing the
  /// clone does not touch the source.
  /// </summary>
  public RecalculateRequest(RecalculateRequest other) : this() {
    idCompany_ = other.idCompany_;
    idEmployees_ = other.idEmployees_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  public RecalculateRequest Clone() {
    return new RecalculateRequest(this);
  }

  public long IdCompany {
    get { return idCompany_; }
    set {
      idCompany_ = value;
    }
  }
  public pbc::RepeatedField<long> IdEmployees {
    get { return idEmployees_; }
  }

  public override bool Equals(object other) {
    return Equals(other as RecalculateRequest);
  }
  public bool Equals(RecalculateRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (IdCompany != other.IdCompany) return false;
    // Element-by-element comparison in order, so [1, 2] and [2, 1] are unequal.
    if(!idEmployees_.Equals(other.idEmployees_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  public override int GetHashCode() {
    int hash = 1;
    // Zero is skipped, in line with 0 being the unset default that is never written.
    if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
    hash ^= idEmployees_.GetHashCode();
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
    // A value of 0 is not written; a reader sees the field as absent and gets 0 back. Tag 8 is
    // field 1, varint.
    if (IdCompany != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(IdCompany);
    }
    // Writes nothing for an empty list.
    idEmployees_.WriteTo(ref output, _repeated_idEmployees_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (IdCompany != 0L) {
      // One byte for tag 8 plus the varint: IdCompany 300 takes 2 varint bytes, 3 in all, and any
      // negative value takes 10.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompany);
    }
    size += idEmployees_.CalculateSize(_repeated_idEmployees_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  public void MergeFrom(RecalculateRequest other) {
    if (other == null) {
      return;
    }
    // A 0 in other leaves the current IdCompany in place, since 0 cannot be told apart from unset;
    // employee lists are concatenated, not replaced.
    if (other.IdCompany != 0L) {
      IdCompany = other.IdCompany;
    }
    idEmployees_.Add(other.idEmployees_);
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
          IdCompany = input.ReadInt64();
          break;
        }
        // Accepts both the packed form (18) and the one-varint-per-tag form (16, field 2 wire type
        // 0); AddEntriesFrom appends in either case.
        case 18:
        case 16: {
          idEmployees_.AddEntriesFrom(ref input, _repeated_idEmployees_codec);
          break;
        }
      }
    }
  }
}
#endregion
}
