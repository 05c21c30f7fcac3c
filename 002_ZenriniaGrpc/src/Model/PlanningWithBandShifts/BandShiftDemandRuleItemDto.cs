/*
 * Maps a nine-field protocol buffers message onto a mutable C# class, and builds a file descriptor
 * for reflection. A static class decodes an embedded serialized descriptor once and links it to
 * the Timestamp and enum descriptors it depends on. The message class gets its own descriptor from
 * the first message type of a reflection class. Reading goes tag by tag through InternalMergeFrom
 * and writing goes through InternalWriteTo, and CalculateSize must agree byte for byte with what
 * InternalWriteTo emits. A field at its default (zero or NotSignItem) is skipped when writing,
 * sizing, hashing and merging. Unrecognised tags are kept in _unknownFields and carried through
 * copying, equality, sizing and writing.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Zenrinia.Grpc.Model.PlanningWithBandShifts {

    /// <summary>
    /// Holds the file-level descriptor. Its static constructor fills the descriptor field before
    /// any member is used, so Descriptor already returns a fully built object on its first read.
    /// </summary>
    public static class BandShiftDemandRuleReflection {

        #region Schema
        /// <summary>
        /// Assigned only in the static constructor and not changed afterwards.
        /// </summary>
        private static pbr::FileDescriptor descriptor;

        public static pbr::FileDescriptor Descriptor  =>
            descriptor;

        /// <summary>
        /// Runs once, before the first access to this class. Reading TimestampReflection.Descriptor
        /// and EnumsReflection.Descriptor inside it makes those classes build their descriptors
        /// first, so the dependencies exist before this descriptor is linked to them.
        /// </summary>
        static BandShiftDemandRuleReflection() {
            // The base64 text is split into chunks. string.Concat joins them, and FromBase64String
            // turns the result back into bytes, throwing FormatException if the text is not valid
            // base64.
            byte[] descriptorData = global::System.Convert.FromBase64String(
                string.Concat(
              "CkBQcm90b3MvUGxhbm5pbmdXaXRoQmFuZFNoaWZ0cy9Nb2RlbC9iYW5kX3No",
              "aWZ0X2RlbWFuZF9ydWxlLnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0",
              "YW1wLnByb3RvGi9Qcm90b3MvUGxhbm5pbmdXaXRoQmFuZFNoaWZ0cy9Nb2Rl",
              "bC9lbnVtcy5wcm90byLpAQoWQmFuZFNoaWZ0RGVtYW5kUnVsZUR0bxIKCgJp",
              "ZBgBIAEoAxIQCghpZERvbWFpbhgCIAEoAxIWCg5pZFBsYW5uaW5nVW5pdBgD",
              "IAEoAxIqCghydWxlVHlwZRgEIAEoDjIYLkJhbmRTaGlmdERlbWFuZFJ1bGVU",
              "eXBlEiwKCGZyb21EYXRlGAUgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVz",
              "dGFtcBItCgl1bnRpbERhdGUYBiABKAsyGi5nb29nbGUucHJvdG9idWYuVGlt",
              "ZXN0YW1wEhAKCHByaW9yaXR5GAcgASgFQiyqAilUZW1wb3JhLkdycGMuTW9k",
              "ZWwuUGxhbm5pbmdXaXRoQmFuZFNoaWZ0c2IGcHJvdG8z"));
            // FromGeneratedCode parses the bytes and resolves imported types against the
            // dependency array. It then binds the message to the CLR type, parser and property
            // names given in GeneratedClrTypeInfo. Those names are matched to properties by
            // reflection, so renaming a listed property breaks the binding.
            descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
                new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Zenrinia.Grpc.Model.PlanningWithBandShifts.EnumsReflection.Descriptor, },
                new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
                    new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.PlanningWithBandShifts.BandShiftDemandRuleDto), global::Zenrinia.Grpc.Model.PlanningWithBandShifts.BandShiftDemandRuleDto.Parser, new[]{ "Id", "IdDomain", "IdPlanningUnit", "RuleType", "FromDate", "UntilDate", "Priority" }, null, null, null, null)
                }));
        }
        #endregion
    }

    #region Messages
        /// <summary>
        /// The debugger shows the JSON text produced by ToString in place of the type name.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
        public sealed class BandShiftDemandRuleItemDto : pb::IMessage<BandShiftDemandRuleItemDto>
            , pb::IBufferMessage
        {
          /// <summary>
          /// One parser is shared by all callers. Its factory returns a fresh empty message, which
          /// parsing then fills through InternalMergeFrom.
          /// </summary>
          private static readonly pb::MessageParser<BandShiftDemandRuleItemDto> _parser = new pb::MessageParser<BandShiftDemandRuleItemDto>(() => new BandShiftDemandRuleItemDto());
          /// <summary>
          /// Holds fields read from input whose tag matches no known case. It stays null until the
          /// first such field arrives, so each use either checks for null or goes through a static
          /// UnknownFieldSet helper.
          /// </summary>
          private pb::UnknownFieldSet _unknownFields;

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public static pb::MessageParser<BandShiftDemandRuleItemDto> Parser { get { return _parser; } }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public static pbr::MessageDescriptor Descriptor {
            // Takes entry 0 of BandShiftDemandRuleItemReflection's message types, so this class
            // depends on being first in that file's message list.
            get { return global::Zenrinia.Grpc.Model.PlanningWithBandShifts.BandShiftDemandRuleItemReflection.Descriptor.MessageTypes[0]; }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          pbr::MessageDescriptor pb::IMessage.Descriptor {
            // Explicit interface implementation, so code that holds only an IMessage gets the same
            // static descriptor.
            get { return Descriptor; }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public BandShiftDemandRuleItemDto() {
          }

          /// <summary>
          /// Copy constructor used by Clone. Every field is a long, int or enum, so plain
          /// assignment gives an independent value. The unknown-field set goes through
          /// UnknownFieldSet.Clone instead of being shared by reference.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public BandShiftDemandRuleItemDto(BandShiftDemandRuleItemDto other) : this() {
            id_ = other.id_;
            idDomain_ = other.idDomain_;
            idBandShiftDemandRule_ = other.idBandShiftDemandRule_;
            idShiftBand_ = other.idShiftBand_;
            quantity_ = other.quantity_;
            flexibilityStartMinutes_ = other.flexibilityStartMinutes_;
            flexibilityEndMinutes_ = other.flexibilityEndMinutes_;
            flexibilityStartSign_ = other.flexibilityStartSign_;
            flexibilityEndSign_ = other.flexibilityEndSign_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
          }

          /// <summary>
          /// Returns a new instance, so setting a property on the clone leaves this instance
          /// unchanged.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public BandShiftDemandRuleItemDto Clone() {
            return new BandShiftDemandRuleItemDto(this);
          }

          /// <summary>Field number for the "Id" field.</summary>
          public const int IdFieldNumber = 1;
          /// <summary>
          /// Field 1, encoded as a varint int64. A value of 0 counts as unset and is never written,
          /// so a message with Id 0 arrives with no Id field at all.
          /// </summary>
          private long id_;
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public long Id {
            get { return id_; }
            set {
              id_ = value;
            }
          }

          /// <summary>Field number for the "IdDomain" field.</summary>
          public const int IdDomainFieldNumber = 2;
          private long idDomain_;
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public long IdDomain {
            get { return idDomain_; }
            set {
              idDomain_ = value;
            }
          }

          /// <summary>Field number for the "IdBandShiftDemandRule" field.</summary>
          public const int IdBandShiftDemandRuleFieldNumber = 3;
          /// <summary>
          /// Field 3 is handled the same way as Id: a value of 0 is neither written nor merged.
          /// </summary>
          private long idBandShiftDemandRule_;
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public long IdBandShiftDemandRule {
            get { return idBandShiftDemandRule_; }
            set {
              idBandShiftDemandRule_ = value;
            }
          }

          /// <summary>Field number for the "IdShiftBand" field.</summary>
          public const int IdShiftBandFieldNumber = 4;
          private long idShiftBand_;
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public long IdShiftBand {
            get { return idShiftBand_; }
            set {
              idShiftBand_ = value;
            }
          }

          /// <summary>Field number for the "Quantity" field.</summary>
          public const int QuantityFieldNumber = 5;
          /// <summary>
          /// Field 5 is a varint int32. Negative values are accepted, but they cost ten value bytes
          /// on the wire because an int32 is sign-extended to 64 bits before encoding.
          /// </summary>
          private int quantity_;
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public int Quantity {
            get { return quantity_; }
            set {
              quantity_ = value;
            }
          }

          /// <summary>Field number for the "FlexibilityStartMinutes" field.</summary>
          public const int FlexibilityStartMinutesFieldNumber = 6;
          /// <summary>
          /// FlexibilityStartMinutes = -15 takes 1 tag byte plus 10 value bytes, 11 in total, while
          /// +15 takes only 2.
          /// </summary>
          private int flexibilityStartMinutes_;
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public int FlexibilityStartMinutes {
            get { return flexibilityStartMinutes_; }
            set {
              flexibilityStartMinutes_ = value;
            }
          }

          /// <summary>Field number for the "FlexibilityEndMinutes" field.</summary>
          public const int FlexibilityEndMinutesFieldNumber = 7;
          private int flexibilityEndMinutes_;
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public int FlexibilityEndMinutes {
            get { return flexibilityEndMinutes_; }
            set {
              flexibilityEndMinutes_ = value;
            }
          }

          /// <summary>Field number for the "FlexibilityStartSign" field.</summary>
          public const int FlexibilityStartSignFieldNumber = 8;
          /// <summary>
          /// Starts at NotSignItem, the value that the write, size, hash and merge code treat as
          /// the default and skip. Any other value is written, including one cast from a number the
          /// enum does not name.
          /// </summary>
          private global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign flexibilityStartSign_ = global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign.NotSignItem;
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign FlexibilityStartSign {
            get { return flexibilityStartSign_; }
            set {
              flexibilityStartSign_ = value;
            }
          }

          /// <summary>Field number for the "FlexibilityEndSign" field.</summary>
          public const int FlexibilityEndSignFieldNumber = 9;
          /// <summary>
          /// Field 9 follows the same default rule as FlexibilityStartSign, so clearing it means
          /// setting it back to NotSignItem.
          /// </summary>
          private global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign flexibilityEndSign_ = global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign.NotSignItem;
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign FlexibilityEndSign {
            get { return flexibilityEndSign_; }
            set {
              flexibilityEndSign_ = value;
            }
          }

          /// <summary>
          /// Delegates to the typed overload. An object of another type becomes null through the as
          /// cast and so compares unequal.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public override bool Equals(object other) {
            return Equals(other as BandShiftDemandRuleItemDto);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public bool Equals(BandShiftDemandRuleItemDto other) {
            // Null is never equal, not even to a message with every field at its default.
            if (ReferenceEquals(other, null)) {
              return false;
            }
            // When both sides are the same instance, the field comparisons are skipped.
            if (ReferenceEquals(other, this)) {
              return true;
            }
            // Compares fields in field-number order and stops at the first difference, so two
            // messages are equal only if all nine values match.
            if (Id != other.Id) return false;
            if (IdDomain != other.IdDomain) return false;
            if (IdBandShiftDemandRule != other.IdBandShiftDemandRule) return false;
            if (IdShiftBand != other.IdShiftBand) return false;
            if (Quantity != other.Quantity) return false;
            if (FlexibilityStartMinutes != other.FlexibilityStartMinutes) return false;
            if (FlexibilityEndMinutes != other.FlexibilityEndMinutes) return false;
            if (FlexibilityStartSign != other.FlexibilityStartSign) return false;
            if (FlexibilityEndSign != other.FlexibilityEndSign) return false;
            // Static object.Equals returns true when both sets are null and otherwise defers to
            // UnknownFieldSet.Equals. A message that kept unknown fields therefore differs from
            // one that did not.
            return Equals(_unknownFields, other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public override int GetHashCode() {
            // Starts from 1 and XORs in the hash of each non-default field. Skipping defaults
            // keeps equal messages at equal hashes, since Equals requires identical values and so
            // identical defaults.
            int hash = 1;
            if (Id != 0L) hash ^= Id.GetHashCode();
            if (IdDomain != 0L) hash ^= IdDomain.GetHashCode();
            if (IdBandShiftDemandRule != 0L) hash ^= IdBandShiftDemandRule.GetHashCode();
            if (IdShiftBand != 0L) hash ^= IdShiftBand.GetHashCode();
            if (Quantity != 0) hash ^= Quantity.GetHashCode();
            if (FlexibilityStartMinutes != 0) hash ^= FlexibilityStartMinutes.GetHashCode();
            if (FlexibilityEndMinutes != 0) hash ^= FlexibilityEndMinutes.GetHashCode();
            if (FlexibilityStartSign != global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign.NotSignItem) hash ^= FlexibilityStartSign.GetHashCode();
            if (FlexibilityEndSign != global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign.NotSignItem) hash ^= FlexibilityEndSign.GetHashCode();
            // Unknown fields join the hash only when present, matching the null-aware comparison
            // in Equals.
            if (_unknownFields != null) {
              hash ^= _unknownFields.GetHashCode();
            }
            return hash;
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public override string ToString() {
            // Produces JSON text for logs and the debugger view, not a format meant to be parsed
            // back.
            return pb::JsonFormatter.ToDiagnosticString(this);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public void WriteTo(pb::CodedOutputStream output) {
            // WriteRawMessage sends the stream through InternalWriteTo, so stream-based and
            // buffer-based writers share one encoding path.
            output.WriteRawMessage(this);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Each tag is (field number << 3) | wire type, with wire type 0 for varints. Field 1
            // gives 8, field 5 gives 40 and field 9 gives 72. Fields are written in number order,
            // and only when non-default.
            if (Id != 0L) {
              output.WriteRawTag(8);
              output.WriteInt64(Id);
            }
            if (IdDomain != 0L) {
              output.WriteRawTag(16);
              output.WriteInt64(IdDomain);
            }
            if (IdBandShiftDemandRule != 0L) {
              output.WriteRawTag(24);
              output.WriteInt64(IdBandShiftDemandRule);
            }
            if (IdShiftBand != 0L) {
              output.WriteRawTag(32);
              output.WriteInt64(IdShiftBand);
            }
            if (Quantity != 0) {
              output.WriteRawTag(40);
              output.WriteInt32(Quantity);
            }
            if (FlexibilityStartMinutes != 0) {
              output.WriteRawTag(48);
              output.WriteInt32(FlexibilityStartMinutes);
            }
            if (FlexibilityEndMinutes != 0) {
              output.WriteRawTag(56);
              output.WriteInt32(FlexibilityEndMinutes);
            }
            // The enum is written as its int value through WriteEnum, which encodes it as a
            // varint.
            if (FlexibilityStartSign != global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign.NotSignItem) {
              output.WriteRawTag(64);
              output.WriteEnum((int) FlexibilityStartSign);
            }
            if (FlexibilityEndSign != global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign.NotSignItem) {
              output.WriteRawTag(72);
              output.WriteEnum((int) FlexibilityEndSign);
            }
            // Unknown fields are appended after the known ones, so data this class cannot read
            // survives a read-then-write round trip.
            if (_unknownFields != null) {
              _unknownFields.WriteTo(ref output);
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public int CalculateSize() {
            // Must mirror InternalWriteTo exactly. Each present field adds one tag byte plus its
            // varint length; one tag byte is enough because every field number here is below 16.
            int size = 0;
            if (Id != 0L) {
              // For example, Id = 300 needs two varint bytes, so this adds 3, while Id = 1 adds 2.
              size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
            }
            if (IdDomain != 0L) {
              size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdDomain);
            }
            if (IdBandShiftDemandRule != 0L) {
              size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdBandShiftDemandRule);
            }
            if (IdShiftBand != 0L) {
              size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdShiftBand);
            }
            if (Quantity != 0) {
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(Quantity);
            }
            if (FlexibilityStartMinutes != 0) {
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(FlexibilityStartMinutes);
            }
            if (FlexibilityEndMinutes != 0) {
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(FlexibilityEndMinutes);
            }
            if (FlexibilityStartSign != global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign.NotSignItem) {
              size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FlexibilityStartSign);
            }
            if (FlexibilityEndSign != global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign.NotSignItem) {
              size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FlexibilityEndSign);
            }
            // The unknown-field set reports its own size, with its tags and lengths included.
            if (_unknownFields != null) {
              size += _unknownFields.CalculateSize();
            }
            return size;
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public void MergeFrom(BandShiftDemandRuleItemDto other) {
            // A null source leaves this message unchanged instead of throwing.
            if (other == null) {
              return;
            }
            // Only non-default values are copied, so a merge cannot reset a field to 0 or
            // NotSignItem; use the setter for that. For example, this.Quantity = 4 merged with
            // other.Quantity = 0 stays 4, and merged with other.Quantity = 6 becomes 6.
            if (other.Id != 0L) {
              Id = other.Id;
            }
            if (other.IdDomain != 0L) {
              IdDomain = other.IdDomain;
            }
            if (other.IdBandShiftDemandRule != 0L) {
              IdBandShiftDemandRule = other.IdBandShiftDemandRule;
            }
            if (other.IdShiftBand != 0L) {
              IdShiftBand = other.IdShiftBand;
            }
            if (other.Quantity != 0) {
              Quantity = other.Quantity;
            }
            if (other.FlexibilityStartMinutes != 0) {
              FlexibilityStartMinutes = other.FlexibilityStartMinutes;
            }
            if (other.FlexibilityEndMinutes != 0) {
              FlexibilityEndMinutes = other.FlexibilityEndMinutes;
            }
            if (other.FlexibilityStartSign != global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign.NotSignItem) {
              FlexibilityStartSign = other.FlexibilityStartSign;
            }
            if (other.FlexibilityEndSign != global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign.NotSignItem) {
              FlexibilityEndSign = other.FlexibilityEndSign;
            }
            // Unknown fields are combined rather than replaced, so the unread data of both
            // messages is kept.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          public void MergeFrom(pb::CodedInputStream input) {
            // ReadRawMessage routes the stream into InternalMergeFrom. That merges onto the
            // current values and does not clear them first.
            input.ReadRawMessage(this);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
          void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // Reads until ReadTag returns 0, which marks the end of the input or of the current
            // length-limited message. Each known tag overwrites its property, so a field that
            // appears twice keeps its last value.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Any tag not listed goes into _unknownFields instead of causing a failure. This
                // includes a known field number sent with another wire type, such as tag 10 for
                // field 1 sent length-delimited.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                Id = input.ReadInt64();
                break;
              }
              case 16: {
                IdDomain = input.ReadInt64();
                break;
              }
              case 24: {
                IdBandShiftDemandRule = input.ReadInt64();
                break;
              }
              case 32: {
                IdShiftBand = input.ReadInt64();
                break;
              }
              case 40: {
                Quantity = input.ReadInt32();
                break;
              }
              case 48: {
                FlexibilityStartMinutes = input.ReadInt32();
                break;
              }
              case 56: {
                FlexibilityEndMinutes = input.ReadInt32();
                break;
              }
              case 64: {
                // The int that is read is cast without a range check, so a number the enum does
                // not define is kept as that number and written back unchanged.
                FlexibilityStartSign = (global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign) input.ReadEnum();
                break;
              }
              case 72: {
                FlexibilityEndSign = (global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign) input.ReadEnum();
                break;
              }
            }
            }
          }
        }
    #endregion
}
#endregion Designer generated code
