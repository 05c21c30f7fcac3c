/*
 * Holds one clocking causal record as a protobuf message. Its fields are four long ids, three
 * strings, an int type code, an optional nested GrpcDecimal value and eight boolean flags. Data
 * comes in through the property setters, the copy constructor, MergeFrom from another instance, or
 * the static Parser, which reads tags one by one in InternalMergeFrom. Data goes out through
 * WriteTo, which emits only fields that differ from their defaults, and CalculateSize, which must
 * count exactly the bytes WriteTo produces. Fields that parsing does not recognize are kept in
 * _unknownFields and are written back, merged, compared and hashed along with the known fields, so
 * a parse-and-write round trip preserves them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using System;
using System.Diagnostics;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using scg = global::System.Collections.Generic;

namespace Zenrinia.Grpc.Model.Attendance {
  #region Messages

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ClockingCausalDto : pb::IMessage<ClockingCausalDto>, pb::IBufferMessage
      {
    /// <summary>
    /// Every parse through this parser starts from a new empty instance made by the lambda, and
    /// input is then merged into it, so absent fields keep their defaults.
    /// </summary>
    private static readonly pb::MessageParser<ClockingCausalDto> _parser = new pb::MessageParser<ClockingCausalDto>(() => new ClockingCausalDto());
    /// <summary>
    /// Holds any input fields whose tags the parse switch does not handle. It stays null until one
    /// appears, and the write, size, hash and merge paths all check for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    #region Properties
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ClockingCausalDto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::Reflection.MessageDescriptor Descriptor {
      // Resolves to the first message type registered in the ClockingCausalReflection file
      // descriptor, so this index has to match the position of this message in that descriptor.
      get { return global::Zenrinia.Grpc.Model.Attendance.ClockingCausalReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    #endregion
    #region Constructors
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ClockingCausalDto() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ClockingCausalDto(ClockingCausalDto other) : this() {
      id_ = other.id_;
      idCompaniesGroup_ = other.idCompaniesGroup_;
      code_ = other.code_;
      description_ = other.description_;
      parameters_ = other.parameters_;
      causalType_ = other.causalType_;
      doNotRemoveClockings_ = other.doNotRemoveClockings_;
      idReclassificationSchema_ = other.idReclassificationSchema_;
      idBaseVoice_ = other.idBaseVoice_;
      ignoreForAbsentsPresentsComputation_ = other.ignoreForAbsentsPresentsComputation_;
      doNotPrintOnTimeSheet_ = other.doNotPrintOnTimeSheet_;
      doNotShowOnTimeSheet_ = other.doNotShowOnTimeSheet_;
      ignoreForComputation_ = other.ignoreForComputation_;
      computeWithoutRounding_ = other.computeWithoutRounding_;
      excludeFromAbsenceCounters_ = other.excludeFromAbsenceCounters_;
      value_ = other.value_ != null ? other.value_.Clone() : null;
      doNotRemoveFromCounters_ = other.doNotRemoveFromCounters_;
      // Unknown fields are cloned as well, so the copy writes out the same unrecognized data as
      // the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    #endregion

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ClockingCausalDto Clone() {
      // Delegates to the copy constructor, so any field added there is cloned automatically.
      return new ClockingCausalDto(this);
    }

    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;
    private long id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "IdCompaniesGroup" field.</summary>
    public const int IdCompaniesGroupFieldNumber = 2;
    private long idCompaniesGroup_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long IdCompaniesGroup {
      get { return idCompaniesGroup_; }
      set {
        idCompaniesGroup_ = value;
      }
    }

    /// <summary>Field number for the "Code" field.</summary>
    public const int CodeFieldNumber = 3;
    /// <summary>
    /// The three string fields start as empty rather than null. Their setters reject null, so the
    /// Length checks in hashing, writing, sizing and merging can never dereference null.
    /// </summary>
    private string code_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Code {
      get { return code_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so the way to clear the field is to
        // assign an empty string.
        code_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 4;
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Parameters" field.</summary>
    public const int ParametersFieldNumber = 5;
    private string parameters_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Parameters {
      get { return parameters_; }
      set {
        parameters_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CausalType" field.</summary>
    public const int CausalTypeFieldNumber = 6;
    /// <summary>
    /// Stored and sent as a plain int32 rather than as an enum type, so any int value is accepted
    /// here and on parse.
    /// </summary>
    private int causalType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CausalType {
      get { return causalType_; }
      set {
        causalType_ = value;
      }
    }

    /// <summary>Field number for the "DoNotRemoveClockings" field.</summary>
    public const int DoNotRemoveClockingsFieldNumber = 7;
    private bool doNotRemoveClockings_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool DoNotRemoveClockings {
      get { return doNotRemoveClockings_; }
      set {
        doNotRemoveClockings_ = value;
      }
    }

    /// <summary>Field number for the "IdReclassificationSchema" field.</summary>
    public const int IdReclassificationSchemaFieldNumber = 8;
    private long idReclassificationSchema_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long IdReclassificationSchema {
      get { return idReclassificationSchema_; }
      set {
        idReclassificationSchema_ = value;
      }
    }

    /// <summary>Field number for the "IdBaseVoice" field.</summary>
    public const int IdBaseVoiceFieldNumber = 9;
    private long idBaseVoice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long IdBaseVoice {
      get { return idBaseVoice_; }
      set {
        idBaseVoice_ = value;
      }
    }

    /// <summary>Field number for the "IgnoreForAbsentsPresentsComputation" field.</summary>
    public const int IgnoreForAbsentsPresentsComputationFieldNumber = 10;
    private bool ignoreForAbsentsPresentsComputation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IgnoreForAbsentsPresentsComputation {
      get { return ignoreForAbsentsPresentsComputation_; }
      set {
        ignoreForAbsentsPresentsComputation_ = value;
      }
    }

    /// <summary>Field number for the "DoNotPrintOnTimeSheet" field.</summary>
    public const int DoNotPrintOnTimeSheetFieldNumber = 11;
    private bool doNotPrintOnTimeSheet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool DoNotPrintOnTimeSheet {
      get { return doNotPrintOnTimeSheet_; }
      set {
        doNotPrintOnTimeSheet_ = value;
      }
    }

    /// <summary>Field number for the "DoNotShowOnTimeSheet" field.</summary>
    public const int DoNotShowOnTimeSheetFieldNumber = 12;
    private bool doNotShowOnTimeSheet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool DoNotShowOnTimeSheet {
      get { return doNotShowOnTimeSheet_; }
      set {
        doNotShowOnTimeSheet_ = value;
      }
    }

    /// <summary>Field number for the "IgnoreForComputation" field.</summary>
    public const int IgnoreForComputationFieldNumber = 13;
    private bool ignoreForComputation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IgnoreForComputation {
      get { return ignoreForComputation_; }
      set {
        ignoreForComputation_ = value;
      }
    }

    /// <summary>Field number for the "ComputeWithoutRounding" field.</summary>
    public const int ComputeWithoutRoundingFieldNumber = 14;
    private bool computeWithoutRounding_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool ComputeWithoutRounding {
      get { return computeWithoutRounding_; }
      set {
        computeWithoutRounding_ = value;
      }
    }

    /// <summary>Field number for the "ExcludeFromAbsenceCounters" field.</summary>
    public const int ExcludeFromAbsenceCountersFieldNumber = 15;
    private bool excludeFromAbsenceCounters_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool ExcludeFromAbsenceCounters {
      get { return excludeFromAbsenceCounters_; }
      set {
        excludeFromAbsenceCounters_ = value;
      }
    }

    /// <summary>Field number for the "Value" field.</summary>
    public const int ValueFieldNumber = 16;
    /// <summary>
    /// A nested message, so unlike the scalar fields it can be null, and null is what marks it as
    /// absent. A GrpcDecimal whose fields are all default is still present and is still written.
    /// </summary>
    private global::Zenrinia.Grpc.CustomTypes.GrpcDecimal value_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Zenrinia.Grpc.CustomTypes.GrpcDecimal Value {
      get { return value_; }
      set {
        value_ = value;
      }
    }

    /// <summary>Field number for the "DoNotRemoveFromCounters" field.</summary>
    public const int DoNotRemoveFromCountersFieldNumber = 17;
    private bool doNotRemoveFromCounters_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool DoNotRemoveFromCounters {
      get { return doNotRemoveFromCounters_; }
      set {
        doNotRemoveFromCounters_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not a ClockingCausalDto becomes null through the cast and so compares
      // unequal.
      return Equals(other as ClockingCausalDto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ClockingCausalDto other) {
      // Compares every known field in turn and then the unknown fields; returns false at the first
      // difference.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (IdCompaniesGroup != other.IdCompaniesGroup) return false;
      if (Code != other.Code) return false;
      if (Description != other.Description) return false;
      if (Parameters != other.Parameters) return false;
      if (CausalType != other.CausalType) return false;
      if (DoNotRemoveClockings != other.DoNotRemoveClockings) return false;
      if (IdReclassificationSchema != other.IdReclassificationSchema) return false;
      if (IdBaseVoice != other.IdBaseVoice) return false;
      if (IgnoreForAbsentsPresentsComputation != other.IgnoreForAbsentsPresentsComputation) return false;
      if (DoNotPrintOnTimeSheet != other.DoNotPrintOnTimeSheet) return false;
      if (DoNotShowOnTimeSheet != other.DoNotShowOnTimeSheet) return false;
      if (IgnoreForComputation != other.IgnoreForComputation) return false;
      if (ComputeWithoutRounding != other.ComputeWithoutRounding) return false;
      if (ExcludeFromAbsenceCounters != other.ExcludeFromAbsenceCounters) return false;
      // object.Equals covers the null cases: two null Values are equal, and one null Value is
      // unequal to a non-null one.
      if (!object.Equals(Value, other.Value)) return false;
      if (DoNotRemoveFromCounters != other.DoNotRemoveFromCounters) return false;
      // Unknown fields are part of equality, so two messages with the same known fields but
      // different unrecognized data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that differ from their defaults. For example, Id =
      // 5 with every other field at its default gives 1 ^ 5 = 4, since the hash of a long below
      // 2^32 is the value itself.
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (IdCompaniesGroup != 0L) hash ^= IdCompaniesGroup.GetHashCode();
      if (Code.Length != 0) hash ^= Code.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (Parameters.Length != 0) hash ^= Parameters.GetHashCode();
      if (CausalType != 0) hash ^= CausalType.GetHashCode();
      if (DoNotRemoveClockings != false) hash ^= DoNotRemoveClockings.GetHashCode();
      if (IdReclassificationSchema != 0L) hash ^= IdReclassificationSchema.GetHashCode();
      if (IdBaseVoice != 0L) hash ^= IdBaseVoice.GetHashCode();
      if (IgnoreForAbsentsPresentsComputation != false) hash ^= IgnoreForAbsentsPresentsComputation.GetHashCode();
      if (DoNotPrintOnTimeSheet != false) hash ^= DoNotPrintOnTimeSheet.GetHashCode();
      if (DoNotShowOnTimeSheet != false) hash ^= DoNotShowOnTimeSheet.GetHashCode();
      if (IgnoreForComputation != false) hash ^= IgnoreForComputation.GetHashCode();
      if (ComputeWithoutRounding != false) hash ^= ComputeWithoutRounding.GetHashCode();
      if (ExcludeFromAbsenceCounters != false) hash ^= ExcludeFromAbsenceCounters.GetHashCode();
      if (value_ != null) hash ^= Value.GetHashCode();
      if (DoNotRemoveFromCounters != false) hash ^= DoNotRemoveFromCounters.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces the JSON-like diagnostic text that the DebuggerDisplay attribute on the class
      // shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below, so that method is the one place
      // where the field encoding lives.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left by 3, ORed with the wire type. Id is field 1
      // with varint type 0, giving 8; Code is field 3 with length-delimited type 2, giving 3 << 3
      // | 2 = 26.
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (IdCompaniesGroup != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(IdCompaniesGroup);
      }
      // Empty strings are skipped, so after a round trip an empty string and an unset string look
      // the same.
      if (Code.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Code);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Description);
      }
      if (Parameters.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Parameters);
      }
      if (CausalType != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(CausalType);
      }
      if (DoNotRemoveClockings != false) {
        output.WriteRawTag(56);
        output.WriteBool(DoNotRemoveClockings);
      }
      if (IdReclassificationSchema != 0L) {
        output.WriteRawTag(64);
        output.WriteInt64(IdReclassificationSchema);
      }
      if (IdBaseVoice != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(IdBaseVoice);
      }
      if (IgnoreForAbsentsPresentsComputation != false) {
        output.WriteRawTag(80);
        output.WriteBool(IgnoreForAbsentsPresentsComputation);
      }
      if (DoNotPrintOnTimeSheet != false) {
        output.WriteRawTag(88);
        output.WriteBool(DoNotPrintOnTimeSheet);
      }
      if (DoNotShowOnTimeSheet != false) {
        output.WriteRawTag(96);
        output.WriteBool(DoNotShowOnTimeSheet);
      }
      if (IgnoreForComputation != false) {
        output.WriteRawTag(104);
        output.WriteBool(IgnoreForComputation);
      }
      if (ComputeWithoutRounding != false) {
        output.WriteRawTag(112);
        output.WriteBool(ComputeWithoutRounding);
      }
      if (ExcludeFromAbsenceCounters != false) {
        output.WriteRawTag(120);
        output.WriteBool(ExcludeFromAbsenceCounters);
      }
      if (value_ != null) {
        // Field 16 as length-delimited gives 16 << 3 | 2 = 130. That does not fit in one varint
        // byte, so it is written as 130 (low 7 bits 2, plus the continuation bit) followed by 1.
        output.WriteRawTag(130, 1);
        output.WriteMessage(Value);
      }
      if (DoNotRemoveFromCounters != false) {
        // Field 17 as varint gives 17 << 3 = 136, which is written as the two bytes 136 and 1.
        output.WriteRawTag(136, 1);
        output.WriteBool(DoNotRemoveFromCounters);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after all known fields, in the order they were read.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Mirrors InternalWriteTo branch for branch. Each present field adds its tag bytes plus its
      // encoded payload, so a change to one method needs the same change in the other.
      int size = 0;
      if (Id != 0L) {
        // One tag byte plus the varint length. For example, Id = 300 needs 2 varint bytes, so it
        // adds 3; any negative long takes 10 varint bytes, so it adds 11.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (IdCompaniesGroup != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompaniesGroup);
      }
      if (Code.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so non-ASCII text adds
        // more than its character count.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Code);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (Parameters.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Parameters);
      }
      if (CausalType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CausalType);
      }
      if (DoNotRemoveClockings != false) {
        // A true bool costs one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (IdReclassificationSchema != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdReclassificationSchema);
      }
      if (IdBaseVoice != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdBaseVoice);
      }
      if (IgnoreForAbsentsPresentsComputation != false) {
        size += 1 + 1;
      }
      if (DoNotPrintOnTimeSheet != false) {
        size += 1 + 1;
      }
      if (DoNotShowOnTimeSheet != false) {
        size += 1 + 1;
      }
      if (IgnoreForComputation != false) {
        size += 1 + 1;
      }
      if (ComputeWithoutRounding != false) {
        size += 1 + 1;
      }
      if (ExcludeFromAbsenceCounters != false) {
        size += 1 + 1;
      }
      if (value_ != null) {
        // Two tag bytes, matching WriteRawTag(130, 1), plus the length prefix and body that
        // ComputeMessageSize returns.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Value);
      }
      if (DoNotRemoveFromCounters != false) {
        // Two tag bytes for field 17 plus one byte for the bool.
        size += 2 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ClockingCausalDto other) {
      // Merging from null changes nothing.
      if (other == null) {
        return;
      }
      // Only fields that differ from their defaults in other overwrite this instance, so a merge
      // can never reset a field to 0, "" or false. For example, if this.Id is 7 and other.Id is 0,
      // Id stays 7.
      if (other.Id != 0L) {
        Id = other.Id;
      }
      if (other.IdCompaniesGroup != 0L) {
        IdCompaniesGroup = other.IdCompaniesGroup;
      }
      if (other.Code.Length != 0) {
        Code = other.Code;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.Parameters.Length != 0) {
        Parameters = other.Parameters;
      }
      if (other.CausalType != 0) {
        CausalType = other.CausalType;
      }
      if (other.DoNotRemoveClockings != false) {
        DoNotRemoveClockings = other.DoNotRemoveClockings;
      }
      if (other.IdReclassificationSchema != 0L) {
        IdReclassificationSchema = other.IdReclassificationSchema;
      }
      if (other.IdBaseVoice != 0L) {
        IdBaseVoice = other.IdBaseVoice;
      }
      if (other.IgnoreForAbsentsPresentsComputation != false) {
        IgnoreForAbsentsPresentsComputation = other.IgnoreForAbsentsPresentsComputation;
      }
      if (other.DoNotPrintOnTimeSheet != false) {
        DoNotPrintOnTimeSheet = other.DoNotPrintOnTimeSheet;
      }
      if (other.DoNotShowOnTimeSheet != false) {
        DoNotShowOnTimeSheet = other.DoNotShowOnTimeSheet;
      }
      if (other.IgnoreForComputation != false) {
        IgnoreForComputation = other.IgnoreForComputation;
      }
      if (other.ComputeWithoutRounding != false) {
        ComputeWithoutRounding = other.ComputeWithoutRounding;
      }
      if (other.ExcludeFromAbsenceCounters != false) {
        ExcludeFromAbsenceCounters = other.ExcludeFromAbsenceCounters;
      }
      // The nested Value is merged field by field into the existing one rather than replaced; a
      // new empty GrpcDecimal is created first if this instance has none.
      if (other.value_ != null) {
        if (value_ == null) {
          Value = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
        }
        Value.MergeFrom(other.Value);
      }
      if (other.DoNotRemoveFromCounters != false) {
        DoNotRemoveFromCounters = other.DoNotRemoveFromCounters;
      }
      // Unknown fields from both messages are combined instead of taking only those of other.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls back into InternalMergeFrom below, which does the actual tag
      // dispatch.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current message limit, which ends the
      // loop. Fields that appear more than once simply overwrite earlier values for the scalar
      // cases.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed is kept as an unknown field, including a known field number that
            // arrives with a different wire type, for example 10, which is field 1 as
            // length-delimited.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt64();
            break;
          }
          case 16: {
            IdCompaniesGroup = input.ReadInt64();
            break;
          }
          case 26: {
            Code = input.ReadString();
            break;
          }
          case 34: {
            Description = input.ReadString();
            break;
          }
          case 42: {
            Parameters = input.ReadString();
            break;
          }
          case 48: {
            CausalType = input.ReadInt32();
            break;
          }
          case 56: {
            DoNotRemoveClockings = input.ReadBool();
            break;
          }
          case 64: {
            IdReclassificationSchema = input.ReadInt64();
            break;
          }
          case 72: {
            IdBaseVoice = input.ReadInt64();
            break;
          }
          case 80: {
            IgnoreForAbsentsPresentsComputation = input.ReadBool();
            break;
          }
          case 88: {
            DoNotPrintOnTimeSheet = input.ReadBool();
            break;
          }
          case 96: {
            DoNotShowOnTimeSheet = input.ReadBool();
            break;
          }
          case 104: {
            IgnoreForComputation = input.ReadBool();
            break;
          }
          case 112: {
            ComputeWithoutRounding = input.ReadBool();
            break;
          }
          case 120: {
            ExcludeFromAbsenceCounters = input.ReadBool();
            break;
          }
          // If Value is already set, either from an earlier occurrence of field 16 or from a
          // message being merged into, the new data is merged into it rather than replacing it.
          case 130: {
            if (value_ == null) {
              Value = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
            }
            input.ReadMessage(Value);
            break;
          }
          case 136: {
            // ReadTag has already decoded the two bytes 136 and 1 into the single value 136 that
            // this case matches.
            DoNotRemoveFromCounters = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion
}

#endregion Designer generated code
