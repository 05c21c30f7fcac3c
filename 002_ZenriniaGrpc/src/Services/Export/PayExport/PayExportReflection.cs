#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Services.Export.PayExport {

  /// <summary>Holder for reflection information generated from Protos/Export/pay_export.proto</summary>
  public static partial class PayExportReflection {

    #region Descriptor
    /// <summary>
    /// Assigned only by the static constructor. Because the runtime runs that constructor before
    /// any static member is accessed, readers never see it null.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    public static pbr::FileDescriptor Descriptor {
      // Returns the cached field with no lazy building or locking; the static constructor has
      // already filled it.
      get { return descriptor; }
    }
    /// <summary>
    /// The runtime runs this once per application domain, before the first use of the class.
    /// Accessing each dependency's Descriptor below triggers those classes' own static initializers
    /// first. If anything here throws, later uses of the class fail with
    /// TypeInitializationException.
    /// </summary>
    static PayExportReflection() {
      // The concatenated chunks must form valid base64 that decodes to a well-formed descriptor.
      // Editing any chunk by hand makes FromBase64String or FromGeneratedCode throw during type
      // initialization.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch5Qcm90b3MvRXhwb3J0L3BheV9leHBvcnQucHJvdG8aG2dvb2dsZS9wcm90",
            "b2J1Zi9lbXB0eS5wcm90bxofZ29vZ2xlL3Byb3RvYnVmL3RpbWVzdGFtcC5w",
            "cm90bxoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBwZXJzLnByb3RvGiRQcm90b3Mv",
            "QXBwbGljYXRpb24vTW9kZWwvZW51bXMucHJvdG8aMVByb3Rvcy9FeHBvcnQv",
            "TW9kZWwvcGF5X2ZpbGVfZm9ybWF0X29wdGlvbnMucHJvdG8iygMKEFBheUV4",
            "cG9ydEFyZ3NEdG8SEAoIaWREb21haW4YASABKAMSEQoJaWRDb21wYW55GAIg",
            "ASgDEhMKC2lkRW1wbG95ZWVzGAMgAygDEiwKCGZyb21EYXRlGAQgASgLMhou",
            "Z29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIqCgZ0b0RhdGUYBSABKAsyGi5n",
            "b29nbGUucHJvdG9idWYuVGltZXN0YW1wEisKE3BheUZpbGVFeHBvcnRGb3Jt",
            "YXQYBiABKA4yDi5QYXlGaWxlRm9ybWF0Ek0KKGlkQ3VzdG9tQ29uZmlndXJh",
            "dGlvblBheUZpbGVFeHBvcnRGb3JtYXQYByABKAsyGy5nb29nbGUucHJvdG9i",
            "dWYuSW50NjRWYWx1ZRIQCghmaWxlTmFtZRgIIAEoCRITCgtleHBvcnRDb2Rl",
            "MRgJIAEoCBITCgtleHBvcnRDb2RlMhgKIAEoCBI9ChhpZFBheUV4cG9ydENv",
            "bmZpZ3VyYXRpb24YCyABKAsyGy5nb29nbGUucHJvdG9idWYuSW50NjRWYWx1",
            "ZRIbChNjcmVhdGVBc1Byb2Nlc3NUYXNrGAwgASgIEg4KBklkVXNlchgNIAEo",
            "AyKOAQoSUGF5RXhwb3J0UmVzdWx0RHRvEhAKCGZpbGVOYW1lGAEgASgJEhMK",
            "C2ZpbGVDb250ZW50GAIgASgMEhEKCWlzWmlwRmlsZRgDIAEoCBIhChl3b3Jr",
            "aW5nRGF5c0Fub21hbGllc0ZvdW5kGAQgASgFEhsKE2V4cG9ydFRhc2tDYW5j",
            "ZWxsZWQYBSABKAgiPQoaQ3JlYXRlUGF5RXhwb3J0RmlsZVJlcXVlc3QSHwoE",
            "YXJncxgBIAEoCzIRLlBheUV4cG9ydEFyZ3NEdG8iQgobQ3JlYXRlUGF5RXhw",
            "b3J0RmlsZVJlc3BvbnNlEiMKBnJlc3VsdBgBIAEoCzITLlBheUV4cG9ydFJl",
            "c3VsdER0byIzCh5HZXRQYXlGaWxlRm9ybWF0T3B0aW9uc1JlcXVlc3QSEQoJ",
            "aWRDb21wYW55GAEgASgDIkwKH0dldFBheUZpbGVGb3JtYXRPcHRpb25zUmVz",
            "cG9uc2USKQoHb3B0aW9ucxgBIAEoCzIYLlBheUZpbGVGb3JtYXRPcHRpb25z",
            "RHRvIl8KH1NhdmVQYXlGaWxlRm9ybWF0T3B0aW9uc1JlcXVlc3QSEQoJaWRD",
            "b21wYW55GAEgASgDEikKB29wdGlvbnMYAiABKAsyGC5QYXlGaWxlRm9ybWF0",
            "T3B0aW9uc0R0bzKcAgoUUGF5RXhwb3J0R3JwY1NlcnZpY2USUAoTQ3JlYXRl",
            "UGF5RXhwb3J0RmlsZRIbLkNyZWF0ZVBheUV4cG9ydEZpbGVSZXF1ZXN0Ghwu",
            "Q3JlYXRlUGF5RXhwb3J0RmlsZVJlc3BvbnNlElwKF0dldFBheUZpbGVGb3Jt",
            "YXRPcHRpb25zEh8uR2V0UGF5RmlsZUZvcm1hdE9wdGlvbnNSZXF1ZXN0GiAu",
            "R2V0UGF5RmlsZUZvcm1hdE9wdGlvbnNSZXNwb25zZRJUChhTYXZlUGF5Rmls",
            "ZUZvcm1hdE9wdGlvbnMSIC5TYXZlUGF5RmlsZUZvcm1hdE9wdGlvbnNSZXF1",
            "ZXN0GhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5QimqAiZUZW1wb3JhLkdycGMu",
            "U2VydmljZXMuRXhwb3J0LlBheUV4cG9ydGIGcHJvdG8z"));
      // Dependencies are the empty, timestamp and wrappers well-known types plus two model
      // descriptors; the serialized descriptor must import each of them for the build to succeed.
      // The type-info list pairs each message class with its parser and the CLR property names for
      // its fields in field order; for example, PayExportArgsDto maps 13 fields, from IdDomain to
      // IdUser. The four trailing nulls per message mean no oneofs, nested enums, extensions or
      // nested types. The two leading nulls mean no file-level enums or extensions.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Zenrinia.Grpc.Model.Application.EnumsReflection.Descriptor, global::Zenrinia.Grpc.Model.Export.PayFileFormatOptionsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Export.PayExport.PayExportArgsDto), global::Zenrinia.Grpc.Services.Export.PayExport.PayExportArgsDto.Parser, new[]{ "IdDomain", "IdCompany", "IdEmployees", "FromDate", "ToDate", "PayFileExportFormat", "IdCustomConfigurationPayFileExportFormat", "FileName", "ExportCode1", "ExportCode2", "IdPayExportConfiguration", "CreateAsProcessTask", "IdUser" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Export.PayExport.PayExportResultDto), global::Zenrinia.Grpc.Services.Export.PayExport.PayExportResultDto.Parser, new[]{ "FileName", "FileContent", "IsZipFile", "WorkingDaysAnomaliesFound", "ExportTaskCancelled" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileRequest), global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileRequest.Parser, new[]{ "Args" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileResponse), global::Zenrinia.Grpc.Services.Export.PayExport.CreatePayExportFileResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsRequest), global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsRequest.Parser, new[]{ "IdCompany" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsResponse), global::Zenrinia.Grpc.Services.Export.PayExport.GetPayFileFormatOptionsResponse.Parser, new[]{ "Options" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Services.Export.PayExport.SavePayFileFormatOptionsRequest), global::Zenrinia.Grpc.Services.Export.PayExport.SavePayFileFormatOptionsRequest.Parser, new[]{ "IdCompany", "Options" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
