/*
 * Builds the protobuf file descriptor for the overtime rounding interval band message when the
 * type is initialized, links it to OvertimeRoundingIntervalBandDto and exposes it through
 * Descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Timetables {

  /// <summary>Holder for reflection information generated from Protos/Timetables/Model/overtime_rounding_interval_band.proto</summary>
  public static class OvertimeRoundingIntervalBandReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor, so it is set before any read of Descriptor can
    /// happen.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static OvertimeRoundingIntervalBandReflection() {
      // The serialized file descriptor is embedded as base64 text, split over several literals and
      // joined before decoding.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cj1Qcm90b3MvVGltZXRhYmxlcy9Nb2RlbC9vdmVydGltZV9yb3VuZGluZ19p",
            "bnRlcnZhbF9iYW5kLnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1w",
            "LnByb3RvGiNQcm90b3MvVGltZXRhYmxlcy9Nb2RlbC9lbnVtcy5wcm90byKS",
            "AwofT3ZlcnRpbWVSb3VuZGluZ0ludGVydmFsQmFuZER0bxIKCgJpZBgBIAEo",
            "AxITCgtpZFRpbWV0YWJsZRgCIAEoAxItCgliZWdpblRpbWUYAyABKAsyGi5n",
            "b29nbGUucHJvdG9idWYuVGltZXN0YW1wEisKB2VuZFRpbWUYBCABKAsyGi5n",
            "b29nbGUucHJvdG9idWYuVGltZXN0YW1wEjEKDWJlZ2luSW50ZXJ2YWwYBSAB",
            "KAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEi8KC2VuZEludGVydmFs",
            "GAYgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIrCgxyb3VuZGlu",
            "Z1R5cGUYByABKA4yFS5DbG9ja2luZ1JvdW5kaW5nVHlwZRI0ChB0aW1lVG9C",
            "ZUFzc2lnbmVkGAggASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIY",
            "ChByb3VuZGluZ0ludGVydmFsGAkgASgFEhEKCXRvbGVyYW5jZRgKIAEoBUIg",
            "qgIdVGVtcG9yYS5HcnBjLk1vZGVsLlRpbWV0YWJsZXNiBnByb3RvMw=="));
      // The Timestamp and shared enum descriptors are passed in as dependencies the embedded
      // descriptor refers to. The name list gives the DTO's ten properties for reflection to bind
      // to the message's fields, and the parser lets reflection create instances.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Zenrinia.Grpc.Model.Timetables.EnumsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Timetables.OvertimeRoundingIntervalBandDto), global::Zenrinia.Grpc.Model.Timetables.OvertimeRoundingIntervalBandDto.Parser, new[]{ "Id", "IdTimetable", "BeginTime", "EndTime", "BeginInterval", "EndInterval", "RoundingType", "TimeToBeAssigned", "RoundingInterval", "Tolerance" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
