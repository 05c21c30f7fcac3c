/*
 * Defines two protobuf messages for a canteen clocking: MealVoices, a list of strings, and
 * CanteenClockingDto, which carries a badge, a UTC timestamp, a terminal id, a company id and a
 * map from category string to MealVoices. Each class reads and writes the protobuf wire format
 * through the IBufferMessage pair InternalMergeFrom and InternalWriteTo, which the public
 * MergeFrom(CodedInputStream) and WriteTo reach through ReadRawMessage and WriteRawMessage.
 * CanteenClockingDto nests MealVoices, because its map codec parses each value with
 * MealVoices.Parser. Tags neither class knows are kept in _unknownFields and written back out, so
 * a read-then-write round trip keeps them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Attendance {
  #region Messages
  /// <summary>
  /// Holds one repeated string field, number 1; an empty list adds no bytes to this message's
  /// encoding.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class MealVoices : pb::IMessage<MealVoices>, pb::IBufferMessage {
    /// <summary>
    /// The factory gives every parse a fresh MealVoices, so parsing never touches an existing
    /// instance.
    /// </summary>
    private static readonly pb::MessageParser<MealVoices> _parser = new pb::MessageParser<MealVoices>(() => new MealVoices());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged; the write, size and hash paths test
    /// for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<MealVoices> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 must match this message's position in the CanteenClocking file descriptor;
      // CanteenClockingDto uses index 1.
      get { return global::Zenrinia.Grpc.Model.Attendance.CanteenClockingReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MealVoices() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MealVoices(MealVoices other) : this() {
      // Cloning the list gives the copy its own list, so adding to one instance's Voices leaves
      // the other unchanged.
      voices_ = other.voices_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public MealVoices Clone() {
      return new MealVoices(this);
    }

    /// <summary>Field number for the "voices" field.</summary>
    public const int VoicesFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2), the length-delimited form that
    /// strings use.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_voices_codec
        = pb::FieldCodec.ForString(10);
    /// <summary>
    /// Readonly and exposed without a setter, so callers change the contents through Voices but can
    /// never replace or null the list.
    /// </summary>
    private readonly pbc::RepeatedField<string> voices_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Voices {
      get { return voices_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as MealVoices);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(MealVoices other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares element by element in order, so ["a","b"] and ["b","a"]
      // are unequal.
      if(!voices_.Equals(other.voices_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each part; unknown fields count only when present.
      int hash = 1;
      hash ^= voices_.GetHashCode();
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
      // WriteRawMessage passes the work to InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each string goes out as its own tag-10 record, in list order.
      voices_.WriteTo(ref output, _repeated_voices_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // For ["ab"] this is 1 tag byte + 1 length byte + 2 bytes = 4.
      size += voices_.CalculateSize(_repeated_voices_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(MealVoices other) {
      if (other == null) {
        return;
      }
      // Appends rather than replaces: merging ["a"] into ["a"] gives ["a","a"], and duplicates are
      // kept.
      voices_.Add(other.voices_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of this message's bytes, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10, including field 1 sent with a different wire type, is stored
            // as an unknown field instead of raising an error.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Appends to the list, so tag-10 records scattered through the message all end up in
            // the list in read order.
            voices_.AddEntriesFrom(ref input, _repeated_voices_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// One clocking record. A field at its default (empty string, null timestamp, zero id, empty map)
  /// is not written and reads back as that default, so only the timestamp can show whether it was
  /// absent, by being null.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class CanteenClockingDto : pb::IMessage<CanteenClockingDto>, pb::IBufferMessage {
    private static readonly pb::MessageParser<CanteenClockingDto> _parser = new pb::MessageParser<CanteenClockingDto>(() => new CanteenClockingDto());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<CanteenClockingDto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Zenrinia.Grpc.Model.Attendance.CanteenClockingReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CanteenClockingDto() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CanteenClockingDto(CanteenClockingDto other) : this() {
      badge_ = other.badge_;
      // The timestamp is cloned so changing the copy's time leaves the source's unchanged; the
      // strings need no copy because they are immutable.
      dateTimeClockingUtc_ = other.dateTimeClockingUtc_ != null ? other.dateTimeClockingUtc_.Clone() : null;
      terminalId_ = other.terminalId_;
      // Cloned so the copy gets its own map object instead of sharing the source's.
      mealVoicesByCategory_ = other.mealVoicesByCategory_.Clone();
      idCompany_ = other.idCompany_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CanteenClockingDto Clone() {
      return new CanteenClockingDto(this);
    }

    /// <summary>Field number for the "badge" field.</summary>
    public const int BadgeFieldNumber = 1;
    /// <summary>
    /// Defaults to "" and the setter rejects null through CheckNotNull, so Badge.Length can be read
    /// without a null check.
    /// </summary>
    private string badge_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Badge {
      get { return badge_; }
      set {
        badge_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "dateTimeClockingUtc" field.</summary>
    public const int DateTimeClockingUtcFieldNumber = 2;
    /// <summary>
    /// Null means no timestamp; unlike the strings, the setter accepts null, and the equality,
    /// hash, write, size and merge paths each handle that case.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp dateTimeClockingUtc_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp DateTimeClockingUtc {
      get { return dateTimeClockingUtc_; }
      set {
        dateTimeClockingUtc_ = value;
      }
    }

    /// <summary>Field number for the "terminalId" field.</summary>
    public const int TerminalIdFieldNumber = 3;
    private string terminalId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string TerminalId {
      get { return terminalId_; }
      set {
        terminalId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "mealVoicesByCategory" field.</summary>
    public const int MealVoicesByCategoryFieldNumber = 4;
    /// <summary>
    /// Each map entry is written as its own tag-34 record (field 4, wire type 2) holding a tag-10
    /// key and a tag-18 MealVoices value; the "" given to the key codec is the key's default.
    /// </summary>
    private static readonly pbc::MapField<string, global::Zenrinia.Grpc.Model.Attendance.MealVoices>.Codec _map_mealVoicesByCategory_codec
        = new pbc::MapField<string, global::Zenrinia.Grpc.Model.Attendance.MealVoices>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForMessage(18, global::Zenrinia.Grpc.Model.Attendance.MealVoices.Parser), 34);
    private readonly pbc::MapField<string, global::Zenrinia.Grpc.Model.Attendance.MealVoices> mealVoicesByCategory_ = new pbc::MapField<string, global::Zenrinia.Grpc.Model.Attendance.MealVoices>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::MapField<string, global::Zenrinia.Grpc.Model.Attendance.MealVoices> MealVoicesByCategory {
      get { return mealVoicesByCategory_; }
    }

    /// <summary>Field number for the "idCompany" field.</summary>
    public const int IdCompanyFieldNumber = 5;
    /// <summary>
    /// Zero is the default and is not written; a negative id is still written, as a 10-byte varint.
    /// </summary>
    private long idCompany_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdCompany {
      get { return idCompany_; }
      set {
        idCompany_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as CanteenClockingDto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(CanteenClockingDto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Badge != other.Badge) return false;
      // object.Equals treats two null timestamps as equal and null against a set timestamp as
      // unequal.
      if (!object.Equals(DateTimeClockingUtc, other.DateTimeClockingUtc)) return false;
      if (TerminalId != other.TerminalId) return false;
      // Map equality matches entries by key, so the order in which entries were added does not
      // matter.
      if (!MealVoicesByCategory.Equals(other.MealVoicesByCategory)) return false;
      if (IdCompany != other.IdCompany) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Fields at their default are left out of the hash, just as they are left out of the
      // encoding.
      if (Badge.Length != 0) hash ^= Badge.GetHashCode();
      if (dateTimeClockingUtc_ != null) hash ^= DateTimeClockingUtc.GetHashCode();
      if (TerminalId.Length != 0) hash ^= TerminalId.GetHashCode();
      hash ^= MealVoicesByCategory.GetHashCode();
      if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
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
      // Fields go out in field-number order, each with a one-byte tag of field number << 3 | wire
      // type, e.g. badge 1 << 3 | 2 = 10 and IdCompany 5 << 3 | 0 = 40.
      if (Badge.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Badge);
      }
      if (dateTimeClockingUtc_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(DateTimeClockingUtc);
      }
      if (TerminalId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(TerminalId);
      }
      // An empty map writes nothing.
      mealVoicesByCategory_.WriteTo(ref output, _map_mealVoicesByCategory_codec);
      if (IdCompany != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(IdCompany);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Badge.Length != 0) {
        // The 1 is the tag byte, since every tag here is below 128 and fits in one varint byte;
        // Badge "AB" adds 1 + 1 length byte + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Badge);
      }
      if (dateTimeClockingUtc_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DateTimeClockingUtc);
      }
      if (TerminalId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TerminalId);
      }
      size += mealVoicesByCategory_.CalculateSize(_map_mealVoicesByCategory_codec);
      if (IdCompany != 0L) {
        // IdCompany 300 adds 1 + 2 = 3 bytes; -1 adds 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompany);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CanteenClockingDto other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging a source whose Badge is "" keeps this Badge;
      // a merge can never clear a field.
      if (other.Badge.Length != 0) {
        Badge = other.Badge;
      }
      if (other.dateTimeClockingUtc_ != null) {
        // Creates this instance's own timestamp when absent, then merges the source's values into
        // it instead of taking the source's reference.
        if (dateTimeClockingUtc_ == null) {
          DateTimeClockingUtc = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        DateTimeClockingUtc.MergeFrom(other.DateTimeClockingUtc);
      }
      if (other.TerminalId.Length != 0) {
        TerminalId = other.TerminalId;
      }
      // Entries from other are added, and a key already present takes other's value.
      mealVoicesByCategory_.MergeFrom(other.mealVoicesByCategory_);
      if (other.IdCompany != 0L) {
        IdCompany = other.IdCompany;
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated tag 10 overwrites the previous value, so the last badge in the stream
            // wins.
            Badge = input.ReadString();
            break;
          }
          case 18: {
            // When a timestamp already exists, ReadMessage merges into it, so two tag-18 records
            // combine rather than the second replacing the first.
            if (dateTimeClockingUtc_ == null) {
              DateTimeClockingUtc = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(DateTimeClockingUtc);
            break;
          }
          case 26: {
            TerminalId = input.ReadString();
            break;
          }
          case 34: {
            // Reads one entry per tag-34 record; a key seen twice keeps the later value.
            mealVoicesByCategory_.AddEntriesFrom(ref input, _map_mealVoicesByCategory_codec);
            break;
          }
          case 40: {
            // The last occurrence wins, as with the string fields.
            IdCompany = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
