#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Timetables {
  /// <summary>Holder for reflection information generated from the counter voice proto file</summary>
  public static class CounterVoiceReflection {

    /// <summary>File descriptor for the counter voice proto file</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static CounterVoiceReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CitQcm90b3MvVGltZXRhYmxlcy9Nb2RlbC9jb3VudGVyX3ZvaWNlLnByb3Rv",
            "Gh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvGiNQcm90b3MvVGlt",
            "ZXRhYmxlcy9Nb2RlbC9lbnVtcy5wcm90byLJAgoPQ291bnRlclZvaWNlRHRv",
            "EgoKAmlkGAEgASgDEhMKC2lkVGltZXRhYmxlGAIgASgDEisKEGNvdW50ZXJW",
            "b2ljZVR5cGUYAyABKA4yES5Db3VudGVyVm9pY2VUeXBlEhkKEWlkVm9pY2VU",
            "b0dlbmVyYXRlGAQgASgDEiAKGGluY2x1ZGVCZWdpblRpbWVJbnRlcnZhbBgF",
            "IAEoCBIeChZpbmNsdWRlRW5kVGltZUludGVydmFsGAYgASgIEi0KCWJlZ2lu",
            "VGltZRgHIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASKwoHZW5k",
            "VGltZRgIIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASLwoMaW50",
            "ZXJ2YWxUeXBlGAkgASgOMhkuQ291bnRlclZvaWNlSW50ZXJ2YWxUeXBlQiCq",
            "Ah1UZW1wb3JhLkdycGMuTW9kZWwuVGltZXRhYmxlc2IGcHJvdG8z"));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Zenrinia.Grpc.Model.Timetables.EnumsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Timetables.CounterVoiceDto), global::Zenrinia.Grpc.Model.Timetables.CounterVoiceDto.Parser, new[]{ "Id", "IdTimetable", "CounterVoiceType", "IdVoiceToGenerate", "IncludeBeginTimeInterval", "IncludeEndTimeInterval", "BeginTime", "EndTime", "IntervalType" }, null, null, null, null)
          }));
    }
  }
}

#endregion
