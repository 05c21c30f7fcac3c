/*
 * Defines a protobuf message that carries three 64-bit identifiers and one boolean flag, and
 * converts it to and from the protobuf wire format. Each property feeds equality, hashing, size
 * calculation, writing and merging in the same way. Under proto3 rules, zero and false are treated
 * as unset, so they are never written and cannot overwrite a value during a merge. Unrecognised
 * tags are kept in `_unknownFields` and written back out. The descriptor comes from
 * `CompanyAccessesConfigurationReflection`, which registers this type together with its parser.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Jobs {

#region Messages
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class CompanyAccessesConfigurationDto : pb::IMessage<CompanyAccessesConfigurationDto>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser for every caller; each parse starts from a fresh instance made by the
  /// lambda.
  /// </summary>
  private static readonly pb::MessageParser<CompanyAccessesConfigurationDto> _parser = new pb::MessageParser<CompanyAccessesConfigurationDto>(() => new CompanyAccessesConfigurationDto());
  /// <summary>
  /// Null until unknown data is read or merged in, so every use is guarded by a null check.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<CompanyAccessesConfigurationDto> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Reads entry 0 of the message types of the file descriptor built in
    // `CompanyAccessesConfigurationReflection`, where this type is the only message registered.
    get { return global::Zenrinia.Grpc.Model.Jobs.CompanyAccessesConfigurationReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CompanyAccessesConfigurationDto() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CompanyAccessesConfigurationDto(CompanyAccessesConfigurationDto other) : this() {
    // All four fields are value types, so plain assignment gives a full, independent copy.
    id_ = other.id_;
    idDomain_ = other.idDomain_;
    idCompany_ = other.idCompany_;
    tmcTerminalsOnRS485_ = other.tmcTerminalsOnRS485_;
    // Cloned, so the two instances never share one unknown-field set.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CompanyAccessesConfigurationDto Clone() {
    // The result compares equal to this instance until either one is changed.
    return new CompanyAccessesConfigurationDto(this);
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  /// <summary>
  /// A value of 0 is treated as absent, both on the wire and in `MergeFrom`.
  /// </summary>
  private long id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "idDomain" field.</summary>
  public const int IdDomainFieldNumber = 2;
  private long idDomain_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long IdDomain {
    get { return idDomain_; }
    set {
      idDomain_ = value;
    }
  }

  /// <summary>Field number for the "idCompany" field.</summary>
  public const int IdCompanyFieldNumber = 3;
  private long idCompany_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long IdCompany {
    get { return idCompany_; }
    set {
      idCompany_ = value;
    }
  }

  /// <summary>Field number for the "tmcTerminalsOnRS485" field.</summary>
  public const int TmcTerminalsOnRS485FieldNumber = 4;
  /// <summary>
  /// Defaults to false, and false is never written, so a reader cannot tell "false" apart from "not
  /// sent".
  /// </summary>
  private bool tmcTerminalsOnRS485_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool TmcTerminalsOnRS485 {
    get { return tmcTerminalsOnRS485_; }
    set {
      tmcTerminalsOnRS485_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as CompanyAccessesConfigurationDto);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(CompanyAccessesConfigurationDto other) {
    // Null, or a value of another type cast through `as` above, is never equal.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    if (IdDomain != other.IdDomain) return false;
    if (IdCompany != other.IdCompany) return false;
    if (TmcTerminalsOnRS485 != other.TmcTerminalsOnRS485) return false;
    // Unknown fields take part in equality as well.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Fields at their default leave the hash unchanged, so a message with every field at its
    // default hashes to 1.
    int hash = 1;
    if (Id != 0L) hash ^= Id.GetHashCode();
    if (IdDomain != 0L) hash ^= IdDomain.GetHashCode();
    if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
    // A true flag XORs in `true.GetHashCode()`; a false flag leaves the hash as it is.
    if (TmcTerminalsOnRS485 != false) hash ^= TmcTerminalsOnRS485.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // JSON text for logs and the debugger display; it is not meant for parsing.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // The stream writes the fields by calling `InternalWriteTo` below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // The write conditions must match those in `CalculateSize`, so that the precomputed size
    // equals the number of bytes written.
    if (Id != 0L) {
      // Tag = (field number << 3) | wire type: 8, 16 and 24 are fields 1 to 3 as varints.
      output.WriteRawTag(8);
      output.WriteInt64(Id);
    }
    if (IdDomain != 0L) {
      output.WriteRawTag(16);
      output.WriteInt64(IdDomain);
    }
    if (IdCompany != 0L) {
      output.WriteRawTag(24);
      output.WriteInt64(IdCompany);
    }
    if (TmcTerminalsOnRS485 != false) {
      // 32 is field 4 as a varint, (4 << 3) | 0. The bool is then written as a single byte holding
      // 1.
      output.WriteRawTag(32);
      output.WriteBool(TmcTerminalsOnRS485);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Every tag takes 1 byte, since all field numbers are below 16. For example, IdDomain = 200
    // needs a 2-byte varint, so it adds 1 + 2 = 3 bytes.
    int size = 0;
    if (Id != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
    }
    if (IdDomain != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdDomain);
    }
    if (IdCompany != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompany);
    }
    if (TmcTerminalsOnRS485 != false) {
      // 1 byte for the tag plus 1 byte for the encoded true value.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(CompanyAccessesConfigurationDto other) {
    // A null source is ignored.
    if (other == null) {
      return;
    }
    // Non-default values overwrite and default ones are skipped, so merging cannot reset Id to 0.
    if (other.Id != 0L) {
      Id = other.Id;
    }
    if (other.IdDomain != 0L) {
      IdDomain = other.IdDomain;
    }
    if (other.IdCompany != 0L) {
      IdCompany = other.IdCompany;
    }
    // Merging can set the flag to true but never back to false; to clear it, assign the property
    // directly.
    if (other.TmcTerminalsOnRS485 != false) {
      TmcTerminalsOnRS485 = other.TmcTerminalsOnRS485;
    }
    // Unknown fields from both messages are combined.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // The stream parses by calling `InternalMergeFrom` below.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 once the input is used up; a repeated tag overwrites the earlier value.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not matched below is kept as unknown data rather than dropped.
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
          IdCompany = input.ReadInt64();
          break;
        }
        case 32: {
          // Any non-zero varint is read as true.
          TmcTerminalsOnRS485 = input.ReadBool();
          break;
        }
      }
    }
  }
}
#endregion

}

#endregion Designer generated code
