/*
 * Defines the license record exchanged as a protobuf message: an administrative-license flag, two
 * int32 limits and a set of boolean module switches. SystemLicenseReflection decodes the embedded
 * descriptor once and binds it to SystemLicenseDto, whose Descriptor reads it back by index.
 * Writing runs WriteTo into InternalWriteTo, which emits only non-default fields in field-number
 * order; CalculateSize must predict exactly those bytes. Parsing runs MergeFrom(CodedInputStream)
 * into InternalMergeFrom, which dispatches on each tag and keeps unrecognized fields in
 * _unknownFields so they survive a later write.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Application {

  /// <summary>Holder for reflection information generated from Protos/Application/Model/system_license.proto</summary>
  public static partial class SystemLicenseReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/Application/Model/system_license.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static SystemLicenseReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci1Qcm90b3MvQXBwbGljYXRpb24vTW9kZWwvc3lzdGVtX2xpY2Vuc2UucHJv",
            "dG8i2QIKEFN5c3RlbUxpY2Vuc2VEdG8SHwoXaXNBZG1pbmlzdHJhdGl2ZUxp",
            "Y2Vuc2UYASABKAgSHAoUbWF4Q29tcHV0ZWRFbXBsb3llZXMYAiABKAUSGgoS",
            "bWF4Q29uY3VycmVudFVzZXJzGAMgASgFEhkKEWhhc0FjY2Vzc2VzTW9kdWxl",
            "GAQgASgIEhgKEGhhc0NhbnRlZW5Nb2R1bGUYBSABKAgSFQoNaGFzRG9jc01v",
            "ZHVsZRgGIAEoCBIZChFoYXNQbGFubmluZ01vZHVsZRgHIAEoCBITCgtoYXNI",
            "Uk1vZHVsZRgIIAEoCBIcChRqb2JBbmRFeHBlbnNlc01vZHVsZRgJIAEoCBIg",
            "ChhoYXNFbXBsb3llZXNQb3J0YWxNb2R1bGUYCiABKAgSLgomaGFzRW1wbG95",
            "ZWVzUG9ydGFsRXhwZW5zZUVudHJpZXNNb2R1bGUYCyABKAhCIaoCHlRlbXBv",
            "cmEuR3JwYy5Nb2RlbC5BcHBsaWNhdGlvbmIGcHJvdG8z"));
      // The empty dependency array means the embedded schema is resolved without other
      // descriptors. The property name array is matched by position to the descriptor's fields, so
      // it must keep field order from IsAdministrativeLicense to
      // HasEmployeesPortalExpenseEntriesModule.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Application.SystemLicenseDto), global::Zenrinia.Grpc.Model.Application.SystemLicenseDto.Parser, new[]{ "IsAdministrativeLicense", "MaxComputedEmployees", "MaxConcurrentUsers", "HasAccessesModule", "HasCanteenModule", "HasDocsModule", "HasPlanningModule", "HasHRModule", "JobAndExpensesModule", "HasEmployeesPortalModule", "HasEmployeesPortalExpenseEntriesModule" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class SystemLicenseDto : pb::IMessage<SystemLicenseDto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory lambda gives each parse a fresh, all-default instance, so parsed values never
    /// mix with an existing object's state.
    /// </summary>
    private static readonly pb::MessageParser<SystemLicenseDto> _parser = new pb::MessageParser<SystemLicenseDto>(() => new SystemLicenseDto());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in; the null case is checked wherever
    /// it is used.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SystemLicenseDto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the first, and here the only, message type in the file descriptor; adding a
      // message ahead of it in the schema would change which type this returns.
      get { return global::Zenrinia.Grpc.Model.Application.SystemLicenseReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SystemLicenseDto() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SystemLicenseDto(SystemLicenseDto other) : this() {
      // Every field is a bool or int, so plain assignment copies it fully. Only the unknown-field
      // set needs its own clone, so that it is not shared between the two objects.
      isAdministrativeLicense_ = other.isAdministrativeLicense_;
      maxComputedEmployees_ = other.maxComputedEmployees_;
      maxConcurrentUsers_ = other.maxConcurrentUsers_;
      hasAccessesModule_ = other.hasAccessesModule_;
      hasCanteenModule_ = other.hasCanteenModule_;
      hasDocsModule_ = other.hasDocsModule_;
      hasPlanningModule_ = other.hasPlanningModule_;
      hasHRModule_ = other.hasHRModule_;
      jobAndExpensesModule_ = other.jobAndExpensesModule_;
      hasEmployeesPortalModule_ = other.hasEmployeesPortalModule_;
      hasEmployeesPortalExpenseEntriesModule_ = other.hasEmployeesPortalExpenseEntriesModule_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SystemLicenseDto Clone() {
      // The result compares equal to this message under Equals until either one is changed.
      return new SystemLicenseDto(this);
    }

    /// <summary>Field number for the "isAdministrativeLicense" field.</summary>
    public const int IsAdministrativeLicenseFieldNumber = 1;
    /// <summary>
    /// The backing fields hold the state that Equals, GetHashCode, serialization and merging all
    /// read through the properties. A new instance starts with every flag false and both limits 0.
    /// </summary>
    private bool isAdministrativeLicense_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsAdministrativeLicense {
      get { return isAdministrativeLicense_; }
      set {
        isAdministrativeLicense_ = value;
      }
    }

    /// <summary>Field number for the "maxComputedEmployees" field.</summary>
    public const int MaxComputedEmployeesFieldNumber = 2;
    /// <summary>
    /// The setter stores any int, negative included, with no range check. Zero is the default, so
    /// it is neither written nor hashed.
    /// </summary>
    private int maxComputedEmployees_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int MaxComputedEmployees {
      get { return maxComputedEmployees_; }
      set {
        maxComputedEmployees_ = value;
      }
    }

    /// <summary>Field number for the "maxConcurrentUsers" field.</summary>
    public const int MaxConcurrentUsersFieldNumber = 3;
    private int maxConcurrentUsers_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int MaxConcurrentUsers {
      get { return maxConcurrentUsers_; }
      set {
        maxConcurrentUsers_ = value;
      }
    }

    /// <summary>Field number for the "hasAccessesModule" field.</summary>
    public const int HasAccessesModuleFieldNumber = 4;
    private bool hasAccessesModule_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAccessesModule {
      get { return hasAccessesModule_; }
      set {
        hasAccessesModule_ = value;
      }
    }

    /// <summary>Field number for the "hasCanteenModule" field.</summary>
    public const int HasCanteenModuleFieldNumber = 5;
    private bool hasCanteenModule_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCanteenModule {
      get { return hasCanteenModule_; }
      set {
        hasCanteenModule_ = value;
      }
    }

    /// <summary>Field number for the "hasDocsModule" field.</summary>
    public const int HasDocsModuleFieldNumber = 6;
    private bool hasDocsModule_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDocsModule {
      get { return hasDocsModule_; }
      set {
        hasDocsModule_ = value;
      }
    }

    /// <summary>Field number for the "hasPlanningModule" field.</summary>
    public const int HasPlanningModuleFieldNumber = 7;
    private bool hasPlanningModule_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasPlanningModule {
      get { return hasPlanningModule_; }
      set {
        hasPlanningModule_ = value;
      }
    }

    /// <summary>Field number for the "hasHRModule" field.</summary>
    public const int HasHRModuleFieldNumber = 8;
    private bool hasHRModule_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasHRModule {
      get { return hasHRModule_; }
      set {
        hasHRModule_ = value;
      }
    }

    /// <summary>Field number for the "jobAndExpensesModule" field.</summary>
    public const int JobAndExpensesModuleFieldNumber = 9;
    private bool jobAndExpensesModule_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool JobAndExpensesModule {
      get { return jobAndExpensesModule_; }
      set {
        jobAndExpensesModule_ = value;
      }
    }

    /// <summary>Field number for the "hasEmployeesPortalModule" field.</summary>
    public const int HasEmployeesPortalModuleFieldNumber = 10;
    private bool hasEmployeesPortalModule_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasEmployeesPortalModule {
      get { return hasEmployeesPortalModule_; }
      set {
        hasEmployeesPortalModule_ = value;
      }
    }

    /// <summary>Field number for the "hasEmployeesPortalExpenseEntriesModule" field.</summary>
    public const int HasEmployeesPortalExpenseEntriesModuleFieldNumber = 11;
    private bool hasEmployeesPortalExpenseEntriesModule_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasEmployeesPortalExpenseEntriesModule {
      get { return hasEmployeesPortalExpenseEntriesModule_; }
      set {
        hasEmployeesPortalExpenseEntriesModule_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A null or an object of another type becomes null after the as cast, which the typed
      // overload turns into false.
      return Equals(other as SystemLicenseDto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SystemLicenseDto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in declaration order and the first mismatch ends the check. There is
      // no presence tracking, so a field never set and one set to false or 0 compare equal.
      if (IsAdministrativeLicense != other.IsAdministrativeLicense) return false;
      if (MaxComputedEmployees != other.MaxComputedEmployees) return false;
      if (MaxConcurrentUsers != other.MaxConcurrentUsers) return false;
      if (HasAccessesModule != other.HasAccessesModule) return false;
      if (HasCanteenModule != other.HasCanteenModule) return false;
      if (HasDocsModule != other.HasDocsModule) return false;
      if (HasPlanningModule != other.HasPlanningModule) return false;
      if (HasHRModule != other.HasHRModule) return false;
      if (JobAndExpensesModule != other.JobAndExpensesModule) return false;
      if (HasEmployeesPortalModule != other.HasEmployeesPortalModule) return false;
      if (HasEmployeesPortalExpenseEntriesModule != other.HasEmployeesPortalExpenseEntriesModule) return false;
      // The static object.Equals returns true when both sets are null, so two messages with no
      // unknown fields match here.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default, so default
      // fields add nothing. Messages equal under Equals therefore get the same hash.
      int hash = 1;
      if (IsAdministrativeLicense != false) hash ^= IsAdministrativeLicense.GetHashCode();
      if (MaxComputedEmployees != 0) hash ^= MaxComputedEmployees.GetHashCode();
      if (MaxConcurrentUsers != 0) hash ^= MaxConcurrentUsers.GetHashCode();
      if (HasAccessesModule != false) hash ^= HasAccessesModule.GetHashCode();
      if (HasCanteenModule != false) hash ^= HasCanteenModule.GetHashCode();
      if (HasDocsModule != false) hash ^= HasDocsModule.GetHashCode();
      if (HasPlanningModule != false) hash ^= HasPlanningModule.GetHashCode();
      if (HasHRModule != false) hash ^= HasHRModule.GetHashCode();
      if (JobAndExpensesModule != false) hash ^= JobAndExpensesModule.GetHashCode();
      if (HasEmployeesPortalModule != false) hash ^= HasEmployeesPortalModule.GetHashCode();
      if (HasEmployeesPortalExpenseEntriesModule != false) hash ^= HasEmployeesPortalExpenseEntriesModule.GetHashCode();
      // Unknown fields take part in the hash just as they take part in Equals.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for diagnostics; the DebuggerDisplay attribute on the
      // class shows this same string.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage reaches InternalWriteTo below through IBufferMessage, so all encoding
      // logic lives there.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // A field at its default is skipped entirely, so an all-default message with no unknown
      // fields encodes to zero bytes.
      if (IsAdministrativeLicense != false) {
        // Each tag is the field number shifted left three bits, ORed with wire type 0 (varint).
        // Field 1 gives 1<<3 = 8, and field 11 further down gives 11<<3 = 88.
        output.WriteRawTag(8);
        output.WriteBool(IsAdministrativeLicense);
      }
      if (MaxComputedEmployees != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(MaxComputedEmployees);
      }
      if (MaxConcurrentUsers != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(MaxConcurrentUsers);
      }
      if (HasAccessesModule != false) {
        output.WriteRawTag(32);
        output.WriteBool(HasAccessesModule);
      }
      if (HasCanteenModule != false) {
        output.WriteRawTag(40);
        output.WriteBool(HasCanteenModule);
      }
      if (HasDocsModule != false) {
        output.WriteRawTag(48);
        output.WriteBool(HasDocsModule);
      }
      if (HasPlanningModule != false) {
        output.WriteRawTag(56);
        output.WriteBool(HasPlanningModule);
      }
      if (HasHRModule != false) {
        output.WriteRawTag(64);
        output.WriteBool(HasHRModule);
      }
      if (JobAndExpensesModule != false) {
        output.WriteRawTag(72);
        output.WriteBool(JobAndExpensesModule);
      }
      if (HasEmployeesPortalModule != false) {
        output.WriteRawTag(80);
        output.WriteBool(HasEmployeesPortalModule);
      }
      if (HasEmployeesPortalExpenseEntriesModule != false) {
        output.WriteRawTag(88);
        output.WriteBool(HasEmployeesPortalExpenseEntriesModule);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after all known fields, keeping data this schema does not
        // recognize on a round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // This must count exactly the bytes InternalWriteTo writes, since the library relies on it
      // to size buffers and length prefixes. Every tag here is below field 16, so each tag takes
      // the leading 1 byte.
      int size = 0;
      if (IsAdministrativeLicense != false) {
        // One tag byte plus one varint byte for the bool, which is written as 1 for true.
        size += 1 + 1;
      }
      if (MaxComputedEmployees != 0) {
        // Adds the varint length of the value. 100 takes 1 byte, so the field costs 2; 300 takes 2
        // bytes, so it costs 3; a negative int32 is sign-extended to 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxComputedEmployees);
      }
      if (MaxConcurrentUsers != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxConcurrentUsers);
      }
      if (HasAccessesModule != false) {
        size += 1 + 1;
      }
      if (HasCanteenModule != false) {
        size += 1 + 1;
      }
      if (HasDocsModule != false) {
        size += 1 + 1;
      }
      if (HasPlanningModule != false) {
        size += 1 + 1;
      }
      if (HasHRModule != false) {
        size += 1 + 1;
      }
      if (JobAndExpensesModule != false) {
        size += 1 + 1;
      }
      if (HasEmployeesPortalModule != false) {
        size += 1 + 1;
      }
      if (HasEmployeesPortalExpenseEntriesModule != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SystemLicenseDto other) {
      // A null source is ignored rather than raising an exception.
      if (other == null) {
        return;
      }
      // Only non-default values in other overwrite this message, so a merge can set a flag or a
      // limit but cannot clear one back to false or 0. For example, merging MaxConcurrentUsers = 0
      // over 25 leaves 25.
      if (other.IsAdministrativeLicense != false) {
        IsAdministrativeLicense = other.IsAdministrativeLicense;
      }
      if (other.MaxComputedEmployees != 0) {
        MaxComputedEmployees = other.MaxComputedEmployees;
      }
      if (other.MaxConcurrentUsers != 0) {
        MaxConcurrentUsers = other.MaxConcurrentUsers;
      }
      if (other.HasAccessesModule != false) {
        HasAccessesModule = other.HasAccessesModule;
      }
      if (other.HasCanteenModule != false) {
        HasCanteenModule = other.HasCanteenModule;
      }
      if (other.HasDocsModule != false) {
        HasDocsModule = other.HasDocsModule;
      }
      if (other.HasPlanningModule != false) {
        HasPlanningModule = other.HasPlanningModule;
      }
      if (other.HasHRModule != false) {
        HasHRModule = other.HasHRModule;
      }
      if (other.JobAndExpensesModule != false) {
        JobAndExpensesModule = other.JobAndExpensesModule;
      }
      if (other.HasEmployeesPortalModule != false) {
        HasEmployeesPortalModule = other.HasEmployeesPortalModule;
      }
      if (other.HasEmployeesPortalExpenseEntriesModule != false) {
        HasEmployeesPortalExpenseEntriesModule = other.HasEmployeesPortalExpenseEntriesModule;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage routes to InternalMergeFrom. Reading merges into the current values, so
      // parse into a fresh instance, as Parser does, to get only the wire contents.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. A repeated tag simply
      // overwrites the earlier value, so the last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including a known field number sent with an unexpected wire
            // type, is kept in _unknownFields and written back out by InternalWriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Each case value equals the tag that InternalWriteTo writes for the same field (8 is
          // field 1, varint), so the two lists must change together.
          case 8: {
            IsAdministrativeLicense = input.ReadBool();
            break;
          }
          case 16: {
            // Reads a varint into the int32 limit; the 10-byte form of a negative number produced
            // by the writer reads back as the same negative value.
            MaxComputedEmployees = input.ReadInt32();
            break;
          }
          case 24: {
            MaxConcurrentUsers = input.ReadInt32();
            break;
          }
          case 32: {
            HasAccessesModule = input.ReadBool();
            break;
          }
          case 40: {
            HasCanteenModule = input.ReadBool();
            break;
          }
          case 48: {
            HasDocsModule = input.ReadBool();
            break;
          }
          case 56: {
            HasPlanningModule = input.ReadBool();
            break;
          }
          case 64: {
            HasHRModule = input.ReadBool();
            break;
          }
          case 72: {
            JobAndExpensesModule = input.ReadBool();
            break;
          }
          case 80: {
            HasEmployeesPortalModule = input.ReadBool();
            break;
          }
          case 88: {
            HasEmployeesPortalExpenseEntriesModule = input.ReadBool();
            break;
          }
        }
      }
    }
  }
  #endregion
}
#endregion Designer generated code
