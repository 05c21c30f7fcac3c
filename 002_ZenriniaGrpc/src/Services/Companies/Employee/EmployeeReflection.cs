#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Services.Companies.Employee {

  /// <summary>Holder for reflection information generated from Protos/Companies/employee.proto</summary>
  public static partial class EmployeeReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/Companies/employee.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The getter just returns the static field. C# runs the static constructor before the first
      // access to any static member, so callers never get an unset field from here. If that
      // constructor throws, for example on malformed base64 or a type table that does not match
      // the serialized messages, the runtime raises TypeInitializationException. It does so on
      // this access and on every later access in the same process. The class then cannot recover
      // without a restart. Code that reads message or service descriptors through this property
      // depends on the constructor having succeeded.
      get { return descriptor; }
    }
    /// <summary>
    /// Backing field for Descriptor. In this file it is assigned in exactly one place, the static
    /// constructor below, and nothing reassigns it afterwards. Because it is written once during
    /// type initialization, which the runtime serializes across threads, concurrent readers all see
    /// the same fully built FileDescriptor instance. It is not declared readonly, so that
    /// single-assignment rule rests only on this file's code. Any new code that writes to it would
    /// replace the descriptor other callers may already hold.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this constructor once per application domain, holding a lock so that only
    /// one thread does the work. Order matters. The bytes are decoded first, and then the
    /// dependency array at the FromGeneratedCode call is evaluated. Reading each dependency's
    /// Descriptor property runs that class's own static constructor, so every imported file,
    /// including the Empty, Timestamp and Wrappers descriptors, is built before this one. An
    /// exception in any dependency's initialization propagates out of here, and this type's
    /// initialization fails with it.
    /// </summary>
    static EmployeeReflection() {
      // string.Concat joins the fixed-width pieces into one base64 string, and
      // Convert.FromBase64String turns it into the serialized file descriptor bytes. Where the
      // text is split into pieces has no effect; only the joined result counts. If an edit leaves
      // the joined text at a length that is not a multiple of four, or adds a character outside
      // the base64 alphabet, FromBase64String throws FormatException. Type initialization then
      // fails as described at the Descriptor getter. Padding the text or changing one character
      // still decodes, but it yields different bytes that the parse below may reject.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch9Qcm90b3MvQ29tcGFuaWVzL2VtcGxveWVlLnByb3RvGhtnb29nbGUvcHJv",
            "dG9idWYvZW1wdHkucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAu",
            "cHJvdG8aHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVycy5wcm90bxojUHJvdG9z",
            "L0F0dGVuZGFuY2UvTW9kZWwvZW51bXMucHJvdG8aIlByb3Rvcy9Db21wYW5p",
            "ZXMvTW9kZWwvZW51bXMucHJvdG8aJFByb3Rvcy9Db21wYW5pZXMvTW9kZWwv",
            "Y29tcGFueS5wcm90bxolUHJvdG9zL0NvbXBhbmllcy9Nb2RlbC9lbXBsb3ll",
            "ZS5wcm90bxo5UHJvdG9zL0NvbXBhbmllcy9Nb2RlbC9lbXBsb3llZV9hcHBs",
            "aWNhYmxlX3NldHRpbmdzLnByb3RvGi9Qcm90b3MvQ29tcGFuaWVzL01vZGVs",
            "L2VtcGxveWVlX3RyZWVfbm9kZS5wcm90byJqChlBbHRlckVtcGxveWVlc1Rh",
            "Z3NSZXF1ZXN0EhMKC2lkRW1wbG95ZWVzGAEgAygDEgwKBHRhZ3MYAiADKAkS",
            "KgoOYWx0ZXJPcGVyYXRpb24YAyABKA4yEi5BbHRlclRhZ09wZXJhdGlvbiJ5",
            "Ch1Bc3NpZ25FbXBsb3llZVNldHRpbmdzUmVxdWVzdBIRCglpZENvbXBhbnkY",
            "ASABKAMSEwoLaWRFbXBsb3llZXMYAiADKAMSMAoIc2V0dGluZ3MYAyABKAsy",
            "Hi5FbXBsb3llZUFwcGxpY2FibGVTZXR0aW5nc0R0byKCAQofQXNzaWduVG9F",
            "bXBsb3llZUNhdGVnb3J5UmVxdWVzdBIRCglpZENvbXBhbnkYASABKAMSEwoL",
            "aWRFbXBsb3llZXMYAiADKAMSNwoSaWRFbXBsb3llZUNhdGVnb3J5GAMgASgL",
            "MhsuZ29vZ2xlLnByb3RvYnVmLkludDY0VmFsdWUiegobQXNzaWduVG9QbGFu",
            "bmluZ1VuaXRSZXF1ZXN0EhEKCWlkQ29tcGFueRgBIAEoAxITCgtpZEVtcGxv",
            "eWVlcxgCIAMoAxIzCg5pZFBsYW5uaW5nVW5pdBgDIAEoCzIbLmdvb2dsZS5w",
            "cm90b2J1Zi5JbnQ2NFZhbHVlIskCChBBYnNlbnRQcmVzZW50RHRvEhIKCmlk",
            "RW1wbG95ZWUYASABKAMSEQoJaXNQcmVzZW50GAIgASgIEi8KC2xhc3RDbG9j",
            "a0luGAMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIWCg5oYXNM",
            "YXN0Q2xvY2tJbhgEIAEoCBIwCgxsYXN0Q2xvY2tPdXQYBSABKAsyGi5nb29n",
            "bGUucHJvdG9idWYuVGltZXN0YW1wEhcKD2hhc0xhc3RDbG9ja091dBgGIAEo",
            "CBIVCg1hYnNlbmNlUHJvb2ZzGAcgASgJEjUKEElkQ2xvY2tpbmdDYXVzYWwY",
            "CCABKAsyGy5nb29nbGUucHJvdG9idWYuSW50NjRWYWx1ZRISCgp0ZXJtaW5h",
            "bElkGAkgASgJEhgKEGFjY2Vzc1Rlcm1pbmFsSWQYCiABKAki2gIKGUdldEFi",
            "c2VudHNQcmVzZW50c1JlcXVlc3QSEQoJaWRDb21wYW55GAEgASgDEh0KFXNl",
            "YXJjaEluRGF0ZVRpbWVSYW5nZRgCIAEoCBIxCg1kYXRlVGltZVN0YXJ0GAMg",
            "ASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIvCgtkYXRlVGltZUVu",
            "ZBgEIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASDwoHcHJlc2Vu",
            "dBgFIAEoCBIOCgZhYnNlbnQYBiABKAgSEwoLaWRFbXBsb3llZXMYByADKAMS",
            "HAoUY2xvY2tpbmdUZXJtaW5hbENvZGUYCCABKAkSLwoSY2xvY2tpbmdTb3Vy",
            "Y2VUeXBlGAkgASgOMhMuQ2xvY2tpbmdTb3VyY2VUeXBlEiIKGmZpbHRlckJ5",
            "Q2xvY2tpbmdTb3VyY2VUeXBlGAogASgIIkAKGkdldEFic2VudHNQcmVzZW50",
            "c1Jlc3BvbnNlEiIKB3Jlc3VsdHMYASADKAsyES5BYnNlbnRQcmVzZW50RHRv",
            "IiAKEkdldEVtcGxveWVlUmVxdWVzdBIKCgJpZBgBIAEoAyI1ChNHZXRFbXBs",
            "b3llZVJlc3BvbnNlEh4KCGVtcGxveWVlGAEgASgLMgwuRW1wbG95ZWVEdG8i",
            "KAoTR2V0RW1wbG95ZWVzUmVxdWVzdBIRCglpZENvbXBhbnkYASABKAMiNwoU",
            "R2V0RW1wbG95ZWVzUmVzcG9uc2USHwoJZW1wbG95ZWVzGAEgAygLMgwuRW1w",
            "bG95ZWVEdG8iQgoYR2V0RW1wbG95ZWVzQnlJZHNSZXF1ZXN0EhEKCWlkQ29t",
            "cGFueRgBIAEoAxITCgtpZEVtcGxveWVlcxgCIAMoAyI8ChlHZXRFbXBsb3ll",
            "ZXNCeUlkc1Jlc3BvbnNlEh8KCWVtcGxveWVlcxgBIAMoCzIMLkVtcGxveWVl",
            "RHRvIlYKIUdldEVtcGxveWVlc0ZvclJlc3BvbnNpYmxlUmVxdWVzdBIVCg1p",
            "ZFJlc3BvbnNpYmxlGAEgASgDEhoKEmluY2x1ZGVSZXNwb25zaWJsZRgCIAEo",
            "CCJFCiJHZXRFbXBsb3llZXNGb3JSZXNwb25zaWJsZVJlc3BvbnNlEh8KCWVt",
            "cGxveWVlcxgBIAMoCzIMLkVtcGxveWVlRHRvIkoKG0dldExpbmthYmxlRW1w",
            "bG95ZWVzUmVxdWVzdBIRCglpZENvbXBhbnkYASABKAMSGAoQaWRDb21wYW5p",
            "ZXNHcm91cBgCIAEoAyJfChxHZXRMaW5rYWJsZUVtcGxveWVlc1Jlc3BvbnNl",
            "Eh4KCWNvbXBhbmllcxgBIAMoCzILLkNvbXBhbnlEdG8SHwoJZW1wbG95ZWVz",
            "GAIgAygLMgwuRW1wbG95ZWVEdG8ikQEKIkdldEVtcGxveWVlSWRzV2l0aEFu",
            "b21hbGllc1JlcXVlc3QSEQoJaWRDb21wYW55GAEgASgDEiwKCGZyb21EYXRl",
            "GAIgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIqCgZ0b0RhdGUY",
            "AyABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wIjoKI0dldEVtcGxv",
            "eWVlSWRzV2l0aEFub21hbGllc1Jlc3BvbnNlEhMKC2lkRW1wbG95ZWVzGAEg",
            "AygDIigKE0dldFRyZWVOb2Rlc1JlcXVlc3QSEQoJaWRDb21wYW55GAEgASgD",
            "IjwKFEdldFRyZWVOb2Rlc1Jlc3BvbnNlEiQKBW5vZGVzGAEgAygLMhUuRW1w",
            "bG95ZWVzVHJlZU5vZGVEdG8ihAEKIUdldFRyZWVOb2Rlc0ZvclJlc3BvbnNp",
            "YmxlUmVxdWVzdBIVCg1pZFJlc3BvbnNpYmxlGAEgASgDEhoKEmluY2x1ZGVS",
            "ZXNwb25zaWJsZRgCIAEoCBIsCgx0cmVlVmlld01vZGUYAyABKA4yFi5FbXBs",
            "b3llZXNUcmVlVmlld01vZGUiSgoiR2V0VHJlZU5vZGVzRm9yUmVzcG9uc2li",
            "bGVSZXNwb25zZRIkCgVub2RlcxgBIAMoCzIVLkVtcGxveWVlc1RyZWVOb2Rl",
            "RHRvImgKIVNldEVtcGxveWVlSm9ic0xvY2tpbmdEYXRlUmVxdWVzdBISCgpp",
            "ZEVtcGxveWVlGAEgASgDEi8KC2xvZ2tpbmdEYXRlGAIgASgLMhouZ29vZ2xl",
            "LnByb3RvYnVmLlRpbWVzdGFtcCKcAQomU2V0RW1wbG95ZWVzRXhwZW5zZXNM",
            "b2NraW5nRGF0ZVJlcXVlc3QSEQoJaWRDb21wYW55GAEgASgDEhMKC2lkRW1w",
            "bG95ZWVzGAIgAygDEi8KC2xvY2tpbmdEYXRlGAMgASgLMhouZ29vZ2xlLnBy",
            "b3RvYnVmLlRpbWVzdGFtcBIZChFmb3JjZVByZXZpb3VzRGF0ZRgEIAEoCCIj",
            "ChVEZWxldGVFbXBsb3llZVJlcXVlc3QSCgoCaWQYASABKAMiUAoTU2F2ZUVt",
            "cGxveWVlUmVxdWVzdBIeCghlbXBsb3llZRgBIAEoCzIMLkVtcGxveWVlRHRv",
            "EhkKEWF1ZGl0VHJhaWxDb21tZW50GAIgASgJIjYKFFNhdmVFbXBsb3llZVJl",
            "c3BvbnNlEh4KCGVtcGxveWVlGAEgASgLMgwuRW1wbG95ZWVEdG8qUAoRQWx0",
            "ZXJUYWdPcGVyYXRpb24SGwoXQUxURVJfVEFHX09QRUFSVElPTl9BREQQABIe",
            "ChpBTFRFUl9UQUdfT1BFQVJUSU9OX1JFTU9WRRABMu4KChNFbXBsb3llZUdy",
            "cGNTZXJ2aWNlEkgKEkFsdGVyRW1wbG95ZWVzVGFncxIaLkFsdGVyRW1wbG95",
            "ZWVzVGFnc1JlcXVlc3QaFi5nb29nbGUucHJvdG9idWYuRW1wdHkSUAoWQXNz",
            "aWduRW1wbG95ZWVTZXR0aW5ncxIeLkFzc2lnbkVtcGxveWVlU2V0dGluZ3NS",
            "ZXF1ZXN0GhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5ElQKGEFzc2lnblRvRW1w",
            "bG95ZWVDYXRlZ29yeRIgLkFzc2lnblRvRW1wbG95ZWVDYXRlZ29yeVJlcXVl",
            "c3QaFi5nb29nbGUucHJvdG9idWYuRW1wdHkSTAoUQXNzaWduVG9QbGFubmlu",
            "Z1VuaXQSHC5Bc3NpZ25Ub1BsYW5uaW5nVW5pdFJlcXVlc3QaFi5nb29nbGUu",
            "cHJvdG9idWYuRW1wdHkSTQoSR2V0QWJzZW50c1ByZXNlbnRzEhouR2V0QWJz",
            "ZW50c1ByZXNlbnRzUmVxdWVzdBobLkdldEFic2VudHNQcmVzZW50c1Jlc3Bv",
            "bnNlEjgKC0dldEVtcGxveWVlEhMuR2V0RW1wbG95ZWVSZXF1ZXN0GhQuR2V0",
            "RW1wbG95ZWVSZXNwb25zZRI7CgxHZXRFbXBsb3llZXMSFC5HZXRFbXBsb3ll",
            "ZXNSZXF1ZXN0GhUuR2V0RW1wbG95ZWVzUmVzcG9uc2USSgoRR2V0RW1wbG95",
            "ZWVzQnlJZHMSGS5HZXRFbXBsb3llZXNCeUlkc1JlcXVlc3QaGi5HZXRFbXBs",
            "b3llZXNCeUlkc1Jlc3BvbnNlEmUKGkdldEVtcGxveWVlc0ZvclJlc3BvbnNp",
            "YmxlEiIuR2V0RW1wbG95ZWVzRm9yUmVzcG9uc2libGVSZXF1ZXN0GiMuR2V0",
            "RW1wbG95ZWVzRm9yUmVzcG9uc2libGVSZXNwb25zZRJTChRHZXRMaW5rYWJs",
            "ZUVtcGxveWVlcxIcLkdldExpbmthYmxlRW1wbG95ZWVzUmVxdWVzdBodLkdl",
            "dExpbmthYmxlRW1wbG95ZWVzUmVzcG9uc2USZQoaR2V0VHJlZU5vZGVzRm9y",
            "UmVzcG9uc2libGUSIi5HZXRUcmVlTm9kZXNGb3JSZXNwb25zaWJsZVJlcXVl",
            "c3QaIy5HZXRUcmVlTm9kZXNGb3JSZXNwb25zaWJsZVJlc3BvbnNlEmgKG0dl",
            "dEVtcGxveWVlSWRzV2l0aEFub21hbGllcxIjLkdldEVtcGxveWVlSWRzV2l0",
            "aEFub21hbGllc1JlcXVlc3QaJC5HZXRFbXBsb3llZUlkc1dpdGhBbm9tYWxp",
            "ZXNSZXNwb25zZRI7CgxHZXRUcmVlTm9kZXMSFC5HZXRUcmVlTm9kZXNSZXF1",
            "ZXN0GhUuR2V0VHJlZU5vZGVzUmVzcG9uc2USWAoaU2V0RW1wbG95ZWVKb2Jz",
            "TG9ja2luZ0RhdGUSIi5TZXRFbXBsb3llZUpvYnNMb2NraW5nRGF0ZVJlcXVl",
            "c3QaFi5nb29nbGUucHJvdG9idWYuRW1wdHkSYgofU2V0RW1wbG95ZWVzRXhw",
            "ZW5zZXNMb2NraW5nRGF0ZRInLlNldEVtcGxveWVlc0V4cGVuc2VzTG9ja2lu",
            "Z0RhdGVSZXF1ZXN0GhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5EkAKDkRlbGV0",
            "ZUVtcGxveWVlEhYuRGVsZXRlRW1wbG95ZWVSZXF1ZXN0GhYuZ29vZ2xlLnBy",
            "b3RvYnVmLkVtcHR5EjsKDFNhdmVFbXBsb3llZRIULlNhdmVFbXBsb3llZVJl",
            "cXVlc3QaFS5TYXZlRW1wbG95ZWVSZXNwb25zZUIrqgIoVGVtcG9yYS5HcnBj",
            "LlNlcnZpY2VzLkNvbXBhbmllcy5FbXBsb3llZWIGcHJvdG8z"));
      // FromGeneratedCode parses the bytes as a file descriptor and resolves its imports against
      // the nine descriptors passed in: three well-known types and six model files. It then binds
      // CLR types by position. The first array lists the single top-level enum, AlterTagOperation,
      // and null means no extensions. The 28 message entries pair by index with the messages in
      // the serialized data, so adding, removing or reordering one shifts every later pairing.
      // Each name array lists C# property names in field order. The four trailing nulls mean no
      // oneofs, nested enums, extensions or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.EnumsReflection.Descriptor, global::Zenrinia.Grpc.Model.Companies.EnumsReflection.Descriptor, global::Zenrinia.Grpc.Model.Companies.CompanyReflection.Descriptor, global::Zenrinia.Grpc.Model.Companies.EmployeeReflection.Descriptor, global::Zenrinia.Grpc.Model.Companies.EmployeeApplicableSettingsReflection.Descriptor, global::Zenrinia.Grpc.Model.Companies.EmployeeTreeNodeReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Zenrinia.Grpc.Services.Companies.Employee.AlterTagOperation), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.AlterEmployeesTagsRequest), global::Zenrinia.Grpc.Services.Companies.Employee.AlterEmployeesTagsRequest.Parser, new[]{ "IdEmployees", "Tags", "AlterOperation" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.AssignEmployeeSettingsRequest), global::Zenrinia.Grpc.Services.Companies.Employee.AssignEmployeeSettingsRequest.Parser, new[]{ "IdCompany", "IdEmployees", "Settings" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.AssignToEmployeeCategoryRequest), global::Zenrinia.Grpc.Services.Companies.Employee.AssignToEmployeeCategoryRequest.Parser, new[]{ "IdCompany", "IdEmployees", "IdEmployeeCategory" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.AssignToPlanningUnitRequest), global::Zenrinia.Grpc.Services.Companies.Employee.AssignToPlanningUnitRequest.Parser, new[]{ "IdCompany", "IdEmployees", "IdPlanningUnit" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.AbsentPresentDto), global::Zenrinia.Grpc.Services.Companies.Employee.AbsentPresentDto.Parser, new[]{ "IdEmployee", "IsPresent", "LastClockIn", "HasLastClockIn", "LastClockOut", "HasLastClockOut", "AbsenceProofs", "IdClockingCausal", "TerminalId", "AccessTerminalId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetAbsentsPresentsRequest), global::Zenrinia.Grpc.Services.Companies.Employee.GetAbsentsPresentsRequest.Parser, new[]{ "IdCompany", "SearchInDateTimeRange", "DateTimeStart", "DateTimeEnd", "Present", "Absent", "IdEmployees", "ClockingTerminalCode", "ClockingSourceType", "FilterByClockingSourceType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetAbsentsPresentsResponse), global::Zenrinia.Grpc.Services.Companies.Employee.GetAbsentsPresentsResponse.Parser, new[]{ "Results" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeeRequest), global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeeRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeeResponse), global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeeResponse.Parser, new[]{ "Employee" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeesRequest), global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeesRequest.Parser, new[]{ "IdCompany" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeesResponse), global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeesResponse.Parser, new[]{ "Employees" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeesByIdsRequest), global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeesByIdsRequest.Parser, new[]{ "IdCompany", "IdEmployees" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeesByIdsResponse), global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeesByIdsResponse.Parser, new[]{ "Employees" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeesForResponsibleRequest), global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeesForResponsibleRequest.Parser, new[]{ "IdResponsible", "IncludeResponsible" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeesForResponsibleResponse), global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeesForResponsibleResponse.Parser, new[]{ "Employees" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetLinkableEmployeesRequest), global::Zenrinia.Grpc.Services.Companies.Employee.GetLinkableEmployeesRequest.Parser, new[]{ "IdCompany", "IdCompaniesGroup" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetLinkableEmployeesResponse), global::Zenrinia.Grpc.Services.Companies.Employee.GetLinkableEmployeesResponse.Parser, new[]{ "Companies", "Employees" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeeIdsWithAnomaliesRequest), global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeeIdsWithAnomaliesRequest.Parser, new[]{ "IdCompany", "FromDate", "ToDate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeeIdsWithAnomaliesResponse), global::Zenrinia.Grpc.Services.Companies.Employee.GetEmployeeIdsWithAnomaliesResponse.Parser, new[]{ "IdEmployees" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetTreeNodesRequest), global::Zenrinia.Grpc.Services.Companies.Employee.GetTreeNodesRequest.Parser, new[]{ "IdCompany" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetTreeNodesResponse), global::Zenrinia.Grpc.Services.Companies.Employee.GetTreeNodesResponse.Parser, new[]{ "Nodes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetTreeNodesForResponsibleRequest), global::Zenrinia.Grpc.Services.Companies.Employee.GetTreeNodesForResponsibleRequest.Parser, new[]{ "IdResponsible", "IncludeResponsible", "TreeViewMode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.GetTreeNodesForResponsibleResponse), global::Zenrinia.Grpc.Services.Companies.Employee.GetTreeNodesForResponsibleResponse.Parser, new[]{ "Nodes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.SetEmployeeJobsLockingDateRequest), global::Zenrinia.Grpc.Services.Companies.Employee.SetEmployeeJobsLockingDateRequest.Parser, new[]{ "IdEmployee", "LogkingDate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.SetEmployeesExpensesLockingDateRequest), global::Zenrinia.Grpc.Services.Companies.Employee.SetEmployeesExpensesLockingDateRequest.Parser, new[]{ "IdCompany", "IdEmployees", "LockingDate", "ForcePreviousDate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.DeleteEmployeeRequest), global::Zenrinia.Grpc.Services.Companies.Employee.DeleteEmployeeRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.SaveEmployeeRequest), global::Zenrinia.Grpc.Services.Companies.Employee.SaveEmployeeRequest.Parser, new[]{ "Employee", "AuditTrailComment" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Companies.Employee.SaveEmployeeResponse), global::Zenrinia.Grpc.Services.Companies.Employee.SaveEmployeeResponse.Parser, new[]{ "Employee" }, null, null, null, null)
          }));
    }
    #endregion
  }
}
#endregion Designer generated code
