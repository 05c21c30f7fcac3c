/*
 * Defines the protobuf message for an employee health check record and the file descriptor that
 * describes it, and handles copying, comparing, sizing, writing and reading that message. The
 * static reflection class builds the descriptor once from embedded serialized data, linked to the
 * Timestamp and wrapper descriptors it depends on, and the message's Descriptor takes its first
 * message type from it. On write, InternalWriteTo skips fields at their default (0, false, null),
 * and CalculateSize repeats the same checks so the byte count matches. On read, InternalMergeFrom
 * dispatches on wire tags and keeps unrecognized ones in _unknownFields, which are written back
 * out later.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.HR {

  /// <summary>Holder for reflection information generated from Protos/HR/Model/employee_health_check.proto</summary>
  public static partial class EmployeeHealthCheckReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/HR/Model/employee_health_check.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor runs before this getter is first reached, so the value is already
      // set; if building the descriptor throws, the class fails to initialize instead.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The dependency array has to list every descriptor the embedded data imports. The
    /// property-name array has to follow the message's field order so reflection can bind each
    /// field to its property.
    /// </summary>
    static EmployeeHealthCheckReflection() {
      // The embedded data is a Base64 serialized file descriptor; ToString's JSON output and
      // reflection read field metadata from it, so it has to stay in step with the message class
      // below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CitQcm90b3MvSFIvTW9kZWwvZW1wbG95ZWVfaGVhbHRoX2NoZWNrLnByb3Rv",
            "Gh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvGh5nb29nbGUvcHJv",
            "dG9idWYvd3JhcHBlcnMucHJvdG8inAIKFkVtcGxveWVlSGVhbHRoQ2hlY2tE",
            "dG8SCgoCaWQYASABKAMSEAoIaWREb21haW4YAiABKAMSEgoKaWRFbXBsb3ll",
            "ZRgDIAEoAxISCgppc1N1aXRhYmxlGAQgASgIEhgKEGhhc1ByZXNjcmlwdGlv",
            "bnMYBSABKAgSFgoOaGFzTGltaXRhdGlvbnMYBiABKAgSKAoEZGF0ZRgHIAEo",
            "CzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASMQoNbmV4dFZpc2l0RGF0",
            "ZRgIIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASLQoHcmVtYXJr",
            "cxgJIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUIYqgIVVGVt",
            "cG9yYS5HcnBjLk1vZGVsLkhSYgZwcm90bzM="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.HR.EmployeeHealthCheckDto), global::Zenrinia.Grpc.Model.HR.EmployeeHealthCheckDto.Parser, new[]{ "Id", "IdDomain", "IdEmployee", "IsSuitable", "HasPrescriptions", "HasLimitations", "Date", "NextVisitDate", "Remarks" }, null, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class EmployeeHealthCheckDto : pb::IMessage<EmployeeHealthCheckDto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The parser builds each message from this factory as an empty instance and then merges the
    /// parsed bytes into it.
    /// </summary>
    private static readonly pb::MessageParser<EmployeeHealthCheckDto> _parser = new pb::MessageParser<EmployeeHealthCheckDto>(() => new EmployeeHealthCheckDto());
    /// <summary>
    /// Holds fields whose tags InternalMergeFrom does not handle; it stays null until one is read
    /// or merged, and it takes part in equality, hashing, size and output.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<EmployeeHealthCheckDto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is used because the reflection class registers exactly one message type for this
      // file.
      get { return global::Zenrinia.Grpc.Model.HR.EmployeeHealthCheckReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EmployeeHealthCheckDto() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EmployeeHealthCheckDto(EmployeeHealthCheckDto other) : this() {
      id_ = other.id_;
      idDomain_ = other.idDomain_;
      idEmployee_ = other.idEmployee_;
      isSuitable_ = other.isSuitable_;
      hasPrescriptions_ = other.hasPrescriptions_;
      hasLimitations_ = other.hasLimitations_;
      date_ = other.date_ != null ? other.date_.Clone() : null;
      nextVisitDate_ = other.nextVisitDate_ != null ? other.nextVisitDate_.Clone() : null;
      Remarks = other.Remarks;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EmployeeHealthCheckDto Clone() {
      return new EmployeeHealthCheckDto(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Zero is the proto3 default: it is never written, so a received zero cannot be told apart
    /// from an absent id.
    /// </summary>
    private long id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "idDomain" field.</summary>
    public const int IdDomainFieldNumber = 2;
    private long idDomain_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdDomain {
      get { return idDomain_; }
      set {
        idDomain_ = value;
      }
    }

    /// <summary>Field number for the "idEmployee" field.</summary>
    public const int IdEmployeeFieldNumber = 3;
    private long idEmployee_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdEmployee {
      get { return idEmployee_; }
      set {
        idEmployee_ = value;
      }
    }

    /// <summary>Field number for the "isSuitable" field.</summary>
    public const int IsSuitableFieldNumber = 4;
    private bool isSuitable_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsSuitable {
      get { return isSuitable_; }
      set {
        isSuitable_ = value;
      }
    }

    /// <summary>Field number for the "hasPrescriptions" field.</summary>
    public const int HasPrescriptionsFieldNumber = 5;
    private bool hasPrescriptions_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasPrescriptions {
      get { return hasPrescriptions_; }
      set {
        hasPrescriptions_ = value;
      }
    }

    /// <summary>Field number for the "hasLimitations" field.</summary>
    public const int HasLimitationsFieldNumber = 6;
    private bool hasLimitations_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasLimitations {
      get { return hasLimitations_; }
      set {
        hasLimitations_ = value;
      }
    }

    /// <summary>Field number for the "date" field.</summary>
    public const int DateFieldNumber = 7;
    /// <summary>
    /// Null means the field is absent; setting null drops it from output, and two null dates
    /// compare equal.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp date_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp Date {
      get { return date_; }
      set {
        date_ = value;
      }
    }

    /// <summary>Field number for the "nextVisitDate" field.</summary>
    public const int NextVisitDateFieldNumber = 8;
    private global::Google.Protobuf.WellKnownTypes.Timestamp nextVisitDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp NextVisitDate {
      get { return nextVisitDate_; }
      set {
        nextVisitDate_ = value;
      }
    }

    /// <summary>Field number for the "remarks" field.</summary>
    public const int RemarksFieldNumber = 9;
    /// <summary>
    /// Codec for field 9 as a StringValue wrapper on tag 74 (9 &lt;&lt; 3 | 2). Unlike a plain
    /// string, null means absent, and an empty string is still written.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_remarks_codec = pb::FieldCodec.ForClassWrapper<string>(74);
    private string remarks_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Remarks {
      get { return remarks_; }
      set {
        remarks_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, and the typed overload returns false for null.
      return Equals(other as EmployeeHealthCheckDto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(EmployeeHealthCheckDto other) {
      // Reference checks come first. Then each field is compared in turn, and unknown fields are
      // compared last.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (IdDomain != other.IdDomain) return false;
      if (IdEmployee != other.IdEmployee) return false;
      if (IsSuitable != other.IsSuitable) return false;
      if (HasPrescriptions != other.HasPrescriptions) return false;
      if (HasLimitations != other.HasLimitations) return false;
      // object.Equals handles a null on either side and compares Timestamps by value, not by
      // reference.
      if (!object.Equals(Date, other.Date)) return false;
      if (!object.Equals(NextVisitDate, other.NextVisitDate)) return false;
      if (Remarks != other.Remarks) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in only non-default fields, which matches Equals because
      // equal messages have the same non-default fields. Example: with only IsSuitable true, the
      // hash is 1 ^ 1 = 0.
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (IdDomain != 0L) hash ^= IdDomain.GetHashCode();
      if (IdEmployee != 0L) hash ^= IdEmployee.GetHashCode();
      if (IsSuitable != false) hash ^= IsSuitable.GetHashCode();
      if (HasPrescriptions != false) hash ^= HasPrescriptions.GetHashCode();
      if (HasLimitations != false) hash ^= HasLimitations.GetHashCode();
      if (date_ != null) hash ^= Date.GetHashCode();
      if (nextVisitDate_ != null) hash ^= NextVisitDate.GetHashCode();
      if (remarks_ != null) hash ^= Remarks.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces the JSON diagnostic text that the DebuggerDisplay attribute shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage reaches InternalWriteTo through the IBufferMessage interface.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is field number << 3 | wire type: 8 is field 1 as a varint, and 58 is field 7 (7
      // << 3 | 2) as length-delimited.
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (IdDomain != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(IdDomain);
      }
      if (IdEmployee != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(IdEmployee);
      }
      if (IsSuitable != false) {
        output.WriteRawTag(32);
        output.WriteBool(IsSuitable);
      }
      if (HasPrescriptions != false) {
        output.WriteRawTag(40);
        output.WriteBool(HasPrescriptions);
      }
      if (HasLimitations != false) {
        output.WriteRawTag(48);
        output.WriteBool(HasLimitations);
      }
      // Only null is skipped here, so a Timestamp whose own fields are all zero is still written
      // as an empty nested message.
      if (date_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(Date);
      }
      if (nextVisitDate_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(NextVisitDate);
      }
      // Remarks is written whenever it is non-null, including when it is an empty string.
      if (remarks_ != null) {
        _single_remarks_codec.WriteTagAndValue(ref output, Remarks);
      }
      // Unknown fields are written last, so fields this class does not handle are passed on
      // unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Each condition here mirrors one in InternalWriteTo. Every tag takes 1 byte because field
      // numbers up to 15 fit in one byte. Example: Id = 300 takes 1 + 2 = 3 bytes, while any
      // negative Id takes 1 + 10 = 11.
      int size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (IdDomain != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdDomain);
      }
      if (IdEmployee != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdEmployee);
      }
      if (IsSuitable != false) {
        // One tag byte plus one byte for the bool value.
        size += 1 + 1;
      }
      if (HasPrescriptions != false) {
        size += 1 + 1;
      }
      if (HasLimitations != false) {
        size += 1 + 1;
      }
      if (date_ != null) {
        // ComputeMessageSize counts the length prefix together with the nested Timestamp's bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Date);
      }
      if (nextVisitDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NextVisitDate);
      }
      if (remarks_ != null) {
        size += _single_remarks_codec.CalculateSizeWithTag(Remarks);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(EmployeeHealthCheckDto other) {
      // Merging from null changes nothing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a 0 or false in other leaves the current value in
      // place; merging can never reset a field to its default.
      if (other.Id != 0L) {
        Id = other.Id;
      }
      if (other.IdDomain != 0L) {
        IdDomain = other.IdDomain;
      }
      if (other.IdEmployee != 0L) {
        IdEmployee = other.IdEmployee;
      }
      if (other.IsSuitable != false) {
        IsSuitable = other.IsSuitable;
      }
      if (other.HasPrescriptions != false) {
        HasPrescriptions = other.HasPrescriptions;
      }
      if (other.HasLimitations != false) {
        HasLimitations = other.HasLimitations;
      }
      // The incoming Timestamp is merged into this instance's own Timestamp, which is created
      // first if it is missing, so no instance is shared with other.
      if (other.date_ != null) {
        if (date_ == null) {
          Date = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        Date.MergeFrom(other.Date);
      }
      if (other.nextVisitDate_ != null) {
        if (nextVisitDate_ == null) {
          NextVisitDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        NextVisitDate.MergeFrom(other.NextVisitDate);
      }
      // An empty incoming string overwrites only a missing value. Example: if this holds "a" and
      // other holds "", the result stays "a"; if this holds null and other holds "", the result
      // becomes "".
      if (other.remarks_ != null) {
        if (remarks_ == null || other.Remarks != "") {
          Remarks = other.Remarks;
        }
      }
      // Unknown fields from both messages are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom, so reading into an instance that already holds
      // data merges into it instead of resetting it.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop. Fields may arrive in any order or
      // repeat, and the last value read wins for scalars.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // This also catches a known field number sent with a different wire type; for example,
          // field 1 as length-delimited arrives as tag 10 and is stored as unknown.
          default:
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
            IdEmployee = input.ReadInt64();
            break;
          }
          case 32: {
            IsSuitable = input.ReadBool();
            break;
          }
          case 40: {
            HasPrescriptions = input.ReadBool();
            break;
          }
          case 48: {
            HasLimitations = input.ReadBool();
            break;
          }
          case 58: {
            // An existing Timestamp is merged into, so repeated occurrences of field 7 combine
            // instead of replacing each other.
            if (date_ == null) {
              Date = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(Date);
            break;
          }
          case 66: {
            if (nextVisitDate_ == null) {
              NextVisitDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(NextVisitDate);
            break;
          }
          case 74: {
            // The same rule as MergeFrom applies: an empty string does not overwrite a value that
            // is already set.
            string value = _single_remarks_codec.Read(ref input);
            if (remarks_ == null || value != "") {
              Remarks = value;
            }
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
