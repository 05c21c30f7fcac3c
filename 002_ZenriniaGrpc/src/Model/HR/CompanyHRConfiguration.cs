/*
 * Holds a company's HR configuration as a protobuf message made of two 64-bit ids and two strings,
 * plus a static holder that builds the message's descriptor from embedded bytes. The holder's
 * static constructor decodes those bytes and links them to CompanyHRConfigurationDto and its
 * Parser. The DTO's Descriptor then reads the first message type from the result. Writing runs
 * WriteTo, then the library, then InternalWriteTo. Reading runs MergeFrom(CodedInputStream), then
 * the library, then InternalMergeFrom, and CalculateSize must count exactly the bytes
 * InternalWriteTo writes. Fields at their default (0 or empty string) are skipped when writing,
 * sizing, hashing and merging, and unrecognised tags are kept and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.HR {

  /// <summary>Holder for reflection information generated from Protos/HR/Model/company_hr_configuration.proto</summary>
  public static class CompanyHrConfigurationReflection {

    #region Descriptor
    /// <summary>
    /// Assigned by the static constructor, and any read of Descriptor runs that constructor first,
    /// so outside code never sees this field before it is set.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    /// <summary>
    /// C# runs this once, on first use of the class, before Descriptor can return.
    /// </summary>
    static CompanyHrConfigurationReflection() {
      // The pieces are joined and base64-decoded into the serialized file descriptor bytes that
      // FromGeneratedCode parses below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci5Qcm90b3MvSFIvTW9kZWwvY29tcGFueV9ocl9jb25maWd1cmF0aW9uLnBy",
            "b3RvIoQBChlDb21wYW55SFJDb25maWd1cmF0aW9uRHRvEgoKAmlkGAEgASgD",
            "EhEKCWlkQ29tcGFueRgCIAEoAxIfChdkdWVEYXRlc1VyZ2VuY3lTZXR0aW5n",
            "cxgDIAEoCRInCh9SZXF1aXJlZEF1ZGl0aW5nQ29tbWVudHNUYXJnZXRzGAQg",
            "ASgJQhiqAhVUZW1wb3JhLkdycGMuTW9kZWwuSFJiBnByb3RvMw=="));
      // The empty FileDescriptor array means this file depends on no other descriptors, and the
      // two nulls mean it has no top-level enums or extensions. The property-name array is paired
      // with the message's fields by position, so its order must follow fields 1 to 4. The four
      // trailing nulls mean the message has no oneofs, nested enums, extensions or nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.HR.CompanyHRConfigurationDto), global::Zenrinia.Grpc.Model.HR.CompanyHRConfigurationDto.Parser, new[]{ "Id", "IdCompany", "DueDatesUrgencySettings", "RequiredAuditingCommentsTargets" }, null, null, null, null)
          }));
    }
    #endregion
  }


  /// <summary>
  /// Represent the dto used to share the company hr configuration data between HR backend and gateway
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class CompanyHRConfigurationDto : pb::IMessage<CompanyHRConfigurationDto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser shared by all callers; its factory makes an empty message into which the parsed
    /// bytes are merged.
    /// </summary>
    private static readonly pb::MessageParser<CompanyHRConfigurationDto> _parser = new pb::MessageParser<CompanyHRConfigurationDto>(() => new CompanyHRConfigurationDto());
    /// <summary>
    /// Stays null until a tag this type does not handle is read, or another message's unknown
    /// fields are merged in; the methods below test it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<CompanyHRConfigurationDto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is correct because the file descriptor built above registers exactly one message
      // type, this one.
      get { return global::Zenrinia.Grpc.Model.HR.CompanyHrConfigurationReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CompanyHRConfigurationDto() {
      OnConstruction();
    }

    /// <summary>
    /// Extension point for other parts of this partial class; if no part implements it, the call in
    /// the constructor does nothing.
    /// </summary>
    partial void OnConstruction();

    /// <summary>
    /// Copies each field from other. The strings can be shared because .NET strings are immutable,
    /// while the unknown-field set is cloned so the two messages do not share it. Chaining to
    /// this() runs OnConstruction for copies too. Passing null throws NullReferenceException on the
    /// first field read.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CompanyHRConfigurationDto(CompanyHRConfigurationDto other) : this() {
      id_ = other.id_;
      idCompany_ = other.idCompany_;
      dueDatesUrgencySettings_ = other.dueDatesUrgencySettings_;
      requiredAuditingCommentsTargets_ = other.requiredAuditingCommentsTargets_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns an independent copy through the copy constructor, so later setter calls on either
    /// message leave the other unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CompanyHRConfigurationDto Clone() {
      return new CompanyHRConfigurationDto(this);
    }

    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Zero is both the initial value and the value left off the wire, so a received message
    /// without field 1 reads back as Id 0.
    /// </summary>
    private long id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "IdCompany" field.</summary>
    public const int IdCompanyFieldNumber = 2;
    private long idCompany_;
    /// <summary>
    ///[FK_CompanyHRConfigurations_Company]
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdCompany {
      get { return idCompany_; }
      set {
        idCompany_ = value;
      }
    }

    /// <summary>Field number for the "DueDatesUrgencySettings" field.</summary>
    public const int DueDatesUrgencySettingsFieldNumber = 3;
    /// <summary>
    /// Starts as the empty string rather than null, and the setter keeps it non-null, so the Length
    /// checks in the methods below cannot throw.
    /// </summary>
    private string dueDatesUrgencySettings_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DueDatesUrgencySettings {
      get { return dueDatesUrgencySettings_; }
      set {
        // A null value throws ArgumentNullException instead of being stored. To clear the field,
        // assign an empty string, which also keeps it off the wire.
        dueDatesUrgencySettings_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RequiredAuditingCommentsTargets" field.</summary>
    public const int RequiredAuditingCommentsTargetsFieldNumber = 4;
    private string requiredAuditingCommentsTargets_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string RequiredAuditingCommentsTargets {
      get { return requiredAuditingCommentsTargets_; }
      set {
        requiredAuditingCommentsTargets_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as CompanyHRConfigurationDto);
    }

    /// <summary>
    /// Compares every field by value, with strings compared by content, and then the unknown-field
    /// sets. Two messages that differ only in an unrecognised field are therefore not equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(CompanyHRConfigurationDto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (IdCompany != other.IdCompany) return false;
      if (DueDatesUrgencySettings != other.DueDatesUrgencySettings) return false;
      if (RequiredAuditingCommentsTargets != other.RequiredAuditingCommentsTargets) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-default field. For example, Id 5 with everything else
      // default gives 1 ^ 5 = 4, since a long's hash equals its value when it fits in 32 bits.
      // Skipping defaults keeps the hash in line with Equals.
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
      if (DueDatesUrgencySettings.Length != 0) hash ^= DueDatesUrgencySettings.GetHashCode();
      if (RequiredAuditingCommentsTargets.Length != 0) hash ^= RequiredAuditingCommentsTargets.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Passes this message to the output stream, which calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Each tag byte is the field number shifted left three bits plus the wire type: Id is
    /// 1&lt;&lt;3|0 = 8, IdCompany 2&lt;&lt;3|0 = 16, and the strings 3&lt;&lt;3|2 = 26 and
    /// 4&lt;&lt;3|2 = 34. Fields are written in number order and only when non-default, with
    /// unknown fields last. Changing a tag here needs the same change in InternalMergeFrom and
    /// CalculateSize.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (IdCompany != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(IdCompany);
      }
      if (DueDatesUrgencySettings.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(DueDatesUrgencySettings);
      }
      if (RequiredAuditingCommentsTargets.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(RequiredAuditingCommentsTargets);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Must equal the byte count InternalWriteTo produces; the leading 1 is the one-byte tag, which
    /// is enough for field numbers up to 15. For example, Id 150 is a two-byte varint, so it adds 1
    /// + 2 = 3. A string "abc" adds 1 tag + 1 length byte + 3 data bytes = 5. A negative long takes
    /// the full ten varint bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (IdCompany != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompany);
      }
      if (DueDatesUrgencySettings.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DueDatesUrgencySettings);
      }
      if (RequiredAuditingCommentsTargets.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RequiredAuditingCommentsTargets);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Copies only the non-default fields of other, so a merge can never reset a value to 0 or
    /// empty: merging Id 0 onto Id 7 keeps 7. A null other is ignored, and unknown fields from both
    /// messages are combined.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CompanyHRConfigurationDto other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0L) {
        Id = other.Id;
      }
      if (other.IdCompany != 0L) {
        IdCompany = other.IdCompany;
      }
      if (other.DueDatesUrgencySettings.Length != 0) {
        DueDatesUrgencySettings = other.DueDatesUrgencySettings;
      }
      if (other.RequiredAuditingCommentsTargets.Length != 0) {
        RequiredAuditingCommentsTargets = other.RequiredAuditingCommentsTargets;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// The library reads the stream and calls InternalMergeFrom. Fields already set on this message
    /// stay unless the input carries them.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input. A field that appears more than
    /// once keeps the last value read. Any tag not listed, including a known field number sent with
    /// a different wire type, goes to _unknownFields and is written back on the next serialisation.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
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
            DueDatesUrgencySettings = input.ReadString();
            break;
          }
          case 34: {
            RequiredAuditingCommentsTargets = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
