#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Companies {

  /// <summary>Holder for reflection information generated from Protos/Companies/Model/employee.proto</summary>
  public static partial class EmployeeReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/Companies/Model/employee.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // No lazy work is needed here, because the static constructor has already set the field
      // before this getter can run. Callers therefore never see null unless construction threw,
      // and in that case any access raises TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// The static constructor is the only place that assigns this field, and it does so once.
    /// Nothing else in the class writes to it afterwards, so every read returns the same descriptor
    /// instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this constructor once per application domain and makes it thread-safe, so
    /// concurrent first readers of Descriptor all wait for one build. Touching each dependency's
    /// Descriptor inside it also runs those classes' static constructors first. If any step throws,
    /// the class is left unusable for the rest of the process.
    /// </summary>
    static EmployeeReflection() {
      // The concatenated string pieces form one Base64 text, and decoding it gives a serialized
      // FileDescriptorProto. The pieces are only joined, so their split points carry no meaning.
      // Any change to the text must still be valid Base64, or FromBase64String throws
      // FormatException and the type initializer fails.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
        "CiVQcm90b3MvQ29tcGFuaWVzL01vZGVsL2VtcGxveWVlLnByb3RvGh9nb29n",
        "bGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvGh5nb29nbGUvcHJvdG9idWYv",
        "d3JhcHBlcnMucHJvdG8aIlByb3Rvcy9Db21wYW5pZXMvTW9kZWwvZW51bXMu",
        "cHJvdG8aIVByb3Rvcy9TdXBwb3J0L2N1c3RvbV90eXBlcy5wcm90byLpHwoL",
        "RW1wbG95ZWVEdG8SCgoCaWQYASABKAMSFwoPYWNjZXNzZXNFbmFibGVkGAIg",
        "ASgIEjQKEGFjY2Vzc2VzRnJvbURhdGUYAyABKAsyGi5nb29nbGUucHJvdG9i",
        "dWYuVGltZXN0YW1wEhEKCWFjY2Vzc1BJThgEIAEoCRIPCgdhZGRyZXNzGAUg",
        "ASgJEg4KBmJhZGdlMRgGIAEoCRIOCgZiYWRnZTIYByABKAkSEAoIYmFua0li",
        "YW4YCCABKAkSEAoIYmFua05hbWUYCSABKAkSNgoSYmVnaW5UdXJuYXRpb25E",
        "YXRlGAogASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIRCgliaXJ0",
        "aENpdHkYCyABKAkSGAoQYmlydGhDb3VudHJ5Q29kZRgMIAEoCRItCgliaXJ0",
        "aERhdGUYDSABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEhUKDWJp",
        "cnRoRGlzdHJpY3QYDiABKAkSEgoKYnJhbmNoQ29kZRgPIAEoCRIRCgljZWxs",
        "cGhvbmUYECABKAkSHAoUY2VsbHBob25lQ291bnRyeUNvZGUYESABKAkSEwoL",
        "Y2VydGlmaWNhdGUYEiABKAkSMwoPY2VydGlmaWNhdGVEYXRlGBMgASgLMhou",
        "Z29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIZChFjZXJ0aWZpY2F0ZUlzc3Vl",
        "chgUIAEoCRIeChZjaGFuZ2VQYXNzd29yZFJlcXVpcmVkGBUgASgIEhcKD2Np",
        "dGl6ZW5zaGlwQ29kZRgWIAEoCRIMCgRjaXR5GBcgASgJEkEKF0Nsb2NraW5n",
        "c01hbmFnZW1lbnRUeXBlGBggASgOMiAuRW1wbG95ZWVDbG9ja2luZ3NNYW5h",
        "Z2VtZW50VHlwZRIMCgRjb2RlGBkgASgJEhMKC2NvbXBldGVuY2VzGBogASgJ",
        "EjIKDmNvbnRyYWN0RXhwaXJ5GBsgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRp",
        "bWVzdGFtcBIhChljb250cmFjdHVhbEhvdXJzQXNNaW51dGVzGBwgASgFEhMK",
        "C2NvdW50cnlDb2RlGB0gASgJEh0KFWRpc2FibGVNb2JpbGVDbG9ja2luZxge",
        "IAEoCBIbChNkaXNhYmxlTW9iaWxlUG9ydGFsGB8gASgIEhgKEGRpc2FibGVX",
        "ZWJQb3J0YWwYICABKAgSMQoNZGlzbWlzc2FsRGF0ZRghIAEoCzIaLmdvb2ds",
        "ZS5wcm90b2J1Zi5UaW1lc3RhbXASEAoIZGlzdHJpY3QYIiABKAkSFwoPZG9t",
        "aWNpbGVBZGRyZXNzGCMgASgJEhQKDGRvbWljaWxlQ2l0eRgkIAEoCRIbChNk",
        "b21pY2lsZUNvdW50cnlDb2RlGCUgASgJEhgKEGRvbWljaWxlRGlzdHJpY3QY",
        "JiABKAkSGAoQZG9taWNpbGVQb3N0Q29kZRgnIAEoCRIgChhlZHVjYXRpb25h",
        "bFF1YWxpZmljYXRpb24YKCABKAkSFwoPZW5hYmxlTW9iaWxlQXBwGCkgASgI",
        "EjcKE2V4cGVuc2VzTG9ja2luZ0RhdGUYKiABKAsyGi5nb29nbGUucHJvdG9i",
        "dWYuVGltZXN0YW1wEhkKEWV4dGVybmFsUmVmZXJlbmNlGCsgASgJEhEKCWZp",
        "cnN0TmFtZRgsIAEoCRItCgtncm9zc1NhbGFyeRgtIAEoCzIYLmN1c3RvbVR5",
        "cGVzLkdycGNEZWNpbWFsEi4KCmhpcmluZ0RhdGUYLiABKAsyGi5nb29nbGUu",
        "cHJvdG9idWYuVGltZXN0YW1wEiwKCmhvdXJseUNvc3QYLyABKAsyGC5jdXN0",
        "b21UeXBlcy5HcnBjRGVjaW1hbBIXCg9pZEFjY2Vzc1Byb2ZpbGUYMCABKAMS",
        "EQoJaWRDb21wYW55GDEgASgDEhYKDmlkQ29udHJhY3RUeXBlGDIgASgDEhQK",
        "DGlkQ29zdENlbnRlchgzIAEoAxIxCgxpZERlZmF1bHRKb2IYNCABKAsyGy5n",
        "b29nbGUucHJvdG9idWYuSW50NjRWYWx1ZRI0Cg9pZERlZmF1bHRTdWJKb2IY",
        "NSABKAsyGy5nb29nbGUucHJvdG9idWYuSW50NjRWYWx1ZRIaChJpZEVtcGxv",
        "eWVlQ2F0ZWdvcnkYNiABKAMSFwoPaWRFbXBsb3llZUxldmVsGDcgASgDEjoK",
        "FWlkRW1wbG95ZWVSZXNwb25zaWJsZRg4IAEoCzIbLmdvb2dsZS5wcm90b2J1",
        "Zi5JbnQ2NFZhbHVlEjsKFmlkRW1wbG95ZWVSZXNwb25zaWJsZTIYOSABKAsy",
        "Gy5nb29nbGUucHJvdG9idWYuSW50NjRWYWx1ZRIkChxpZExpbmtlZE90aGVy",
        "Q29tcGFueUVtcGxveWVlGDsgASgDEjMKDmlkUGxhbm5pbmdVbml0GDwgASgL",
        "MhsuZ29vZ2xlLnByb3RvYnVmLkludDY0VmFsdWUSFwoPaWRRdWFsaWZpY2F0",
        "aW9uGD0gASgDEh4KFmlkUmVjYWxjdWxhdGlvblByb2ZpbGUYPiABKAMSIAoY",
        "aWRSZWNsYXNzaWZpY2F0aW9uU2NoZW1hGD8gASgDEkAKG2lkU3Vic3RpdHV0",
        "ZVdoZW5SZXNwb25zaWJsZRhAIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQ2",
        "NFZhbHVlEkEKHGlkU3Vic3RpdHV0ZVdoZW5SZXNwb25zaWJsZTIYQSABKAsy",
        "Gy5nb29nbGUucHJvdG9idWYuSW50NjRWYWx1ZRIVCg1pZFRpbWVQcm9maWxl",
        "GEIgASgDEhYKDmlkVGltZVByb2ZpbGUyGEMgASgDEhYKDmlkVGltZVByb2Zp",
        "bGUzGEQgASgDEg4KBmlkVXNlchhFIAEoAxIbChNpc1Byb3RlY3RlZENhdGVn",
        "b3J5GEYgASgIEhQKDGlzU3VwZXJ2aXNvchhHIAEoCBIVCg1pc1N1cGVydmlz",
        "b3IyGEggASgIEjMKD2pvYnNMb2NraW5nRGF0ZRhJIAEoCzIaLmdvb2dsZS5w",
        "cm90b2J1Zi5UaW1lc3RhbXASEAoIbGFzdE5hbWUYSiABKAkSOAoUbGFzdE5v",
        "dGlmaWNhdGlvblNlbnQYSyABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0",
        "YW1wEh8KF2xlZ2FsSWRlbnRpZmljYXRpb25Db2RlGEwgASgJEisKI2xpbmth",
        "YmxlRnJvbU90aGVyQ29tcGFuaWVzRW1wbG95ZWVzGE0gASgIEgwKBG1haWwY",
        "TiABKAkSDQoFbWFpbDIYTyABKAkSJQoNbWFyaXRhbFN0YXR1cxhQIAEoDjIO",
        "Lk1hcml0YWxTdGF0dXMSKAogbW9iaWxlUG9ydGFsQXV0b21hdGljR2VvbG9j",
        "YXRpb24YUSABKAgSHQoVbXVzdEF1dGhvcml6ZU92ZXJ0aW1lGFIgASgIEiYK",
        "Hm11c3RBdXRob3JpemVPdmVydGltZUV4Y2VlZGluZxhTIAEoBRITCgtub1Bh",
        "eUV4cG9ydBhUIAEoCBINCgVub3RlcxhVIAEoCRIhChlvbWl0RnJvbUF0dGVu",
        "ZGFuY2VzUmVwb3J0GFYgASgIEjEKD3BhcnRUaW1lUGVyY2VudBhXIAEoCzIY",
        "LmN1c3RvbVR5cGVzLkdycGNEZWNpbWFsEh4KFnBsYW5uaW5nRXhjbHVzaW9u",
        "QmFuZHMYWCABKAkSOwoXcGxhbm5pbmdGb3JjZWRTdGFydERhdGUYWSABKAsy",
        "Gi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEiMKG3BsYW5uaW5nUHJldmlv",
        "dXNUaW1lTWludXRlcxhaIAEoBRIYChBwbGFubmluZ1ByaW9yaXR5GFsgASgF",
        "EhYKDnBvcnRhbFNldHRpbmdzGFwgASgFEhYKDnBvcnRhbFBhc3N3b3JkGF0g",
        "ASgJEhAKCHBvc3RDb2RlGF4gASgJEhwKFHByb2Zlc3Npb25hbFJlZ2lzdGVy",
        "GF8gASgJEjwKGFByb2Zlc3Npb25hbFJlZ2lzdGVyRGF0ZRhgIAEoCzIaLmdv",
        "b2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASGQoRcHJvdGVjdGVkQ2F0ZWdvcnkY",
        "YSABKAkSQQodUmVjYWxjdWxhdGlvblByb2ZpbGVWYWxpZEZyb20YYiABKAsy",
        "Gi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEhoKEnJlZ2lzdHJhdGlvbk51",
        "bWJlchhjIAEoCRIXCg9yZXNpZGVuY2VQZXJtaXQYZCABKAkSOQoVcmVzaWRl",
        "bmNlUGVybWl0RXhwaXJ5GGUgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVz",
        "dGFtcBIeChZyaXNrc0FuZERldmljZXNSZW1hcmtzGGYgASgJEhsKA3NleBhn",
        "IAEoDjIOLlNleERlZmluaXRpb24SEQoJdGVsZXBob25lGGggASgJEhwKFHRl",
        "bGVwaG9uZUNvdW50cnlDb2RlGGkgASgJEiIKGnRpbWVQcm9maWxlMlR1cm5h",
        "dGlvblNoaWZ0GGogASgFEjkKFXRpbWVQcm9maWxlMlZhbGlkRnJvbRhrIAEo",
        "CzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASIgoadGltZVByb2ZpbGUz",
        "VHVybmF0aW9uU2hpZnQYbCABKAUSOQoVdGltZVByb2ZpbGUzVmFsaWRGcm9t",
        "GG0gASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIhChl0aW1lUHJv",
        "ZmlsZVR1cm5hdGlvblNoaWZ0GG4gASgFEjgKFHRpbWVQcm9maWxlVmFsaWRG",
        "cm9tGG8gASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBI1ChF0cmlh",
        "bFBlcmlvZEV4cGlyeRhwIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3Rh",
        "bXASHQoVdXNlckV4dGVybmFsUmVmZXJlbmNlGHEgASgJEjQKEnZlaGljbGVB",
        "bW91bnRGb3JLbRhyIAEoCzIYLmN1c3RvbVR5cGVzLkdycGNEZWNpbWFsEhoK",
        "EnZlaGljbGVEZXNjcmlwdGlvbhhzIAEoCRITCgt3b3JrQXROaWdodBh0IAEo",
        "CBIcChR5ZWFybHlIb3Vyc0FzTWludXRlcxh1IAEoBRIYChBjYW5FZGl0VGlt",
        "ZXNoZWV0GHYgASgIEjcKEmlkQWNjZXNzUHJvZmlsZVRtYxh3IAEoCzIbLmdv",
        "b2dsZS5wcm90b2J1Zi5JbnQ2NFZhbHVlEjgKFGp1ZGljaWFsUmVjb3JkRXhw",
        "aXJ5GHggASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIMCgR0YWdz",
        "GHkgASgJEg0KBXRhc2tzGHogASgJQh+qAhxUZW1wb3JhLkdycGMuTW9kZWwu",
        "Q29tcGFuaWVzYgZwcm90bzM="));
      // The dependency array must list the files that the serialized data imports, in the same
      // order, or the descriptor cannot be built. Here they are Timestamp, the wrapper types, the
      // companies enums and the custom types, which match the Timestamp, Int64Value, enum and
      // GrpcDecimal field types. The outer GeneratedClrTypeInfo passes null for file-level enums
      // and extensions and holds one message entry. In that entry, the property names map by
      // position to the message's fields in declaration order: "Id" binds to the first field and
      // "Tasks" to the last. So adding, removing or reordering a name without regenerating the
      // bytes would bind accessors to the wrong fields. The four trailing nulls declare no oneofs,
      // nested enums, extensions or nested messages. Parser is the static MessageParser that
      // reflection uses to create EmployeeDto instances from bytes.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Zenrinia.Grpc.Model.Companies.EnumsReflection.Descriptor, global::Zenrinia.Grpc.CustomTypes.CustomTypesReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Companies.EmployeeDto), global::Zenrinia.Grpc.Model.Companies.EmployeeDto.Parser, new[]{ "Id", "AccessesEnabled", "AccessesFromDate", "AccessPIN", "Address", "Badge1", "Badge2", "BankIban", "BankName", "BeginTurnationDate", "BirthCity", "BirthCountryCode", "BirthDate", "BirthDistrict", "BranchCode", "Cellphone", "CellphoneCountryCode", "Certificate", "CertificateDate", "CertificateIssuer", "ChangePasswordRequired", "CitizenshipCode", "City", "ClockingsManagementType", "Code", "Competences", "ContractExpiry", "ContractualHoursAsMinutes", "CountryCode", "DisableMobileClocking", "DisableMobilePortal", "DisableWebPortal", "DismissalDate", "District", "DomicileAddress", "DomicileCity", "DomicileCountryCode", "DomicileDistrict", "DomicilePostCode", "EducationalQualification", "EnableMobileApp", "ExpensesLockingDate", "ExternalReference", "FirstName", "GrossSalary", "HiringDate", "HourlyCost", "IdAccessProfile", "IdCompany", "IdContractType", "IdCostCenter", "IdDefaultJob", "IdDefaultSubJob", "IdEmployeeCategory", "IdEmployeeLevel", "IdEmployeeResponsible", "IdEmployeeResponsible2", "IdLinkedOtherCompanyEmployee", "IdPlanningUnit", "IdQualification", "IdRecalculationProfile", "IdReclassificationSchema", "IdSubstituteWhenResponsible", "IdSubstituteWhenResponsible2", "IdTimeProfile", "IdTimeProfile2", "IdTimeProfile3", "IdUser", "IsProtectedCategory", "IsSupervisor", "IsSupervisor2", "JobsLockingDate", "LastName", "LastNotificationSent", "LegalIdentificationCode", "LinkableFromOtherCompaniesEmployees", "Mail", "Mail2", "MaritalStatus", "MobilePortalAutomaticGeolocation", "MustAuthorizeOvertime", "MustAuthorizeOvertimeExceeding", "NoPayExport", "Notes", "OmitFromAttendancesReport", "PartTimePercent", "PlanningExclusionBands", "PlanningForcedStartDate", "PlanningPreviousTimeMinutes", "PlanningPriority", "PortalSettings", "PortalPassword", "PostCode", "ProfessionalRegister", "ProfessionalRegisterDate", "ProtectedCategory", "RecalculationProfileValidFrom", "RegistrationNumber", "ResidencePermit", "ResidencePermitExpiry", "RisksAndDevicesRemarks", "Sex", "Telephone", "TelephoneCountryCode", "TimeProfile2TurnationShift", "TimeProfile2ValidFrom", "TimeProfile3TurnationShift", "TimeProfile3ValidFrom", "TimeProfileTurnationShift", "TimeProfileValidFrom", "TrialPeriodExpiry", "UserExternalReference", "VehicleAmountForKm", "VehicleDescription", "WorkAtNight", "YearlyHoursAsMinutes", "CanEditTimesheet", "IdAccessProfileTmc", "JudicialRecordExpiry", "Tags", "Tasks" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
