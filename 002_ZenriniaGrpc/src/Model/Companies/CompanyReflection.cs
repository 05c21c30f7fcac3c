#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Companies {

  /// <summary>Holder for reflection information generated from Protos/Companies/Model/company.proto</summary>
  public static partial class CompanyReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/Companies/Model/company.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field set by the static constructor. The runtime runs that constructor exactly
      // once, before this getter first runs, so every caller on every thread gets the same fully
      // built descriptor and never sees null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only inside the static constructor and never changed after that. Code outside this
    /// class reads it only through the Descriptor property.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs exactly once, on the first use of any static member of this class. If Base64 decoding
    /// or descriptor building throws here, the runtime wraps the error in a
    /// TypeInitializationException. Every later access to this class in the same process then fails
    /// the same way, so a bad edit to the blob or the name list shows up as soon as the type is
    /// first touched.
    /// </summary>
    static CompanyReflection() {
      // string.Concat joins the pieces strictly in the order written, so they must stay in that
      // order and must not be trimmed or rewrapped. The bytes form one continuous serialized
      // descriptor, and Convert.FromBase64String throws a FormatException on any character or
      // padding that is not valid Base64.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiRQcm90b3MvQ29tcGFuaWVzL01vZGVsL2NvbXBhbnkucHJvdG8aH2dvb2ds",
            "ZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8aHmdvb2dsZS9wcm90b2J1Zi93",
            "cmFwcGVycy5wcm90bxokUHJvdG9zL0FwcGxpY2F0aW9uL01vZGVsL2VudW1z",
            "LnByb3RvGiJQcm90b3MvQ29tcGFuaWVzL01vZGVsL2VudW1zLnByb3RvIuUd",
            "CgpDb21wYW55RHRvEkUKH2Fic2VuY2VQcm9vZlJlcXVlc3RBcHByb3ZhbE1v",
            "ZGUYASABKA4yHC5FbXBsb3llZVJlcXVlc3RBcHByb3ZhbE1vZGUSKAogYWJz",
            "ZW5jZVByb29mUmVxdWVzdE5vdGVzUmVxdWlyZWQYAiABKAgSKQohYWJzZW5j",
            "ZVByb29mWmVyb09uTm9EdWVBdHRlbmRhbmNlGAMgASgIEg8KB2FkZHJlc3MY",
            "BCABKAkSKAogYXV0b21hdGljUmVjYWxjdWxhdGlvbnNFeGVjdXRpb24YBSAB",
            "KAgSRQofYXZhaWxhYmlsaXR5UmVxdWVzdEFwcHJvdmFsTW9kZRgGIAEoDjIc",
            "LkVtcGxveWVlUmVxdWVzdEFwcHJvdmFsTW9kZRIoCiBhdmFpbGFiaWxpdHlS",
            "ZXF1ZXN0Tm90ZXNSZXF1aXJlZBgHIAEoCBIPCgdiYW5rQmljGAggASgJEg8K",
            "B2JhbmtDdWMYCSABKAkSEAoIYmFua0liYW4YCiABKAkSEAoIYmFua05hbWUY",
            "CyABKAkSDwoHYmFua1NpYRgMIAEoCRJFCh9jYW5jZWxsYXRpb25SZXF1ZXN0",
            "QXBwcm92YWxNb2RlGA0gASgOMhwuRW1wbG95ZWVSZXF1ZXN0QXBwcm92YWxN",
            "b2RlEigKIGNhbmNlbGxhdGlvblJlcXVlc3ROb3Rlc1JlcXVpcmVkGA4gASgI",
            "EgwKBGNpdHkYDyABKAkSQQobY2xvY2tpbmdSZXF1ZXN0QXBwcm92YWxNb2Rl",
            "GBAgASgOMhwuRW1wbG95ZWVSZXF1ZXN0QXBwcm92YWxNb2RlEiQKHGNsb2Nr",
            "aW5nUmVxdWVzdE5vdGVzUmVxdWlyZWQYESABKAgSMQoTY2xvY2tpbmdzRmls",
            "ZUZvcm1hdBgSIAEoDjIULkNsb2NraW5nc0ZpbGVGb3JtYXQSMgoUY2xvY2tp",
            "bmdzRmlsZUZvcm1hdDIYEyABKA4yFC5DbG9ja2luZ3NGaWxlRm9ybWF0EhwK",
            "FGNsb2NraW5nc0ZpbGVzUHJlZml4GBQgASgJEh0KFWNsb2NraW5nc0ZpbGVz",
            "UHJlZml4MhgVIAEoCRIcChRjbG9ja2luZ3NGaWxlc1N1ZmZpeBgWIAEoCRId",
            "ChVjbG9ja2luZ3NGaWxlc1N1ZmZpeDIYFyABKAkSKQohY29tcGFueVBvcnRh",
            "bElQQWRkcmVzc2VzV2hpdGVMaXN0GBggASgJEhoKEmNvbmZpZ3VyYXRpb25O",
            "b3RlcxgZIAEoCRIuCiZkYXRhVmlzaWJpbGl0eVBlcmlvZE1vbnRoc0ZvckVt",
            "cGxveWVlcxgaIAEoBRIqCiJkYXRhVmlzaWJpbGl0eVBlcmlvZE1vbnRoc0Zv",
            "clVzZXJzGBsgASgFEigKIGVtcGxveWVlQ2FuRGVsZXRlQXBwcm92ZWRSZXF1",
            "ZXN0GBwgASgIEiAKGGVuYWJsZUNvbXBhbnlMZXZlbFBvcnRhbBgdIAEoCBI9",
            "ChdmcmVlUmVxdWVzdEFwcHJvdmFsTW9kZRgeIAEoDjIcLkVtcGxveWVlUmVx",
            "dWVzdEFwcHJvdmFsTW9kZRIKCgJpZBgfIAEoAxI8ChdpZENhbnRlZW5DbG9j",
            "a2luZ0Zvcm1hdBggIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQ2NFZhbHVl",
            "Ej0KGGlkQ2FudGVlbkNsb2NraW5nRm9ybWF0MhghIAEoCzIbLmdvb2dsZS5w",
            "cm90b2J1Zi5JbnQ2NFZhbHVlEh4KFmlkQ2xvY2tpbmdDdXN0b21Gb3JtYXQY",
            "IiABKAMSHwoXaWRDbG9ja2luZ0N1c3RvbUZvcm1hdDIYIyABKAMSGAoQaWRD",
            "b21wYW5pZXNHcm91cBgkIAEoAxJHCiJpZEN1c3RvbUNvbmZpZ3VyYXRpb25Q",
            "YXlGaWxlRm9ybWF0GCUgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDY0VmFs",
            "dWUSOgoVaWREZWZhdWx0QWJzZW5jZVZvaWNlGCYgASgLMhsuZ29vZ2xlLnBy",
            "b3RvYnVmLkludDY0VmFsdWUSPwoaaWREZWZhdWx0QXZhaWxhYmlsaXR5Vm9p",
            "Y2UYJyABKAsyGy5nb29nbGUucHJvdG9idWYuSW50NjRWYWx1ZRI6ChVpZERl",
            "ZmF1bHRJbGxuZXNzVm9pY2UYKCABKAsyGy5nb29nbGUucHJvdG9idWYuSW50",
            "NjRWYWx1ZRI7ChZpZERlZmF1bHRPdmVydGltZVZvaWNlGCkgASgLMhsuZ29v",
            "Z2xlLnByb3RvYnVmLkludDY0VmFsdWUSOwoWaWREZWZhdWx0UHJlc2VuY2VW",
            "b2ljZRgqIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQ2NFZhbHVlEhAKCGlk",
            "RG9tYWluGCsgASgDEh0KFWltcG9ydEFjY2Vzc0Nsb2NraW5ncxgsIAEoCBI7",
            "ChdsYXN0Tm90aWZpY2F0aW9uU2VudFV0YxgtIAEoCzIaLmdvb2dsZS5wcm90",
            "b2J1Zi5UaW1lc3RhbXASIgoabGlua1BsYW5uaW5nQW5kQXR0ZW5kYW5jZXMY",
            "LiABKAgSKAogbW9iaWxlUG9ydGFsQXV0b21hdGljR2VvbG9jYXRpb24YLyAB",
            "KAgSDAoEbmFtZRgwIAEoCRINCgVub3RlcxgxIAEoCRIeChZub3RpZmljYXRp",
            "b25SZWNpcGllbnRzGDIgASgJEjYKFm5vdGlmaWNhdGlvbnNGcmVxdWVuY3kY",
            "MyABKA4yFi5Ob3RpZmljYXRpb25GcmVxdWVuY3kSGQoRbm90aWZpY2F0aW9u",
            "VGltZXMYNCABKAkSJwofbm90aWZ5UmVzb3VyY2VBc3NpZ25lZFRvUHJvamVj",
            "dBg1IAEoCBJBChtvdmVydGltZVJlcXVlc3RBcHByb3ZhbE1vZGUYNiABKA4y",
            "HC5FbXBsb3llZVJlcXVlc3RBcHByb3ZhbE1vZGUSJAocb3ZlcnRpbWVSZXF1",
            "ZXN0Tm90ZXNSZXF1aXJlZBg3IAEoCBIPCgdwYXlDb2RlGDggASgJEjkKFWF0",
            "dGVuZGFuY2VMb2NraW5nRGF0ZRg5IAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5U",
            "aW1lc3RhbXASOgoVcG9ydGFsQWN0QXNJZFRlcm1pbmFsGDogASgLMhsuZ29v",
            "Z2xlLnByb3RvYnVmLkludDY0VmFsdWUSEgoKcG9zdGFsQ29kZRg7IAEoCRIm",
            "Ch5yZXNwb25zaWJsZXNDYW5BcHByb3ZlRXhwZW5zZXMYPCABKAgSIgoacmVz",
            "cG9uc2libGVzQ2FuQXBwcm92ZUpvYnMYPSABKAgSJAoccmVzcG9uc2libGVz",
            "Q2FuRW50ZXJSZXF1ZXN0cxg+IAEoCBIlCh1yZXNwb25zaWJsZXNDYW5QbGFu",
            "VGltZXRhYmxlcxg/IAEoCBIkChxzZW5kTm90aWZpY2F0aW9uc1RvRW1wbG95",
            "ZWVzGEAgASgIEiEKGXNlbmROb3RpZmljYXRpb25zVG9PZmZpY2UYQSABKAgS",
            "Jwofc2VuZE5vdGlmaWNhdGlvbnNUb1Jlc3BvbnNpYmxlcxhCIAEoCBIyCipz",
            "ZW5kTm90aWZpY2F0aW9uc1RvUmVzcG9uc2libGVzU3Vic3RpdHV0ZXMYQyAB",
            "KAgSHAoFc3RhdGUYRCABKA4yDS5Db21wYW55U3RhdGUSHgoWc3RyaWN0UGFz",
            "c3dvcmRIYW5kbGluZxhFIAEoCBIoCiBzdXBlcnZpc29yQXBwcm92ZUZvclJl",
            "c3BvbnNpYmxlcxhGIAEoCBIRCgl2YXROdW1iZXIYRyABKAkSHwoXd2ViTW9i",
            "aWxlUG9ydGFsQWNjZXNzZXMYSCABKAUSMAoocmVzdHJpY3RlZEFjY2Vzc0Zv",
            "clVuYXV0aG9yaXplZElwRW5hYmxlZBhJIAEoCBIkChx1bmF1dGhvcml6ZWRJ",
            "cFBvcnRhbFNldHRpbmdzGEogASgFEj8KG2VtcGxveWVlUmVxdWVzdHNMb2Nr",
            "aW5nRGF0ZRhLIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASLAoU",
            "ZGVmYXVsdFBheUZpbGVGb3JtYXQYTCABKA4yDi5QYXlGaWxlRm9ybWF0EjsK",
            "F2xvY2tDbG9ja2luZ3NJbXBvcnRGcm9tGE0gASgLMhouZ29vZ2xlLnByb3Rv",
            "YnVmLlRpbWVzdGFtcBI8Chhsb2NrQ2xvY2tpbmdzSW1wb3J0VW50aWwYTiAB",
            "KAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEh8KF25vdGlmeUV4cGVu",
            "c2VzVG9BcHByb3ZlGE8gASgIEicKDnBvcnRhbEF1dGhNb2RlGFAgASgOMg8u",
            "UG9ydGFsQXV0aE1vZGUSIwobZG9Ob3RQYXlFeHBvcnRXaXRoQW5vbWFsaWVz",
            "GFEgASgIEkUKHW92ZXJ0aW1lRXhjZWVkaW5nQXBwcm92YWxNb2RlGFIgASgO",
            "Mh4uT3ZlcnRpbWVFeGNlZWRpbmdBcHByb3ZhbE1vZGUSMAooc2VuZEFub21h",
            "bHlOb3RpZmljYXRpb25zVG9FbXBsb3llZXNJbkFwcBhTIAEoCBIxCilzZW5k",
            "QW5vbWFseU5vdGlmaWNhdGlvbnNUb0VtcGxveWVlc0J5TWFpbBhUIAEoCBIO",
            "CgZjbG9zZWQYVSABKAgSJwofbW9iaWxlUG9ydGFsTG9nb3V0QWZ0ZXJDbG9j",
            "a2luZxhWIAEoCBIjChtvdmVydGltZVJlcXVlc3RUaW1lUmVxdWlyZWQYVyAB",
            "KAgSJwofYWJzZW5jZVByb29mUmVxdWVzdFRpbWVSZXF1aXJlZBhYIAEoCBIt",
            "CiVvdmVydGltZVJlcXVlc3RDb21wdXRhdGlvbklnbm9yZVRpbWVzGFkgASgI",
            "EjEKKWFic2VuY2VQcm9vZlJlcXVlc3RDb21wdXRhdGlvbklnbm9yZVRpbWVz",
            "GFogASgIEicKH2VtcGxveWVlUmVxdWVzdHNBY2NlcHRhbmNlVGltZXMYWyAB",
            "KAkSHQoVc3RvcmVDbG9ja2luZ3NEZXRhaWxzGFwgASgIQh+qAhxUZW1wb3Jh",
            "LkdycGMuTW9kZWwuQ29tcGFuaWVzYgZwcm90bzM="));
      // FromGeneratedCode parses the bytes and resolves the file's imports against the four
      // descriptors in the array. Touching each dependency's Descriptor runs that holder's static
      // constructor first, so the dependencies are built before this file. In the outer
      // GeneratedClrTypeInfo, the two nulls mean there are no top-level enums or extensions. The
      // only nested entry binds the single message to the CompanyDto type and its static Parser.
      // The string array holds 92 property names, matched by position to the message's fields in
      // the order the serialized descriptor declares them. That is why the list is not
      // alphabetical: AttendanceLockingDate is the 57th entry, right after PayCode, because it
      // holds the 57th field's slot. Sorting or inserting a name would shift every later entry
      // onto the wrong field. The four trailing nulls declare no oneofs, nested enums, nested
      // extensions or nested messages inside CompanyDto.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Zenrinia.Grpc.Model.Application.EnumsReflection.Descriptor, global::Zenrinia.Grpc.Model.Companies.EnumsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Companies.CompanyDto), global::Zenrinia.Grpc.Model.Companies.CompanyDto.Parser, new[]{ "AbsenceProofRequestApprovalMode", "AbsenceProofRequestNotesRequired", "AbsenceProofZeroOnNoDueAttendance", "Address", "AutomaticRecalculationsExecution", "AvailabilityRequestApprovalMode", "AvailabilityRequestNotesRequired", "BankBic", "BankCuc", "BankIban", "BankName", "BankSia", "CancellationRequestApprovalMode", "CancellationRequestNotesRequired", "City", "ClockingRequestApprovalMode", "ClockingRequestNotesRequired", "ClockingsFileFormat", "ClockingsFileFormat2", "ClockingsFilesPrefix", "ClockingsFilesPrefix2", "ClockingsFilesSuffix", "ClockingsFilesSuffix2", "CompanyPortalIPAddressesWhiteList", "ConfigurationNotes", "DataVisibilityPeriodMonthsForEmployees", "DataVisibilityPeriodMonthsForUsers", "EmployeeCanDeleteApprovedRequest", "EnableCompanyLevelPortal", "FreeRequestApprovalMode", "Id", "IdCanteenClockingFormat", "IdCanteenClockingFormat2", "IdClockingCustomFormat", "IdClockingCustomFormat2", "IdCompaniesGroup", "IdCustomConfigurationPayFileFormat", "IdDefaultAbsenceVoice", "IdDefaultAvailabilityVoice", "IdDefaultIllnessVoice", "IdDefaultOvertimeVoice", "IdDefaultPresenceVoice", "IdDomain", "ImportAccessClockings", "LastNotificationSentUtc", "LinkPlanningAndAttendances", "MobilePortalAutomaticGeolocation", "Name", "Notes", "NotificationRecipients", "NotificationsFrequency", "NotificationTimes", "NotifyResourceAssignedToProject", "OvertimeRequestApprovalMode", "OvertimeRequestNotesRequired", "PayCode", "AttendanceLockingDate", "PortalActAsIdTerminal", "PostalCode", "ResponsiblesCanApproveExpenses", "ResponsiblesCanApproveJobs", "ResponsiblesCanEnterRequests", "ResponsiblesCanPlanTimetables", "SendNotificationsToEmployees", "SendNotificationsToOffice", "SendNotificationsToResponsibles", "SendNotificationsToResponsiblesSubstitutes", "State", "StrictPasswordHandling", "SupervisorApproveForResponsibles", "VatNumber", "WebMobilePortalAccesses", "RestrictedAccessForUnauthorizedIpEnabled", "UnauthorizedIpPortalSettings", "EmployeeRequestsLockingDate", "DefaultPayFileFormat", "LockClockingsImportFrom", "LockClockingsImportUntil", "NotifyExpensesToApprove", "PortalAuthMode", "DoNotPayExportWithAnomalies", "OvertimeExceedingApprovalMode", "SendAnomalyNotificationsToEmployeesInApp", "SendAnomalyNotificationsToEmployeesByMail", "Closed", "MobilePortalLogoutAfterClocking", "OvertimeRequestTimeRequired", "AbsenceProofRequestTimeRequired", "OvertimeRequestComputationIgnoreTimes", "AbsenceProofRequestComputationIgnoreTimes", "EmployeeRequestsAcceptanceTimes", "StoreClockingsDetails" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
