/*
 * Provides the protobuf file descriptor for the employee protection device message, built once
 * from embedded serialized data that imports the Timestamp descriptor. The message class is bound
 * by its parser and the property names Id, IdDomain, IdEmployee, IdProtectionDevice and Delivered,
 * which must follow the descriptor's field order.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.HR {

  /// <summary>Holder for reflection information generated from Protos/HR/Model/employee_protection_device.proto</summary>
  public static partial class EmployeeProtectionDeviceReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/HR/Model/employee_protection_device.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static EmployeeProtectionDeviceReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjBQcm90b3MvSFIvTW9kZWwvZW1wbG95ZWVfcHJvdGVjdGlvbl9kZXZpY2Uu",
            "cHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8imgEKG0Vt",
            "cGxveWVlUHJvdGVjdGlvbkRldmljZUR0bxIKCgJpZBgBIAEoAxIQCghpZERv",
            "bWFpbhgCIAEoAxISCgppZEVtcGxveWVlGAMgASgDEhoKEmlkUHJvdGVjdGlv",
            "bkRldmljZRgEIAEoAxItCglkZWxpdmVyZWQYBSABKAsyGi5nb29nbGUucHJv",
            "dG9idWYuVGltZXN0YW1wQhiqAhVUZW1wb3JhLkdycGMuTW9kZWwuSFJiBnBy",
            "b3RvMw=="));
      // Timestamp is the only dependency listed; a field of any other imported type would need
      // that type's descriptor added to this array.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.HR.EmployeeProtectionDeviceDto), global::Zenrinia.Grpc.Model.HR.EmployeeProtectionDeviceDto.Parser, new[]{ "Id", "IdDomain", "IdEmployee", "IdProtectionDevice", "Delivered" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
