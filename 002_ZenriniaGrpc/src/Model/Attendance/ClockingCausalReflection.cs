/*
 * Builds, once per process, the protobuf file descriptor that describes ClockingCausalDto and
 * exposes it through a read-only static property. The static constructor decodes an embedded
 * Base64 blob into serialized descriptor bytes. It then hands those bytes to the protobuf runtime,
 * along with the descriptor of the one file it depends on and a table tying ClockingCausalDto and
 * its parser to the message's fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Attendance {

  /// <summary>Holder for reflection information generated from Protos/Attendance/Model/clocking_causal.proto</summary>
  public static partial class ClockingCausalReflection {
    #region Descriptor
    /// <summary>File descriptor for Protos/Attendance/Model/clocking_causal.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static ClockingCausalReflection() {
      // A malformed blob makes Convert.FromBase64String throw FormatException. Inside a static
      // constructor this surfaces as TypeInitializationException, and every later access to
      // Descriptor fails the same way.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci1Qcm90b3MvQXR0ZW5kYW5jZS9Nb2RlbC9jbG9ja2luZ19jYXVzYWwucHJv",
            "dG8aIVByb3Rvcy9TdXBwb3J0L2N1c3RvbV90eXBlcy5wcm90byLvAwoRQ2xv",
            "Y2tpbmdDYXVzYWxEdG8SCgoCaWQYASABKAMSGAoQaWRDb21wYW5pZXNHcm91",
            "cBgCIAEoAxIMCgRjb2RlGAMgASgJEhMKC2Rlc2NyaXB0aW9uGAQgASgJEhIK",
            "CnBhcmFtZXRlcnMYBSABKAkSEgoKY2F1c2FsVHlwZRgGIAEoBRIcChRkb05v",
            "dFJlbW92ZUNsb2NraW5ncxgHIAEoCBIgChhpZFJlY2xhc3NpZmljYXRpb25T",
            "Y2hlbWEYCCABKAMSEwoLaWRCYXNlVm9pY2UYCSABKAMSKwojaWdub3JlRm9y",
            "QWJzZW50c1ByZXNlbnRzQ29tcHV0YXRpb24YCiABKAgSHQoVZG9Ob3RQcmlu",
            "dE9uVGltZVNoZWV0GAsgASgIEhwKFGRvTm90U2hvd09uVGltZVNoZWV0GAwg",
            "ASgIEhwKFGlnbm9yZUZvckNvbXB1dGF0aW9uGA0gASgIEh4KFmNvbXB1dGVX",
            "aXRob3V0Um91bmRpbmcYDiABKAgSIgoaZXhjbHVkZUZyb21BYnNlbmNlQ291",
            "bnRlcnMYDyABKAgSJwoFdmFsdWUYECABKAsyGC5jdXN0b21UeXBlcy5HcnBj",
            "RGVjaW1hbBIfChdkb05vdFJlbW92ZUZyb21Db3VudGVycxgRIAEoCEIgqgId",
            "VGVtcG9yYS5HcnBjLk1vZGVsLkF0dGVuZGFuY2ViBnByb3RvMw=="));
      // Reading CustomTypesReflection.Descriptor runs that class's static constructor first, so
      // the dependency is built before this file links to it. The 17 property names are matched by
      // position to the message's fields, so their order must follow the field order. The four
      // trailing nulls mean no oneofs, nested enums, extensions or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Zenrinia.Grpc.CustomTypes.CustomTypesReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Attendance.ClockingCausalDto), global::Zenrinia.Grpc.Model.Attendance.ClockingCausalDto.Parser, new[]{ "Id", "IdCompaniesGroup", "Code", "Description", "Parameters", "CausalType", "DoNotRemoveClockings", "IdReclassificationSchema", "IdBaseVoice", "IgnoreForAbsentsPresentsComputation", "DoNotPrintOnTimeSheet", "DoNotShowOnTimeSheet", "IgnoreForComputation", "ComputeWithoutRounding", "ExcludeFromAbsenceCounters", "Value", "DoNotRemoveFromCounters" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
