/*
 * Defines a protobuf message for one weekly time entry: two 64-bit identifiers, optional start and
 * end Timestamps, and eight flags covering Monday to Sunday plus holidays. CalculateSize and
 * InternalWriteTo put values on the wire, and both skip every field still at its default (zero,
 * false or null). InternalMergeFrom reads them back by switching on each field's tag, and it keeps
 * any tag it does not recognise in _unknownFields. The copy constructor, Equals, GetHashCode and
 * MergeFrom all walk the same twelve fields plus the unknown set, so a new field must be added to
 * each of them to keep them consistent.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.AccessesTmc {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TmcAccessWeekModelItemDto : pb::IMessage<TmcAccessWeekModelItemDto>
      , pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory creates an empty instance for each message read; the Items codec
    /// of TmcAccessWeekModelDto uses it to decode every list entry.
    /// </summary>
    private static readonly pb::MessageParser<TmcAccessWeekModelItemDto> _parser = new pb::MessageParser<TmcAccessWeekModelItemDto>(() => new TmcAccessWeekModelItemDto());
    /// <summary>
    /// Holds input fields whose tags this class does not handle. It stays null until one is seen,
    /// and it is written back after the known fields, so that data survives a read-then-write round
    /// trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<TmcAccessWeekModelItemDto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves to the first message type in the file descriptor held by
      // TmcAccessWeekModelItemReflection; reflection-based code such as JsonFormatter reads the
      // message's fields through it.
      get { return global::Zenrinia.Grpc.Model.AccessesTmc.TmcAccessWeekModelItemReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TmcAccessWeekModelItemDto() {
      // Partial hook; with no implementing declaration the call compiles away. It also runs for
      // copies, because the copy constructor chains to this one.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TmcAccessWeekModelItemDto(TmcAccessWeekModelItemDto other) : this() {
      // Longs and bools are copied by value. The two Timestamp references are cloned so that
      // changing the copy's FromTime or ToTime in place cannot alter the original.
      id_ = other.id_;
      idTmcAccessWeekModel_ = other.idTmcAccessWeekModel_;
      fromTime_ = other.fromTime_ != null ? other.fromTime_.Clone() : null;
      toTime_ = other.toTime_ != null ? other.toTime_.Clone() : null;
      onMonday_ = other.onMonday_;
      onTuesday_ = other.onTuesday_;
      onWednesday_ = other.onWednesday_;
      onThursday_ = other.onThursday_;
      onFriday_ = other.onFriday_;
      onSaturday_ = other.onSaturday_;
      onSunday_ = other.onSunday_;
      onHoliday_ = other.onHoliday_;
      // Unknown fields are cloned too, so a copy written to the wire carries the same unrecognised
      // data as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TmcAccessWeekModelItemDto Clone() {
      return new TmcAccessWeekModelItemDto(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Field 1, an int64; zero counts as unset, so it is neither written, hashed nor merged.
    /// </summary>
    private long id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "id_tmc_access_week_model" field.</summary>
    public const int IdTmcAccessWeekModelFieldNumber = 2;
    /// <summary>
    /// Field 2, an int64, with the same zero-means-unset rule as Id.
    /// </summary>
    private long idTmcAccessWeekModel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdTmcAccessWeekModel {
      get { return idTmcAccessWeekModel_; }
      set {
        idTmcAccessWeekModel_ = value;
      }
    }

    /// <summary>Field number for the "from_time" field.</summary>
    public const int FromTimeFieldNumber = 3;
    /// <summary>
    /// Field 3. Null means no start time, and only a non-null reference is serialised, so null
    /// stays distinguishable from a Timestamp holding zero.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp fromTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp FromTime {
      get { return fromTime_; }
      set {
        fromTime_ = value;
      }
    }

    /// <summary>Field number for the "to_time" field.</summary>
    public const int ToTimeFieldNumber = 4;
    private global::Google.Protobuf.WellKnownTypes.Timestamp toTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp ToTime {
      get { return toTime_; }
      set {
        toTime_ = value;
      }
    }

    /// <summary>Field number for the "on_monday" field.</summary>
    public const int OnMondayFieldNumber = 5;
    /// <summary>
    /// Field 5, the first of eight flags in fields 5 to 12. Each flag is written only when true, so
    /// on the wire false and absent look the same.
    /// </summary>
    private bool onMonday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool OnMonday {
      get { return onMonday_; }
      set {
        onMonday_ = value;
      }
    }

    /// <summary>Field number for the "on_tuesday" field.</summary>
    public const int OnTuesdayFieldNumber = 6;
    private bool onTuesday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool OnTuesday {
      get { return onTuesday_; }
      set {
        onTuesday_ = value;
      }
    }

    /// <summary>Field number for the "on_wednesday" field.</summary>
    public const int OnWednesdayFieldNumber = 7;
    private bool onWednesday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool OnWednesday {
      get { return onWednesday_; }
      set {
        onWednesday_ = value;
      }
    }

    /// <summary>Field number for the "on_thursday" field.</summary>
    public const int OnThursdayFieldNumber = 8;
    private bool onThursday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool OnThursday {
      get { return onThursday_; }
      set {
        onThursday_ = value;
      }
    }

    /// <summary>Field number for the "on_friday" field.</summary>
    public const int OnFridayFieldNumber = 9;
    private bool onFriday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool OnFriday {
      get { return onFriday_; }
      set {
        onFriday_ = value;
      }
    }

    /// <summary>Field number for the "on_saturday" field.</summary>
    public const int OnSaturdayFieldNumber = 10;
    private bool onSaturday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool OnSaturday {
      get { return onSaturday_; }
      set {
        onSaturday_ = value;
      }
    }

    /// <summary>Field number for the "on_sunday" field.</summary>
    public const int OnSundayFieldNumber = 11;
    private bool onSunday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool OnSunday {
      get { return onSunday_; }
      set {
        onSunday_ = value;
      }
    }

    /// <summary>Field number for the "on_holiday" field.</summary>
    public const int OnHolidayFieldNumber = 12;
    private bool onHoliday_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool OnHoliday {
      get { return onHoliday_; }
      set {
        onHoliday_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as TmcAccessWeekModelItemDto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(TmcAccessWeekModelItemDto other) {
      // A null argument is never equal, and the same reference returns true before any field is
      // compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (IdTmcAccessWeekModel != other.IdTmcAccessWeekModel) return false;
      // object.Equals treats two nulls as equal but a null and an empty Timestamp as different.
      // This matches serialisation, where only the non-null one is written.
      if (!object.Equals(FromTime, other.FromTime)) return false;
      if (!object.Equals(ToTime, other.ToTime)) return false;
      if (OnMonday != other.OnMonday) return false;
      if (OnTuesday != other.OnTuesday) return false;
      if (OnWednesday != other.OnWednesday) return false;
      if (OnThursday != other.OnThursday) return false;
      if (OnFriday != other.OnFriday) return false;
      if (OnSaturday != other.OnSaturday) return false;
      if (OnSunday != other.OnSunday) return false;
      if (OnHoliday != other.OnHoliday) return false;
      // Unknown fields take part in equality, so two messages with identical known fields still
      // differ if one carried extra data from the wire.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each non-default field only. A field left at its
      // default therefore contributes nothing, and unknown fields are mixed in last.
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (IdTmcAccessWeekModel != 0L) hash ^= IdTmcAccessWeekModel.GetHashCode();
      if (fromTime_ != null) hash ^= FromTime.GetHashCode();
      if (toTime_ != null) hash ^= ToTime.GetHashCode();
      if (OnMonday != false) hash ^= OnMonday.GetHashCode();
      if (OnTuesday != false) hash ^= OnTuesday.GetHashCode();
      if (OnWednesday != false) hash ^= OnWednesday.GetHashCode();
      if (OnThursday != false) hash ^= OnThursday.GetHashCode();
      if (OnFriday != false) hash ^= OnFriday.GetHashCode();
      if (OnSaturday != false) hash ^= OnSaturday.GetHashCode();
      if (OnSunday != false) hash ^= OnSunday.GetHashCode();
      if (OnHoliday != false) hash ^= OnHoliday.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for diagnostics; the DebuggerDisplay attribute on the class
      // shows this text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the buffer-based writer, which ends up in InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left by three, ORed with the wire type. For Id that
      // is 1<<3 | 0 (varint) = 8, for FromTime 3<<3 | 2 (length-delimited) = 26, and for OnHoliday
      // 12<<3 | 0 = 96; these values must match the case labels in InternalMergeFrom.
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (IdTmcAccessWeekModel != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(IdTmcAccessWeekModel);
      }
      if (fromTime_ != null) {
        // WriteMessage prefixes the Timestamp with its length, so an empty but non-null Timestamp
        // still produces the bytes 26 and 0.
        output.WriteRawTag(26);
        output.WriteMessage(FromTime);
      }
      if (toTime_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(ToTime);
      }
      if (OnMonday != false) {
        output.WriteRawTag(40);
        output.WriteBool(OnMonday);
      }
      if (OnTuesday != false) {
        output.WriteRawTag(48);
        output.WriteBool(OnTuesday);
      }
      if (OnWednesday != false) {
        output.WriteRawTag(56);
        output.WriteBool(OnWednesday);
      }
      if (OnThursday != false) {
        output.WriteRawTag(64);
        output.WriteBool(OnThursday);
      }
      if (OnFriday != false) {
        output.WriteRawTag(72);
        output.WriteBool(OnFriday);
      }
      if (OnSaturday != false) {
        output.WriteRawTag(80);
        output.WriteBool(OnSaturday);
      }
      if (OnSunday != false) {
        output.WriteRawTag(88);
        output.WriteBool(OnSunday);
      }
      if (OnHoliday != false) {
        output.WriteRawTag(96);
        output.WriteBool(OnHoliday);
      }
      // Unknown fields always go last, after all known ones, wherever they appeared in the input.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must add up to exactly what InternalWriteTo emits. Every tag here costs one byte because
      // all field numbers are below 16.
      int size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (IdTmcAccessWeekModel != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdTmcAccessWeekModel);
      }
      if (fromTime_ != null) {
        // ComputeMessageSize counts the length prefix as well as the Timestamp's own bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FromTime);
      }
      if (toTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ToTime);
      }
      if (OnMonday != false) {
        // One tag byte plus one byte for the varint true. For example, with only OnMonday and
        // OnFriday set, the whole message is 4 bytes.
        size += 1 + 1;
      }
      if (OnTuesday != false) {
        size += 1 + 1;
      }
      if (OnWednesday != false) {
        size += 1 + 1;
      }
      if (OnThursday != false) {
        size += 1 + 1;
      }
      if (OnFriday != false) {
        size += 1 + 1;
      }
      if (OnSaturday != false) {
        size += 1 + 1;
      }
      if (OnSunday != false) {
        size += 1 + 1;
      }
      if (OnHoliday != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(TmcAccessWeekModelItemDto other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge cannot reset a field: a source Id of 0
      // leaves this Id unchanged, and a false flag never clears a true one.
      if (other.Id != 0L) {
        Id = other.Id;
      }
      if (other.IdTmcAccessWeekModel != 0L) {
        IdTmcAccessWeekModel = other.IdTmcAccessWeekModel;
      }
      if (other.fromTime_ != null) {
        // A missing Timestamp is created first, so the source's values are merged into this
        // message's own instance rather than the source reference being shared.
        if (fromTime_ == null) {
          FromTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        FromTime.MergeFrom(other.FromTime);
      }
      if (other.toTime_ != null) {
        if (toTime_ == null) {
          ToTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ToTime.MergeFrom(other.ToTime);
      }
      if (other.OnMonday != false) {
        OnMonday = other.OnMonday;
      }
      if (other.OnTuesday != false) {
        OnTuesday = other.OnTuesday;
      }
      if (other.OnWednesday != false) {
        OnWednesday = other.OnWednesday;
      }
      if (other.OnThursday != false) {
        OnThursday = other.OnThursday;
      }
      if (other.OnFriday != false) {
        OnFriday = other.OnFriday;
      }
      if (other.OnSaturday != false) {
        OnSaturday = other.OnSaturday;
      }
      if (other.OnSunday != false) {
        OnSunday = other.OnSunday;
      }
      if (other.OnHoliday != false) {
        OnHoliday = other.OnHoliday;
      }
      // Combines both unknown-field sets, creating a new set when this one is null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses through the buffer-based reader, which calls InternalMergeFrom; fields absent from
      // the input keep their current values.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or at the end of the current embedded-message
      // limit, which stops the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag without a case is stored as an unknown field instead of failing, including a
            // known field number that arrives with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Tag 8 is field 1 as a varint; if the field appears more than once, the last value read
          // wins.
          case 8: {
            Id = input.ReadInt64();
            break;
          }
          case 16: {
            IdTmcAccessWeekModel = input.ReadInt64();
            break;
          }
          case 26: {
            if (fromTime_ == null) {
              FromTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            // Repeated occurrences of field 3 merge into the same Timestamp, following protobuf's
            // rule for embedded messages.
            input.ReadMessage(FromTime);
            break;
          }
          case 34: {
            if (toTime_ == null) {
              ToTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ToTime);
            break;
          }
          // Tag 40 is field 5 as a varint; tags 48 to 96 continue in steps of 8 for fields 6 to
          // 12.
          case 40: {
            OnMonday = input.ReadBool();
            break;
          }
          case 48: {
            OnTuesday = input.ReadBool();
            break;
          }
          case 56: {
            OnWednesday = input.ReadBool();
            break;
          }
          case 64: {
            OnThursday = input.ReadBool();
            break;
          }
          case 72: {
            OnFriday = input.ReadBool();
            break;
          }
          case 80: {
            OnSaturday = input.ReadBool();
            break;
          }
          case 88: {
            OnSunday = input.ReadBool();
            break;
          }
          case 96: {
            OnHoliday = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
