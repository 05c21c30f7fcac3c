/*
 * Holds a planning simulation record as a protobuf message: a database id, a company id, a domain
 * id, a name, and a start and an end as Timestamps. PlanningSimulationReflection builds the file
 * descriptor once, with the Timestamp descriptor as its dependency. It then binds
 * PlanningSimulationDto and its parser to that descriptor, so reflection can find each property by
 * name. The message keeps its values in private fields behind setters. Only Name is guarded
 * against null, while the two Timestamps use null for an unset date. Copies made with Clone or the
 * copy constructor own their own Timestamp instances.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Planning {

  /// <summary>
  /// Reflection information for the planning simulation message
  /// </summary>
  public static class PlanningSimulationReflection {

    #region Descriptor
    /// <summary>
    /// File descriptor for the planning simulation message
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Set by the static constructor the first time this class is used.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static PlanningSimulationReflection() {
      // The pieces are joined and base64-decoded into the serialized descriptor. The Timestamp
      // dependency passed below is supplied because two of the message's fields are Timestamps.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci9Qcm90b3MvUGxhbm5pbmcvTW9kZWwvcGxhbm5pbmdfc2ltdWxhdGlvbi5w",
            "cm90bxofZ29vZ2xlL3Byb3RvYnVmL3RpbWVzdGFtcC5wcm90byKwAQoVUGxh",
            "bm5pbmdTaW11bGF0aW9uRHRvEgoKAmlkGAEgASgDEhEKCWlkQ29tcGFueRgC",
            "IAEoAxIQCghpZERvbWFpbhgDIAEoAxIMCgRuYW1lGAQgASgJEiwKCGZyb21E",
            "YXRlGAUgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIqCgZ0b0Rh",
            "dGUYBiABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wQh6qAhtUZW1w",
            "b3JhLkdycGMuTW9kZWwuUGxhbm5pbmdiBnByb3RvMw=="));
      // The property names are matched to the descriptor's fields by position, so their order has
      // to follow field numbers 1 to 6 as declared below.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(PlanningSimulationDto), PlanningSimulationDto.Parser, new[]{ "Id", "IdCompany", "IdDomain", "Name", "FromDate", "ToDate" }, null, null, null, null)
          }));
    }
    #endregion
  }

  #region Messages
  [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
  public sealed partial class PlanningSimulationDto : pb::IMessage<PlanningSimulationDto>
      , pb::IBufferMessage {
    /// <summary>
    /// Holds tags this message does not recognise. It stays null until one is stored and is cloned
    /// together with the message.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Field number for the "id" field.
    /// </summary>
    public const int IdFieldNumber = 1;

    /// <summary>
    /// Plain int64, where zero is the proto3 default.
    /// </summary>
    private long id_;

    /// <summary>
    /// Field number for the "id_company" field.
    /// </summary>
    public const int IdCompanyFieldNumber = 2;

    private long idCompany_;

    /// <summary>
    /// Field number for the "id_domain" field.
    /// </summary>
    public const int IdDomainFieldNumber = 3;

    private long idDomain_;

    /// <summary>
    /// Field number for the "name" field.
    /// </summary>
    public const int NameFieldNumber = 4;

    /// <summary>
    /// Starts as the empty string, so Name never returns null, matching the proto3 default for
    /// strings.
    /// </summary>
    private string name_ = "";

    /// <summary>
    /// Field number for the "from_date" field.
    /// </summary>
    public const int FromDateFieldNumber = 5;

    private global::Google.Protobuf.WellKnownTypes.Timestamp fromDate_;

    /// <summary>
    /// Field number for the "to_date" field.
    /// </summary>
    public const int ToDateFieldNumber = 6;

    private global::Google.Protobuf.WellKnownTypes.Timestamp toDate_;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PlanningSimulationDto() {
      // Partial hook run before any field is assigned, including by the copy constructor.
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PlanningSimulationDto(PlanningSimulationDto other) : this() {
      id_ = other.id_;
      idCompany_ = other.idCompany_;
      idDomain_ = other.idDomain_;
      // Strings are immutable, so sharing the reference is enough. The Timestamps below are cloned
      // because they are mutable.
      name_ = other.name_;
      fromDate_ = other.fromDate_ != null ? other.fromDate_.Clone() : null;
      toDate_ = other.toDate_ != null ? other.toDate_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PlanningSimulationDto Clone() {
      // Deep copy through the copy constructor.
      return new PlanningSimulationDto(this);
    }

    /// <summary>
    ///     Unique Database ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>
    ///     Database ID of the parent company
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdCompany {
      get { return idCompany_; }
      set {
        idCompany_ = value;
      }
    }

    /// <summary>
    ///     Unique domain ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdDomain {
      get { return idDomain_; }
      set {
        idDomain_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        // Throws on null instead of storing it, so assign the empty string to clear the name.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    ///     UTC date and time of the start of the planning
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp FromDate {
      get { return fromDate_; }
      set {
        // Stored by reference with no check. Null means no start date, and later edits to the
        // assigned Timestamp show through this message.
        fromDate_ = value;
      }
    }

    /// <summary>
    ///     UTC date and time of the end of the planning
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp ToDate {
      get { return toDate_; }
      set {
        // Same as FromDate: null means no end date, and the instance is stored by reference.
        toDate_ = value;
      }
    }
  }
  #endregion
}
#nullable restore
#endregion Designer generated code
