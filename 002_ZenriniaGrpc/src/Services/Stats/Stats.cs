/*
 * Defines the protobuf descriptor for a statistics service schema and the ActiveEmployeeDto
 * message, which holds one int64 employee id and twelve int32 monthly counts. StatsReflection's
 * static constructor decodes the embedded descriptor bytes once and links them to the Timestamp
 * and WeekDaysFlags descriptors. It then binds each listed CLR message type to its parser and
 * property names, and ActiveEmployeeDto.Descriptor reads entry 0 of that result. ActiveEmployeeDto
 * follows proto3 rules: a field equal to zero is not written, hashed or merged in, so zero and
 * "absent" cannot be told apart. Writing goes from WriteTo into InternalWriteTo and reading from
 * MergeFrom into InternalMergeFrom, while CalculateSize must match InternalWriteTo byte for byte.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Services.Stats {

  /// <summary>Holder for reflection information generated from Protos/Stats/stats.proto</summary>
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
  public static partial class StatsReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/Stats/stats.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the value built by the static constructor; C# runs that constructor before any
      // member of the class is used, so this getter cannot run before the descriptor is assigned.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, in the static constructor below; each message's Descriptor property indexes
    /// into its MessageTypes list.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once per application domain, on first use of StatsReflection; if it
    /// throws, every later access to the class fails with a TypeInitializationException.
    /// </summary>
    static StatsReflection() {
      // The schema is kept as base64 text in chunks, joined with string.Concat and then decoded;
      // editing any chunk changes the decoded descriptor, and malformed bytes make this
      // constructor throw.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChhQcm90b3MvU3RhdHMvc3RhdHMucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90",
            "aW1lc3RhbXAucHJvdG8aJFByb3Rvcy9TdXBwb3J0L3dlZWtfZGF5c19mbGFn",
            "cy5wcm90byLpAQoRQWN0aXZlRW1wbG95ZWVEdG8SEgoKaWRFbXBsb3llZRgB",
            "IAEoAxIPCgdqYW51YXJ5GAIgASgFEhAKCGZlYnJ1YXJ5GAMgASgFEg0KBW1h",
            "cmNoGAQgASgFEg0KBWFwcmlsGAUgASgFEgsKA21heRgGIAEoBRIMCgRqdW5l",
            "GAcgASgFEgwKBGp1bHkYCCABKAUSDgoGYXVndXN0GAkgASgFEhEKCXNlcHRl",
            "bWJlchgKIAEoBRIPCgdvY3RvYmVyGAsgASgFEhAKCG5vdmVtYmVyGAwgASgF",
            "EhAKCGRlY2VtYmVyGA0gASgFIlEKGUdldEFjdGl2ZUVtcGxveWVlc1JlcXVl",
            "c3QSEQoJaWRDb21wYW55GAEgASgDEhMKC2lkRW1wbG95ZWVzGAIgAygDEgwK",
            "BHllYXIYAyABKAUiQQoaR2V0QWN0aXZlRW1wbG95ZWVzUmVzcG9uc2USIwoH",
            "cmVzdWx0cxgBIAMoCzISLkFjdGl2ZUVtcGxveWVlRHRvImQKHkdldE1vbnRo",
            "bHlSZXN1bHRzQnlUeXBlUmVxdWVzdBIRCglpZENvbXBhbnkYASABKAMSEgoK",
            "aWRFbXBsb3llZRgCIAEoAxIMCgR5ZWFyGAMgASgFEg0KBW1vbnRoGAQgASgF",
            "IqMBCh9HZXRNb250aGx5UmVzdWx0c0J5VHlwZVJlc3BvbnNlEkoKDW1pbnV0",
            "ZXNCeVR5cGUYASADKAsyMy5HZXRNb250aGx5UmVzdWx0c0J5VHlwZVJlc3Bv",
            "bnNlLk1pbnV0ZXNCeVR5cGVFbnRyeRo0ChJNaW51dGVzQnlUeXBlRW50cnkS",
            "CwoDa2V5GAEgASgFEg0KBXZhbHVlGAIgASgFOgI4ASLNAQofR2V0T3ZlcnRp",
            "bWVOb3RBdXRob3JpemVkUmVxdWVzdBIRCglpZENvbXBhbnkYASABKAMSEwoL",
            "aWRFbXBsb3llZXMYAiADKAMSLAoIZnJvbURhdGUYAyABKAsyGi5nb29nbGUu",
            "cHJvdG9idWYuVGltZXN0YW1wEioKBnRvRGF0ZRgEIAEoCzIaLmdvb2dsZS5w",
            "cm90b2J1Zi5UaW1lc3RhbXASKAoNd2Vla0RheXNGbGFncxgFIAEoCzIRLldl",
            "ZWtEYXlzRmxhZ3NEdG8iegoYT3ZlcnRpbWVOb3RBdXRob3JpemVkRHRvEhIK",
            "CmlkRW1wbG95ZWUYASABKAMSKwoHZGF5RGF0ZRgCIAEoCzIaLmdvb2dsZS5w",
            "cm90b2J1Zi5UaW1lc3RhbXASHQoVb3ZlcnRpbWVOb3RBdXRob3JpemVkGAMg",
            "ASgFIk4KIEdldE92ZXJ0aW1lTm90QXV0aG9yaXplZFJlc3BvbnNlEioKB3Jl",
            "c3VsdHMYASADKAsyGS5PdmVydGltZU5vdEF1dGhvcml6ZWREdG8ijQIKEUdl",
            "dFJlc3VsdHNSZXF1ZXN0EhEKCWlkQ29tcGFueRgBIAEoAxITCgtpZEVtcGxv",
            "eWVlcxgCIAMoAxIsCghmcm9tRGF0ZRgDIAEoCzIaLmdvb2dsZS5wcm90b2J1",
            "Zi5UaW1lc3RhbXASKgoGdG9EYXRlGAQgASgLMhouZ29vZ2xlLnByb3RvYnVm",
            "LlRpbWVzdGFtcBIXCg9wcmVzZW5jZVJlc3VsdHMYBSABKAgSFgoOYWJzZW5j",
            "ZVJlc3VsdHMYBiABKAgSFwoPb3ZlcnRpbWVSZXN1bHRzGAcgASgIEhYKDm51",
            "bWVyaWNSZXN1bHRzGAggASgIEhQKDG90aGVyUmVzdWx0cxgJIAEoCCJ2CglS",
            "ZXN1bHREdG8SEgoKaWRFbXBsb3llZRgBIAEoAxIrCgdkYXlEYXRlGAIgASgL",
            "MhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBITCgtpZEJhc2VWb2ljZRgD",
            "IAEoAxITCgt0aW1lTWludXRlcxgEIAEoBSIxChJHZXRSZXN1bHRzUmVzcG9u",
            "c2USGwoHcmVzdWx0cxgBIAMoCzIKLlJlc3VsdER0byLCAQoUR2V0V29ya2Vk",
            "RGF5c1JlcXVlc3QSEQoJaWRDb21wYW55GAEgASgDEhMKC2lkRW1wbG95ZWVz",
            "GAIgAygDEiwKCGZyb21EYXRlGAMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRp",
            "bWVzdGFtcBIqCgZ0b0RhdGUYBCABKAsyGi5nb29nbGUucHJvdG9idWYuVGlt",
            "ZXN0YW1wEigKDXdlZWtEYXlzRmxhZ3MYBSABKAsyES5XZWVrRGF5c0ZsYWdz",
            "RHRvIl4KFVdvcmtlZERheXNFbXBsb3llZUR0bxISCgppZEVtcGxveWVlGAEg",
            "ASgDEhcKD3dvcmtlZERheXNDb3VudBgCIAEoBRIYChBhYnNlbmNlRGF5c0Nv",
            "dW50GAMgASgFIlcKDVdvcmtlZERheXNEdG8SFAoMYWxsRGF5c0NvdW50GAEg",
            "ASgFEjAKEGVtcGxveWVlc1Jlc3VsdHMYAiADKAsyFi5Xb3JrZWREYXlzRW1w",
            "bG95ZWVEdG8iNwoVR2V0V29ya2VkRGF5c1Jlc3BvbnNlEh4KBnJlc3VsdBgB",
            "IAEoCzIOLldvcmtlZERheXNEdG8ylwMKEFN0YXRzR3JwY1NlcnZpY2USTQoS",
            "R2V0QWN0aXZlRW1wbG95ZWVzEhouR2V0QWN0aXZlRW1wbG95ZWVzUmVxdWVz",
            "dBobLkdldEFjdGl2ZUVtcGxveWVlc1Jlc3BvbnNlEl8KGEdldE92ZXJ0aW1l",
            "Tm90QXV0aG9yaXplZBIgLkdldE92ZXJ0aW1lTm90QXV0aG9yaXplZFJlcXVl",
            "c3QaIS5HZXRPdmVydGltZU5vdEF1dGhvcml6ZWRSZXNwb25zZRI1CgpHZXRS",
            "ZXN1bHRzEhIuR2V0UmVzdWx0c1JlcXVlc3QaEy5HZXRSZXN1bHRzUmVzcG9u",
            "c2USPgoNR2V0V29ya2VkRGF5cxIVLkdldFdvcmtlZERheXNSZXF1ZXN0GhYu",
            "R2V0V29ya2VkRGF5c1Jlc3BvbnNlElwKF0dldE1vbnRobHlSZXN1bHRzQnlU",
            "eXBlEh8uR2V0TW9udGhseVJlc3VsdHNCeVR5cGVSZXF1ZXN0GiAuR2V0TW9u",
            "dGhseVJlc3VsdHNCeVR5cGVSZXNwb25zZUIeqgIbVGVtcG9yYS5HcnBjLlNl",
            "cnZpY2VzLlN0YXRzYgZwcm90bzM="));
      // FromGeneratedCode builds the descriptor from the bytes and resolves imported types against
      // the two dependency descriptors passed here, so those must load first. The
      // GeneratedClrTypeInfo entries bind CLR classes to message types by position, so their order
      // has to match the order of messages in the descriptor; each entry also lists the property
      // names used for reflection. In the GetMonthlyResultsByTypeResponse entry, the trailing
      // array with one null marks a nested type that has no CLR class of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Zenrinia.Grpc.Shared.WeekDaysFlagsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.ActiveEmployeeDto), global::Zenrinia.Grpc.Services.Stats.ActiveEmployeeDto.Parser, new[]{ "IdEmployee", "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.GetActiveEmployeesRequest), global::Zenrinia.Grpc.Services.Stats.GetActiveEmployeesRequest.Parser, new[]{ "IdCompany", "IdEmployees", "Year" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.GetActiveEmployeesResponse), global::Zenrinia.Grpc.Services.Stats.GetActiveEmployeesResponse.Parser, new[]{ "Results" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.GetMonthlyResultsByTypeRequest), global::Zenrinia.Grpc.Services.Stats.GetMonthlyResultsByTypeRequest.Parser, new[]{ "IdCompany", "IdEmployee", "Year", "Month" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.GetMonthlyResultsByTypeResponse), global::Zenrinia.Grpc.Services.Stats.GetMonthlyResultsByTypeResponse.Parser, new[]{ "MinutesByType" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.GetOvertimeNotAuthorizedRequest), global::Zenrinia.Grpc.Services.Stats.GetOvertimeNotAuthorizedRequest.Parser, new[]{ "IdCompany", "IdEmployees", "FromDate", "ToDate", "WeekDaysFlags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.OvertimeNotAuthorizedDto), global::Zenrinia.Grpc.Services.Stats.OvertimeNotAuthorizedDto.Parser, new[]{ "IdEmployee", "DayDate", "OvertimeNotAuthorized" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.GetOvertimeNotAuthorizedResponse), global::Zenrinia.Grpc.Services.Stats.GetOvertimeNotAuthorizedResponse.Parser, new[]{ "Results" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.GetResultsRequest), global::Zenrinia.Grpc.Services.Stats.GetResultsRequest.Parser, new[]{ "IdCompany", "IdEmployees", "FromDate", "ToDate", "PresenceResults", "AbsenceResults", "OvertimeResults", "NumericResults", "OtherResults" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.ResultDto), global::Zenrinia.Grpc.Services.Stats.ResultDto.Parser, new[]{ "IdEmployee", "DayDate", "IdBaseVoice", "TimeMinutes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.GetResultsResponse), global::Zenrinia.Grpc.Services.Stats.GetResultsResponse.Parser, new[]{ "Results" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.GetWorkedDaysRequest), global::Zenrinia.Grpc.Services.Stats.GetWorkedDaysRequest.Parser, new[]{ "IdCompany", "IdEmployees", "FromDate", "ToDate", "WeekDaysFlags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.WorkedDaysEmployeeDto), global::Zenrinia.Grpc.Services.Stats.WorkedDaysEmployeeDto.Parser, new[]{ "IdEmployee", "WorkedDaysCount", "AbsenceDaysCount" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.WorkedDaysDto), global::Zenrinia.Grpc.Services.Stats.WorkedDaysDto.Parser, new[]{ "AllDaysCount", "EmployeesResults" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Stats.GetWorkedDaysResponse), global::Zenrinia.Grpc.Services.Stats.GetWorkedDaysResponse.Parser, new[]{ "Result" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class ActiveEmployeeDto : pb::IMessage<ActiveEmployeeDto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser for every read of this type; the factory lambda gives each parse a new,
    /// empty instance, so parsed messages never share field state.
    /// </summary>
    private static readonly pb::MessageParser<ActiveEmployeeDto> _parser = new pb::MessageParser<ActiveEmployeeDto>(() => new ActiveEmployeeDto());
    /// <summary>
    /// Holds fields whose tags InternalMergeFrom does not recognize, so they are written back out
    /// on the next write; it stays null until the first such field arrives. Methods below either
    /// test it for null or pass it to static UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Static entry point for parsing; for example, Parser.ParseFrom(bytes) yields a new message
    /// filled in by InternalMergeFrom.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ActiveEmployeeDto> Parser { get { return _parser; } }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message type in the file descriptor, which matches
      // its first place in the type-info array of the static constructor; reordering one without
      // the other would bind the wrong schema to this class.
      get { return global::Zenrinia.Grpc.Services.Stats.StatsReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member, so code that works through IMessage gets the same descriptor as
      // the static property.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ActiveEmployeeDto() {
      // Under C# partial-method rules, this call is removed when no other part of the class
      // implements OnConstruction, so it costs nothing in that case.
      OnConstruction();
    }

    /// <summary>
    /// Hook for another partial part of ActiveEmployeeDto to run setup in every constructor,
    /// including the copy constructor, which chains here through this().
    /// </summary>
    partial void OnConstruction();

    /// <summary>
    /// Chains to the parameterless constructor first, so OnConstruction also runs for copies before
    /// any field is assigned.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ActiveEmployeeDto(ActiveEmployeeDto other) : this() {
      // All thirteen fields are value types, so plain assignment gives an independent copy.
      idEmployee_ = other.idEmployee_;
      january_ = other.january_;
      february_ = other.february_;
      march_ = other.march_;
      april_ = other.april_;
      may_ = other.may_;
      june_ = other.june_;
      july_ = other.july_;
      august_ = other.august_;
      september_ = other.september_;
      october_ = other.october_;
      november_ = other.november_;
      december_ = other.december_;
      // The unknown-field set is cloned rather than shared, so later merges into the copy leave
      // the source untouched.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ActiveEmployeeDto Clone() {
      // Deep copy through the copy constructor: every scalar field is copied and the unknown-field
      // set is cloned.
      return new ActiveEmployeeDto(this);
    }

    /// <summary>Field number for the "idEmployee" field.</summary>
    public const int IdEmployeeFieldNumber = 1;
    /// <summary>
    /// Proto3 scalar with no presence tracking: 0 means both "unset" and "zero", and it is the
    /// value after construction.
    /// </summary>
    private long idEmployee_;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long IdEmployee {
      get { return idEmployee_; }
      set {
        // Any long is accepted, including 0 and negatives; no range check is made here.
        idEmployee_ = value;
      }
    }

    /// <summary>Field number for the "january" field.</summary>
    public const int JanuaryFieldNumber = 2;
    /// <summary>
    /// Month counters are int32 and start at 0; like every field in this message, they are left out
    /// of the encoding while they are 0.
    /// </summary>
    private int january_;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int January {
      get { return january_; }
      set {
        // Accepts any int, including negatives, which cost ten bytes on the wire (see
        // CalculateSize).
        january_ = value;
      }
    }

    /// <summary>Field number for the "february" field.</summary>
    public const int FebruaryFieldNumber = 3;
    private int february_;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int February {
      get { return february_; }
      set {
        february_ = value;
      }
    }

    /// <summary>Field number for the "march" field.</summary>
    public const int MarchFieldNumber = 4;
    private int march_;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int March {
      get { return march_; }
      set {
        march_ = value;
      }
    }

    /// <summary>Field number for the "april" field.</summary>
    public const int AprilFieldNumber = 5;
    private int april_;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int April {
      get { return april_; }
      set {
        april_ = value;
      }
    }

    /// <summary>Field number for the "may" field.</summary>
    public const int MayFieldNumber = 6;
    private int may_;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int May {
      get { return may_; }
      set {
        may_ = value;
      }
    }

    /// <summary>Field number for the "june" field.</summary>
    public const int JuneFieldNumber = 7;
    private int june_;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int June {
      get { return june_; }
      set {
        june_ = value;
      }
    }

    /// <summary>Field number for the "july" field.</summary>
    public const int JulyFieldNumber = 8;
    private int july_;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int July {
      get { return july_; }
      set {
        july_ = value;
      }
    }

    /// <summary>Field number for the "august" field.</summary>
    public const int AugustFieldNumber = 9;
    private int august_;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int August {
      get { return august_; }
      set {
        august_ = value;
      }
    }

    /// <summary>Field number for the "september" field.</summary>
    public const int SeptemberFieldNumber = 10;
    private int september_;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int September {
      get { return september_; }
      set {
        september_ = value;
      }
    }

    /// <summary>Field number for the "october" field.</summary>
    public const int OctoberFieldNumber = 11;
    private int october_;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int October {
      get { return october_; }
      set {
        october_ = value;
      }
    }

    /// <summary>Field number for the "november" field.</summary>
    public const int NovemberFieldNumber = 12;
    private int november_;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int November {
      get { return november_; }
      set {
        november_ = value;
      }
    }

    /// <summary>Field number for the "december" field.</summary>
    public const int DecemberFieldNumber = 13;
    private int december_;
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int December {
      get { return december_; }
      set {
        december_ = value;
      }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The 'as' cast turns any object of another type into null, which the typed overload treats
      // as not equal.
      return Equals(other as ActiveEmployeeDto);
    }

    /// <summary>
    /// Compares in field-number order and returns at the first mismatch; two messages are equal
    /// only when all thirteen values and the unknown-field sets match.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ActiveEmployeeDto other) {
      // A null argument is never equal, even though a default message and a missing one would
      // encode the same way.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // A message compared with itself is equal at once, without reading any fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IdEmployee != other.IdEmployee) return false;
      if (January != other.January) return false;
      if (February != other.February) return false;
      if (March != other.March) return false;
      if (April != other.April) return false;
      if (May != other.May) return false;
      if (June != other.June) return false;
      if (July != other.July) return false;
      if (August != other.August) return false;
      if (September != other.September) return false;
      if (October != other.October) return false;
      if (November != other.November) return false;
      if (December != other.December) return false;
      // The static object.Equals handles either set being null; two null sets count as equal, and
      // a null set against a non-null set does not.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each nonzero field, so zero fields add nothing, just
      // as they are skipped when writing. Example: IdEmployee 7, January 3, all else 0 and no
      // unknown fields gives 1 ^ 7 ^ 3 = 5. Because XOR is used, two fields with the same value
      // cancel out: January = February = 4 adds nothing.
      int hash = 1;
      if (IdEmployee != 0L) hash ^= IdEmployee.GetHashCode();
      if (January != 0) hash ^= January.GetHashCode();
      if (February != 0) hash ^= February.GetHashCode();
      if (March != 0) hash ^= March.GetHashCode();
      if (April != 0) hash ^= April.GetHashCode();
      if (May != 0) hash ^= May.GetHashCode();
      if (June != 0) hash ^= June.GetHashCode();
      if (July != 0) hash ^= July.GetHashCode();
      if (August != 0) hash ^= August.GetHashCode();
      if (September != 0) hash ^= September.GetHashCode();
      if (October != 0) hash ^= October.GetHashCode();
      if (November != 0) hash ^= November.GetHashCode();
      if (December != 0) hash ^= December.GetHashCode();
      // Unknown fields also take part in the hash, in line with Equals, which compares them too.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for diagnostics; the DebuggerDisplay attribute on the
      // class shows this text in the debugger.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the message to the stream, which calls back into InternalWriteTo below;
      // CalculateSize gives the exact byte count beforehand when a length prefix is needed.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, each as a one-byte tag followed by a
      // varint. The tag is field number × 8 plus wire type 0, so field 1 gives 8 and field 13
      // gives 104, and a field that is 0 writes nothing.
      if (IdEmployee != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(IdEmployee);
      }
      if (January != 0) {
        // Tag 16 is field 2 (2 × 8 + 0); the month tags go up in steps of 8, up to 104 for
        // December.
        output.WriteRawTag(16);
        output.WriteInt32(January);
      }
      if (February != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(February);
      }
      if (March != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(March);
      }
      if (April != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(April);
      }
      if (May != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(May);
      }
      if (June != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(June);
      }
      if (July != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(July);
      }
      if (August != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(August);
      }
      if (September != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(September);
      }
      if (October != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(October);
      }
      if (November != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(November);
      }
      if (December != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(December);
      }
      // Unknown fields are appended after all known ones, so a message read with fields it does
      // not recognize writes them out again.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Must return exactly the number of bytes InternalWriteTo writes, field by field under the
    /// same nonzero tests. Each nonzero field costs one tag byte, since every tag here is below
    /// 128, plus its varint length. Example: IdEmployee = 300 and March = 5, all else 0, gives (1 +
    /// 2) + (1 + 1) = 5 bytes.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (IdEmployee != 0L) {
        // An int64 varint takes 1 to 10 bytes, seven bits per byte; ids from 1 to 127 take one
        // byte.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(IdEmployee);
      }
      if (January != 0) {
        // A negative int32 is sign-extended to 64 bits on the wire, so it costs 10 bytes; a month
        // value of -1 adds 11 to the size.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(January);
      }
      if (February != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(February);
      }
      if (March != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(March);
      }
      if (April != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(April);
      }
      if (May != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(May);
      }
      if (June != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(June);
      }
      if (July != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(July);
      }
      if (August != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(August);
      }
      if (September != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(September);
      }
      if (October != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(October);
      }
      if (November != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(November);
      }
      if (December != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(December);
      }
      // The unknown-field set reports its own encoded length, which matches what it writes at the
      // end of InternalWriteTo.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Copies only the nonzero fields of other, so a merge can never reset a field to 0. Example:
    /// merging {January = 0, May = 4} into {January = 9} leaves January at 9 and sets May to 4.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ActiveEmployeeDto other) {
      // Merging null is a no-op and leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Each field is overwritten, not added to, when the other message holds a nonzero value.
      if (other.IdEmployee != 0L) {
        IdEmployee = other.IdEmployee;
      }
      if (other.January != 0) {
        January = other.January;
      }
      if (other.February != 0) {
        February = other.February;
      }
      if (other.March != 0) {
        March = other.March;
      }
      if (other.April != 0) {
        April = other.April;
      }
      if (other.May != 0) {
        May = other.May;
      }
      if (other.June != 0) {
        June = other.June;
      }
      if (other.July != 0) {
        July = other.July;
      }
      if (other.August != 0) {
        August = other.August;
      }
      if (other.September != 0) {
        September = other.September;
      }
      if (other.October != 0) {
        October = other.October;
      }
      if (other.November != 0) {
        November = other.November;
      }
      if (other.December != 0) {
        December = other.December;
      }
      // The unknown fields of both messages are combined; the helper takes the current set, which
      // may be null, and its result replaces it.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads through the stream, which calls back into InternalMergeFrom below; fields the input
      // does not carry keep their current values.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Auto-generated code.")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // Loops until ReadTag returns 0, which marks the end of the input. Each known tag assigns
      // its field, so when a field appears twice, the last value wins.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below is kept in _unknownFields rather than dropped, including a
            // known field number sent with another wire type: field 2 as length-delimited is tag
            // 18, not 16.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // Tag 8 is field 1 as a varint and fills the 64-bit employee id.
            IdEmployee = input.ReadInt64();
            break;
          }
          case 16: {
            // Tags 16 through 104 map to January through December in steps of 8, in the same order
            // InternalWriteTo writes them.
            January = input.ReadInt32();
            break;
          }
          case 24: {
            February = input.ReadInt32();
            break;
          }
          case 32: {
            March = input.ReadInt32();
            break;
          }
          case 40: {
            April = input.ReadInt32();
            break;
          }
          case 48: {
            May = input.ReadInt32();
            break;
          }
          case 56: {
            June = input.ReadInt32();
            break;
          }
          case 64: {
            July = input.ReadInt32();
            break;
          }
          case 72: {
            August = input.ReadInt32();
            break;
          }
          case 80: {
            September = input.ReadInt32();
            break;
          }
          case 88: {
            October = input.ReadInt32();
            break;
          }
          case 96: {
            November = input.ReadInt32();
            break;
          }
          case 104: {
            // Tag 104 is field 13 × 8, the last known field; any higher tag goes to the default
            // branch.
            December = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
