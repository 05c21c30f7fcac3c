/*
 * Declares a protobuf message type that carries one wide employee record, and registers it with
 * the Google.Protobuf reflection system. EmployeeHistoryReflection builds one file descriptor per
 * process from an embedded serialized schema plus four imported descriptors. It binds the schema's
 * message to EmployeeHistoryDto through the type's Parser and a list of CLR property names.
 * EmployeeHistoryDto.Descriptor reads from that file descriptor, so the first read of either
 * descriptor runs the static constructor. The message's properties are plain accessors over
 * private backing fields: string setters reject null, while timestamp, decimal, nullable, enum,
 * numeric and boolean setters store whatever they are given.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Companies {

/// <summary>
/// Holds only static state: one file descriptor shared by every EmployeeHistoryDto instance, so all
/// messages of this type see the same schema object.
/// </summary>
public static class EmployeeHistoryReflection {

  /// <summary>
  /// Reading this property makes the runtime run the static constructor first, so callers never
  /// observe the backing field before it has been assigned.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned exactly once, inside the static constructor; nothing else in this class writes it.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// The runtime runs this once, on first access to any static member, and makes concurrent first
  /// readers wait for that single run. If any step throws, such as bad base64 text or a schema that
  /// fails validation, the type stays unusable. Every later access then raises
  /// TypeInitializationException wrapping the first error, not just the first call.
  /// </summary>
  static EmployeeHistoryReflection() {
    // string.Concat joins the literal chunks in order into one base64 string before decoding. The
    // chunks must stay in order and unaltered, because Convert.FromBase64String throws
    // FormatException on malformed text, and the decoded bytes must parse as one serialized
    // schema.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Ci1Qcm90b3MvQ29tcGFuaWVzL01vZGVsL2VtcGxveWVlX2hpc3RvcnkucHJv",
          "dG8aH2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8aHmdvb2dsZS9w",
          "cm90b2J1Zi93cmFwcGVycy5wcm90bxoiUHJvdG9zL0NvbXBhbmllcy9Nb2Rl",
          "bC9lbnVtcy5wcm90bxohUHJvdG9zL1N1cHBvcnQvY3VzdG9tX3R5cGVzLnBy",
          "b3RvItIgChJFbXBsb3llZUhpc3RvcnlEdG8SCgoCaWQYASABKAMSFwoPYWNj",
          "ZXNzZXNFbmFibGVkGAIgASgIEjQKEGFjY2Vzc2VzRnJvbURhdGUYAyABKAsy",
          "Gi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEhEKCWFjY2Vzc1BJThgEIAEo",
          "CRIPCgdhZGRyZXNzGAUgASgJEg4KBmJhZGdlMRgGIAEoCRIOCgZiYWRnZTIY",
          "ByABKAkSEAoIYmFua0liYW4YCCABKAkSEAoIYmFua05hbWUYCSABKAkSNgoS",
          "YmVnaW5UdXJuYXRpb25EYXRlGAogASgLMhouZ29vZ2xlLnByb3RvYnVmLlRp",
          "bWVzdGFtcBIRCgliaXJ0aENpdHkYCyABKAkSGAoQYmlydGhDb3VudHJ5Q29k",
          "ZRgMIAEoCRItCgliaXJ0aERhdGUYDSABKAsyGi5nb29nbGUucHJvdG9idWYu",
          "VGltZXN0YW1wEhUKDWJpcnRoRGlzdHJpY3QYDiABKAkSEgoKYnJhbmNoQ29k",
          "ZRgPIAEoCRIRCgljZWxscGhvbmUYECABKAkSHAoUY2VsbHBob25lQ291bnRy",
          "eUNvZGUYESABKAkSEwoLY2VydGlmaWNhdGUYEiABKAkSMwoPY2VydGlmaWNh",
          "dGVEYXRlGBMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIZChFj",
          "ZXJ0aWZpY2F0ZUlzc3VlchgUIAEoCRIeChZjaGFuZ2VQYXNzd29yZFJlcXVp",
          "cmVkGBUgASgIEhcKD2NpdGl6ZW5zaGlwQ29kZRgWIAEoCRIMCgRjaXR5GBcg",
          "ASgJEkEKF0Nsb2NraW5nc01hbmFnZW1lbnRUeXBlGBggASgOMiAuRW1wbG95",
          "ZWVDbG9ja2luZ3NNYW5hZ2VtZW50VHlwZRIMCgRjb2RlGBkgASgJEhMKC2Nv",
          "bXBldGVuY2VzGBogASgJEjIKDmNvbnRyYWN0RXhwaXJ5GBsgASgLMhouZ29v",
          "Z2xlLnByb3RvYnVmLlRpbWVzdGFtcBIhChljb250cmFjdHVhbEhvdXJzQXNN",
          "aW51dGVzGBwgASgFEhMKC2NvdW50cnlDb2RlGB0gASgJEh0KFWRpc2FibGVN",
          "b2JpbGVDbG9ja2luZxgeIAEoCBIbChNkaXNhYmxlTW9iaWxlUG9ydGFsGB8g",
          "ASgIEhgKEGRpc2FibGVXZWJQb3J0YWwYICABKAgSMQoNZGlzbWlzc2FsRGF0",
          "ZRghIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASEAoIZGlzdHJp",
          "Y3QYIiABKAkSFwoPZG9taWNpbGVBZGRyZXNzGCMgASgJEhQKDGRvbWljaWxl",
          "Q2l0eRgkIAEoCRIbChNkb21pY2lsZUNvdW50cnlDb2RlGCUgASgJEhgKEGRv",
          "bWljaWxlRGlzdHJpY3QYJiABKAkSGAoQZG9taWNpbGVQb3N0Q29kZRgnIAEo",
          "CRIgChhlZHVjYXRpb25hbFF1YWxpZmljYXRpb24YKCABKAkSFwoPZW5hYmxl",
          "TW9iaWxlQXBwGCkgASgIEjcKE2V4cGVuc2VzTG9ja2luZ0RhdGUYKiABKAsy",
          "Gi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEhkKEWV4dGVybmFsUmVmZXJl",
          "bmNlGCsgASgJEhEKCWZpcnN0TmFtZRgsIAEoCRItCgtncm9zc1NhbGFyeRgt",
          "IAEoCzIYLmN1c3RvbVR5cGVzLkdycGNEZWNpbWFsEi4KCmhpcmluZ0RhdGUY",
          "LiABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEiwKCmhvdXJseUNv",
          "c3QYLyABKAsyGC5jdXN0b21UeXBlcy5HcnBjRGVjaW1hbBIXCg9pZEFjY2Vz",
          "c1Byb2ZpbGUYMCABKAMSEQoJaWRDb21wYW55GDEgASgDEhYKDmlkQ29udHJh",
          "Y3RUeXBlGDIgASgDEhQKDGlkQ29zdENlbnRlchgzIAEoAxIxCgxpZERlZmF1",
          "bHRKb2IYNCABKAsyGy5nb29nbGUucHJvdG9idWYuSW50NjRWYWx1ZRI0Cg9p",
          "ZERlZmF1bHRTdWJKb2IYNSABKAsyGy5nb29nbGUucHJvdG9idWYuSW50NjRW",
          "YWx1ZRIaChJpZEVtcGxveWVlQ2F0ZWdvcnkYNiABKAMSFwoPaWRFbXBsb3ll",
          "ZUxldmVsGDcgASgDEjoKFWlkRW1wbG95ZWVSZXNwb25zaWJsZRg4IAEoCzIb",
          "Lmdvb2dsZS5wcm90b2J1Zi5JbnQ2NFZhbHVlEjsKFmlkRW1wbG95ZWVSZXNw",
          "b25zaWJsZTIYOSABKAsyGy5nb29nbGUucHJvdG9idWYuSW50NjRWYWx1ZRIk",
          "ChxpZExpbmtlZE90aGVyQ29tcGFueUVtcGxveWVlGDsgASgDEjMKDmlkUGxh",
          "bm5pbmdVbml0GDwgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDY0VmFsdWUS",
          "FwoPaWRRdWFsaWZpY2F0aW9uGD0gASgDEh4KFmlkUmVjYWxjdWxhdGlvblBy",
          "b2ZpbGUYPiABKAMSIAoYaWRSZWNsYXNzaWZpY2F0aW9uU2NoZW1hGD8gASgD",
          "EkAKG2lkU3Vic3RpdHV0ZVdoZW5SZXNwb25zaWJsZRhAIAEoCzIbLmdvb2ds",
          "ZS5wcm90b2J1Zi5JbnQ2NFZhbHVlEkEKHGlkU3Vic3RpdHV0ZVdoZW5SZXNw",
          "b25zaWJsZTIYQSABKAsyGy5nb29nbGUucHJvdG9idWYuSW50NjRWYWx1ZRIV",
          "Cg1pZFRpbWVQcm9maWxlGEIgASgDEhYKDmlkVGltZVByb2ZpbGUyGEMgASgD",
          "EhYKDmlkVGltZVByb2ZpbGUzGEQgASgDEg4KBmlkVXNlchhFIAEoAxIbChNp",
          "c1Byb3RlY3RlZENhdGVnb3J5GEYgASgIEhQKDGlzU3VwZXJ2aXNvchhHIAEo",
          "CBIVCg1pc1N1cGVydmlzb3IyGEggASgIEjMKD2pvYnNMb2NraW5nRGF0ZRhJ",
          "IAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASEAoIbGFzdE5hbWUY",
          "SiABKAkSOAoUbGFzdE5vdGlmaWNhdGlvblNlbnQYSyABKAsyGi5nb29nbGUu",
          "cHJvdG9idWYuVGltZXN0YW1wEh8KF2xlZ2FsSWRlbnRpZmljYXRpb25Db2Rl",
          "GEwgASgJEisKI2xpbmthYmxlRnJvbU90aGVyQ29tcGFuaWVzRW1wbG95ZWVz",
          "GE0gASgIEgwKBG1haWwYTiABKAkSDQoFbWFpbDIYTyABKAkSJQoNbWFyaXRh",
          "bFN0YXR1cxhQIAEoDjIOLk1hcml0YWxTdGF0dXMSKAogbW9iaWxlUG9ydGFs",
          "QXV0b21hdGljR2VvbG9jYXRpb24YUSABKAgSHQoVbXVzdEF1dGhvcml6ZU92",
          "ZXJ0aW1lGFIgASgIEiYKHm11c3RBdXRob3JpemVPdmVydGltZUV4Y2VlZGlu",
          "ZxhTIAEoBRITCgtub1BheUV4cG9ydBhUIAEoCBINCgVub3RlcxhVIAEoCRIh",
          "ChlvbWl0RnJvbUF0dGVuZGFuY2VzUmVwb3J0GFYgASgIEjEKD3BhcnRUaW1l",
          "UGVyY2VudBhXIAEoCzIYLmN1c3RvbVR5cGVzLkdycGNEZWNpbWFsEh4KFnBs",
          "YW5uaW5nRXhjbHVzaW9uQmFuZHMYWCABKAkSOwoXcGxhbm5pbmdGb3JjZWRT",
          "dGFydERhdGUYWSABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEiMK",
          "G3BsYW5uaW5nUHJldmlvdXNUaW1lTWludXRlcxhaIAEoBRIYChBwbGFubmlu",
          "Z1ByaW9yaXR5GFsgASgFEhYKDnBvcnRhbFNldHRpbmdzGFwgASgFEhYKDnBv",
          "cnRhbFBhc3N3b3JkGF0gASgJEhAKCHBvc3RDb2RlGF4gASgJEhwKFHByb2Zl",
          "c3Npb25hbFJlZ2lzdGVyGF8gASgJEjwKGFByb2Zlc3Npb25hbFJlZ2lzdGVy",
          "RGF0ZRhgIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASGQoRcHJv",
          "dGVjdGVkQ2F0ZWdvcnkYYSABKAkSQQodUmVjYWxjdWxhdGlvblByb2ZpbGVW",
          "YWxpZEZyb20YYiABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEhoK",
          "EnJlZ2lzdHJhdGlvbk51bWJlchhjIAEoCRIXCg9yZXNpZGVuY2VQZXJtaXQY",
          "ZCABKAkSOQoVcmVzaWRlbmNlUGVybWl0RXhwaXJ5GGUgASgLMhouZ29vZ2xl",
          "LnByb3RvYnVmLlRpbWVzdGFtcBIeChZyaXNrc0FuZERldmljZXNSZW1hcmtz",
          "GGYgASgJEhsKA3NleBhnIAEoDjIOLlNleERlZmluaXRpb24SEQoJdGVsZXBo",
          "b25lGGggASgJEhwKFHRlbGVwaG9uZUNvdW50cnlDb2RlGGkgASgJEiIKGnRp",
          "bWVQcm9maWxlMlR1cm5hdGlvblNoaWZ0GGogASgFEjkKFXRpbWVQcm9maWxl",
          "MlZhbGlkRnJvbRhrIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXAS",
          "IgoadGltZVByb2ZpbGUzVHVybmF0aW9uU2hpZnQYbCABKAUSOQoVdGltZVBy",
          "b2ZpbGUzVmFsaWRGcm9tGG0gASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVz",
          "dGFtcBIhChl0aW1lUHJvZmlsZVR1cm5hdGlvblNoaWZ0GG4gASgFEjgKFHRp",
          "bWVQcm9maWxlVmFsaWRGcm9tGG8gASgLMhouZ29vZ2xlLnByb3RvYnVmLlRp",
          "bWVzdGFtcBI1ChF0cmlhbFBlcmlvZEV4cGlyeRhwIAEoCzIaLmdvb2dsZS5w",
          "cm90b2J1Zi5UaW1lc3RhbXASHQoVdXNlckV4dGVybmFsUmVmZXJlbmNlGHEg",
          "ASgJEjQKEnZlaGljbGVBbW91bnRGb3JLbRhyIAEoCzIYLmN1c3RvbVR5cGVz",
          "LkdycGNEZWNpbWFsEhoKEnZlaGljbGVEZXNjcmlwdGlvbhhzIAEoCRITCgt3",
          "b3JrQXROaWdodBh0IAEoCBIcChR5ZWFybHlIb3Vyc0FzTWludXRlcxh1IAEo",
          "BRIYChBjYW5FZGl0VGltZXNoZWV0GHYgASgIEjcKEmlkQWNjZXNzUHJvZmls",
          "ZVRtYxh3IAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQ2NFZhbHVlEjgKFGp1",
          "ZGljaWFsUmVjb3JkRXhwaXJ5GHggASgLMhouZ29vZ2xlLnByb3RvYnVmLlRp",
          "bWVzdGFtcBIMCgR0YWdzGHkgASgJEg0KBXRhc2tzGHogASgJEhIKCmlkRW1w",
          "bG95ZWUYeyABKAMSFwoPY2hhbmdlZEJ5SWRVc2VyGHwgASgDEjMKD2NoYW5n",
          "ZWREYXRlVGltZRh9IAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXBC",
          "H6oCHFRlbXBvcmEuR3JwYy5Nb2RlbC5Db21wYW5pZXNiBnByb3RvMw=="));
    // The array after the bytes lists the descriptors this schema imports; reading each one forces
    // that class's own initializer to run first. The library checks this list against the imports
    // named inside the bytes, so changing one side without the other makes construction fail. The
    // nested GeneratedClrTypeInfo maps the schema's message to EmployeeHistoryDto and its Parser.
    // Its property names are matched to the message's fields by position and looked up by
    // reflection, so renaming a property means changing its string here too.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Zenrinia.Grpc.Model.Companies.EnumsReflection.Descriptor, global::Zenrinia.Grpc.CustomTypes.CustomTypesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Zenrinia.Grpc.Model.Companies.EmployeeHistoryDto), global::Zenrinia.Grpc.Model.Companies.EmployeeHistoryDto.Parser, new[]{ "Id", "AccessesEnabled", "AccessesFromDate", "AccessPIN", "Address", "Badge1", "Badge2", "BankIban", "BankName", "BeginTurnationDate", "BirthCity", "BirthCountryCode", "BirthDate", "BirthDistrict", "BranchCode", "Cellphone", "CellphoneCountryCode", "Certificate", "CertificateDate", "CertificateIssuer", "ChangePasswordRequired", "CitizenshipCode", "City", "ClockingsManagementType", "Code", "Competences", "ContractExpiry", "ContractualHoursAsMinutes", "CountryCode", "DisableMobileClocking", "DisableMobilePortal", "DisableWebPortal", "DismissalDate", "District", "DomicileAddress", "DomicileCity", "DomicileCountryCode", "DomicileDistrict", "DomicilePostCode", "EducationalQualification", "EnableMobileApp", "ExpensesLockingDate", "ExternalReference", "FirstName", "GrossSalary", "HiringDate", "HourlyCost", "IdAccessProfile", "IdCompany", "IdContractType", "IdCostCenter", "IdDefaultJob", "IdDefaultSubJob", "IdEmployeeCategory", "IdEmployeeLevel", "IdEmployeeResponsible", "IdEmployeeResponsible2", "IdLinkedOtherCompanyEmployee", "IdPlanningUnit", "IdQualification", "IdRecalculationProfile", "IdReclassificationSchema", "IdSubstituteWhenResponsible", "IdSubstituteWhenResponsible2", "IdTimeProfile", "IdTimeProfile2", "IdTimeProfile3", "IdUser", "IsProtectedCategory", "IsSupervisor", "IsSupervisor2", "JobsLockingDate", "LastName", "LastNotificationSent", "LegalIdentificationCode", "LinkableFromOtherCompaniesEmployees", "Mail", "Mail2", "MaritalStatus", "MobilePortalAutomaticGeolocation", "MustAuthorizeOvertime", "MustAuthorizeOvertimeExceeding", "NoPayExport", "Notes", "OmitFromAttendancesReport", "PartTimePercent", "PlanningExclusionBands", "PlanningForcedStartDate", "PlanningPreviousTimeMinutes", "PlanningPriority", "PortalSettings", "PortalPassword", "PostCode", "ProfessionalRegister", "ProfessionalRegisterDate", "ProtectedCategory", "RecalculationProfileValidFrom", "RegistrationNumber", "ResidencePermit", "ResidencePermitExpiry", "RisksAndDevicesRemarks", "Sex", "Telephone", "TelephoneCountryCode", "TimeProfile2TurnationShift", "TimeProfile2ValidFrom", "TimeProfile3TurnationShift", "TimeProfile3ValidFrom", "TimeProfileTurnationShift", "TimeProfileValidFrom", "TrialPeriodExpiry", "UserExternalReference", "VehicleAmountForKm", "VehicleDescription", "WorkAtNight", "YearlyHoursAsMinutes", "CanEditTimesheet", "IdAccessProfileTmc", "JudicialRecordExpiry", "Tags", "Tasks", "IdEmployee", "ChangedByIdUser", "ChangedDateTime" }, null, null, null, null)
        }));
  }

}

#region Messages
public sealed partial class EmployeeHistoryDto : pb::IMessage<EmployeeHistoryDto> {
/// <summary>
/// Shared parser whose factory builds a fresh EmployeeHistoryDto for every parse. Parsed messages
/// therefore never share state through the parser, and each passes through the public constructor.
/// </summary>
private static readonly pb::MessageParser<EmployeeHistoryDto> _parser = new pb::MessageParser<EmployeeHistoryDto>(() => new EmployeeHistoryDto());
  /// <summary>
  /// Per-instance slot of Google.Protobuf's UnknownFieldSet type, which that library uses for wire
  /// fields the schema does not recognize. It has no initializer, so it is null until something
  /// assigns it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>
  /// Static entry point for turning bytes or streams into this type; it returns the same shared
  /// parser instance on every call.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<EmployeeHistoryDto> Parser { get { return _parser; } }

  /// <summary>
  /// Index 0 is used because the registration in EmployeeHistoryReflection pairs only one message
  /// with a CLR type. This lookup has to change if more messages are added to the schema ahead of
  /// it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Zenrinia.Grpc.Model.Companies.EmployeeHistoryReflection.Descriptor.MessageTypes[0]; }
  }

  /// <summary>
  /// Explicit IMessage member, so code that holds the message only through the interface gets the
  /// same static descriptor as the public property.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// Parameterless constructor used both by callers directly and by the Parser factory.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EmployeeHistoryDto() {
    // OnConstruction runs on every new instance, parsed ones included, since the parser's factory
    // calls this constructor.
    OnConstruction();
  }

  /// <summary>
  /// Stores any long as given, including zero and negatives, with no range check. Id and IdEmployee
  /// have separate backing fields, and nothing in this class ties one to the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long Id {
    get { return id_; }
    set {
      id_ = value;

    }
  }

  /// <summary>
  /// Boolean properties here are pass-through: the setter has no side effects and touches no
  /// related flag.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool AccessesEnabled {
    get { return accessesEnabled_; }
    set {
      accessesEnabled_ = value;
    }
  }

  /// <summary>
  /// Timestamp setters store null without complaint. Otherwise they keep the caller's own Timestamp
  /// instance rather than a copy, so mutating that object afterwards changes what this message
  /// holds.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp AccessesFromDate {
    get { return accessesFromDate_; }
    set {
      accessesFromDate_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string AccessPIN {
    get { return accessPIN_; }
    set {
      // ProtoPreconditions.CheckNotNull throws ArgumentNullException for null before the field is
      // written, so the old value survives a failed assignment. The same guard sits in every
      // string setter, so a string can be cleared only by assigning an empty string.
      accessPIN_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Address {
    get { return address_; }
    set {
      address_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Badge1 {
    get { return badge1_; }
    set {
      badge1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Badge2 {
    get { return badge2_; }
    set {
      badge2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  /// <summary>
  /// Like the other text fields, no format check happens here; any non-null string is accepted as
  /// it stands.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BankIban {
    get { return bankIban_; }
    set {
      bankIban_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BankName {
    get { return bankName_; }
    set {
      bankName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  /// <summary>
  /// Timestamp holds a UTC instant. Timestamp.FromDateTime throws for a DateTime whose Kind is not
  /// Utc, so callers converting local dates must convert to UTC first.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp BeginTurnationDate {
    get { return beginTurnationDate_; }
    set {
      beginTurnationDate_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BirthCity {
    get { return birthCity_; }
    set {
      birthCity_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BirthCountryCode {
    get { return birthCountryCode_; }
    set {
      birthCountryCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  /// <summary>
  /// Even a birth date is stored as a full instant. A value built from local midnight in a zone
  /// ahead of UTC lands on the previous UTC calendar day. For example, midnight at UTC+2 on the
  /// 10th becomes 22:00 on the 9th when read back through ToDateTime.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp BirthDate {
    get { return birthDate_; }
    set {
      birthDate_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BirthDistrict {
    get { return birthDistrict_; }
    set {
      birthDistrict_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BranchCode {
    get { return branchCode_; }
    set {
      branchCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Cellphone {
    get { return cellphone_; }
    set {
      cellphone_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CellphoneCountryCode {
    get { return cellphoneCountryCode_; }
    set {
      cellphoneCountryCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Certificate {
    get { return certificate_; }
    set {
      certificate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp CertificateDate {
    get { return certificateDate_; }
    set {
      certificateDate_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CertificateIssuer {
    get { return certificateIssuer_; }
    set {
      certificateIssuer_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ChangePasswordRequired {
    get { return changePasswordRequired_; }
    set {
      changePasswordRequired_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CitizenshipCode {
    get { return citizenshipCode_; }
    set {
      citizenshipCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string City {
    get { return city_; }
    set {
      city_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  /// <summary>
  /// Enum setters do no validation: a C# enum variable can hold an integer the enum does not name,
  /// and such a value is stored as is.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Zenrinia.Grpc.Model.Companies.EmployeeClockingsManagementType ClockingsManagementType {
    get { return clockingsManagementType_; }
    set {
      clockingsManagementType_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Code {
    get { return code_; }
    set {
      code_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Competences {
    get { return competences_; }
    set {
      competences_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ContractExpiry {
    get { return contractExpiry_; }
    set {
      contractExpiry_ = value;

    }
  }

  /// <summary>
  /// Any int is accepted, including negatives; nothing in this class converts between hours and
  /// minutes, so the unit rests with callers.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ContractualHoursAsMinutes {
    get { return contractualHoursAsMinutes_; }
    set {
      contractualHoursAsMinutes_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CountryCode {
    get { return countryCode_; }
    set {
      countryCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  /// <summary>
  /// DisableMobileClocking, DisableMobilePortal, DisableWebPortal and EnableMobileApp are
  /// independent fields. Setting one never changes another.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool DisableMobileClocking {
    get { return disableMobileClocking_; }
    set {
      disableMobileClocking_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool DisableMobilePortal {
    get { return disableMobilePortal_; }
    set {
      disableMobilePortal_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool DisableWebPortal {
    get { return disableWebPortal_; }
    set {
      disableWebPortal_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp DismissalDate {
    get { return dismissalDate_; }
    set {
      dismissalDate_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string District {
    get { return district_; }
    set {
      district_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DomicileAddress {
    get { return domicileAddress_; }
    set {
      domicileAddress_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DomicileCity {
    get { return domicileCity_; }
    set {
      domicileCity_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DomicileCountryCode {
    get { return domicileCountryCode_; }
    set {
      domicileCountryCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DomicileDistrict {
    get { return domicileDistrict_; }
    set {
      domicileDistrict_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DomicilePostCode {
    get { return domicilePostCode_; }
    set {
      domicilePostCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string EducationalQualification {
    get { return educationalQualification_; }
    set {
      educationalQualification_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool EnableMobileApp {
    get { return enableMobileApp_; }
    set {
      enableMobileApp_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ExpensesLockingDate {
    get { return expensesLockingDate_; }
    set {
      expensesLockingDate_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ExternalReference {
    get { return externalReference_; }
    set {
      externalReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string FirstName {
    get { return firstName_; }
    set {
      firstName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  /// <summary>
  /// The setter stores the given GrpcDecimal reference, null included, without the null check the
  /// string setters apply.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Zenrinia.Grpc.CustomTypes.GrpcDecimal GrossSalary {
    get { return grossSalary_; }
    set {
      grossSalary_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp HiringDate {
    get { return hiringDate_; }
    set {
      hiringDate_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Zenrinia.Grpc.CustomTypes.GrpcDecimal HourlyCost {
    get { return hourlyCost_; }
    set {
      hourlyCost_ = value;

    }
  }

  /// <summary>
  /// IdAccessProfile is a plain long, while IdAccessProfileTmc further down is long?. Only the
  /// latter can hold null as distinct from 0.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdAccessProfile {
    get { return idAccessProfile_; }
    set {
      idAccessProfile_ = value;

    }
  }

  /// <summary>
  /// With a plain long id, reading the property cannot tell an unset value from 0; both read back
  /// as 0.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdCompany {
    get { return idCompany_; }
    set {
      idCompany_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdContractType {
    get { return idContractType_; }
    set {
      idContractType_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdCostCenter {
    get { return idCostCenter_; }
    set {
      idCostCenter_ = value;

    }
  }

  /// <summary>
  /// Nullable ids let null stand apart from 0. Callers must check HasValue before using .Value,
  /// which throws InvalidOperationException when the property is null.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdDefaultJob {
    get { return idDefaultJob_; }
    set {
      idDefaultJob_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdDefaultSubJob {
    get { return idDefaultSubJob_; }
    set {
      idDefaultSubJob_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdEmployeeCategory {
    get { return idEmployeeCategory_; }
    set {
      idEmployeeCategory_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdEmployeeLevel {
    get { return idEmployeeLevel_; }
    set {
      idEmployeeLevel_ = value;

    }
  }

  /// <summary>
  /// IdEmployeeResponsible, IdEmployeeResponsible2 and the two substitute ids are four independent
  /// nullable slots. Nothing here stops the same id from appearing in several of them or matching
  /// IdEmployee.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdEmployeeResponsible {
    get { return idEmployeeResponsible_; }
    set {
      idEmployeeResponsible_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdEmployeeResponsible2 {
    get { return idEmployeeResponsible2_; }
    set {
      idEmployeeResponsible2_ = value;

    }
  }

  /// <summary>
  /// Plain long, so 0 and an unset value read the same. It is separate from the
  /// LinkableFromOtherCompaniesEmployees flag, and neither setter checks the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdLinkedOtherCompanyEmployee {
    get { return idLinkedOtherCompanyEmployee_; }
    set {
      idLinkedOtherCompanyEmployee_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdPlanningUnit {
    get { return idPlanningUnit_; }
    set {
      idPlanningUnit_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdQualification {
    get { return idQualification_; }
    set {
      idQualification_ = value;

    }
  }

  /// <summary>
  /// IdRecalculationProfile and RecalculationProfileValidFrom are separate properties; assigning
  /// one leaves the other as it was.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdRecalculationProfile {
    get { return idRecalculationProfile_; }
    set {
      idRecalculationProfile_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdReclassificationSchema {
    get { return idReclassificationSchema_; }
    set {
      idReclassificationSchema_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdSubstituteWhenResponsible {
    get { return idSubstituteWhenResponsible_; }
    set {
      idSubstituteWhenResponsible_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdSubstituteWhenResponsible2 {
    get { return idSubstituteWhenResponsible2_; }
    set {
      idSubstituteWhenResponsible2_ = value;

    }
  }

  /// <summary>
  /// Each of the three time-profile ids has its own ValidFrom timestamp and TurnationShift int
  /// further down. None of these setters updates a partner, so callers set each group together
  /// themselves.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdTimeProfile {
    get { return idTimeProfile_; }
    set {
      idTimeProfile_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdTimeProfile2 {
    get { return idTimeProfile2_; }
    set {
      idTimeProfile2_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdTimeProfile3 {
    get { return idTimeProfile3_; }
    set {
      idTimeProfile3_ = value;

    }
  }

  /// <summary>
  /// IdUser and ChangedByIdUser are distinct fields; nothing here copies one into the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdUser {
    get { return idUser_; }
    set {
      idUser_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsProtectedCategory {
    get { return isProtectedCategory_; }
    set {
      isProtectedCategory_ = value;
    }
  }

  /// <summary>
  /// IsSupervisor and IsSupervisor2 are stored independently; both may be true, false, or mixed.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsSupervisor {
    get { return isSupervisor_; }
    set {
      isSupervisor_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsSupervisor2 {
    get { return isSupervisor2_; }
    set {
      isSupervisor2_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp JobsLockingDate {
    get { return jobsLockingDate_; }
    set {
      jobsLockingDate_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string LastName {
    get { return lastName_; }
    set {
      lastName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  /// <summary>
  /// Like the other timestamps, this is only written when a caller assigns it; no code in this
  /// class stamps it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp LastNotificationSent {
    get { return lastNotificationSent_; }
    set {
      lastNotificationSent_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string LegalIdentificationCode {
    get { return legalIdentificationCode_; }
    set {
      legalIdentificationCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool LinkableFromOtherCompaniesEmployees {
    get { return linkableFromOtherCompaniesEmployees_; }
    set {
      linkableFromOtherCompaniesEmployees_ = value;
    }
  }

  /// <summary>
  /// Mail and Mail2 accept any non-null string; address syntax is not checked here.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Mail {
    get { return mail_; }
    set {
      mail_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Mail2 {
    get { return mail2_; }
    set {
      mail2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Zenrinia.Grpc.Model.Companies.MaritalStatus MaritalStatus {
    get { return maritalStatus_; }
    set {
      maritalStatus_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool MobilePortalAutomaticGeolocation {
    get { return mobilePortalAutomaticGeolocation_; }
    set {
      mobilePortalAutomaticGeolocation_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool MustAuthorizeOvertime {
    get { return mustAuthorizeOvertime_; }
    set {
      mustAuthorizeOvertime_ = value;
    }
  }

  /// <summary>
  /// MustAuthorizeOvertimeExceeding keeps its value whatever MustAuthorizeOvertime holds, and any
  /// int, negatives included, is accepted.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MustAuthorizeOvertimeExceeding {
    get { return mustAuthorizeOvertimeExceeding_; }
    set {
      mustAuthorizeOvertimeExceeding_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool NoPayExport {
    get { return noPayExport_; }
    set {
      noPayExport_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Notes {
    get { return notes_; }
    set {
      notes_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool OmitFromAttendancesReport {
    get { return omitFromAttendancesReport_; }
    set {
      omitFromAttendancesReport_ = value;
    }
  }

  /// <summary>
  /// Held as the same GrpcDecimal type as the salary and cost fields. No range check is made, so a
  /// value above 100 or below 0 is stored as given.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Zenrinia.Grpc.CustomTypes.GrpcDecimal PartTimePercent {
    get { return partTimePercent_; }
    set {
      partTimePercent_ = value;

    }
  }

  /// <summary>
  /// A single string field, not a list; any inner format of its contents is left to the code that
  /// reads it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PlanningExclusionBands {
    get { return planningExclusionBands_; }
    set {
      planningExclusionBands_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp PlanningForcedStartDate {
    get { return planningForcedStartDate_; }
    set {
      planningForcedStartDate_ = value;

    }
  }

  /// <summary>
  /// PlanningPreviousTimeMinutes and PlanningPriority accept any int; no ordering or bounds are
  /// enforced in this class.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int PlanningPreviousTimeMinutes {
    get { return planningPreviousTimeMinutes_; }
    set {
      planningPreviousTimeMinutes_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int PlanningPriority {
    get { return planningPriority_; }
    set {
      planningPriority_ = value;

    }
  }

  /// <summary>
  /// Any int value is stored; no bit or range checks are made on it here.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int PortalSettings {
    get { return portalSettings_; }
    set {
      portalSettings_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PortalPassword {
    get { return portalPassword_; }
    set {
      portalPassword_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PostCode {
    get { return postCode_; }
    set {
      postCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ProfessionalRegister {
    get { return professionalRegister_; }
    set {
      professionalRegister_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ProfessionalRegisterDate {
    get { return professionalRegisterDate_; }
    set {
      professionalRegisterDate_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ProtectedCategory {
    get { return protectedCategory_; }
    set {
      protectedCategory_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  /// <summary>
  /// Pairs by name with IdRecalculationProfile above, but each is assigned on its own.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp RecalculationProfileValidFrom {
    get { return recalculationProfileValidFrom_; }
    set {
      recalculationProfileValidFrom_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string RegistrationNumber {
    get { return registrationNumber_; }
    set {
      registrationNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ResidencePermit {
    get { return residencePermit_; }
    set {
      residencePermit_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ResidencePermitExpiry {
    get { return residencePermitExpiry_; }
    set {
      residencePermitExpiry_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string RisksAndDevicesRemarks {
    get { return risksAndDevicesRemarks_; }
    set {
      risksAndDevicesRemarks_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  /// <summary>
  /// Uses the same unchecked enum setter pattern as ClockingsManagementType and MaritalStatus.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Zenrinia.Grpc.Model.Companies.SexDefinition Sex {
    get { return sex_; }
    set {
      sex_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Telephone {
    get { return telephone_; }
    set {
      telephone_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string TelephoneCountryCode {
    get { return telephoneCountryCode_; }
    set {
      telephoneCountryCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  /// <summary>
  /// TurnationShift ints accept any value, negatives included.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int TimeProfile2TurnationShift {
    get { return timeProfile2TurnationShift_; }
    set {
      timeProfile2TurnationShift_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp TimeProfile2ValidFrom {
    get { return timeProfile2ValidFrom_; }
    set {
      timeProfile2ValidFrom_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int TimeProfile3TurnationShift {
    get { return timeProfile3TurnationShift_; }
    set {
      timeProfile3TurnationShift_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp TimeProfile3ValidFrom {
    get { return timeProfile3ValidFrom_; }
    set {
      timeProfile3ValidFrom_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int TimeProfileTurnationShift {
    get { return timeProfileTurnationShift_; }
    set {
      timeProfileTurnationShift_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp TimeProfileValidFrom {
    get { return timeProfileValidFrom_; }
    set {
      timeProfileValidFrom_ = value;

    }
  }

  /// <summary>
  /// A null Timestamp and a Timestamp holding the Unix epoch are different states for this
  /// property: the first is a null reference, the second a real instant.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp TrialPeriodExpiry {
    get { return trialPeriodExpiry_; }
    set {
      trialPeriodExpiry_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string UserExternalReference {
    get { return userExternalReference_; }
    set {
      userExternalReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  /// <summary>
  /// Same storage rule as the other GrpcDecimal properties: the reference is kept, and null is
  /// allowed.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Zenrinia.Grpc.CustomTypes.GrpcDecimal VehicleAmountForKm {
    get { return vehicleAmountForKm_; }
    set {
      vehicleAmountForKm_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string VehicleDescription {
    get { return vehicleDescription_; }
    set {
      vehicleDescription_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool WorkAtNight {
    get { return workAtNight_; }
    set {
      workAtNight_ = value;
    }
  }

  /// <summary>
  /// An int holds up to 2,147,483,647. If the value counts minutes as the name says, the 527,040
  /// minutes of a 366-day year fit with ample room, so one year's total cannot overflow here.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int YearlyHoursAsMinutes {
    get { return yearlyHoursAsMinutes_; }
    set {
      yearlyHoursAsMinutes_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool CanEditTimesheet {
    get { return canEditTimesheet_; }
    set {
      canEditTimesheet_ = value;
    }
  }

  /// <summary>
  /// Nullable unlike IdAccessProfile, so null and 0 mean different things when read back.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdAccessProfileTmc {
    get { return idAccessProfileTmc_; }
    set {
      idAccessProfileTmc_ = value;

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp JudicialRecordExpiry {
    get { return judicialRecordExpiry_; }
    set {
      judicialRecordExpiry_ = value;

    }
  }

  /// <summary>
  /// Tags and Tasks are each one string rather than a repeated field; any list structure inside
  /// them belongs to callers.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Tags {
    get { return tags_; }
    set {
      tags_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Tasks {
    get { return tasks_; }
    set {
      tasks_ = pb::ProtoPreconditions.CheckNotNull(value, "value");

    }
  }

  /// <summary>
  /// Stored separately from Id; the class neither checks nor derives a relationship between the
  /// two.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdEmployee {
    get { return idEmployee_; }
    set {
      idEmployee_ = value;

    }
  }

  /// <summary>
  /// Like every other setter, this one stores the value only when a caller assigns it. Changing
  /// other properties does not update ChangedByIdUser or ChangedDateTime.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long ChangedByIdUser {
    get { return changedByIdUser_; }
    set {
      changedByIdUser_ = value;

    }
  }

  /// <summary>
  /// Set by callers only. The stored Timestamp instance is the caller's own, so later changes to
  /// that object show up here.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp ChangedDateTime {
    get { return changedDateTime_; }
    set {
      changedDateTime_ = value;

    }
  }

}

#endregion

}

#endregion Designer generated code
