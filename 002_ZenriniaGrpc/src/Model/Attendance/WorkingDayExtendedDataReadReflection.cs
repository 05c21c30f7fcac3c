/*
 * Builds the file descriptor that describes the WorkingDayExtendedDataReadDto message and exposes
 * it through Descriptor. The class's static constructor decodes the embedded base64 descriptor
 * bytes and links them to six dependency descriptors. Reading each dependency's Descriptor runs
 * that class's own static initialization first. It then registers the CLR type, its parser and
 * eight property names so that reflection can reach the message's fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Attendance {

  /// <summary>Holder for reflection information generated from
  /// Protos/Attendance/Model/working_day_extended_data_read.proto
  /// </summary>
  public static class WorkingDayExtendedDataReadReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/Attendance/Model/working_day_extended_data_read.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor has always run before this getter returns, so the value is never
      // null for callers.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static WorkingDayExtendedDataReadReflection() {
      // If this text were not valid base64, Convert.FromBase64String would throw FormatException,
      // and the failure would surface as a TypeInitializationException on first use of the class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjxQcm90b3MvQXR0ZW5kYW5jZS9Nb2RlbC93b3JraW5nX2RheV9leHRlbmRl",
            "ZF9kYXRhX3JlYWQucHJvdG8aK1Byb3Rvcy9BdHRlbmRhbmNlL01vZGVsL2Fi",
            "c2VuY2VfcHJvb2YucHJvdG8aLFByb3Rvcy9BdHRlbmRhbmNlL01vZGVsL2N1",
            "cnJlbnRfcmVzdWx0LnByb3RvGi5Qcm90b3MvQXR0ZW5kYW5jZS9Nb2RlbC9l",
            "bXBsb3llZV9yZXF1ZXN0LnByb3RvGiNQcm90b3MvQXR0ZW5kYW5jZS9Nb2Rl",
            "bC9lbnVtcy5wcm90bxopUHJvdG9zL0F0dGVuZGFuY2UvTW9kZWwvd29ya2lu",
            "Z19kYXkucHJvdG8aKlByb3Rvcy9BdHRlbmRhbmNlL01vZGVsL3BsYW5uZWRf",
            "dGltZS5wcm90byLZAgodV29ya2luZ0RheUV4dGVuZGVkRGF0YVJlYWREdG8S",
            "IgoKd29ya2luZ0RheRgBIAEoCzIOLldvcmtpbmdEYXlEdG8SKQoOY3VycmVu",
            "dFJlc3VsdHMYAiADKAsyES5DdXJyZW50UmVzdWx0RHRvEicKDWFic2VuY2VQ",
            "cm9vZnMYAyADKAsyEC5BYnNlbmNlUHJvb2ZEdG8SJQoMcGxhbm5lZFRpbWVz",
            "GAQgAygLMg8uUGxhbm5lZFRpbWVEdG8SNQoYYXBwcm92ZWRPdmVydGltZVJl",
            "cXVlc3RzGAUgAygLMhMuRW1wbG95ZWVSZXF1ZXN0RHRvEikKCWFub21hbGll",
            "cxgHIAMoDjIWLldvcmtpbmdEYXlBbm9tYWx5VHlwZRIZChF3b3JraW5nRGF5",
            "UmVtYXJrcxgIIAEoCRIcChRvdmVydGltZVVuYXV0aG9yaXplZBgJIAEoBUIg",
            "qgIdVGVtcG9yYS5HcnBjLk1vZGVsLkF0dGVuZGFuY2ViBnByb3RvMw=="));
      // The outer nulls mean there are no file-level enums or extensions. In the inner entry, the
      // property names must follow the message's field order so that reflection pairs each name
      // with the right field, and the trailing nulls mean there are no oneofs, nested enums,
      // extensions or nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Zenrinia.Grpc.Model.Attendance.AbsenceProofReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.CurrentResultReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.EnumsReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.WorkingDayReflection.Descriptor, global::Zenrinia.Grpc.Model.Attendance.PlannedTimeReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Attendance.WorkingDayExtendedDataReadDto), global::Zenrinia.Grpc.Model.Attendance.WorkingDayExtendedDataReadDto.Parser, new[]{ "WorkingDay", "CurrentResults", "AbsenceProofs", "PlannedTimes", "ApprovedOvertimeRequests", "Anomalies", "WorkingDayRemarks", "OvertimeUnauthorized" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
