/*
 * Builds the protobuf file descriptor for `EmployeeCourseInfoDto` and links it to that type's
 * parser and its eleven property names. A static constructor decodes the serialized descriptor
 * embedded as Base64 text. It passes the Timestamp well-known-type file as a dependency, so the
 * Timestamp message type can be resolved while the descriptor is built.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Jobs {

#region Reflection
public static class EmployeeCourseInfoReflection {

  #region Descriptor
  /// <summary>
  /// Reading this property first runs the static constructor, which builds the descriptor a single
  /// time.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static EmployeeCourseInfoReflection() {
    // The embedded chunks are joined and decoded as Base64; invalid text would throw and make the
    // class unusable.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CipQcm90b3MvSFIvTW9kZWwvZW1wbG95ZWVfY291cnNlX2luZm8ucHJvdG8a",
          "H2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8iqwIKFUVtcGxveWVl",
          "Q291cnNlSW5mb0R0bxIKCgJpZBgBIAEoAxISCgppZEVtcGxveWVlGAIgASgD",
          "EjIKDmNvbXBsZXRpb25EYXRlGAMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRp",
          "bWVzdGFtcBIuCgpleHBpcnlEYXRlGAQgASgLMhouZ29vZ2xlLnByb3RvYnVm",
          "LlRpbWVzdGFtcBIdChV1c2VyRGVmaW5lZEV4cGlyeURhdGUYBSABKAgSDAoE",
          "bmFtZRgGIAEoCRIVCg12YWxpZGl0eVllYXJzGAcgASgFEg8KB21pbnV0ZXMY",
          "CCABKAUSEwoLZm9yU2VjdXJpdHkYCSABKAgSFgoOaGFzQXR0YWNobWVudHMY",
          "CiABKAgSDAoEY29kZRgLIAEoCUIaqgIXVGVtcG9yYS5HcnBjLk1vZGVsLkpv",
          "YnNiBnByb3RvMw=="));
    // Reading `TimestampReflection.Descriptor` here builds that file's descriptor first, if
    // needed. The eleven names must match the descriptor's field order one to one.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Jobs.EmployeeCourseInfoDto), global::Zenrinia.Grpc.Model.Jobs.EmployeeCourseInfoDto.Parser, new[]{ "Id", "IdEmployee", "CompletionDate", "ExpiryDate", "UserDefinedExpiryDate", "Name", "ValidityYears", "Minutes", "ForSecurity", "HasAttachments", "Code" }, null, null, null, null)
        }));
  }
  #endregion
}
#endregion

}

#endregion Designer generated code
