/*
 * Builds the protobuf file descriptor for the WorkingDayDto message, in the static constructor,
 * from an embedded serialized descriptor plus the descriptors it imports. The Descriptor property
 * hands out that object to the message class and to reflection-based tools such as JSON
 * formatting.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Attendance {

  /// <summary>Holder for reflection information generated from Protos/Attendance/Model/working_day.proto</summary>
  public static class WorkingDayReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/Attendance/Model/working_day.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor runs before any access to this property, so the field is set before
      // it is returned.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static WorkingDayReflection() {
      // The pieces are joined with string.Concat and only then Base64-decoded, so their order is
      // part of the data.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CilQcm90b3MvQXR0ZW5kYW5jZS9Nb2RlbC93b3JraW5nX2RheS5wcm90bxof",
            "Z29vZ2xlL3Byb3RvYnVmL3RpbWVzdGFtcC5wcm90bxojUHJvdG9zL0F0dGVu",
            "ZGFuY2UvTW9kZWwvZW51bXMucHJvdG8i+gIKDVdvcmtpbmdEYXlEdG8SCgoC",
            "aWQYASABKAMSEgoKaWRFbXBsb3llZRgCIAEoAxIrCgdkYXlEYXRlGAMgASgL",
            "MhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIiCghkYXlTdGF0ZRgEIAEo",
            "DjIQLldvcmtpbmdEYXlTdGF0ZRIWCg5pc1JlY2FsY3VsYXRlZBgFIAEoCBIV",
            "Cg1pc1ByZWNvbXBpbGVkGAYgASgIEhMKC2lkVGltZXRhYmxlGAcgASgDEhcK",
            "D2lkVXNlclRpbWV0YWJsZRgIIAEoAxIVCg10aW1ldGFibGVUaW1lGAkgASgF",
            "EhwKFG92ZXJ0aW1lVW5hdXRob3JpemVkGAogASgFEhEKCWlzSG9saWRheRgL",
            "IAEoCBIgChhzdG9yZWRJZEVtcGxveWVlQ2F0ZWdvcnkYDCABKAMSGgoSc3Rv",
            "cmVkSWRDb3N0Q2VudGVyGA0gASgDEhUKDUlkVXNlclVwZGF0ZWQYDiABKANC",
            "IKoCHVRlbXBvcmEuR3JwYy5Nb2RlbC5BdHRlbmRhbmNlYgZwcm90bzM="));
      // The dependency array must list the Timestamp and Enums descriptors that the serialized
      // file imports; the name array maps WorkingDayDto's 14 properties to its fields in
      // declaration order, and the null arguments mark the optional parts it does not use.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.EnumsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Attendance.WorkingDayDto), global::Zenrinia.Grpc.Model.Attendance.WorkingDayDto.Parser, new[]{ "Id", "IdEmployee", "DayDate", "DayState", "IsRecalculated", "IsPrecompiled", "IdTimetable", "IdUserTimetable", "TimetableTime", "OvertimeUnauthorized", "IsHoliday", "StoredIdEmployeeCategory", "StoredIdCostCenter", "IdUserUpdated" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
