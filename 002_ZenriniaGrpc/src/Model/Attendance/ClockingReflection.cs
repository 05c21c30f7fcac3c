/*
 * Builds and exposes the protobuf file descriptor that lets Google.Protobuf reflection describe
 * ClockingDto. The static constructor decodes an embedded base64 schema and links it to the
 * Timestamp, clocking-data and enums descriptors it depends on. It then maps the one message to
 * its CLR type, parser and property names, and callers read the result through Descriptor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Attendance {

  /// <summary>Holder for reflection information generated from Protos/Attendance/Model/clocking.proto</summary>
  public static class ClockingReflection {
    #region Descriptor

    /// <summary>
    /// Assigned once, by the static constructor, and not written anywhere else.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The static constructor finishes before this getter first runs, so the value is already set;
    /// if construction threw, reading it raises TypeInitializationException instead.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Reading each dependency's Descriptor runs that class's own static constructor first, so
    /// dependencies are built before this schema links to them.
    /// </summary>
    static ClockingReflection() {
      // A malformed string would make FromBase64String throw FormatException, which surfaces as
      // TypeInitializationException on first use of this class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiZQcm90b3MvQXR0ZW5kYW5jZS9Nb2RlbC9jbG9ja2luZy5wcm90bxofZ29v",
            "Z2xlL3Byb3RvYnVmL3RpbWVzdGFtcC5wcm90bxorUHJvdG9zL0F0dGVuZGFu",
            "Y2UvTW9kZWwvY2xvY2tpbmdfZGF0YS5wcm90bxojUHJvdG9zL0F0dGVuZGFu",
            "Y2UvTW9kZWwvZW51bXMucHJvdG8ilQUKC0Nsb2NraW5nRHRvEgoKAmlkGAEg",
            "ASgDEjIKDmRhdGVDcmVhdGVkVXRjGAIgASgLMhouZ29vZ2xlLnByb3RvYnVm",
            "LlRpbWVzdGFtcBIRCglpZENvbXBhbnkYAyABKAMSHQoFc3RhdGUYBCABKA4y",
            "Di5DbG9ja2luZ1N0YXRlEjMKEGNvbXB1dGF0aW9uU3RhdGUYBSABKA4yGS5D",
            "bG9ja2luZ0NvbXB1dGF0aW9uU3RhdGUSIwoGc291cmNlGAYgASgOMhMuQ2xv",
            "Y2tpbmdTb3VyY2VUeXBlEhwKFGlkQXNzb2NpYXRlZEVtcGxveWVlGAcgASgD",
            "Eg0KBWJhZGdlGAggASgJEi8KD3NvdXJjZURpcmVjdGlvbhgJIAEoDjIWLkNs",
            "b2NraW5nRGlyZWN0aW9uVHlwZRIuCg5maW5hbERpcmVjdGlvbhgKIAEoDjIW",
            "LkNsb2NraW5nRGlyZWN0aW9uVHlwZRI9Chlzb3VyY2VEYXRlVGltZUNsb2Nr",
            "aW5nVXRjGAsgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBI8Chhm",
            "aW5hbERhdGVUaW1lQ2xvY2tpbmdVdGMYDCABKAsyGi5nb29nbGUucHJvdG9i",
            "dWYuVGltZXN0YW1wEh8KF2lkU291cmNlRW1wbG95ZWVSZXF1ZXN0GA0gASgD",
            "EhIKCmNhdXNhbENvZGUYDiABKAkSGAoQaWRDbG9ja2luZ0NhdXNhbBgPIAEo",
            "AxISCgp0ZXJtaW5hbElkGBAgASgJEhUKDWlkVXNlckNyZWF0ZWQYESABKAMS",
            "FQoNaWRVc2VyVXBkYXRlZBgSIAEoAxIeCgRkYXRhGBMgASgLMhAuQ2xvY2tp",
            "bmdEYXRhRHRvQiCqAh1UZW1wb3JhLkdycGMuTW9kZWwuQXR0ZW5kYW5jZWIG",
            "cHJvdG8z"));
      // The 19 property names pair with ClockingDto's fields in declaration order; the null
      // arguments declare no top-level enums or extensions, and no oneofs, nested enums,
      // extensions or nested messages for the message.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.ClockingDataReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.EnumsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Attendance.ClockingDto), global::Zenrinia.Grpc.Model.Attendance.ClockingDto.Parser, new[]{ "Id", "DateCreatedUtc", "IdCompany", "State", "ComputationState", "Source", "IdAssociatedEmployee", "Badge", "SourceDirection", "FinalDirection", "SourceDateTimeClockingUtc", "FinalDateTimeClockingUtc", "IdSourceEmployeeRequest", "CausalCode", "IdClockingCausal", "TerminalId", "IdUserCreated", "IdUserUpdated", "Data" }, null, null, null, null)
          }));
    }
    #endregion
  }
}
#endregion Designer generated code
