/*
 * Pairs a reflection holder with a protobuf message for a named weekly model: an id, a company id,
 * a name, a ClockingDirectionType direction and a repeated list of TmcAccessWeekModelItemDto
 * entries. TmcAccessWeekModelReflection builds its file descriptor once from embedded serialized
 * bytes, linking it to the descriptors of the item message and of the attendance enums. It also
 * maps the five property names onto its single message type. TmcAccessWeekModelDto serialises with
 * the same default-skipping pattern as the item class, except that Items is written entry by entry
 * through a codec built on the item's Parser, and merging appends items rather than replacing
 * them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.AccessesTmc {

  /// <summary>Holder for reflection information generated from Protos/AccessesTmc/Model/tmc_access_week_model.proto</summary>
  public static partial class TmcAccessWeekModelReflection
  {
    #region Descriptor
    /// <summary>File descriptor for Protos/AccessesTmc/Model/tmc_access_week_model.proto</summary>
    public static pbr::FileDescriptor Descriptor { get; } = pbr::FileDescriptor.FromGeneratedCode(
        global::System.Convert.FromBase64String(
            string.Concat(
              "CjRQcm90b3MvQWNjZXNzZXNUbWMvTW9kZWwvdG1jX2FjY2Vzc193ZWVrX21v",
              "ZGVsLnByb3RvGjlQcm90b3MvQWNjZXNzZXNUbWMvTW9kZWwvdG1jX2FjY2Vz",
              "c193ZWVrX21vZGVsX2l0ZW0ucHJvdG8aI1Byb3Rvcy9BdHRlbmRhbmNlL01v",
              "ZGVsL2VudW1zLnByb3RvIpoBChVUbWNBY2Nlc3NXZWVrTW9kZWxEdG8SCgoC",
              "aWQYASABKAMSEQoJaWRDb21wYW55GAIgASgDEgwKBG5hbWUYAyABKAkSKQoJ",
              "ZGlyZWN0aW9uGAQgASgOMhYuQ2xvY2tpbmdEaXJlY3Rpb25UeXBlEikKBWl0",
              "ZW1zGAUgAygLMhouVG1jQWNjZXNzV2Vla01vZGVsSXRlbUR0b0IhqgIeVGVt",
              "cG9yYS5HcnBjLk1vZGVsLkFjY2Vzc2VzVG1jYgZwcm90bzM=")),
        new pbr::FileDescriptor[] { global::Zenrinia.Grpc.Model.AccessesTmc.TmcAccessWeekModelItemReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.EnumsReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.AccessesTmc.TmcAccessWeekModelDto), global::Zenrinia.Grpc.Model.AccessesTmc.TmcAccessWeekModelDto.Parser, new[]{ "Id", "IdCompany", "Name", "Direction", "Items" }, null, null, null, null)
        }));
    #endregion
  }
  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class TmcAccessWeekModelDto : pb::IMessage<TmcAccessWeekModelDto>
      , pb::IBufferMessage {
    /// <summary>
    /// Parser for this message; each parse starts from a fresh instance with an empty Items list.
    /// </summary>
    private static readonly pb::MessageParser<TmcAccessWeekModelDto> _parser = new pb::MessageParser<TmcAccessWeekModelDto>(() => new TmcAccessWeekModelDto());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<TmcAccessWeekModelDto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the one message type registered in TmcAccessWeekModelReflection above.
      get { return global::Zenrinia.Grpc.Model.AccessesTmc.TmcAccessWeekModelReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TmcAccessWeekModelDto() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TmcAccessWeekModelDto(TmcAccessWeekModelDto other) : this() {
      id_ = other.id_;
      idCompany_ = other.idCompany_;
      name_ = other.name_;
      direction_ = other.direction_;
      // The item list is cloned, so adding or removing entries on the copy does not change the
      // original's list.
      items_ = other.items_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public TmcAccessWeekModelDto Clone() {
      return new TmcAccessWeekModelDto(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private long id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "idCompany" field.</summary>
    public const int IdCompanyFieldNumber = 2;
    private long idCompany_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdCompany {
      get { return idCompany_; }
      set {
        idCompany_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 3;
    /// <summary>
    /// Starts as an empty string rather than null, so the writers and GetHashCode can test
    /// Name.Length without a null check.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        // Assigning null throws ArgumentNullException, which keeps Name non-null for Equals,
        // GetHashCode and the writers.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Direction" field.</summary>
    public const int DirectionFieldNumber = 4;
    /// <summary>
    /// Defaults to ClockingDirectionIn, which every write, hash and merge path treats as the unset
    /// value. That direction is never put on the wire, and a reader that sees no field 4 ends up
    /// with it again.
    /// </summary>
    private global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType direction_ = global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType.ClockingDirectionIn;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType Direction {
      get { return direction_; }
      set {
        direction_ = value;
      }
    }

    /// <summary>Field number for the "Items" field.</summary>
    public const int ItemsFieldNumber = 5;
    /// <summary>
    /// Codec for field 5 with tag 42 (5&lt;&lt;3 | 2, length-delimited). Each item becomes its own
    /// tagged, length-prefixed record and is read back with the item's Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Zenrinia.Grpc.Model.AccessesTmc.TmcAccessWeekModelItemDto> _repeated_items_codec
        = pb::FieldCodec.ForMessage(42, global::Zenrinia.Grpc.Model.AccessesTmc.TmcAccessWeekModelItemDto.Parser);
    /// <summary>
    /// Readonly and exposed without a setter: callers change the contents of Items but never
    /// replace the list itself, so it is never null.
    /// </summary>
    private readonly pbc::RepeatedField<global::Zenrinia.Grpc.Model.AccessesTmc.TmcAccessWeekModelItemDto> items_ = new pbc::RepeatedField<global::Zenrinia.Grpc.Model.AccessesTmc.TmcAccessWeekModelItemDto>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Zenrinia.Grpc.Model.AccessesTmc.TmcAccessWeekModelItemDto> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as TmcAccessWeekModelDto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(TmcAccessWeekModelDto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (IdCompany != other.IdCompany) return false;
      // Compares by string value, so two distinct string instances with the same text count as
      // equal.
      if (Name != other.Name) return false;
      if (Direction != other.Direction) return false;
      // RepeatedField equality compares elements in order, so the same items in a different order
      // make the messages unequal.
      if(!items_.Equals(other.items_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Direction != global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType.ClockingDirectionIn) hash ^= Direction.GetHashCode();
      // The list hash is always mixed in, even when the list is empty, unlike the scalar fields,
      // which are skipped at their defaults.
      hash ^= items_.GetHashCode();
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
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (IdCompany != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(IdCompany);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
      if (Direction != global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType.ClockingDirectionIn) {
        output.WriteRawTag(32);
        // Tag 32 is field 4 as a varint; the enum is written as its integer value.
        output.WriteEnum((int) Direction);
      }
      // Writes nothing for an empty list; otherwise it writes one tag-42 record per item, in list
      // order.
      items_.WriteTo(ref output, _repeated_items_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (IdCompany != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompany);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Direction != global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType.ClockingDirectionIn) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Direction);
      }
      // Adds, for each item, one tag byte, the length prefix and the item's own CalculateSize.
      size += items_.CalculateSize(_repeated_items_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(TmcAccessWeekModelDto other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0L) {
        Id = other.Id;
      }
      if (other.IdCompany != 0L) {
        IdCompany = other.IdCompany;
      }
      // An empty source name leaves this Name unchanged, as a zero source Id does for Id.
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Direction != global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType.ClockingDirectionIn) {
        Direction = other.Direction;
      }
      // Items are appended, not replaced: merging a source with 2 items into a message holding 3
      // leaves 5.
      items_.Add(other.items_);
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
            // Tags this class has no case for are kept in _unknownFields and written back after
            // the known fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt64();
            break;
          }
          case 16: {
            IdCompany = input.ReadInt64();
            break;
          }
          case 26: {
            Name = input.ReadString();
            break;
          }
          case 32: {
            // The integer is cast without checking it against the enum's defined members, so an
            // unrecognised number is kept as it is rather than rejected.
            Direction = (global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType) input.ReadEnum();
            break;
          }
          case 42: {
            // Each tag-42 record adds one item parsed by the codec. Records may be interleaved
            // with other fields and are appended in the order read.
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
