/*
 * Defines a protobuf message that carries three 64-bit identifiers and two strings, and converts
 * it to and from the protobuf wire format. Each property feeds the same set of operations:
 * equality, hashing, size calculation, writing and merging. All five fields follow proto3 rules,
 * so a field left at zero or an empty string is never written and reads back as that default. Tags
 * the parser does not recognise are kept in `_unknownFields` and written out again, so passing a
 * message through this type does not lose them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Application {

#region Messages
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class UserAssignedCompanyDto : pb::IMessage<UserAssignedCompanyDto>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser for every caller; the factory lambda gives each parse a fresh, empty
  /// instance to merge bytes into.
  /// </summary>
  private static readonly pb::MessageParser<UserAssignedCompanyDto> _parser = new pb::MessageParser<UserAssignedCompanyDto>(() => new UserAssignedCompanyDto());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in, which is why every use below checks
  /// for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<UserAssignedCompanyDto> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Takes entry 0 of the message types of the reflection class's file descriptor, so this type
    // must be the first message declared in that file.
    get { return global::Zenrinia.Grpc.Model.Application.UserAssignedCompanyReflection.Descriptor.MessageTypes[0]; }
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
  public UserAssignedCompanyDto() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public UserAssignedCompanyDto(UserAssignedCompanyDto other) : this() {
    // Copying the string references is enough because .NET strings are immutable, so the copy and
    // the original can never affect each other through them.
    id_ = other.id_;
    idUser_ = other.idUser_;
    idCompany_ = other.idCompany_;
    assignedCategories_ = other.assignedCategories_;
    assignedEmployees_ = other.assignedEmployees_;
    // The unknown fields are cloned instead of shared, so later merges into one instance do not
    // show up in the other.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public UserAssignedCompanyDto Clone() {
    return new UserAssignedCompanyDto(this);
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  /// <summary>
  /// Zero counts as "not set": it is skipped when writing and when merging from another message.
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

  /// <summary>Field number for the "idUser" field.</summary>
  public const int IdUserFieldNumber = 2;
  private long idUser_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long IdUser {
    get { return idUser_; }
    set {
      idUser_ = value;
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

  /// <summary>Field number for the "assignedCategories" field.</summary>
  public const int AssignedCategoriesFieldNumber = 4;
  /// <summary>
  /// Starts as the empty string, so this field is never null; the setter below throws on null
  /// through `CheckNotNull`.
  /// </summary>
  private string assignedCategories_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string AssignedCategories {
    get { return assignedCategories_; }
    set {
      assignedCategories_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "assignedEmployees" field.</summary>
  public const int AssignedEmployeesFieldNumber = 5;
  private string assignedEmployees_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string AssignedEmployees {
    get { return assignedEmployees_; }
    set {
      assignedEmployees_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as UserAssignedCompanyDto);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(UserAssignedCompanyDto other) {
    // A null argument is never equal, which also covers the `as` cast above failing for a
    // different type.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    if (IdUser != other.IdUser) return false;
    if (IdCompany != other.IdCompany) return false;
    // String `!=` compares by value in C#, so equal text in separate instances still matches.
    if (AssignedCategories != other.AssignedCategories) return false;
    if (AssignedEmployees != other.AssignedEmployees) return false;
    // Unknown fields count toward equality, so two messages with the same known values but
    // different unrecognised data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Fields at their default are skipped, so a default field does not change the hash; two
    // default messages both hash to 1.
    int hash = 1;
    if (Id != 0L) hash ^= Id.GetHashCode();
    if (IdUser != 0L) hash ^= IdUser.GetHashCode();
    if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
    if (AssignedCategories.Length != 0) hash ^= AssignedCategories.GetHashCode();
    if (AssignedEmployees.Length != 0) hash ^= AssignedEmployees.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Returns the message as JSON text, meant for logging and the debugger display.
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
    // The checks here must match `CalculateSize`, or the size computed beforehand will differ from
    // the bytes actually written.
    if (Id != 0L) {
      // A tag is (field number << 3) | wire type: 8 is field 1 as a varint, 16 is field 2 and 24
      // is field 3.
      output.WriteRawTag(8);
      output.WriteInt64(Id);
    }
    if (IdUser != 0L) {
      output.WriteRawTag(16);
      output.WriteInt64(IdUser);
    }
    if (IdCompany != 0L) {
      output.WriteRawTag(24);
      output.WriteInt64(IdCompany);
    }
    if (AssignedCategories.Length != 0) {
      // 34 is field 4 as length-delimited, (4 << 3) | 2, and 42 below is field 5 the same way, (5
      // << 3) | 2.
      output.WriteRawTag(34);
      output.WriteString(AssignedCategories);
    }
    if (AssignedEmployees.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(AssignedEmployees);
    }
    if (_unknownFields != null) {
      // Unrecognised fields are written after the known ones.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Each tag adds 1 byte, because every field number is below 16. For example, Id = 5 adds 1 + 1
    // = 2 bytes, while a negative Id takes a 10-byte varint and so adds 11.
    int size = 0;
    if (Id != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
    }
    if (IdUser != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdUser);
    }
    if (IdCompany != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdCompany);
    }
    if (AssignedCategories.Length != 0) {
      // ComputeStringSize counts the UTF-8 bytes plus their length prefix, so "ab" gives 1 + 2 =
      // 3, and 4 bytes with the tag.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AssignedCategories);
    }
    if (AssignedEmployees.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AssignedEmployees);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(UserAssignedCompanyDto other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never reset a field here back to 0 or "".
    if (other.Id != 0L) {
      Id = other.Id;
    }
    if (other.IdUser != 0L) {
      IdUser = other.IdUser;
    }
    if (other.IdCompany != 0L) {
      IdCompany = other.IdCompany;
    }
    if (other.AssignedCategories.Length != 0) {
      AssignedCategories = other.AssignedCategories;
    }
    if (other.AssignedEmployees.Length != 0) {
      AssignedEmployees = other.AssignedEmployees;
    }
    // The other message's unknown fields are added to this one's instead of replacing them.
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
    // ReadTag returns 0 at the end of the input, which ends the loop. If a tag repeats, the last
    // value read wins.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags not matched below, including known field numbers sent with a different wire type,
          // are kept so they are written out again later.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          Id = input.ReadInt64();
          break;
        }
        case 16: {
          IdUser = input.ReadInt64();
          break;
        }
        case 24: {
          IdCompany = input.ReadInt64();
          break;
        }
        case 34: {
          // ReadString decodes the length-prefixed bytes as UTF-8, and the property setter then
          // applies its non-null check.
          AssignedCategories = input.ReadString();
          break;
        }
        case 42: {
          AssignedEmployees = input.ReadString();
          break;
        }
      }
    }
  }
}
#endregion

}

#endregion Designer generated code
