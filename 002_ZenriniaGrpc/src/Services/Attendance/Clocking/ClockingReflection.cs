#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Services.Attendance.Clocking {

/// <summary>Holder for reflection information generated from Protos/Attendance/clocking.proto</summary>
public static class ClockingReflection {

  #region Descriptor
  /// <summary>
  /// Assigned only by the static constructor and never reassigned afterwards, so every reader
  /// shares the same descriptor instance.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Reading this property first triggers the static constructor, so a caller gets the fully built
  /// descriptor rather than an unset field.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// The CLR runs this at most once, before the first access to a static member, and makes other
  /// threads wait until it finishes, so concurrent first reads all see the finished descriptor.
  /// </summary>
  static ClockingReflection() {
    // The concatenated chunks form one Base64 text holding the serialized descriptor of the .proto
    // file. Splitting it into chunks only keeps source lines short, and editing any chunk changes
    // or corrupts the message and service definitions. Invalid Base64 makes FromBase64String throw
    // FormatException. Because that happens inside a static constructor, it surfaces as a
    // TypeInitializationException on every later use of the type.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CiBQcm90b3MvQXR0ZW5kYW5jZS9jbG9ja2luZy5wcm90bxofZ29vZ2xlL3By",
          "b3RvYnVmL3RpbWVzdGFtcC5wcm90bxoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBw",
          "ZXJzLnByb3RvGiRQcm90b3MvQXBwbGljYXRpb24vTW9kZWwvZW51bXMucHJv",
          "dG8aJlByb3Rvcy9BdHRlbmRhbmNlL01vZGVsL2Nsb2NraW5nLnByb3RvGiNQ",
          "cm90b3MvQXR0ZW5kYW5jZS9Nb2RlbC9lbnVtcy5wcm90byK8AwoaQWRkRW1w",
          "bG95ZWVDbG9ja2luZ1JlcXVlc3QSEAoIaWREb21haW4YASABKAMSDQoFYmFk",
          "Z2UYAiABKAkSEAoIcGFzc3dvcmQYAyABKAkSKQoJZGlyZWN0aW9uGAQgASgO",
          "MhYuQ2xvY2tpbmdEaXJlY3Rpb25UeXBlEjIKDmNsb2tpbmdUaW1lVXRjGAUg",
          "ASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIYChBpZENsb2NraW5n",
          "Q2F1c2FsGAYgASgDEg0KBWlkSm9iGAcgASgDEi4KCGxhdGl0dWRlGAggASgL",
          "MhwuZ29vZ2xlLnByb3RvYnVmLkRvdWJsZVZhbHVlEi8KCWxvbmdpdHVkZRgJ",
          "IAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5Eb3VibGVWYWx1ZRIcChRpZENvbXBh",
          "bnlSZXN0cmljdGlvbhgKIAEoAxIWCg5hc1Rlcm1pbmFsQ29kZRgLIAEoCRIr",
          "CgphY2Nlc3NUeXBlGAwgASgOMhcuRW1wbG95ZWVVc2VyQWNjZXNzVHlwZRIf",
          "Chdmb3JjZVNvdXJjZUNsb2NraW5nVGltZRgNIAEoCCKbAgobQWRkRW1wbG95",
          "ZWVDbG9ja2luZ1Jlc3BvbnNlEhkKEWVtcGxveWVlRmlyc3ROYW1lGAEgASgJ",
          "EhgKEGVtcGxveWVlTGFzdE5hbWUYAiABKAkSFwoPY2xvY2tpbmdDcmVhdGVk",
          "GAMgASgIEh4KCGNsb2NraW5nGAQgASgLMgwuQ2xvY2tpbmdEdG8SJQodd2l0",
          "aENsb2NraW5nQ2F1c2FsRGVzY3JpcHRpb24YBSABKAkSEwoLd2l0aEpvYk5h",
          "bWUYBiABKAkSGQoRV2l0aFBhcmVudEpvYk5hbWUYByABKAkSNwoOcmVqZWN0",
          "aW9uQ2F1c2UYCCABKA4yHy5FbXBsb3llZUNsb2NraW5nUmVqZWN0aW9uQ2F1",
          "c2UiMQobRGVsZXRlT3JIaWRlQ2xvY2tpbmdSZXF1ZXN0EhIKCmlkQ2xvY2tp",
          "bmcYASABKAMiHgocRGVsZXRlT3JIaWRlQ2xvY2tpbmdSZXNwb25zZSK0AQob",
          "R2V0RW1wbG95ZWVDbG9ja2luZ3NSZXF1ZXN0EhIKCmlkRW1wbG95ZWUYASAB",
          "KAMSFgoOdmFsaWRDbG9ja2luZ3MYAiABKAgSMwoPZnJvbURhdGVUaW1lVXRj",
          "GAMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBI0ChB1bnRpbERh",
          "dGVUaW1lVXRjGAQgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcCI/",
          "ChxHZXRFbXBsb3llZUNsb2NraW5nc1Jlc3BvbnNlEh8KCWNsb2NraW5ncxgB",
          "IAMoCzIMLkNsb2NraW5nRHRvIlgKFlJlcGxhY2VDbG9ja2luZ1JlcXVlc3QS",
          "GwoTaWRDbG9ja2luZ1RvUmVwbGFjZRgBIAEoAxIhCgtuZXdDbG9ja2luZxgC",
          "IAEoCzIMLkNsb2NraW5nRHRvIkAKF1JlcGxhY2VDbG9ja2luZ1Jlc3BvbnNl",
          "EiUKD2Nsb2NraW5nQ3JlYXRlZBgBIAEoCzIMLkNsb2NraW5nRHRvIjUKE1Nh",
          "dmVDbG9ja2luZ1JlcXVlc3QSHgoIY2xvY2tpbmcYASABKAsyDC5DbG9ja2lu",
          "Z0R0byI2ChRTYXZlQ2xvY2tpbmdSZXNwb25zZRIeCghjbG9ja2luZxgBIAEo",
          "CzIMLkNsb2NraW5nRHRvMpQDChNDbG9ja2luZ0dycGNTZXJ2aWNlElAKE0Fk",
          "ZEVtcGxveWVlQ2xvY2tpbmcSGy5BZGRFbXBsb3llZUNsb2NraW5nUmVxdWVz",
          "dBocLkFkZEVtcGxveWVlQ2xvY2tpbmdSZXNwb25zZRJTChRHZXRFbXBsb3ll",
          "ZUNsb2NraW5ncxIcLkdldEVtcGxveWVlQ2xvY2tpbmdzUmVxdWVzdBodLkdl",
          "dEVtcGxveWVlQ2xvY2tpbmdzUmVzcG9uc2USUwoURGVsZXRlT3JIaWRlQ2xv",
          "Y2tpbmcSHC5EZWxldGVPckhpZGVDbG9ja2luZ1JlcXVlc3QaHS5EZWxldGVP",
          "ckhpZGVDbG9ja2luZ1Jlc3BvbnNlEkQKD1JlcGxhY2VDbG9ja2luZxIXLlJl",
          "cGxhY2VDbG9ja2luZ1JlcXVlc3QaGC5SZXBsYWNlQ2xvY2tpbmdSZXNwb25z",
          "ZRI7CgxTYXZlQ2xvY2tpbmcSFC5TYXZlQ2xvY2tpbmdSZXF1ZXN0GhUuU2F2",
          "ZUNsb2NraW5nUmVzcG9uc2VCLKoCKVRlbXBvcmEuR3JwYy5TZXJ2aWNlcy5B",
          "dHRlbmRhbmNlLkNsb2NraW5nYgZwcm90bzM="));
    // FromGeneratedCode parses the bytes and cross-links them with the listed dependency
    // descriptors. Reading their Descriptor properties here initializes those reflection classes
    // first; they supply the timestamp and wrapper well-known types plus the application and
    // attendance model files. The inner array binds each message to its generated class and Parser
    // in declaration order. Each name array lists C# property names in field order, so reordering
    // entries would attach fields to the wrong properties. DeleteOrHideClockingResponse passes
    // null names because it has no fields, and the remaining nulls leave out top-level enums,
    // extensions, oneofs and nested types.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Zenrinia.Grpc.Model.Application.EnumsReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.ClockingReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.EnumsReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Clocking.AddEmployeeClockingRequest), global::Zenrinia.Grpc.Services.Attendance.Clocking.AddEmployeeClockingRequest.Parser, new[]{ "IdDomain", "Badge", "Password", "Direction", "ClokingTimeUtc", "IdClockingCausal", "IdJob", "Latitude", "Longitude", "IdCompanyRestriction", "AsTerminalCode", "AccessType", "ForceSourceClockingTime" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Clocking.AddEmployeeClockingResponse), global::Zenrinia.Grpc.Services.Attendance.Clocking.AddEmployeeClockingResponse.Parser, new[]{ "EmployeeFirstName", "EmployeeLastName", "ClockingCreated", "Clocking", "WithClockingCausalDescription", "WithJobName", "WithParentJobName", "RejectionCause" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Clocking.DeleteOrHideClockingRequest), global::Zenrinia.Grpc.Services.Attendance.Clocking.DeleteOrHideClockingRequest.Parser, new[]{ "IdClocking" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Clocking.DeleteOrHideClockingResponse), global::Zenrinia.Grpc.Services.Attendance.Clocking.DeleteOrHideClockingResponse.Parser, null, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Clocking.GetEmployeeClockingsRequest), global::Zenrinia.Grpc.Services.Attendance.Clocking.GetEmployeeClockingsRequest.Parser, new[]{ "IdEmployee", "ValidClockings", "FromDateTimeUtc", "UntilDateTimeUtc" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Clocking.GetEmployeeClockingsResponse), global::Zenrinia.Grpc.Services.Attendance.Clocking.GetEmployeeClockingsResponse.Parser, new[]{ "Clockings" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Clocking.ReplaceClockingRequest), global::Zenrinia.Grpc.Services.Attendance.Clocking.ReplaceClockingRequest.Parser, new[]{ "IdClockingToReplace", "NewClocking" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Clocking.ReplaceClockingResponse), global::Zenrinia.Grpc.Services.Attendance.Clocking.ReplaceClockingResponse.Parser, new[]{ "ClockingCreated" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Clocking.SaveClockingRequest), global::Zenrinia.Grpc.Services.Attendance.Clocking.SaveClockingRequest.Parser, new[]{ "Clocking" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Attendance.Clocking.SaveClockingResponse), global::Zenrinia.Grpc.Services.Attendance.Clocking.SaveClockingResponse.Parser, new[]{ "Clocking" }, null, null, null, null)
        }));
  }
  #endregion

}

}

#endregion Designer generated code
