/*
 * Holds one company's configuration as a proto3 message of 92 numbered fields, and moves it to and
 * from the protobuf binary wire format for gRPC. Bytes come in through Parser or
 * MergeFrom(CodedInputStream), which the library routes into InternalMergeFrom's tag switch. They
 * go out through WriteTo, which is routed into InternalWriteTo, and CalculateSize must predict
 * that output's length exactly. Strings, enums, bools and plain numbers count as present only when
 * non-default, while the nine long? fields and the five Timestamp fields mark presence with null.
 * Tags the switch does not know are kept in _unknownFields and written back out, and Clone,
 * Equals, GetHashCode and MergeFrom all count them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Zenrinia.Grpc.Model.Companies;

/// <summary>
/// The debugger shows an instance through ToString, so a watch window displays the JSON diagnostic
/// text without surrounding quotes. The class implements both IMessage&lt;CompanyDto&gt; and
/// IBufferMessage, and the second interface is what lets the library's span-based readers and
/// writers call InternalMergeFrom and InternalWriteTo directly.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class CompanyDto : pb::IMessage<CompanyDto>
    , pb::IBufferMessage
{
  /// <summary>
  /// One parser is shared by the whole type. Its factory lambda builds a fresh, empty CompanyDto
  /// for every parse, so messages produced through Parser never share field state with one another.
  /// </summary>
  private static readonly pb::MessageParser<CompanyDto> _parser = new pb::MessageParser<CompanyDto>(() => new CompanyDto());
  /// <summary>
  /// Stays null until InternalMergeFrom meets a key outside the 92 known fields, or until MergeFrom
  /// takes another message's unknown set. Every method that reads it checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "absenceProofRequestApprovalMode" field.</summary>
  public const int AbsenceProofRequestApprovalModeFieldNumber = 1;
  /// <summary>
  /// Every enum field starts at its zero value, and each method here treats zero as unset: a zero
  /// enum is not written, not hashed and does not overwrite anything during MergeFrom.
  /// </summary>
  private EmployeeRequestApprovalMode absenceProofRequestApprovalMode_;

  /// <summary>Field number for the "absenceProofRequestNotesRequired" field.</summary>
  public const int AbsenceProofRequestNotesRequiredFieldNumber = 2;
  /// <summary>
  /// Bool fields default to false and are emitted only when true. Each true bool costs one key
  /// byte, or two from field 16 on, plus one value byte.
  /// </summary>
  private bool absenceProofRequestNotesRequired_;

  /// <summary>Field number for the "absenceProofZeroOnNoDueAttendance" field.</summary>
  public const int AbsenceProofZeroOnNoDueAttendanceFieldNumber = 3;
  /// <summary>
  /// Field 3 is a varint, so its key is 24 (3 &lt;&lt; 3 | 0); that is the number InternalWriteTo
  /// emits and the case label InternalMergeFrom matches.
  /// </summary>
  private bool absenceProofZeroOnNoDueAttendance_;

  /// <summary>Field number for the "address" field.</summary>
  public const int AddressFieldNumber = 4;
  /// <summary>
  /// String fields start as the empty string rather than null, and their setters reject null. This
  /// means the .Length tests in GetHashCode, InternalWriteTo, CalculateSize and MergeFrom can never
  /// meet a null reference.
  /// </summary>
  private string address_ = "";

  /// <summary>Field number for the "automaticRecalculationsExecution" field.</summary>
  public const int AutomaticRecalculationsExecutionFieldNumber = 5;
  private bool automaticRecalculationsExecution_;

  /// <summary>Field number for the "availabilityRequestApprovalMode" field.</summary>
  public const int AvailabilityRequestApprovalModeFieldNumber = 6;
  private EmployeeRequestApprovalMode availabilityRequestApprovalMode_;

  /// <summary>Field number for the "availabilityRequestNotesRequired" field.</summary>
  public const int AvailabilityRequestNotesRequiredFieldNumber = 7;
  private bool availabilityRequestNotesRequired_;

  /// <summary>Field number for the "bankBic" field.</summary>
  public const int BankBicFieldNumber = 8;
  /// <summary>
  /// String field 8 has key 66 (8 &lt;&lt; 3 | 2). Like every string here, its empty value is never
  /// written, so a receiver cannot tell "" apart from a field that was left out.
  /// </summary>
  private string bankBic_ = "";

  /// <summary>Field number for the "bankCuc" field.</summary>
  public const int BankCucFieldNumber = 9;
  private string bankCuc_ = "";

  /// <summary>Field number for the "bankIban" field.</summary>
  public const int BankIbanFieldNumber = 10;
  private string bankIban_ = "";

  /// <summary>Field number for the "bankName" field.</summary>
  public const int BankNameFieldNumber = 11;
  private string bankName_ = "";

  /// <summary>Field number for the "bankSia" field.</summary>
  public const int BankSiaFieldNumber = 12;
  private string bankSia_ = "";

  /// <summary>Field number for the "cancellationRequestApprovalMode" field.</summary>
  public const int CancellationRequestApprovalModeFieldNumber = 13;
  private EmployeeRequestApprovalMode cancellationRequestApprovalMode_;

  /// <summary>Field number for the "cancellationRequestNotesRequired" field.</summary>
  public const int CancellationRequestNotesRequiredFieldNumber = 14;
  private bool cancellationRequestNotesRequired_;

  /// <summary>Field number for the "city" field.</summary>
  public const int CityFieldNumber = 15;
  private string city_ = "";

  /// <summary>Field number for the "clockingRequestApprovalMode" field.</summary>
  public const int ClockingRequestApprovalModeFieldNumber = 16;
  private EmployeeRequestApprovalMode clockingRequestApprovalMode_;

  /// <summary>Field number for the "clockingRequestNotesRequired" field.</summary>
  public const int ClockingRequestNotesRequiredFieldNumber = 17;
  private bool clockingRequestNotesRequired_;

  /// <summary>Field number for the "clockingsFileFormat" field.</summary>
  public const int ClockingsFileFormatFieldNumber = 18;
  /// <summary>
  /// Enum field 18 has varint key 144, which is written as the two bytes (144, 1) because it
  /// exceeds 127.
  /// </summary>
  private ClockingsFileFormat clockingsFileFormat_;

  /// <summary>Field number for the "clockingsFileFormat2" field.</summary>
  public const int ClockingsFileFormat2FieldNumber = 19;
  /// <summary>
  /// This is a second field of the same enum type. It is handled independently of
  /// clockingsFileFormat_ in every method, under field 19 with key 152.
  /// </summary>
  private ClockingsFileFormat clockingsFileFormat2_;

  /// <summary>Field number for the "clockingsFilesPrefix" field.</summary>
  public const int ClockingsFilesPrefixFieldNumber = 20;
  private string clockingsFilesPrefix_ = "";

  /// <summary>Field number for the "clockingsFilesPrefix2" field.</summary>
  public const int ClockingsFilesPrefix2FieldNumber = 21;
  private string clockingsFilesPrefix2_ = "";

  /// <summary>Field number for the "clockingsFilesSuffix" field.</summary>
  public const int ClockingsFilesSuffixFieldNumber = 22;
  private string clockingsFilesSuffix_ = "";

  /// <summary>Field number for the "clockingsFilesSuffix2" field.</summary>
  public const int ClockingsFilesSuffix2FieldNumber = 23;
  private string clockingsFilesSuffix2_ = "";

  /// <summary>Field number for the "companyPortalIPAddressesWhiteList" field.</summary>
  public const int CompanyPortalIPAddressesWhiteListFieldNumber = 24;
  /// <summary>
  /// A plain string, field 24. Nothing in this class parses or checks its content, so any text
  /// round-trips unchanged through encode and decode.
  /// </summary>
  private string companyPortalIPAddressesWhiteList_ = "";

  /// <summary>Field number for the "configurationNotes" field.</summary>
  public const int ConfigurationNotesFieldNumber = 25;
  private string configurationNotes_ = "";

  /// <summary>Field number for the "dataVisibilityPeriodMonthsForEmployees" field.</summary>
  public const int DataVisibilityPeriodMonthsForEmployeesFieldNumber = 26;
  /// <summary>
  /// A plain int32 whose unset state is 0, so a stored 0 is never written and reads back the same
  /// whether it was set or left out. A negative value is sign-extended to 64 bits on the wire and
  /// takes ten bytes.
  /// </summary>
  private int dataVisibilityPeriodMonthsForEmployees_;

  /// <summary>Field number for the "dataVisibilityPeriodMonthsForUsers" field.</summary>
  public const int DataVisibilityPeriodMonthsForUsersFieldNumber = 27;
  private int dataVisibilityPeriodMonthsForUsers_;

  /// <summary>Field number for the "employeeCanDeleteApprovedRequest" field.</summary>
  public const int EmployeeCanDeleteApprovedRequestFieldNumber = 28;
  private bool employeeCanDeleteApprovedRequest_;

  /// <summary>Field number for the "enableCompanyLevelPortal" field.</summary>
  public const int EnableCompanyLevelPortalFieldNumber = 29;
  private bool enableCompanyLevelPortal_;

  /// <summary>Field number for the "freeRequestApprovalMode" field.</summary>
  public const int FreeRequestApprovalModeFieldNumber = 30;
  private EmployeeRequestApprovalMode freeRequestApprovalMode_;

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 31;
  /// <summary>
  /// A plain long with no presence tracking. An Id of 0 is dropped from the output and reads back
  /// as 0, so 0 cannot be told apart from a missing Id.
  /// </summary>
  private long id_;

  /// <summary>Field number for the "idCanteenClockingFormat" field.</summary>
  public const int IdCanteenClockingFormatFieldNumber = 32;
  /// <summary>
  /// A nullable long, carried on the wire as a nested Int64Value wrapper through
  /// _single_idCanteenClockingFormat_codec. Null means absent, while a non-null 0 is a present
  /// value: it is written, and Equals treats it as different from null.
  /// </summary>
  private long? idCanteenClockingFormat_;

  /// <summary>Field number for the "idCanteenClockingFormat2" field.</summary>
  public const int IdCanteenClockingFormat2FieldNumber = 33;
  private long? idCanteenClockingFormat2_;

  /// <summary>Field number for the "idClockingCustomFormat" field.</summary>
  public const int IdClockingCustomFormatFieldNumber = 34;
  /// <summary>
  /// Unlike the canteen format ids above, this id is a plain long. It has no absent state, and 0 is
  /// simply never written.
  /// </summary>
  private long idClockingCustomFormat_;

  /// <summary>Field number for the "idClockingCustomFormat2" field.</summary>
  public const int IdClockingCustomFormat2FieldNumber = 35;
  private long idClockingCustomFormat2_;

  /// <summary>Field number for the "idCompaniesGroup" field.</summary>
  public const int IdCompaniesGroupFieldNumber = 36;
  /// <summary>
  /// A plain long like id_, with no presence tracking; a group id of 0 is indistinguishable from an
  /// unset one.
  /// </summary>
  private long idCompaniesGroup_;

  /// <summary>Field number for the "idCustomConfigurationPayFileFormat" field.</summary>
  public const int IdCustomConfigurationPayFileFormatFieldNumber = 37;
  /// <summary>
  /// A nullable long, field 37, encoded by the wrapper codec under key 298 (37 &lt;&lt; 3 | 2).
  /// </summary>
  private long? idCustomConfigurationPayFileFormat_;

  /// <summary>Field number for the "idDefaultAbsenceVoice" field.</summary>
  public const int IdDefaultAbsenceVoiceFieldNumber = 38;
  /// <summary>
  /// The first of five nullable default ids, fields 38 to 42. Each has its own wrapper codec keyed
  /// 306, 314, 322, 330 or 338, and follows the same null-means-absent rule.
  /// </summary>
  private long? idDefaultAbsenceVoice_;

  /// <summary>Field number for the "idDefaultAvailabilityVoice" field.</summary>
  public const int IdDefaultAvailabilityVoiceFieldNumber = 39;
  private long? idDefaultAvailabilityVoice_;

  /// <summary>Field number for the "idDefaultIllnessVoice" field.</summary>
  public const int IdDefaultIllnessVoiceFieldNumber = 40;
  private long? idDefaultIllnessVoice_;

  /// <summary>Field number for the "idDefaultOvertimeVoice" field.</summary>
  public const int IdDefaultOvertimeVoiceFieldNumber = 41;
  private long? idDefaultOvertimeVoice_;

  /// <summary>Field number for the "idDefaultPresenceVoice" field.</summary>
  public const int IdDefaultPresenceVoiceFieldNumber = 42;
  private long? idDefaultPresenceVoice_;

  /// <summary>Field number for the "idDomain" field.</summary>
  public const int IdDomainFieldNumber = 43;
  private long idDomain_;

  /// <summary>Field number for the "importAccessClockings" field.</summary>
  public const int ImportAccessClockingsFieldNumber = 44;
  private bool importAccessClockings_;

  /// <summary>Field number for the "lastNotificationSentUtc" field.</summary>
  public const int LastNotificationSentUtcFieldNumber = 45;
  /// <summary>
  /// A Timestamp message reference, where null means absent. The copy constructor clones it, but
  /// the property setter stores whatever reference it is given, so a caller that keeps that
  /// Timestamp and changes it later also changes this message.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp lastNotificationSentUtc_;

  /// <summary>Field number for the "linkPlanningAndAttendances" field.</summary>
  public const int LinkPlanningAndAttendancesFieldNumber = 46;
  private bool linkPlanningAndAttendances_;

  /// <summary>Field number for the "mobilePortalAutomaticGeolocation" field.</summary>
  public const int MobilePortalAutomaticGeolocationFieldNumber = 47;
  private bool mobilePortalAutomaticGeolocation_;

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 48;
  private string name_ = "";

  /// <summary>Field number for the "notes" field.</summary>
  public const int NotesFieldNumber = 49;
  private string notes_ = "";

  /// <summary>Field number for the "notificationRecipients" field.</summary>
  public const int NotificationRecipientsFieldNumber = 50;
  private string notificationRecipients_ = "";

  /// <summary>Field number for the "notificationsFrequency" field.</summary>
  public const int NotificationsFrequencyFieldNumber = 51;
  private NotificationFrequency notificationsFrequency_;

  /// <summary>Field number for the "notificationTimes" field.</summary>
  public const int NotificationTimesFieldNumber = 52;
  private string notificationTimes_ = "";

  /// <summary>Field number for the "notifyResourceAssignedToProject" field.</summary>
  public const int NotifyResourceAssignedToProjectFieldNumber = 53;
  private bool notifyResourceAssignedToProject_;

  /// <summary>Field number for the "overtimeRequestApprovalMode" field.</summary>
  public const int OvertimeRequestApprovalModeFieldNumber = 54;
  private EmployeeRequestApprovalMode overtimeRequestApprovalMode_;

  /// <summary>Field number for the "overtimeRequestNotesRequired" field.</summary>
  public const int OvertimeRequestNotesRequiredFieldNumber = 55;
  private bool overtimeRequestNotesRequired_;

  /// <summary>Field number for the "payCode" field.</summary>
  public const int PayCodeFieldNumber = 56;
  private string payCode_ = "";

  /// <summary>Field number for the "attendanceLockingDate" field.</summary>
  public const int AttendanceLockingDateFieldNumber = 57;
  private global::Google.Protobuf.WellKnownTypes.Timestamp attendanceLockingDate_;

  /// <summary>Field number for the "portalActAsIdTerminal" field.</summary>
  public const int PortalActAsIdTerminalFieldNumber = 58;
  /// <summary>
  /// Another nullable long sent as an Int64Value wrapper, here through
  /// _single_portalActAsIdTerminal_codec with key 466.
  /// </summary>
  private long? portalActAsIdTerminal_;

  /// <summary>Field number for the "postalCode" field.</summary>
  public const int PostalCodeFieldNumber = 59;
  private string postalCode_ = "";

  /// <summary>Field number for the "responsiblesCanApproveExpenses" field.</summary>
  public const int ResponsiblesCanApproveExpensesFieldNumber = 60;
  private bool responsiblesCanApproveExpenses_;

  /// <summary>Field number for the "responsiblesCanApproveJobs" field.</summary>
  public const int ResponsiblesCanApproveJobsFieldNumber = 61;
  private bool responsiblesCanApproveJobs_;

  /// <summary>Field number for the "responsiblesCanEnterRequests" field.</summary>
  public const int ResponsiblesCanEnterRequestsFieldNumber = 62;
  private bool responsiblesCanEnterRequests_;

  /// <summary>Field number for the "responsiblesCanPlanTimetables" field.</summary>
  public const int ResponsiblesCanPlanTimetablesFieldNumber = 63;
  private bool responsiblesCanPlanTimetables_;

  /// <summary>Field number for the "sendNotificationsToEmployees" field.</summary>
  public const int SendNotificationsToEmployeesFieldNumber = 64;
  private bool sendNotificationsToEmployees_;

  /// <summary>Field number for the "sendNotificationsToOffice" field.</summary>
  public const int SendNotificationsToOfficeFieldNumber = 65;
  private bool sendNotificationsToOffice_;

  /// <summary>Field number for the "sendNotificationsToResponsibles" field.</summary>
  public const int SendNotificationsToResponsiblesFieldNumber = 66;
  private bool sendNotificationsToResponsibles_;

  /// <summary>Field number for the "sendNotificationsToResponsiblesSubstitutes" field.</summary>
  public const int SendNotificationsToResponsiblesSubstitutesFieldNumber = 67;
  private bool sendNotificationsToResponsiblesSubstitutes_;

  /// <summary>Field number for the "state" field.</summary>
  public const int StateFieldNumber = 68;
  private CompanyState state_;

  /// <summary>Field number for the "strictPasswordHandling" field.</summary>
  public const int StrictPasswordHandlingFieldNumber = 69;
  private bool strictPasswordHandling_;

  /// <summary>Field number for the "supervisorApproveForResponsibles" field.</summary>
  public const int SupervisorApproveForResponsiblesFieldNumber = 70;
  private bool supervisorApproveForResponsibles_;

  /// <summary>Field number for the "vatNumber" field.</summary>
  public const int VatNumberFieldNumber = 71;
  private string vatNumber_ = "";

  /// <summary>Field number for the "webMobilePortalAccesses" field.</summary>
  public const int WebMobilePortalAccessesFieldNumber = 72;
  /// <summary>
  /// An int32, field 72, key 576; only non-zero values are written, and a negative value costs ten
  /// bytes.
  /// </summary>
  private int webMobilePortalAccesses_;

  /// <summary>Field number for the "restrictedAccessForUnauthorizedIpEnabled" field.</summary>
  public const int RestrictedAccessForUnauthorizedIpEnabledFieldNumber = 73;
  private bool restrictedAccessForUnauthorizedIpEnabled_;

  /// <summary>Field number for the "unauthorizedIpPortalSettings" field.</summary>
  public const int UnauthorizedIpPortalSettingsFieldNumber = 74;
  /// <summary>
  /// Held as a plain int32 rather than an enum, so any integer passes through unchecked on both
  /// reading and writing.
  /// </summary>
  private int unauthorizedIpPortalSettings_;

  /// <summary>Field number for the "employeeRequestsLockingDate" field.</summary>
  public const int EmployeeRequestsLockingDateFieldNumber = 75;
  /// <summary>
  /// Timestamp field 75 with key 602; like the other Timestamps, a null value keeps it out of the
  /// output.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp employeeRequestsLockingDate_;

  /// <summary>Field number for the "defaultPayFileFormat" field.</summary>
  public const int DefaultPayFileFormatFieldNumber = 76;
  /// <summary>
  /// An enum declared in the Zenrinia.Grpc.Model.Application namespace rather than alongside the
  /// company types. On the wire it is still a plain varint under field 76, key 608.
  /// </summary>
  private global::Zenrinia.Grpc.Model.Application.PayFileFormat defaultPayFileFormat_;

  /// <summary>Field number for the "lockClockingsImportFrom" field.</summary>
  public const int LockClockingsImportFromFieldNumber = 77;
  /// <summary>
  /// Paired by name with lockClockingsImportUntil_, but nothing here checks that one precedes the
  /// other. Each is copied, merged, compared and written on its own.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp lockClockingsImportFrom_;

  /// <summary>Field number for the "lockClockingsImportUntil" field.</summary>
  public const int LockClockingsImportUntilFieldNumber = 78;
  private global::Google.Protobuf.WellKnownTypes.Timestamp lockClockingsImportUntil_;

  /// <summary>Field number for the "notifyExpensesToApprove" field.</summary>
  public const int NotifyExpensesToApproveFieldNumber = 79;
  private bool notifyExpensesToApprove_;

  /// <summary>Field number for the "portalAuthMode" field.</summary>
  public const int PortalAuthModeFieldNumber = 80;
  private PortalAuthMode portalAuthMode_;

  /// <summary>Field number for the "doNotPayExportWithAnomalies" field.</summary>
  public const int DoNotPayExportWithAnomaliesFieldNumber = 81;
  private bool doNotPayExportWithAnomalies_;

  /// <summary>Field number for the "overtimeExceedingApprovalMode" field.</summary>
  public const int OvertimeExceedingApprovalModeFieldNumber = 82;
  private OvertimeExceedingApprovalMode overtimeExceedingApprovalMode_;

  /// <summary>Field number for the "sendAnomalyNotificationsToEmployeesInApp" field.</summary>
  public const int SendAnomalyNotificationsToEmployeesInAppFieldNumber = 83;
  private bool sendAnomalyNotificationsToEmployeesInApp_;

  /// <summary>Field number for the "sendAnomalyNotificationsToEmployeesByMail" field.</summary>
  public const int SendAnomalyNotificationsToEmployeesByMailFieldNumber = 84;
  private bool sendAnomalyNotificationsToEmployeesByMail_;

  /// <summary>Field number for the "closed" field.</summary>
  public const int ClosedFieldNumber = 85;
  private bool closed_;

  /// <summary>Field number for the "mobilePortalLogoutAfterClocking" field.</summary>
  public const int MobilePortalLogoutAfterClockingFieldNumber = 86;
  private bool mobilePortalLogoutAfterClocking_;

  /// <summary>Field number for the "overtimeRequestTimeRequired" field.</summary>
  public const int OvertimeRequestTimeRequiredFieldNumber = 87;
  private bool overtimeRequestTimeRequired_;

  /// <summary>Field number for the "absenceProofRequestTimeRequired" field.</summary>
  public const int AbsenceProofRequestTimeRequiredFieldNumber = 88;
  private bool absenceProofRequestTimeRequired_;

  /// <summary>Field number for the "overtimeRequestComputationIgnoreTimes" field.</summary>
  public const int OvertimeRequestComputationIgnoreTimesFieldNumber = 89;
  private bool overtimeRequestComputationIgnoreTimes_;

  /// <summary>Field number for the "absenceProofRequestComputationIgnoreTimes" field.</summary>
  public const int AbsenceProofRequestComputationIgnoreTimesFieldNumber = 90;
  private bool absenceProofRequestComputationIgnoreTimes_;

  /// <summary>Field number for the "employeeRequestsAcceptanceTimes" field.</summary>
  public const int EmployeeRequestsAcceptanceTimesFieldNumber = 91;
  private string employeeRequestsAcceptanceTimes_ = "";

  /// <summary>Field number for the "storeClockingsDetails" field.</summary>
  public const int StoreClockingsDetailsFieldNumber = 92;
  /// <summary>
  /// Field 92 has the highest number, so its key 736 (92 &lt;&lt; 3) is the last case in
  /// InternalMergeFrom. A field added later needs a new number and a matching branch in each of the
  /// copy constructor, Equals, GetHashCode, InternalWriteTo, CalculateSize, MergeFrom and
  /// InternalMergeFrom.
  /// </summary>
  private bool storeClockingsDetails_;

  /// <summary>
  /// The entry point for decoding, as in CompanyDto.Parser.ParseFrom(bytes). It creates an empty
  /// instance through the factory and fills it via InternalMergeFrom.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<CompanyDto> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Takes the first message type listed in the file descriptor held by CompanyReflection. Index
    // 0 ties this class to declaration order in that descriptor, so CompanyDto must remain the
    // first message there.
    get { return global::Zenrinia.Grpc.Model.Companies.CompanyReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // An explicit interface member that forwards to the static Descriptor. Reflection-based code
    // such as JsonFormatter can then reach the schema through a plain IMessage reference.
    get { return Descriptor; }
  }

  /// <summary>
  /// Leaves every field at its initializer: strings are empty, numbers, bools and enums are zero,
  /// and the nullable ids and Timestamps are null, with no unknown-field set allocated.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CompanyDto() {
  }

  /// <summary>
  /// Copies other field by field, and passing null throws at the first field access. Value types
  /// and immutable strings are assigned directly, while the five Timestamps and the unknown-field
  /// set are cloned, so later changes to either message's nested objects do not reach the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CompanyDto(CompanyDto other) : this() {
    // Enums, bools and numbers are value types, so plain assignment already gives the copy
    // independent values.
    absenceProofRequestApprovalMode_ = other.absenceProofRequestApprovalMode_;
    absenceProofRequestNotesRequired_ = other.absenceProofRequestNotesRequired_;
    absenceProofZeroOnNoDueAttendance_ = other.absenceProofZeroOnNoDueAttendance_;
    address_ = other.address_;
    automaticRecalculationsExecution_ = other.automaticRecalculationsExecution_;
    availabilityRequestApprovalMode_ = other.availabilityRequestApprovalMode_;
    availabilityRequestNotesRequired_ = other.availabilityRequestNotesRequired_;
    bankBic_ = other.bankBic_;
    bankCuc_ = other.bankCuc_;
    bankIban_ = other.bankIban_;
    bankName_ = other.bankName_;
    bankSia_ = other.bankSia_;
    cancellationRequestApprovalMode_ = other.cancellationRequestApprovalMode_;
    cancellationRequestNotesRequired_ = other.cancellationRequestNotesRequired_;
    city_ = other.city_;
    clockingRequestApprovalMode_ = other.clockingRequestApprovalMode_;
    clockingRequestNotesRequired_ = other.clockingRequestNotesRequired_;
    clockingsFileFormat_ = other.clockingsFileFormat_;
    clockingsFileFormat2_ = other.clockingsFileFormat2_;
    clockingsFilesPrefix_ = other.clockingsFilesPrefix_;
    clockingsFilesPrefix2_ = other.clockingsFilesPrefix2_;
    clockingsFilesSuffix_ = other.clockingsFilesSuffix_;
    clockingsFilesSuffix2_ = other.clockingsFilesSuffix2_;
    companyPortalIPAddressesWhiteList_ = other.companyPortalIPAddressesWhiteList_;
    configurationNotes_ = other.configurationNotes_;
    dataVisibilityPeriodMonthsForEmployees_ = other.dataVisibilityPeriodMonthsForEmployees_;
    dataVisibilityPeriodMonthsForUsers_ = other.dataVisibilityPeriodMonthsForUsers_;
    employeeCanDeleteApprovedRequest_ = other.employeeCanDeleteApprovedRequest_;
    enableCompanyLevelPortal_ = other.enableCompanyLevelPortal_;
    freeRequestApprovalMode_ = other.freeRequestApprovalMode_;
    id_ = other.id_;
    // Nullable ids go through their properties, whose setters only assign. This has the same
    // effect as copying the backing field, and null stays null.
    IdCanteenClockingFormat = other.IdCanteenClockingFormat;
    IdCanteenClockingFormat2 = other.IdCanteenClockingFormat2;
    idClockingCustomFormat_ = other.idClockingCustomFormat_;
    idClockingCustomFormat2_ = other.idClockingCustomFormat2_;
    idCompaniesGroup_ = other.idCompaniesGroup_;
    IdCustomConfigurationPayFileFormat = other.IdCustomConfigurationPayFileFormat;
    IdDefaultAbsenceVoice = other.IdDefaultAbsenceVoice;
    IdDefaultAvailabilityVoice = other.IdDefaultAvailabilityVoice;
    IdDefaultIllnessVoice = other.IdDefaultIllnessVoice;
    IdDefaultOvertimeVoice = other.IdDefaultOvertimeVoice;
    IdDefaultPresenceVoice = other.IdDefaultPresenceVoice;
    idDomain_ = other.idDomain_;
    importAccessClockings_ = other.importAccessClockings_;
    // Timestamp is a mutable message, so Clone makes a new instance. Sharing the reference instead
    // would let a MergeFrom on the copy alter the source's timestamp in place.
    lastNotificationSentUtc_ = other.lastNotificationSentUtc_ != null ? other.lastNotificationSentUtc_.Clone() : null;
    linkPlanningAndAttendances_ = other.linkPlanningAndAttendances_;
    mobilePortalAutomaticGeolocation_ = other.mobilePortalAutomaticGeolocation_;
    // Strings are immutable in .NET, so sharing the reference is enough to give the copy an
    // independent value.
    name_ = other.name_;
    notes_ = other.notes_;
    notificationRecipients_ = other.notificationRecipients_;
    notificationsFrequency_ = other.notificationsFrequency_;
    notificationTimes_ = other.notificationTimes_;
    notifyResourceAssignedToProject_ = other.notifyResourceAssignedToProject_;
    overtimeRequestApprovalMode_ = other.overtimeRequestApprovalMode_;
    overtimeRequestNotesRequired_ = other.overtimeRequestNotesRequired_;
    payCode_ = other.payCode_;
    attendanceLockingDate_ = other.attendanceLockingDate_ != null ? other.attendanceLockingDate_.Clone() : null;
    PortalActAsIdTerminal = other.PortalActAsIdTerminal;
    postalCode_ = other.postalCode_;
    responsiblesCanApproveExpenses_ = other.responsiblesCanApproveExpenses_;
    responsiblesCanApproveJobs_ = other.responsiblesCanApproveJobs_;
    responsiblesCanEnterRequests_ = other.responsiblesCanEnterRequests_;
    responsiblesCanPlanTimetables_ = other.responsiblesCanPlanTimetables_;
    sendNotificationsToEmployees_ = other.sendNotificationsToEmployees_;
    sendNotificationsToOffice_ = other.sendNotificationsToOffice_;
    sendNotificationsToResponsibles_ = other.sendNotificationsToResponsibles_;
    sendNotificationsToResponsiblesSubstitutes_ = other.sendNotificationsToResponsiblesSubstitutes_;
    state_ = other.state_;
    strictPasswordHandling_ = other.strictPasswordHandling_;
    supervisorApproveForResponsibles_ = other.supervisorApproveForResponsibles_;
    vatNumber_ = other.vatNumber_;
    webMobilePortalAccesses_ = other.webMobilePortalAccesses_;
    restrictedAccessForUnauthorizedIpEnabled_ = other.restrictedAccessForUnauthorizedIpEnabled_;
    unauthorizedIpPortalSettings_ = other.unauthorizedIpPortalSettings_;
    employeeRequestsLockingDate_ = other.employeeRequestsLockingDate_ != null ? other.employeeRequestsLockingDate_.Clone() : null;
    defaultPayFileFormat_ = other.defaultPayFileFormat_;
    lockClockingsImportFrom_ = other.lockClockingsImportFrom_ != null ? other.lockClockingsImportFrom_.Clone() : null;
    lockClockingsImportUntil_ = other.lockClockingsImportUntil_ != null ? other.lockClockingsImportUntil_.Clone() : null;
    notifyExpensesToApprove_ = other.notifyExpensesToApprove_;
    portalAuthMode_ = other.portalAuthMode_;
    doNotPayExportWithAnomalies_ = other.doNotPayExportWithAnomalies_;
    overtimeExceedingApprovalMode_ = other.overtimeExceedingApprovalMode_;
    sendAnomalyNotificationsToEmployeesInApp_ = other.sendAnomalyNotificationsToEmployeesInApp_;
    sendAnomalyNotificationsToEmployeesByMail_ = other.sendAnomalyNotificationsToEmployeesByMail_;
    closed_ = other.closed_;
    mobilePortalLogoutAfterClocking_ = other.mobilePortalLogoutAfterClocking_;
    overtimeRequestTimeRequired_ = other.overtimeRequestTimeRequired_;
    absenceProofRequestTimeRequired_ = other.absenceProofRequestTimeRequired_;
    overtimeRequestComputationIgnoreTimes_ = other.overtimeRequestComputationIgnoreTimes_;
    absenceProofRequestComputationIgnoreTimes_ = other.absenceProofRequestComputationIgnoreTimes_;
    employeeRequestsAcceptanceTimes_ = other.employeeRequestsAcceptanceTimes_;
    storeClockingsDetails_ = other.storeClockingsDetails_;
    // Gives the copy its own unknown-field set, so fields kept from unrecognised keys are
    // re-emitted by both messages independently.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CompanyDto Clone() {
    // Makes a deep copy through the copy constructor; the result compares equal to this message
    // until one of them changes.
    return new CompanyDto(this);
  }

  /// <summary>
  /// Enum properties accept any value of the enum type, including integers with no named member,
  /// because InternalMergeFrom casts whatever varint arrives. Code reading these values must not
  /// assume they match a declared name.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EmployeeRequestApprovalMode AbsenceProofRequestApprovalMode {
    get { return absenceProofRequestApprovalMode_; }
    set {
      absenceProofRequestApprovalMode_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool AbsenceProofRequestNotesRequired {
    get { return absenceProofRequestNotesRequired_; }
    set {
      absenceProofRequestNotesRequired_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool AbsenceProofZeroOnNoDueAttendance {
    get { return absenceProofZeroOnNoDueAttendance_; }
    set {
      absenceProofZeroOnNoDueAttendance_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Address {
    get { return address_; }
    set {
      // CheckNotNull throws ArgumentNullException for null and otherwise returns value unchanged.
      // Clearing a string field therefore means assigning "", and the same guard sits on every
      // string property here.
      address_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool AutomaticRecalculationsExecution {
    get { return automaticRecalculationsExecution_; }
    set {
      automaticRecalculationsExecution_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EmployeeRequestApprovalMode AvailabilityRequestApprovalMode {
    get { return availabilityRequestApprovalMode_; }
    set {
      availabilityRequestApprovalMode_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool AvailabilityRequestNotesRequired {
    get { return availabilityRequestNotesRequired_; }
    set {
      availabilityRequestNotesRequired_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BankBic {
    get { return bankBic_; }
    set {
      bankBic_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BankCuc {
    get { return bankCuc_; }
    set {
      bankCuc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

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

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BankSia {
    get { return bankSia_; }
    set {
      bankSia_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EmployeeRequestApprovalMode CancellationRequestApprovalMode {
    get { return cancellationRequestApprovalMode_; }
    set {
      cancellationRequestApprovalMode_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool CancellationRequestNotesRequired {
    get { return cancellationRequestNotesRequired_; }
    set {
      cancellationRequestNotesRequired_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string City {
    get { return city_; }
    set {
      city_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EmployeeRequestApprovalMode ClockingRequestApprovalMode {
    get { return clockingRequestApprovalMode_; }
    set {
      clockingRequestApprovalMode_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ClockingRequestNotesRequired {
    get { return clockingRequestNotesRequired_; }
    set {
      clockingRequestNotesRequired_ = value;
    }
  }

  /// <summary>
  /// The property shares its name with its enum type. Where a type is expected, as in the cast in
  /// InternalMergeFrom, C# resolves the name to the enum type, so both uses compile side by side.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClockingsFileFormat ClockingsFileFormat {
    get { return clockingsFileFormat_; }
    set {
      clockingsFileFormat_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ClockingsFileFormat ClockingsFileFormat2 {
    get { return clockingsFileFormat2_; }
    set {
      clockingsFileFormat2_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ClockingsFilesPrefix {
    get { return clockingsFilesPrefix_; }
    set {
      clockingsFilesPrefix_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ClockingsFilesPrefix2 {
    get { return clockingsFilesPrefix2_; }
    set {
      clockingsFilesPrefix2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ClockingsFilesSuffix {
    get { return clockingsFilesSuffix_; }
    set {
      clockingsFilesSuffix_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ClockingsFilesSuffix2 {
    get { return clockingsFilesSuffix2_; }
    set {
      clockingsFilesSuffix2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CompanyPortalIPAddressesWhiteList {
    get { return companyPortalIPAddressesWhiteList_; }
    set {
      companyPortalIPAddressesWhiteList_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ConfigurationNotes {
    get { return configurationNotes_; }
    set {
      configurationNotes_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int DataVisibilityPeriodMonthsForEmployees {
    get { return dataVisibilityPeriodMonthsForEmployees_; }
    set {
      dataVisibilityPeriodMonthsForEmployees_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int DataVisibilityPeriodMonthsForUsers {
    get { return dataVisibilityPeriodMonthsForUsers_; }
    set {
      dataVisibilityPeriodMonthsForUsers_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool EmployeeCanDeleteApprovedRequest {
    get { return employeeCanDeleteApprovedRequest_; }
    set {
      employeeCanDeleteApprovedRequest_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool EnableCompanyLevelPortal {
    get { return enableCompanyLevelPortal_; }
    set {
      enableCompanyLevelPortal_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EmployeeRequestApprovalMode FreeRequestApprovalMode {
    get { return freeRequestApprovalMode_; }
    set {
      freeRequestApprovalMode_ = value;
    }
  }

  /// <summary>
  /// Stores any long, including negatives and 0. Setting 0 makes the Id vanish from the output, and
  /// a negative Id costs ten varint bytes.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>
  /// Assigning null removes the field from the output and from the hash. Assigning 0 keeps it
  /// present, so it is still written as a wrapper and Equals treats it as different from null.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdCanteenClockingFormat {
    get { return idCanteenClockingFormat_; }
    set {
      idCanteenClockingFormat_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdCanteenClockingFormat2 {
    get { return idCanteenClockingFormat2_; }
    set {
      idCanteenClockingFormat2_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdClockingCustomFormat {
    get { return idClockingCustomFormat_; }
    set {
      idClockingCustomFormat_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdClockingCustomFormat2 {
    get { return idClockingCustomFormat2_; }
    set {
      idClockingCustomFormat2_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdCompaniesGroup {
    get { return idCompaniesGroup_; }
    set {
      idCompaniesGroup_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdCustomConfigurationPayFileFormat {
    get { return idCustomConfigurationPayFileFormat_; }
    set {
      idCustomConfigurationPayFileFormat_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdDefaultAbsenceVoice {
    get { return idDefaultAbsenceVoice_; }
    set {
      idDefaultAbsenceVoice_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdDefaultAvailabilityVoice {
    get { return idDefaultAvailabilityVoice_; }
    set {
      idDefaultAvailabilityVoice_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdDefaultIllnessVoice {
    get { return idDefaultIllnessVoice_; }
    set {
      idDefaultIllnessVoice_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdDefaultOvertimeVoice {
    get { return idDefaultOvertimeVoice_; }
    set {
      idDefaultOvertimeVoice_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? IdDefaultPresenceVoice {
    get { return idDefaultPresenceVoice_; }
    set {
      idDefaultPresenceVoice_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long IdDomain {
    get { return idDomain_; }
    set {
      idDomain_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ImportAccessClockings {
    get { return importAccessClockings_; }
    set {
      importAccessClockings_ = value;
    }
  }

  /// <summary>
  /// Unlike the string setters, this has no null check. Null is accepted and marks the field
  /// absent, and a non-null value is stored by reference, not copied.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp LastNotificationSentUtc {
    get { return lastNotificationSentUtc_; }
    set {
      lastNotificationSentUtc_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool LinkPlanningAndAttendances {
    get { return linkPlanningAndAttendances_; }
    set {
      linkPlanningAndAttendances_ = value;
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
  public string Name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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
  public string NotificationRecipients {
    get { return notificationRecipients_; }
    set {
      notificationRecipients_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public NotificationFrequency NotificationsFrequency {
    get { return notificationsFrequency_; }
    set {
      notificationsFrequency_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string NotificationTimes {
    get { return notificationTimes_; }
    set {
      notificationTimes_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool NotifyResourceAssignedToProject {
    get { return notifyResourceAssignedToProject_; }
    set {
      notifyResourceAssignedToProject_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public EmployeeRequestApprovalMode OvertimeRequestApprovalMode {
    get { return overtimeRequestApprovalMode_; }
    set {
      overtimeRequestApprovalMode_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool OvertimeRequestNotesRequired {
    get { return overtimeRequestNotesRequired_; }
    set {
      overtimeRequestNotesRequired_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PayCode {
    get { return payCode_; }
    set {
      payCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp AttendanceLockingDate {
    get { return attendanceLockingDate_; }
    set {
      attendanceLockingDate_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long? PortalActAsIdTerminal {
    get { return portalActAsIdTerminal_; }
    set {
      portalActAsIdTerminal_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PostalCode {
    get { return postalCode_; }
    set {
      postalCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ResponsiblesCanApproveExpenses {
    get { return responsiblesCanApproveExpenses_; }
    set {
      responsiblesCanApproveExpenses_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ResponsiblesCanApproveJobs {
    get { return responsiblesCanApproveJobs_; }
    set {
      responsiblesCanApproveJobs_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ResponsiblesCanEnterRequests {
    get { return responsiblesCanEnterRequests_; }
    set {
      responsiblesCanEnterRequests_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ResponsiblesCanPlanTimetables {
    get { return responsiblesCanPlanTimetables_; }
    set {
      responsiblesCanPlanTimetables_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool SendNotificationsToEmployees {
    get { return sendNotificationsToEmployees_; }
    set {
      sendNotificationsToEmployees_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool SendNotificationsToOffice {
    get { return sendNotificationsToOffice_; }
    set {
      sendNotificationsToOffice_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool SendNotificationsToResponsibles {
    get { return sendNotificationsToResponsibles_; }
    set {
      sendNotificationsToResponsibles_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool SendNotificationsToResponsiblesSubstitutes {
    get { return sendNotificationsToResponsiblesSubstitutes_; }
    set {
      sendNotificationsToResponsiblesSubstitutes_ = value;
    }
  }

  /// <summary>
  /// No range check is made: any CompanyState value, named or not, is stored and later written as
  /// its integer.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CompanyState State {
    get { return state_; }
    set {
      state_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool StrictPasswordHandling {
    get { return strictPasswordHandling_; }
    set {
      strictPasswordHandling_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool SupervisorApproveForResponsibles {
    get { return supervisorApproveForResponsibles_; }
    set {
      supervisorApproveForResponsibles_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string VatNumber {
    get { return vatNumber_; }
    set {
      vatNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int WebMobilePortalAccesses {
    get { return webMobilePortalAccesses_; }
    set {
      webMobilePortalAccesses_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool RestrictedAccessForUnauthorizedIpEnabled {
    get { return restrictedAccessForUnauthorizedIpEnabled_; }
    set {
      restrictedAccessForUnauthorizedIpEnabled_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int UnauthorizedIpPortalSettings {
    get { return unauthorizedIpPortalSettings_; }
    set {
      unauthorizedIpPortalSettings_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp EmployeeRequestsLockingDate {
    get { return employeeRequestsLockingDate_; }
    set {
      employeeRequestsLockingDate_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Zenrinia.Grpc.Model.Application.PayFileFormat DefaultPayFileFormat {
    get { return defaultPayFileFormat_; }
    set {
      defaultPayFileFormat_ = value;
    }
  }

  /// <summary>
  /// Stores the given reference, or null, with no check against LockClockingsImportUntil.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp LockClockingsImportFrom {
    get { return lockClockingsImportFrom_; }
    set {
      lockClockingsImportFrom_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Google.Protobuf.WellKnownTypes.Timestamp LockClockingsImportUntil {
    get { return lockClockingsImportUntil_; }
    set {
      lockClockingsImportUntil_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool NotifyExpensesToApprove {
    get { return notifyExpensesToApprove_; }
    set {
      notifyExpensesToApprove_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public PortalAuthMode PortalAuthMode {
    get { return portalAuthMode_; }
    set {
      portalAuthMode_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool DoNotPayExportWithAnomalies {
    get { return doNotPayExportWithAnomalies_; }
    set {
      doNotPayExportWithAnomalies_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public OvertimeExceedingApprovalMode OvertimeExceedingApprovalMode {
    get { return overtimeExceedingApprovalMode_; }
    set {
      overtimeExceedingApprovalMode_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool SendAnomalyNotificationsToEmployeesInApp {
    get { return sendAnomalyNotificationsToEmployeesInApp_; }
    set {
      sendAnomalyNotificationsToEmployeesInApp_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool SendAnomalyNotificationsToEmployeesByMail {
    get { return sendAnomalyNotificationsToEmployeesByMail_; }
    set {
      sendAnomalyNotificationsToEmployeesByMail_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Closed {
    get { return closed_; }
    set {
      closed_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool MobilePortalLogoutAfterClocking {
    get { return mobilePortalLogoutAfterClocking_; }
    set {
      mobilePortalLogoutAfterClocking_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool OvertimeRequestTimeRequired {
    get { return overtimeRequestTimeRequired_; }
    set {
      overtimeRequestTimeRequired_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool AbsenceProofRequestTimeRequired {
    get { return absenceProofRequestTimeRequired_; }
    set {
      absenceProofRequestTimeRequired_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool OvertimeRequestComputationIgnoreTimes {
    get { return overtimeRequestComputationIgnoreTimes_; }
    set {
      overtimeRequestComputationIgnoreTimes_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool AbsenceProofRequestComputationIgnoreTimes {
    get { return absenceProofRequestComputationIgnoreTimes_; }
    set {
      absenceProofRequestComputationIgnoreTimes_ = value;
    }
  }

  /// <summary>
  /// The text is stored as given; nothing in this class interprets the times it may hold.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string EmployeeRequestsAcceptanceTimes {
    get { return employeeRequestsAcceptanceTimes_; }
    set {
      employeeRequestsAcceptanceTimes_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool StoreClockingsDetails {
    get { return storeClockingsDetails_; }
    set {
      storeClockingsDetails_ = value;
    }
  }

  /// <summary>
  /// The as-cast yields null for any object that is not a CompanyDto, and the typed overload then
  /// returns false.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as CompanyDto);
  }

  /// <summary>
  /// Value equality over all 92 fields plus the unknown fields, returning false at the first field
  /// that differs; a null argument is never equal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(CompanyDto other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    // An identity shortcut that skips the field walk when a message is compared with itself.
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (AbsenceProofRequestApprovalMode != other.AbsenceProofRequestApprovalMode) return false;
    if (AbsenceProofRequestNotesRequired != other.AbsenceProofRequestNotesRequired) return false;
    if (AbsenceProofZeroOnNoDueAttendance != other.AbsenceProofZeroOnNoDueAttendance) return false;
    // String != compares content ordinally in C#, so two distinct string instances with the same
    // characters count as equal.
    if (Address != other.Address) return false;
    if (AutomaticRecalculationsExecution != other.AutomaticRecalculationsExecution) return false;
    if (AvailabilityRequestApprovalMode != other.AvailabilityRequestApprovalMode) return false;
    if (AvailabilityRequestNotesRequired != other.AvailabilityRequestNotesRequired) return false;
    if (BankBic != other.BankBic) return false;
    if (BankCuc != other.BankCuc) return false;
    if (BankIban != other.BankIban) return false;
    if (BankName != other.BankName) return false;
    if (BankSia != other.BankSia) return false;
    if (CancellationRequestApprovalMode != other.CancellationRequestApprovalMode) return false;
    if (CancellationRequestNotesRequired != other.CancellationRequestNotesRequired) return false;
    if (City != other.City) return false;
    if (ClockingRequestApprovalMode != other.ClockingRequestApprovalMode) return false;
    if (ClockingRequestNotesRequired != other.ClockingRequestNotesRequired) return false;
    if (ClockingsFileFormat != other.ClockingsFileFormat) return false;
    if (ClockingsFileFormat2 != other.ClockingsFileFormat2) return false;
    if (ClockingsFilesPrefix != other.ClockingsFilesPrefix) return false;
    if (ClockingsFilesPrefix2 != other.ClockingsFilesPrefix2) return false;
    if (ClockingsFilesSuffix != other.ClockingsFilesSuffix) return false;
    if (ClockingsFilesSuffix2 != other.ClockingsFilesSuffix2) return false;
    if (CompanyPortalIPAddressesWhiteList != other.CompanyPortalIPAddressesWhiteList) return false;
    if (ConfigurationNotes != other.ConfigurationNotes) return false;
    if (DataVisibilityPeriodMonthsForEmployees != other.DataVisibilityPeriodMonthsForEmployees) return false;
    if (DataVisibilityPeriodMonthsForUsers != other.DataVisibilityPeriodMonthsForUsers) return false;
    if (EmployeeCanDeleteApprovedRequest != other.EmployeeCanDeleteApprovedRequest) return false;
    if (EnableCompanyLevelPortal != other.EnableCompanyLevelPortal) return false;
    if (FreeRequestApprovalMode != other.FreeRequestApprovalMode) return false;
    if (Id != other.Id) return false;
    // This is a lifted comparison on long?. Null against null is equal and null against 0 is
    // unequal, so a present zero and an absent id make two messages differ.
    if (IdCanteenClockingFormat != other.IdCanteenClockingFormat) return false;
    if (IdCanteenClockingFormat2 != other.IdCanteenClockingFormat2) return false;
    if (IdClockingCustomFormat != other.IdClockingCustomFormat) return false;
    if (IdClockingCustomFormat2 != other.IdClockingCustomFormat2) return false;
    if (IdCompaniesGroup != other.IdCompaniesGroup) return false;
    if (IdCustomConfigurationPayFileFormat != other.IdCustomConfigurationPayFileFormat) return false;
    if (IdDefaultAbsenceVoice != other.IdDefaultAbsenceVoice) return false;
    if (IdDefaultAvailabilityVoice != other.IdDefaultAvailabilityVoice) return false;
    if (IdDefaultIllnessVoice != other.IdDefaultIllnessVoice) return false;
    if (IdDefaultOvertimeVoice != other.IdDefaultOvertimeVoice) return false;
    if (IdDefaultPresenceVoice != other.IdDefaultPresenceVoice) return false;
    if (IdDomain != other.IdDomain) return false;
    if (ImportAccessClockings != other.ImportAccessClockings) return false;
    // object.Equals handles null on either side, giving true when both are null, before it
    // delegates to Timestamp's own value comparison.
    if (!object.Equals(LastNotificationSentUtc, other.LastNotificationSentUtc)) return false;
    if (LinkPlanningAndAttendances != other.LinkPlanningAndAttendances) return false;
    if (MobilePortalAutomaticGeolocation != other.MobilePortalAutomaticGeolocation) return false;
    if (Name != other.Name) return false;
    if (Notes != other.Notes) return false;
    if (NotificationRecipients != other.NotificationRecipients) return false;
    if (NotificationsFrequency != other.NotificationsFrequency) return false;
    if (NotificationTimes != other.NotificationTimes) return false;
    if (NotifyResourceAssignedToProject != other.NotifyResourceAssignedToProject) return false;
    if (OvertimeRequestApprovalMode != other.OvertimeRequestApprovalMode) return false;
    if (OvertimeRequestNotesRequired != other.OvertimeRequestNotesRequired) return false;
    if (PayCode != other.PayCode) return false;
    if (!object.Equals(AttendanceLockingDate, other.AttendanceLockingDate)) return false;
    if (PortalActAsIdTerminal != other.PortalActAsIdTerminal) return false;
    if (PostalCode != other.PostalCode) return false;
    if (ResponsiblesCanApproveExpenses != other.ResponsiblesCanApproveExpenses) return false;
    if (ResponsiblesCanApproveJobs != other.ResponsiblesCanApproveJobs) return false;
    if (ResponsiblesCanEnterRequests != other.ResponsiblesCanEnterRequests) return false;
    if (ResponsiblesCanPlanTimetables != other.ResponsiblesCanPlanTimetables) return false;
    if (SendNotificationsToEmployees != other.SendNotificationsToEmployees) return false;
    if (SendNotificationsToOffice != other.SendNotificationsToOffice) return false;
    if (SendNotificationsToResponsibles != other.SendNotificationsToResponsibles) return false;
    if (SendNotificationsToResponsiblesSubstitutes != other.SendNotificationsToResponsiblesSubstitutes) return false;
    if (State != other.State) return false;
    if (StrictPasswordHandling != other.StrictPasswordHandling) return false;
    if (SupervisorApproveForResponsibles != other.SupervisorApproveForResponsibles) return false;
    if (VatNumber != other.VatNumber) return false;
    if (WebMobilePortalAccesses != other.WebMobilePortalAccesses) return false;
    if (RestrictedAccessForUnauthorizedIpEnabled != other.RestrictedAccessForUnauthorizedIpEnabled) return false;
    if (UnauthorizedIpPortalSettings != other.UnauthorizedIpPortalSettings) return false;
    if (!object.Equals(EmployeeRequestsLockingDate, other.EmployeeRequestsLockingDate)) return false;
    if (DefaultPayFileFormat != other.DefaultPayFileFormat) return false;
    if (!object.Equals(LockClockingsImportFrom, other.LockClockingsImportFrom)) return false;
    if (!object.Equals(LockClockingsImportUntil, other.LockClockingsImportUntil)) return false;
    if (NotifyExpensesToApprove != other.NotifyExpensesToApprove) return false;
    if (PortalAuthMode != other.PortalAuthMode) return false;
    if (DoNotPayExportWithAnomalies != other.DoNotPayExportWithAnomalies) return false;
    if (OvertimeExceedingApprovalMode != other.OvertimeExceedingApprovalMode) return false;
    if (SendAnomalyNotificationsToEmployeesInApp != other.SendAnomalyNotificationsToEmployeesInApp) return false;
    if (SendAnomalyNotificationsToEmployeesByMail != other.SendAnomalyNotificationsToEmployeesByMail) return false;
    if (Closed != other.Closed) return false;
    if (MobilePortalLogoutAfterClocking != other.MobilePortalLogoutAfterClocking) return false;
    if (OvertimeRequestTimeRequired != other.OvertimeRequestTimeRequired) return false;
    if (AbsenceProofRequestTimeRequired != other.AbsenceProofRequestTimeRequired) return false;
    if (OvertimeRequestComputationIgnoreTimes != other.OvertimeRequestComputationIgnoreTimes) return false;
    if (AbsenceProofRequestComputationIgnoreTimes != other.AbsenceProofRequestComputationIgnoreTimes) return false;
    if (EmployeeRequestsAcceptanceTimes != other.EmployeeRequestsAcceptanceTimes) return false;
    if (StoreClockingsDetails != other.StoreClockingsDetails) return false;
    // Unknown fields count too, so two messages with identical known fields but different
    // unrecognised keys are not equal. The static Equals also handles a null set on either side.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default field, mirroring the presence tests of
    // InternalWriteTo. Messages that Equals reports as equal therefore always produce the same
    // hash.
    int hash = 1;
    // Enum fields are compared against 0, their unset value, before hashing; a zero enum adds
    // nothing.
    if (AbsenceProofRequestApprovalMode != 0) hash ^= AbsenceProofRequestApprovalMode.GetHashCode();
    if (AbsenceProofRequestNotesRequired != false) hash ^= AbsenceProofRequestNotesRequired.GetHashCode();
    if (AbsenceProofZeroOnNoDueAttendance != false) hash ^= AbsenceProofZeroOnNoDueAttendance.GetHashCode();
    // Empty strings are skipped, just as they are absent from the wire. String hashes come from
    // String.GetHashCode, which on .NET Core differs between processes, so the result must not be
    // stored or compared across runs.
    if (Address.Length != 0) hash ^= Address.GetHashCode();
    if (AutomaticRecalculationsExecution != false) hash ^= AutomaticRecalculationsExecution.GetHashCode();
    if (AvailabilityRequestApprovalMode != 0) hash ^= AvailabilityRequestApprovalMode.GetHashCode();
    if (AvailabilityRequestNotesRequired != false) hash ^= AvailabilityRequestNotesRequired.GetHashCode();
    if (BankBic.Length != 0) hash ^= BankBic.GetHashCode();
    if (BankCuc.Length != 0) hash ^= BankCuc.GetHashCode();
    if (BankIban.Length != 0) hash ^= BankIban.GetHashCode();
    if (BankName.Length != 0) hash ^= BankName.GetHashCode();
    if (BankSia.Length != 0) hash ^= BankSia.GetHashCode();
    if (CancellationRequestApprovalMode != 0) hash ^= CancellationRequestApprovalMode.GetHashCode();
    if (CancellationRequestNotesRequired != false) hash ^= CancellationRequestNotesRequired.GetHashCode();
    if (City.Length != 0) hash ^= City.GetHashCode();
    if (ClockingRequestApprovalMode != 0) hash ^= ClockingRequestApprovalMode.GetHashCode();
    if (ClockingRequestNotesRequired != false) hash ^= ClockingRequestNotesRequired.GetHashCode();
    if (ClockingsFileFormat != 0) hash ^= ClockingsFileFormat.GetHashCode();
    if (ClockingsFileFormat2 != 0) hash ^= ClockingsFileFormat2.GetHashCode();
    if (ClockingsFilesPrefix.Length != 0) hash ^= ClockingsFilesPrefix.GetHashCode();
    if (ClockingsFilesPrefix2.Length != 0) hash ^= ClockingsFilesPrefix2.GetHashCode();
    if (ClockingsFilesSuffix.Length != 0) hash ^= ClockingsFilesSuffix.GetHashCode();
    if (ClockingsFilesSuffix2.Length != 0) hash ^= ClockingsFilesSuffix2.GetHashCode();
    if (CompanyPortalIPAddressesWhiteList.Length != 0) hash ^= CompanyPortalIPAddressesWhiteList.GetHashCode();
    if (ConfigurationNotes.Length != 0) hash ^= ConfigurationNotes.GetHashCode();
    if (DataVisibilityPeriodMonthsForEmployees != 0) hash ^= DataVisibilityPeriodMonthsForEmployees.GetHashCode();
    if (DataVisibilityPeriodMonthsForUsers != 0) hash ^= DataVisibilityPeriodMonthsForUsers.GetHashCode();
    if (EmployeeCanDeleteApprovedRequest != false) hash ^= EmployeeCanDeleteApprovedRequest.GetHashCode();
    if (EnableCompanyLevelPortal != false) hash ^= EnableCompanyLevelPortal.GetHashCode();
    if (FreeRequestApprovalMode != 0) hash ^= FreeRequestApprovalMode.GetHashCode();
    if (Id != 0L) hash ^= Id.GetHashCode();
    // Presence, not value, decides inclusion for nullable ids. A present 0 contributes
    // 0L.GetHashCode(), which is 0, so it hashes like an absent id while Equals still tells them
    // apart; that is a collision, which hashing allows.
    if (idCanteenClockingFormat_ != null) hash ^= IdCanteenClockingFormat.GetHashCode();
    if (idCanteenClockingFormat2_ != null) hash ^= IdCanteenClockingFormat2.GetHashCode();
    if (IdClockingCustomFormat != 0L) hash ^= IdClockingCustomFormat.GetHashCode();
    if (IdClockingCustomFormat2 != 0L) hash ^= IdClockingCustomFormat2.GetHashCode();
    if (IdCompaniesGroup != 0L) hash ^= IdCompaniesGroup.GetHashCode();
    if (idCustomConfigurationPayFileFormat_ != null) hash ^= IdCustomConfigurationPayFileFormat.GetHashCode();
    if (idDefaultAbsenceVoice_ != null) hash ^= IdDefaultAbsenceVoice.GetHashCode();
    if (idDefaultAvailabilityVoice_ != null) hash ^= IdDefaultAvailabilityVoice.GetHashCode();
    if (idDefaultIllnessVoice_ != null) hash ^= IdDefaultIllnessVoice.GetHashCode();
    if (idDefaultOvertimeVoice_ != null) hash ^= IdDefaultOvertimeVoice.GetHashCode();
    if (idDefaultPresenceVoice_ != null) hash ^= IdDefaultPresenceVoice.GetHashCode();
    if (IdDomain != 0L) hash ^= IdDomain.GetHashCode();
    if (ImportAccessClockings != false) hash ^= ImportAccessClockings.GetHashCode();
    // A Timestamp is hashed through its own GetHashCode, and only when it is non-null.
    if (lastNotificationSentUtc_ != null) hash ^= LastNotificationSentUtc.GetHashCode();
    if (LinkPlanningAndAttendances != false) hash ^= LinkPlanningAndAttendances.GetHashCode();
    if (MobilePortalAutomaticGeolocation != false) hash ^= MobilePortalAutomaticGeolocation.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (Notes.Length != 0) hash ^= Notes.GetHashCode();
    if (NotificationRecipients.Length != 0) hash ^= NotificationRecipients.GetHashCode();
    if (NotificationsFrequency != 0) hash ^= NotificationsFrequency.GetHashCode();
    if (NotificationTimes.Length != 0) hash ^= NotificationTimes.GetHashCode();
    if (NotifyResourceAssignedToProject != false) hash ^= NotifyResourceAssignedToProject.GetHashCode();
    if (OvertimeRequestApprovalMode != 0) hash ^= OvertimeRequestApprovalMode.GetHashCode();
    if (OvertimeRequestNotesRequired != false) hash ^= OvertimeRequestNotesRequired.GetHashCode();
    if (PayCode.Length != 0) hash ^= PayCode.GetHashCode();
    if (attendanceLockingDate_ != null) hash ^= AttendanceLockingDate.GetHashCode();
    if (portalActAsIdTerminal_ != null) hash ^= PortalActAsIdTerminal.GetHashCode();
    if (PostalCode.Length != 0) hash ^= PostalCode.GetHashCode();
    if (ResponsiblesCanApproveExpenses != false) hash ^= ResponsiblesCanApproveExpenses.GetHashCode();
    if (ResponsiblesCanApproveJobs != false) hash ^= ResponsiblesCanApproveJobs.GetHashCode();
    if (ResponsiblesCanEnterRequests != false) hash ^= ResponsiblesCanEnterRequests.GetHashCode();
    if (ResponsiblesCanPlanTimetables != false) hash ^= ResponsiblesCanPlanTimetables.GetHashCode();
    if (SendNotificationsToEmployees != false) hash ^= SendNotificationsToEmployees.GetHashCode();
    if (SendNotificationsToOffice != false) hash ^= SendNotificationsToOffice.GetHashCode();
    if (SendNotificationsToResponsibles != false) hash ^= SendNotificationsToResponsibles.GetHashCode();
    if (SendNotificationsToResponsiblesSubstitutes != false) hash ^= SendNotificationsToResponsiblesSubstitutes.GetHashCode();
    if (State != 0) hash ^= State.GetHashCode();
    if (StrictPasswordHandling != false) hash ^= StrictPasswordHandling.GetHashCode();
    if (SupervisorApproveForResponsibles != false) hash ^= SupervisorApproveForResponsibles.GetHashCode();
    if (VatNumber.Length != 0) hash ^= VatNumber.GetHashCode();
    if (WebMobilePortalAccesses != 0) hash ^= WebMobilePortalAccesses.GetHashCode();
    if (RestrictedAccessForUnauthorizedIpEnabled != false) hash ^= RestrictedAccessForUnauthorizedIpEnabled.GetHashCode();
    if (UnauthorizedIpPortalSettings != 0) hash ^= UnauthorizedIpPortalSettings.GetHashCode();
    if (employeeRequestsLockingDate_ != null) hash ^= EmployeeRequestsLockingDate.GetHashCode();
    if (DefaultPayFileFormat != 0) hash ^= DefaultPayFileFormat.GetHashCode();
    if (lockClockingsImportFrom_ != null) hash ^= LockClockingsImportFrom.GetHashCode();
    if (lockClockingsImportUntil_ != null) hash ^= LockClockingsImportUntil.GetHashCode();
    if (NotifyExpensesToApprove != false) hash ^= NotifyExpensesToApprove.GetHashCode();
    if (PortalAuthMode != 0) hash ^= PortalAuthMode.GetHashCode();
    if (DoNotPayExportWithAnomalies != false) hash ^= DoNotPayExportWithAnomalies.GetHashCode();
    if (OvertimeExceedingApprovalMode != 0) hash ^= OvertimeExceedingApprovalMode.GetHashCode();
    if (SendAnomalyNotificationsToEmployeesInApp != false) hash ^= SendAnomalyNotificationsToEmployeesInApp.GetHashCode();
    if (SendAnomalyNotificationsToEmployeesByMail != false) hash ^= SendAnomalyNotificationsToEmployeesByMail.GetHashCode();
    if (Closed != false) hash ^= Closed.GetHashCode();
    if (MobilePortalLogoutAfterClocking != false) hash ^= MobilePortalLogoutAfterClocking.GetHashCode();
    if (OvertimeRequestTimeRequired != false) hash ^= OvertimeRequestTimeRequired.GetHashCode();
    if (AbsenceProofRequestTimeRequired != false) hash ^= AbsenceProofRequestTimeRequired.GetHashCode();
    if (OvertimeRequestComputationIgnoreTimes != false) hash ^= OvertimeRequestComputationIgnoreTimes.GetHashCode();
    if (AbsenceProofRequestComputationIgnoreTimes != false) hash ^= AbsenceProofRequestComputationIgnoreTimes.GetHashCode();
    if (EmployeeRequestsAcceptanceTimes.Length != 0) hash ^= EmployeeRequestsAcceptanceTimes.GetHashCode();
    if (StoreClockingsDetails != false) hash ^= StoreClockingsDetails.GetHashCode();
    // Unknown fields are folded in last, so they affect the hash just as they affect Equals.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the message as JSON text for logs and debugging; decoding goes through the binary
    // form and Parser, not this string.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage hands control to InternalWriteTo through IBufferMessage. Helpers such as
    // ToByteArray first allocate CalculateSize() bytes, so the two methods must agree.
    output.WriteRawMessage(this);
  }

  /// <summary>
  /// Writes fields in ascending field-number order. Each field is guarded by the same non-default
  /// or non-null test that CalculateSize and GetHashCode use, so skipped fields cost no bytes.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (AbsenceProofRequestApprovalMode != 0) {
      // The bytes passed to WriteRawTag are the pre-encoded key (field << 3) | wire type: here 1
      // << 3 | 0 = 8 for a varint.
      output.WriteRawTag(8);
      output.WriteEnum((int) AbsenceProofRequestApprovalMode);
    }
    if (AbsenceProofRequestNotesRequired != false) {
      output.WriteRawTag(16);
      output.WriteBool(AbsenceProofRequestNotesRequired);
    }
    if (AbsenceProofZeroOnNoDueAttendance != false) {
      output.WriteRawTag(24);
      output.WriteBool(AbsenceProofZeroOnNoDueAttendance);
    }
    if (Address.Length != 0) {
      // Field 4 with wire type 2, length-delimited, gives 4 << 3 | 2 = 34. WriteString then emits
      // a length varint followed by the UTF-8 bytes.
      output.WriteRawTag(34);
      output.WriteString(Address);
    }
    if (AutomaticRecalculationsExecution != false) {
      output.WriteRawTag(40);
      output.WriteBool(AutomaticRecalculationsExecution);
    }
    if (AvailabilityRequestApprovalMode != 0) {
      output.WriteRawTag(48);
      output.WriteEnum((int) AvailabilityRequestApprovalMode);
    }
    if (AvailabilityRequestNotesRequired != false) {
      output.WriteRawTag(56);
      output.WriteBool(AvailabilityRequestNotesRequired);
    }
    if (BankBic.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(BankBic);
    }
    if (BankCuc.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(BankCuc);
    }
    if (BankIban.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(BankIban);
    }
    if (BankName.Length != 0) {
      output.WriteRawTag(90);
      output.WriteString(BankName);
    }
    if (BankSia.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(BankSia);
    }
    if (CancellationRequestApprovalMode != 0) {
      output.WriteRawTag(104);
      output.WriteEnum((int) CancellationRequestApprovalMode);
    }
    if (CancellationRequestNotesRequired != false) {
      output.WriteRawTag(112);
      output.WriteBool(CancellationRequestNotesRequired);
    }
    if (City.Length != 0) {
      output.WriteRawTag(122);
      output.WriteString(City);
    }
    if (ClockingRequestApprovalMode != 0) {
      // From field 16 on, the key exceeds 127 and needs two varint bytes. For 16 << 3 = 128, the
      // low seven bits are 0, written as 0x80 with the continuation bit set, then 0x01, hence
      // (128, 1).
      output.WriteRawTag(128, 1);
      output.WriteEnum((int) ClockingRequestApprovalMode);
    }
    if (ClockingRequestNotesRequired != false) {
      output.WriteRawTag(136, 1);
      output.WriteBool(ClockingRequestNotesRequired);
    }
    if (ClockingsFileFormat != 0) {
      output.WriteRawTag(144, 1);
      output.WriteEnum((int) ClockingsFileFormat);
    }
    if (ClockingsFileFormat2 != 0) {
      output.WriteRawTag(152, 1);
      output.WriteEnum((int) ClockingsFileFormat2);
    }
    if (ClockingsFilesPrefix.Length != 0) {
      output.WriteRawTag(162, 1);
      output.WriteString(ClockingsFilesPrefix);
    }
    if (ClockingsFilesPrefix2.Length != 0) {
      output.WriteRawTag(170, 1);
      output.WriteString(ClockingsFilesPrefix2);
    }
    if (ClockingsFilesSuffix.Length != 0) {
      output.WriteRawTag(178, 1);
      output.WriteString(ClockingsFilesSuffix);
    }
    if (ClockingsFilesSuffix2.Length != 0) {
      output.WriteRawTag(186, 1);
      output.WriteString(ClockingsFilesSuffix2);
    }
    if (CompanyPortalIPAddressesWhiteList.Length != 0) {
      output.WriteRawTag(194, 1);
      output.WriteString(CompanyPortalIPAddressesWhiteList);
    }
    if (ConfigurationNotes.Length != 0) {
      output.WriteRawTag(202, 1);
      output.WriteString(ConfigurationNotes);
    }
    if (DataVisibilityPeriodMonthsForEmployees != 0) {
      output.WriteRawTag(208, 1);
      // WriteInt32 sign-extends negative values, so a negative month count is written as ten bytes
      // rather than one or two.
      output.WriteInt32(DataVisibilityPeriodMonthsForEmployees);
    }
    if (DataVisibilityPeriodMonthsForUsers != 0) {
      output.WriteRawTag(216, 1);
      output.WriteInt32(DataVisibilityPeriodMonthsForUsers);
    }
    if (EmployeeCanDeleteApprovedRequest != false) {
      output.WriteRawTag(224, 1);
      output.WriteBool(EmployeeCanDeleteApprovedRequest);
    }
    if (EnableCompanyLevelPortal != false) {
      output.WriteRawTag(232, 1);
      output.WriteBool(EnableCompanyLevelPortal);
    }
    if (FreeRequestApprovalMode != 0) {
      output.WriteRawTag(240, 1);
      output.WriteEnum((int) FreeRequestApprovalMode);
    }
    if (Id != 0L) {
      output.WriteRawTag(248, 1);
      // Field 31 gives key 248, written as (248, 1). WriteInt64 does not zigzag-encode, so a
      // negative Id takes ten bytes.
      output.WriteInt64(Id);
    }
    if (idCanteenClockingFormat_ != null) {
      // The wrapper codec writes its own key 258 (32 << 3 | 2) and a nested Int64Value message.
      // The guard tests for null, so a present 0 also reaches the codec.
      _single_idCanteenClockingFormat_codec.WriteTagAndValue(ref output, IdCanteenClockingFormat);
    }
    if (idCanteenClockingFormat2_ != null) {
      _single_idCanteenClockingFormat2_codec.WriteTagAndValue(ref output, IdCanteenClockingFormat2);
    }
    if (IdClockingCustomFormat != 0L) {
      // Field 34 has key 272, and 272 = 2 × 128 + 16, so the bytes are 16 | 0x80 = 144, then 2.
      output.WriteRawTag(144, 2);
      output.WriteInt64(IdClockingCustomFormat);
    }
    if (IdClockingCustomFormat2 != 0L) {
      output.WriteRawTag(152, 2);
      output.WriteInt64(IdClockingCustomFormat2);
    }
    if (IdCompaniesGroup != 0L) {
      output.WriteRawTag(160, 2);
      output.WriteInt64(IdCompaniesGroup);
    }
    if (idCustomConfigurationPayFileFormat_ != null) {
      _single_idCustomConfigurationPayFileFormat_codec.WriteTagAndValue(ref output, IdCustomConfigurationPayFileFormat);
    }
    if (idDefaultAbsenceVoice_ != null) {
      _single_idDefaultAbsenceVoice_codec.WriteTagAndValue(ref output, IdDefaultAbsenceVoice);
    }
    if (idDefaultAvailabilityVoice_ != null) {
      _single_idDefaultAvailabilityVoice_codec.WriteTagAndValue(ref output, IdDefaultAvailabilityVoice);
    }
    if (idDefaultIllnessVoice_ != null) {
      _single_idDefaultIllnessVoice_codec.WriteTagAndValue(ref output, IdDefaultIllnessVoice);
    }
    if (idDefaultOvertimeVoice_ != null) {
      _single_idDefaultOvertimeVoice_codec.WriteTagAndValue(ref output, IdDefaultOvertimeVoice);
    }
    if (idDefaultPresenceVoice_ != null) {
      _single_idDefaultPresenceVoice_codec.WriteTagAndValue(ref output, IdDefaultPresenceVoice);
    }
    if (IdDomain != 0L) {
      output.WriteRawTag(216, 2);
      output.WriteInt64(IdDomain);
    }
    if (ImportAccessClockings != false) {
      output.WriteRawTag(224, 2);
      output.WriteBool(ImportAccessClockings);
    }
    if (lastNotificationSentUtc_ != null) {
      // A Timestamp is a nested message: key 362 (45 << 3 | 2) goes out as (234, 2), then
      // WriteMessage emits the body length and its fields.
      output.WriteRawTag(234, 2);
      output.WriteMessage(LastNotificationSentUtc);
    }
    if (LinkPlanningAndAttendances != false) {
      output.WriteRawTag(240, 2);
      output.WriteBool(LinkPlanningAndAttendances);
    }
    if (MobilePortalAutomaticGeolocation != false) {
      output.WriteRawTag(248, 2);
      output.WriteBool(MobilePortalAutomaticGeolocation);
    }
    if (Name.Length != 0) {
      // String field 48 has key 386 = 3 × 128 + 2, written as (130, 3).
      output.WriteRawTag(130, 3);
      output.WriteString(Name);
    }
    if (Notes.Length != 0) {
      output.WriteRawTag(138, 3);
      output.WriteString(Notes);
    }
    if (NotificationRecipients.Length != 0) {
      output.WriteRawTag(146, 3);
      output.WriteString(NotificationRecipients);
    }
    if (NotificationsFrequency != 0) {
      output.WriteRawTag(152, 3);
      output.WriteEnum((int) NotificationsFrequency);
    }
    if (NotificationTimes.Length != 0) {
      output.WriteRawTag(162, 3);
      output.WriteString(NotificationTimes);
    }
    if (NotifyResourceAssignedToProject != false) {
      output.WriteRawTag(168, 3);
      output.WriteBool(NotifyResourceAssignedToProject);
    }
    if (OvertimeRequestApprovalMode != 0) {
      output.WriteRawTag(176, 3);
      output.WriteEnum((int) OvertimeRequestApprovalMode);
    }
    if (OvertimeRequestNotesRequired != false) {
      output.WriteRawTag(184, 3);
      output.WriteBool(OvertimeRequestNotesRequired);
    }
    if (PayCode.Length != 0) {
      output.WriteRawTag(194, 3);
      output.WriteString(PayCode);
    }
    if (attendanceLockingDate_ != null) {
      output.WriteRawTag(202, 3);
      output.WriteMessage(AttendanceLockingDate);
    }
    if (portalActAsIdTerminal_ != null) {
      // Same wrapper rule as the other nullable ids, with key 466 (58 << 3 | 2).
      _single_portalActAsIdTerminal_codec.WriteTagAndValue(ref output, PortalActAsIdTerminal);
    }
    if (PostalCode.Length != 0) {
      output.WriteRawTag(218, 3);
      output.WriteString(PostalCode);
    }
    if (ResponsiblesCanApproveExpenses != false) {
      output.WriteRawTag(224, 3);
      output.WriteBool(ResponsiblesCanApproveExpenses);
    }
    if (ResponsiblesCanApproveJobs != false) {
      output.WriteRawTag(232, 3);
      output.WriteBool(ResponsiblesCanApproveJobs);
    }
    if (ResponsiblesCanEnterRequests != false) {
      output.WriteRawTag(240, 3);
      output.WriteBool(ResponsiblesCanEnterRequests);
    }
    if (ResponsiblesCanPlanTimetables != false) {
      output.WriteRawTag(248, 3);
      output.WriteBool(ResponsiblesCanPlanTimetables);
    }
    if (SendNotificationsToEmployees != false) {
      // Field 64 has key 512 = 4 × 128 exactly, so the low group is 0 with the continuation bit,
      // 128, followed by 4.
      output.WriteRawTag(128, 4);
      output.WriteBool(SendNotificationsToEmployees);
    }
    if (SendNotificationsToOffice != false) {
      output.WriteRawTag(136, 4);
      output.WriteBool(SendNotificationsToOffice);
    }
    if (SendNotificationsToResponsibles != false) {
      output.WriteRawTag(144, 4);
      output.WriteBool(SendNotificationsToResponsibles);
    }
    if (SendNotificationsToResponsiblesSubstitutes != false) {
      output.WriteRawTag(152, 4);
      output.WriteBool(SendNotificationsToResponsiblesSubstitutes);
    }
    if (State != 0) {
      output.WriteRawTag(160, 4);
      output.WriteEnum((int) State);
    }
    if (StrictPasswordHandling != false) {
      output.WriteRawTag(168, 4);
      output.WriteBool(StrictPasswordHandling);
    }
    if (SupervisorApproveForResponsibles != false) {
      output.WriteRawTag(176, 4);
      output.WriteBool(SupervisorApproveForResponsibles);
    }
    if (VatNumber.Length != 0) {
      output.WriteRawTag(186, 4);
      output.WriteString(VatNumber);
    }
    if (WebMobilePortalAccesses != 0) {
      output.WriteRawTag(192, 4);
      output.WriteInt32(WebMobilePortalAccesses);
    }
    if (RestrictedAccessForUnauthorizedIpEnabled != false) {
      output.WriteRawTag(200, 4);
      output.WriteBool(RestrictedAccessForUnauthorizedIpEnabled);
    }
    if (UnauthorizedIpPortalSettings != 0) {
      output.WriteRawTag(208, 4);
      output.WriteInt32(UnauthorizedIpPortalSettings);
    }
    if (employeeRequestsLockingDate_ != null) {
      output.WriteRawTag(218, 4);
      // Timestamp field 75 has key 602 = 4 × 128 + 90, written as (218, 4).
      output.WriteMessage(EmployeeRequestsLockingDate);
    }
    if (DefaultPayFileFormat != 0) {
      output.WriteRawTag(224, 4);
      // Enum field 76 has key 608 = 4 × 128 + 96, written as (224, 4).
      output.WriteEnum((int) DefaultPayFileFormat);
    }
    if (lockClockingsImportFrom_ != null) {
      output.WriteRawTag(234, 4);
      output.WriteMessage(LockClockingsImportFrom);
    }
    if (lockClockingsImportUntil_ != null) {
      output.WriteRawTag(242, 4);
      output.WriteMessage(LockClockingsImportUntil);
    }
    if (NotifyExpensesToApprove != false) {
      output.WriteRawTag(248, 4);
      output.WriteBool(NotifyExpensesToApprove);
    }
    if (PortalAuthMode != 0) {
      output.WriteRawTag(128, 5);
      output.WriteEnum((int) PortalAuthMode);
    }
    if (DoNotPayExportWithAnomalies != false) {
      output.WriteRawTag(136, 5);
      output.WriteBool(DoNotPayExportWithAnomalies);
    }
    if (OvertimeExceedingApprovalMode != 0) {
      output.WriteRawTag(144, 5);
      output.WriteEnum((int) OvertimeExceedingApprovalMode);
    }
    if (SendAnomalyNotificationsToEmployeesInApp != false) {
      output.WriteRawTag(152, 5);
      output.WriteBool(SendAnomalyNotificationsToEmployeesInApp);
    }
    if (SendAnomalyNotificationsToEmployeesByMail != false) {
      output.WriteRawTag(160, 5);
      output.WriteBool(SendAnomalyNotificationsToEmployeesByMail);
    }
    if (Closed != false) {
      output.WriteRawTag(168, 5);
      output.WriteBool(Closed);
    }
    if (MobilePortalLogoutAfterClocking != false) {
      output.WriteRawTag(176, 5);
      output.WriteBool(MobilePortalLogoutAfterClocking);
    }
    if (OvertimeRequestTimeRequired != false) {
      output.WriteRawTag(184, 5);
      output.WriteBool(OvertimeRequestTimeRequired);
    }
    if (AbsenceProofRequestTimeRequired != false) {
      output.WriteRawTag(192, 5);
      output.WriteBool(AbsenceProofRequestTimeRequired);
    }
    if (OvertimeRequestComputationIgnoreTimes != false) {
      output.WriteRawTag(200, 5);
      output.WriteBool(OvertimeRequestComputationIgnoreTimes);
    }
    if (AbsenceProofRequestComputationIgnoreTimes != false) {
      output.WriteRawTag(208, 5);
      output.WriteBool(AbsenceProofRequestComputationIgnoreTimes);
    }
    if (EmployeeRequestsAcceptanceTimes.Length != 0) {
      output.WriteRawTag(218, 5);
      output.WriteString(EmployeeRequestsAcceptanceTimes);
    }
    if (StoreClockingsDetails != false) {
      // The last known field, 92, has key 736 = 5 × 128 + 96, written as (224, 5).
      output.WriteRawTag(224, 5);
      output.WriteBool(StoreClockingsDetails);
    }
    if (_unknownFields != null) {
      // Unknown fields are appended after all known ones. Bytes from unrecognised keys survive a
      // decode and re-encode, though not in their original position.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Mirrors InternalWriteTo branch for branch. Each present field adds its key length, 1 byte
    // for fields 1 to 15 and 2 bytes for 16 to 92, plus its value length, and any mismatch with
    // the bytes actually written breaks writing into preallocated buffers.
    int size = 0;
    if (AbsenceProofRequestApprovalMode != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) AbsenceProofRequestApprovalMode);
    }
    if (AbsenceProofRequestNotesRequired != false) {
      // A true bool is one key byte plus one value byte, so 1 + 1.
      size += 1 + 1;
    }
    if (AbsenceProofZeroOnNoDueAttendance != false) {
      size += 1 + 1;
    }
    if (Address.Length != 0) {
      // For Address = "abc", ComputeStringSize gives 1 length byte + 3 UTF-8 bytes = 4, and adding
      // 1 key byte makes 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Address);
    }
    if (AutomaticRecalculationsExecution != false) {
      size += 1 + 1;
    }
    if (AvailabilityRequestApprovalMode != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) AvailabilityRequestApprovalMode);
    }
    if (AvailabilityRequestNotesRequired != false) {
      size += 1 + 1;
    }
    if (BankBic.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BankBic);
    }
    if (BankCuc.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BankCuc);
    }
    if (BankIban.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BankIban);
    }
    if (BankName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BankName);
    }
    if (BankSia.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BankSia);
    }
    if (CancellationRequestApprovalMode != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CancellationRequestApprovalMode);
    }
    if (CancellationRequestNotesRequired != false) {
      size += 1 + 1;
    }
    if (City.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(City);
    }
    if (ClockingRequestApprovalMode != 0) {
      // Field 16 is the first whose key takes two bytes, hence 2 + rather than 1 +.
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) ClockingRequestApprovalMode);
    }
    if (ClockingRequestNotesRequired != false) {
      size += 2 + 1;
    }
    if (ClockingsFileFormat != 0) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) ClockingsFileFormat);
    }
    if (ClockingsFileFormat2 != 0) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) ClockingsFileFormat2);
    }
    if (ClockingsFilesPrefix.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(ClockingsFilesPrefix);
    }
    if (ClockingsFilesPrefix2.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(ClockingsFilesPrefix2);
    }
    if (ClockingsFilesSuffix.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(ClockingsFilesSuffix);
    }
    if (ClockingsFilesSuffix2.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(ClockingsFilesSuffix2);
    }
    if (CompanyPortalIPAddressesWhiteList.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(CompanyPortalIPAddressesWhiteList);
    }
    if (ConfigurationNotes.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(ConfigurationNotes);
    }
    if (DataVisibilityPeriodMonthsForEmployees != 0) {
      // For example, 12 months fits in one varint byte, so the field costs 2 + 1 = 3; a negative
      // value costs 2 + 10 = 12.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(DataVisibilityPeriodMonthsForEmployees);
    }
    if (DataVisibilityPeriodMonthsForUsers != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(DataVisibilityPeriodMonthsForUsers);
    }
    if (EmployeeCanDeleteApprovedRequest != false) {
      size += 2 + 1;
    }
    if (EnableCompanyLevelPortal != false) {
      size += 2 + 1;
    }
    if (FreeRequestApprovalMode != 0) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) FreeRequestApprovalMode);
    }
    if (Id != 0L) {
      // For Id = 300: 300 needs nine bits, so its varint is 2 bytes and the field costs 2 + 2 = 4.
      // A negative Id costs 2 + 10 = 12.
      size += 2 + pb::CodedOutputStream.ComputeInt64Size(Id);
    }
    if (idCanteenClockingFormat_ != null) {
      // The codec's size already includes its own two-byte key and the wrapper's length prefix, so
      // nothing is added here.
      size += _single_idCanteenClockingFormat_codec.CalculateSizeWithTag(IdCanteenClockingFormat);
    }
    if (idCanteenClockingFormat2_ != null) {
      size += _single_idCanteenClockingFormat2_codec.CalculateSizeWithTag(IdCanteenClockingFormat2);
    }
    if (IdClockingCustomFormat != 0L) {
      size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdClockingCustomFormat);
    }
    if (IdClockingCustomFormat2 != 0L) {
      size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdClockingCustomFormat2);
    }
    if (IdCompaniesGroup != 0L) {
      size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdCompaniesGroup);
    }
    if (idCustomConfigurationPayFileFormat_ != null) {
      size += _single_idCustomConfigurationPayFileFormat_codec.CalculateSizeWithTag(IdCustomConfigurationPayFileFormat);
    }
    if (idDefaultAbsenceVoice_ != null) {
      size += _single_idDefaultAbsenceVoice_codec.CalculateSizeWithTag(IdDefaultAbsenceVoice);
    }
    if (idDefaultAvailabilityVoice_ != null) {
      size += _single_idDefaultAvailabilityVoice_codec.CalculateSizeWithTag(IdDefaultAvailabilityVoice);
    }
    if (idDefaultIllnessVoice_ != null) {
      size += _single_idDefaultIllnessVoice_codec.CalculateSizeWithTag(IdDefaultIllnessVoice);
    }
    if (idDefaultOvertimeVoice_ != null) {
      size += _single_idDefaultOvertimeVoice_codec.CalculateSizeWithTag(IdDefaultOvertimeVoice);
    }
    if (idDefaultPresenceVoice_ != null) {
      size += _single_idDefaultPresenceVoice_codec.CalculateSizeWithTag(IdDefaultPresenceVoice);
    }
    if (IdDomain != 0L) {
      size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdDomain);
    }
    if (ImportAccessClockings != false) {
      size += 2 + 1;
    }
    if (lastNotificationSentUtc_ != null) {
      // ComputeMessageSize returns the nested length prefix plus the Timestamp body, and the 2
      // covers the key bytes (234, 2).
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(LastNotificationSentUtc);
    }
    if (LinkPlanningAndAttendances != false) {
      size += 2 + 1;
    }
    if (MobilePortalAutomaticGeolocation != false) {
      size += 2 + 1;
    }
    if (Name.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (Notes.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(Notes);
    }
    if (NotificationRecipients.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(NotificationRecipients);
    }
    if (NotificationsFrequency != 0) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) NotificationsFrequency);
    }
    if (NotificationTimes.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(NotificationTimes);
    }
    if (NotifyResourceAssignedToProject != false) {
      size += 2 + 1;
    }
    if (OvertimeRequestApprovalMode != 0) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) OvertimeRequestApprovalMode);
    }
    if (OvertimeRequestNotesRequired != false) {
      size += 2 + 1;
    }
    if (PayCode.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(PayCode);
    }
    if (attendanceLockingDate_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(AttendanceLockingDate);
    }
    if (portalActAsIdTerminal_ != null) {
      size += _single_portalActAsIdTerminal_codec.CalculateSizeWithTag(PortalActAsIdTerminal);
    }
    if (PostalCode.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(PostalCode);
    }
    if (ResponsiblesCanApproveExpenses != false) {
      size += 2 + 1;
    }
    if (ResponsiblesCanApproveJobs != false) {
      size += 2 + 1;
    }
    if (ResponsiblesCanEnterRequests != false) {
      size += 2 + 1;
    }
    if (ResponsiblesCanPlanTimetables != false) {
      size += 2 + 1;
    }
    if (SendNotificationsToEmployees != false) {
      size += 2 + 1;
    }
    if (SendNotificationsToOffice != false) {
      size += 2 + 1;
    }
    if (SendNotificationsToResponsibles != false) {
      size += 2 + 1;
    }
    if (SendNotificationsToResponsiblesSubstitutes != false) {
      size += 2 + 1;
    }
    if (State != 0) {
      // Enum size is computed like an int32 varint, so a negative enum value would take ten bytes.
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) State);
    }
    if (StrictPasswordHandling != false) {
      size += 2 + 1;
    }
    if (SupervisorApproveForResponsibles != false) {
      size += 2 + 1;
    }
    if (VatNumber.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(VatNumber);
    }
    if (WebMobilePortalAccesses != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(WebMobilePortalAccesses);
    }
    if (RestrictedAccessForUnauthorizedIpEnabled != false) {
      size += 2 + 1;
    }
    if (UnauthorizedIpPortalSettings != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(UnauthorizedIpPortalSettings);
    }
    if (employeeRequestsLockingDate_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(EmployeeRequestsLockingDate);
    }
    if (DefaultPayFileFormat != 0) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) DefaultPayFileFormat);
    }
    if (lockClockingsImportFrom_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(LockClockingsImportFrom);
    }
    if (lockClockingsImportUntil_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(LockClockingsImportUntil);
    }
    if (NotifyExpensesToApprove != false) {
      size += 2 + 1;
    }
    if (PortalAuthMode != 0) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) PortalAuthMode);
    }
    if (DoNotPayExportWithAnomalies != false) {
      size += 2 + 1;
    }
    if (OvertimeExceedingApprovalMode != 0) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) OvertimeExceedingApprovalMode);
    }
    if (SendAnomalyNotificationsToEmployeesInApp != false) {
      size += 2 + 1;
    }
    if (SendAnomalyNotificationsToEmployeesByMail != false) {
      size += 2 + 1;
    }
    if (Closed != false) {
      size += 2 + 1;
    }
    if (MobilePortalLogoutAfterClocking != false) {
      size += 2 + 1;
    }
    if (OvertimeRequestTimeRequired != false) {
      size += 2 + 1;
    }
    if (AbsenceProofRequestTimeRequired != false) {
      size += 2 + 1;
    }
    if (OvertimeRequestComputationIgnoreTimes != false) {
      size += 2 + 1;
    }
    if (AbsenceProofRequestComputationIgnoreTimes != false) {
      size += 2 + 1;
    }
    if (EmployeeRequestsAcceptanceTimes.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(EmployeeRequestsAcceptanceTimes);
    }
    if (StoreClockingsDetails != false) {
      size += 2 + 1;
    }
    if (_unknownFields != null) {
      // Adds the exact byte count of every preserved unknown field, matching what InternalWriteTo
      // appends after the known fields.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(CompanyDto other) {
    if (other == null) {
      return;
    }
    if (other.AbsenceProofRequestApprovalMode != 0) {
      AbsenceProofRequestApprovalMode = other.AbsenceProofRequestApprovalMode;
    }
    // false never overwrites true, so a bool that is on here stays on after merging a message
    // where it is off.
    if (other.AbsenceProofRequestNotesRequired != false) {
      AbsenceProofRequestNotesRequired = other.AbsenceProofRequestNotesRequired;
    }
    if (other.AbsenceProofZeroOnNoDueAttendance != false) {
      AbsenceProofZeroOnNoDueAttendance = other.AbsenceProofZeroOnNoDueAttendance;
    }
    if (other.Address.Length != 0) {
      // Assignment goes through the setter, and other's string is never null, so CheckNotNull
      // always passes here.
      Address = other.Address;
    }
    if (other.AutomaticRecalculationsExecution != false) {
      AutomaticRecalculationsExecution = other.AutomaticRecalculationsExecution;
    }
    if (other.AvailabilityRequestApprovalMode != 0) {
      AvailabilityRequestApprovalMode = other.AvailabilityRequestApprovalMode;
    }
    if (other.AvailabilityRequestNotesRequired != false) {
      AvailabilityRequestNotesRequired = other.AvailabilityRequestNotesRequired;
    }
    if (other.BankBic.Length != 0) {
      BankBic = other.BankBic;
    }
    if (other.BankCuc.Length != 0) {
      BankCuc = other.BankCuc;
    }
    if (other.BankIban.Length != 0) {
      BankIban = other.BankIban;
    }
    if (other.BankName.Length != 0) {
      BankName = other.BankName;
    }
    if (other.BankSia.Length != 0) {
      BankSia = other.BankSia;
    }
    if (other.CancellationRequestApprovalMode != 0) {
      CancellationRequestApprovalMode = other.CancellationRequestApprovalMode;
    }
    if (other.CancellationRequestNotesRequired != false) {
      CancellationRequestNotesRequired = other.CancellationRequestNotesRequired;
    }
    if (other.City.Length != 0) {
      City = other.City;
    }
    if (other.ClockingRequestApprovalMode != 0) {
      ClockingRequestApprovalMode = other.ClockingRequestApprovalMode;
    }
    if (other.ClockingRequestNotesRequired != false) {
      ClockingRequestNotesRequired = other.ClockingRequestNotesRequired;
    }
    if (other.ClockingsFileFormat != 0) {
      ClockingsFileFormat = other.ClockingsFileFormat;
    }
    if (other.ClockingsFileFormat2 != 0) {
      ClockingsFileFormat2 = other.ClockingsFileFormat2;
    }
    if (other.ClockingsFilesPrefix.Length != 0) {
      ClockingsFilesPrefix = other.ClockingsFilesPrefix;
    }
    if (other.ClockingsFilesPrefix2.Length != 0) {
      ClockingsFilesPrefix2 = other.ClockingsFilesPrefix2;
    }
    if (other.ClockingsFilesSuffix.Length != 0) {
      ClockingsFilesSuffix = other.ClockingsFilesSuffix;
    }
    if (other.ClockingsFilesSuffix2.Length != 0) {
      ClockingsFilesSuffix2 = other.ClockingsFilesSuffix2;
    }
    if (other.CompanyPortalIPAddressesWhiteList.Length != 0) {
      CompanyPortalIPAddressesWhiteList = other.CompanyPortalIPAddressesWhiteList;
    }
    if (other.ConfigurationNotes.Length != 0) {
      ConfigurationNotes = other.ConfigurationNotes;
    }
    if (other.DataVisibilityPeriodMonthsForEmployees != 0) {
      DataVisibilityPeriodMonthsForEmployees = other.DataVisibilityPeriodMonthsForEmployees;
    }
    if (other.DataVisibilityPeriodMonthsForUsers != 0) {
      DataVisibilityPeriodMonthsForUsers = other.DataVisibilityPeriodMonthsForUsers;
    }
    if (other.EmployeeCanDeleteApprovedRequest != false) {
      EmployeeCanDeleteApprovedRequest = other.EmployeeCanDeleteApprovedRequest;
    }
    if (other.EnableCompanyLevelPortal != false) {
      EnableCompanyLevelPortal = other.EnableCompanyLevelPortal;
    }
    if (other.FreeRequestApprovalMode != 0) {
      FreeRequestApprovalMode = other.FreeRequestApprovalMode;
    }
    if (other.Id != 0L) {
      // A zero Id in other cannot reset a nonzero Id here, because zero is read as unset.
      Id = other.Id;
    }
    if (other.idCanteenClockingFormat_ != null) {
      // A present value in other wins, except that a present 0 lands only while this id is still
      // null. For example, 5 here and 0 there keeps 5; null here and 0 there gives 0; 5 here and 7
      // there gives 7. Merging the wrapper messages themselves gives the same outcomes.
      if (idCanteenClockingFormat_ == null || other.IdCanteenClockingFormat != 0L) {
        IdCanteenClockingFormat = other.IdCanteenClockingFormat;
      }
    }
    if (other.idCanteenClockingFormat2_ != null) {
      if (idCanteenClockingFormat2_ == null || other.IdCanteenClockingFormat2 != 0L) {
        IdCanteenClockingFormat2 = other.IdCanteenClockingFormat2;
      }
    }
    if (other.IdClockingCustomFormat != 0L) {
      IdClockingCustomFormat = other.IdClockingCustomFormat;
    }
    if (other.IdClockingCustomFormat2 != 0L) {
      IdClockingCustomFormat2 = other.IdClockingCustomFormat2;
    }
    if (other.IdCompaniesGroup != 0L) {
      IdCompaniesGroup = other.IdCompaniesGroup;
    }
    if (other.idCustomConfigurationPayFileFormat_ != null) {
      if (idCustomConfigurationPayFileFormat_ == null || other.IdCustomConfigurationPayFileFormat != 0L) {
        IdCustomConfigurationPayFileFormat = other.IdCustomConfigurationPayFileFormat;
      }
    }
    if (other.idDefaultAbsenceVoice_ != null) {
      if (idDefaultAbsenceVoice_ == null || other.IdDefaultAbsenceVoice != 0L) {
        IdDefaultAbsenceVoice = other.IdDefaultAbsenceVoice;
      }
    }
    if (other.idDefaultAvailabilityVoice_ != null) {
      if (idDefaultAvailabilityVoice_ == null || other.IdDefaultAvailabilityVoice != 0L) {
        IdDefaultAvailabilityVoice = other.IdDefaultAvailabilityVoice;
      }
    }
    if (other.idDefaultIllnessVoice_ != null) {
      if (idDefaultIllnessVoice_ == null || other.IdDefaultIllnessVoice != 0L) {
        IdDefaultIllnessVoice = other.IdDefaultIllnessVoice;
      }
    }
    if (other.idDefaultOvertimeVoice_ != null) {
      if (idDefaultOvertimeVoice_ == null || other.IdDefaultOvertimeVoice != 0L) {
        IdDefaultOvertimeVoice = other.IdDefaultOvertimeVoice;
      }
    }
    if (other.idDefaultPresenceVoice_ != null) {
      if (idDefaultPresenceVoice_ == null || other.IdDefaultPresenceVoice != 0L) {
        IdDefaultPresenceVoice = other.IdDefaultPresenceVoice;
      }
    }
    if (other.IdDomain != 0L) {
      IdDomain = other.IdDomain;
    }
    if (other.ImportAccessClockings != false) {
      ImportAccessClockings = other.ImportAccessClockings;
    }
    if (other.lastNotificationSentUtc_ != null) {
      // A missing Timestamp is allocated first, so the merge copies field by field into an
      // instance this message owns instead of sharing other's reference.
      if (lastNotificationSentUtc_ == null) {
        LastNotificationSentUtc = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      // The nested merge follows the same rule: nonzero seconds or nanos from other overwrite, and
      // zero parts leave the existing ones.
      LastNotificationSentUtc.MergeFrom(other.LastNotificationSentUtc);
    }
    if (other.LinkPlanningAndAttendances != false) {
      LinkPlanningAndAttendances = other.LinkPlanningAndAttendances;
    }
    if (other.MobilePortalAutomaticGeolocation != false) {
      MobilePortalAutomaticGeolocation = other.MobilePortalAutomaticGeolocation;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.Notes.Length != 0) {
      Notes = other.Notes;
    }
    if (other.NotificationRecipients.Length != 0) {
      NotificationRecipients = other.NotificationRecipients;
    }
    if (other.NotificationsFrequency != 0) {
      NotificationsFrequency = other.NotificationsFrequency;
    }
    if (other.NotificationTimes.Length != 0) {
      NotificationTimes = other.NotificationTimes;
    }
    if (other.NotifyResourceAssignedToProject != false) {
      NotifyResourceAssignedToProject = other.NotifyResourceAssignedToProject;
    }
    if (other.OvertimeRequestApprovalMode != 0) {
      OvertimeRequestApprovalMode = other.OvertimeRequestApprovalMode;
    }
    if (other.OvertimeRequestNotesRequired != false) {
      OvertimeRequestNotesRequired = other.OvertimeRequestNotesRequired;
    }
    if (other.PayCode.Length != 0) {
      PayCode = other.PayCode;
    }
    if (other.attendanceLockingDate_ != null) {
      if (attendanceLockingDate_ == null) {
        AttendanceLockingDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      AttendanceLockingDate.MergeFrom(other.AttendanceLockingDate);
    }
    if (other.portalActAsIdTerminal_ != null) {
      if (portalActAsIdTerminal_ == null || other.PortalActAsIdTerminal != 0L) {
        // Same wrapper merge rule as the nullable ids above: a present 0 from other only fills a
        // null here.
        PortalActAsIdTerminal = other.PortalActAsIdTerminal;
      }
    }
    if (other.PostalCode.Length != 0) {
      PostalCode = other.PostalCode;
    }
    if (other.ResponsiblesCanApproveExpenses != false) {
      ResponsiblesCanApproveExpenses = other.ResponsiblesCanApproveExpenses;
    }
    if (other.ResponsiblesCanApproveJobs != false) {
      ResponsiblesCanApproveJobs = other.ResponsiblesCanApproveJobs;
    }
    if (other.ResponsiblesCanEnterRequests != false) {
      ResponsiblesCanEnterRequests = other.ResponsiblesCanEnterRequests;
    }
    if (other.ResponsiblesCanPlanTimetables != false) {
      ResponsiblesCanPlanTimetables = other.ResponsiblesCanPlanTimetables;
    }
    if (other.SendNotificationsToEmployees != false) {
      SendNotificationsToEmployees = other.SendNotificationsToEmployees;
    }
    if (other.SendNotificationsToOffice != false) {
      SendNotificationsToOffice = other.SendNotificationsToOffice;
    }
    if (other.SendNotificationsToResponsibles != false) {
      SendNotificationsToResponsibles = other.SendNotificationsToResponsibles;
    }
    if (other.SendNotificationsToResponsiblesSubstitutes != false) {
      SendNotificationsToResponsiblesSubstitutes = other.SendNotificationsToResponsiblesSubstitutes;
    }
    if (other.State != 0) {
      // An enum value of 0 in other leaves State as it is.
      State = other.State;
    }
    if (other.StrictPasswordHandling != false) {
      StrictPasswordHandling = other.StrictPasswordHandling;
    }
    if (other.SupervisorApproveForResponsibles != false) {
      SupervisorApproveForResponsibles = other.SupervisorApproveForResponsibles;
    }
    if (other.VatNumber.Length != 0) {
      VatNumber = other.VatNumber;
    }
    if (other.WebMobilePortalAccesses != 0) {
      WebMobilePortalAccesses = other.WebMobilePortalAccesses;
    }
    if (other.RestrictedAccessForUnauthorizedIpEnabled != false) {
      RestrictedAccessForUnauthorizedIpEnabled = other.RestrictedAccessForUnauthorizedIpEnabled;
    }
    if (other.UnauthorizedIpPortalSettings != 0) {
      UnauthorizedIpPortalSettings = other.UnauthorizedIpPortalSettings;
    }
    if (other.employeeRequestsLockingDate_ != null) {
      if (employeeRequestsLockingDate_ == null) {
        EmployeeRequestsLockingDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      EmployeeRequestsLockingDate.MergeFrom(other.EmployeeRequestsLockingDate);
    }
    if (other.DefaultPayFileFormat != 0) {
      DefaultPayFileFormat = other.DefaultPayFileFormat;
    }
    if (other.lockClockingsImportFrom_ != null) {
      if (lockClockingsImportFrom_ == null) {
        LockClockingsImportFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      LockClockingsImportFrom.MergeFrom(other.LockClockingsImportFrom);
    }
    if (other.lockClockingsImportUntil_ != null) {
      if (lockClockingsImportUntil_ == null) {
        LockClockingsImportUntil = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      LockClockingsImportUntil.MergeFrom(other.LockClockingsImportUntil);
    }
    if (other.NotifyExpensesToApprove != false) {
      NotifyExpensesToApprove = other.NotifyExpensesToApprove;
    }
    if (other.PortalAuthMode != 0) {
      PortalAuthMode = other.PortalAuthMode;
    }
    if (other.DoNotPayExportWithAnomalies != false) {
      DoNotPayExportWithAnomalies = other.DoNotPayExportWithAnomalies;
    }
    if (other.OvertimeExceedingApprovalMode != 0) {
      OvertimeExceedingApprovalMode = other.OvertimeExceedingApprovalMode;
    }
    if (other.SendAnomalyNotificationsToEmployeesInApp != false) {
      SendAnomalyNotificationsToEmployeesInApp = other.SendAnomalyNotificationsToEmployeesInApp;
    }
    if (other.SendAnomalyNotificationsToEmployeesByMail != false) {
      SendAnomalyNotificationsToEmployeesByMail = other.SendAnomalyNotificationsToEmployeesByMail;
    }
    if (other.Closed != false) {
      Closed = other.Closed;
    }
    if (other.MobilePortalLogoutAfterClocking != false) {
      MobilePortalLogoutAfterClocking = other.MobilePortalLogoutAfterClocking;
    }
    if (other.OvertimeRequestTimeRequired != false) {
      OvertimeRequestTimeRequired = other.OvertimeRequestTimeRequired;
    }
    if (other.AbsenceProofRequestTimeRequired != false) {
      AbsenceProofRequestTimeRequired = other.AbsenceProofRequestTimeRequired;
    }
    if (other.OvertimeRequestComputationIgnoreTimes != false) {
      OvertimeRequestComputationIgnoreTimes = other.OvertimeRequestComputationIgnoreTimes;
    }
    if (other.AbsenceProofRequestComputationIgnoreTimes != false) {
      AbsenceProofRequestComputationIgnoreTimes = other.AbsenceProofRequestComputationIgnoreTimes;
    }
    if (other.EmployeeRequestsAcceptanceTimes.Length != 0) {
      EmployeeRequestsAcceptanceTimes = other.EmployeeRequestsAcceptanceTimes;
    }
    if (other.StoreClockingsDetails != false) {
      StoreClockingsDetails = other.StoreClockingsDetails;
    }
    // Combines this message's unknown fields with other's, so neither side's unrecognised keys are
    // lost.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads from the stream into this instance without clearing it first, so fields already set
    // remain unless the input overrides them. ReadRawMessage passes control to InternalMergeFrom.
    input.ReadRawMessage(this);
  }

  /// <summary>
  /// Decodes keys and values into the properties, one field at a time, through the same setters
  /// callers use, so string null checks and wrapper rules still apply.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Loops until ReadTag returns 0, which signals the end of input or of the enclosing length
    // limit. Each case label is a full key, field and wire type together, so a known field number
    // arriving with another wire type misses its case and is kept as unknown.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognised keys are read and stored rather than skipped, which is what lets
          // InternalWriteTo emit them again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // The raw varint is cast without validation. An enum number not defined in
          // EmployeeRequestApprovalMode is stored as it is and written back unchanged.
          AbsenceProofRequestApprovalMode = (EmployeeRequestApprovalMode) input.ReadEnum();
          break;
        }
        case 16: {
          // ReadBool treats any nonzero varint as true.
          AbsenceProofRequestNotesRequired = input.ReadBool();
          break;
        }
        case 24: {
          AbsenceProofZeroOnNoDueAttendance = input.ReadBool();
          break;
        }
        case 34: {
          // When the same field appears more than once, each read replaces the previous value, so
          // the last occurrence wins.
          Address = input.ReadString();
          break;
        }
        case 40: {
          AutomaticRecalculationsExecution = input.ReadBool();
          break;
        }
        case 48: {
          AvailabilityRequestApprovalMode = (EmployeeRequestApprovalMode) input.ReadEnum();
          break;
        }
        case 56: {
          AvailabilityRequestNotesRequired = input.ReadBool();
          break;
        }
        case 66: {
          BankBic = input.ReadString();
          break;
        }
        case 74: {
          BankCuc = input.ReadString();
          break;
        }
        case 82: {
          BankIban = input.ReadString();
          break;
        }
        case 90: {
          BankName = input.ReadString();
          break;
        }
        case 98: {
          BankSia = input.ReadString();
          break;
        }
        case 104: {
          CancellationRequestApprovalMode = (EmployeeRequestApprovalMode) input.ReadEnum();
          break;
        }
        case 112: {
          CancellationRequestNotesRequired = input.ReadBool();
          break;
        }
        case 122: {
          City = input.ReadString();
          break;
        }
        // ReadTag returns the decoded key, so the two-byte sequence (128, 1) written for field 16
        // is matched here as the single number 128.
        case 128: {
          ClockingRequestApprovalMode = (EmployeeRequestApprovalMode) input.ReadEnum();
          break;
        }
        case 136: {
          ClockingRequestNotesRequired = input.ReadBool();
          break;
        }
        case 144: {
          ClockingsFileFormat = (ClockingsFileFormat) input.ReadEnum();
          break;
        }
        case 152: {
          ClockingsFileFormat2 = (ClockingsFileFormat) input.ReadEnum();
          break;
        }
        case 162: {
          ClockingsFilesPrefix = input.ReadString();
          break;
        }
        case 170: {
          ClockingsFilesPrefix2 = input.ReadString();
          break;
        }
        case 178: {
          ClockingsFilesSuffix = input.ReadString();
          break;
        }
        case 186: {
          ClockingsFilesSuffix2 = input.ReadString();
          break;
        }
        case 194: {
          CompanyPortalIPAddressesWhiteList = input.ReadString();
          break;
        }
        case 202: {
          ConfigurationNotes = input.ReadString();
          break;
        }
        case 208: {
          DataVisibilityPeriodMonthsForEmployees = input.ReadInt32();
          break;
        }
        case 216: {
          DataVisibilityPeriodMonthsForUsers = input.ReadInt32();
          break;
        }
        case 224: {
          EmployeeCanDeleteApprovedRequest = input.ReadBool();
          break;
        }
        case 232: {
          EnableCompanyLevelPortal = input.ReadBool();
          break;
        }
        case 240: {
          FreeRequestApprovalMode = (EmployeeRequestApprovalMode) input.ReadEnum();
          break;
        }
        case 248: {
          // Repeated Id occurrences also replace each other. Decoding does not check for 0, so an
          // explicit 0 on the wire sets Id to 0.
          Id = input.ReadInt64();
          break;
        }
        case 258: {
          // Reads a whole Int64Value wrapper. As in MergeFrom, a 0 replaces the id only while it
          // is still null, so a repeated wrapper carrying 0 does not reset an earlier nonzero
          // value.
          long? value = _single_idCanteenClockingFormat_codec.Read(ref input);
          if (idCanteenClockingFormat_ == null || value != 0L) {
            IdCanteenClockingFormat = value;
          }
          break;
        }
        case 266: {
          long? value = _single_idCanteenClockingFormat2_codec.Read(ref input);
          if (idCanteenClockingFormat2_ == null || value != 0L) {
            IdCanteenClockingFormat2 = value;
          }
          break;
        }
        case 272: {
          IdClockingCustomFormat = input.ReadInt64();
          break;
        }
        case 280: {
          IdClockingCustomFormat2 = input.ReadInt64();
          break;
        }
        case 288: {
          IdCompaniesGroup = input.ReadInt64();
          break;
        }
        case 298: {
          long? value = _single_idCustomConfigurationPayFileFormat_codec.Read(ref input);
          if (idCustomConfigurationPayFileFormat_ == null || value != 0L) {
            IdCustomConfigurationPayFileFormat = value;
          }
          break;
        }
        case 306: {
          long? value = _single_idDefaultAbsenceVoice_codec.Read(ref input);
          if (idDefaultAbsenceVoice_ == null || value != 0L) {
            IdDefaultAbsenceVoice = value;
          }
          break;
        }
        case 314: {
          long? value = _single_idDefaultAvailabilityVoice_codec.Read(ref input);
          if (idDefaultAvailabilityVoice_ == null || value != 0L) {
            IdDefaultAvailabilityVoice = value;
          }
          break;
        }
        case 322: {
          long? value = _single_idDefaultIllnessVoice_codec.Read(ref input);
          if (idDefaultIllnessVoice_ == null || value != 0L) {
            IdDefaultIllnessVoice = value;
          }
          break;
        }
        case 330: {
          long? value = _single_idDefaultOvertimeVoice_codec.Read(ref input);
          if (idDefaultOvertimeVoice_ == null || value != 0L) {
            IdDefaultOvertimeVoice = value;
          }
          break;
        }
        case 338: {
          long? value = _single_idDefaultPresenceVoice_codec.Read(ref input);
          if (idDefaultPresenceVoice_ == null || value != 0L) {
            IdDefaultPresenceVoice = value;
          }
          break;
        }
        case 344: {
          IdDomain = input.ReadInt64();
          break;
        }
        case 352: {
          ImportAccessClockings = input.ReadBool();
          break;
        }
        case 362: {
          // A second occurrence of this Timestamp merges into the instance already there instead
          // of replacing it, following the protobuf rule for repeated embedded messages.
          if (lastNotificationSentUtc_ == null) {
            LastNotificationSentUtc = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          // ReadMessage reads the length prefix and then fills the Timestamp within that limit,
          // leaving the outer loop at the next key.
          input.ReadMessage(LastNotificationSentUtc);
          break;
        }
        case 368: {
          LinkPlanningAndAttendances = input.ReadBool();
          break;
        }
        case 376: {
          MobilePortalAutomaticGeolocation = input.ReadBool();
          break;
        }
        case 386: {
          Name = input.ReadString();
          break;
        }
        case 394: {
          Notes = input.ReadString();
          break;
        }
        case 402: {
          NotificationRecipients = input.ReadString();
          break;
        }
        case 408: {
          NotificationsFrequency = (NotificationFrequency) input.ReadEnum();
          break;
        }
        case 418: {
          NotificationTimes = input.ReadString();
          break;
        }
        case 424: {
          NotifyResourceAssignedToProject = input.ReadBool();
          break;
        }
        case 432: {
          OvertimeRequestApprovalMode = (EmployeeRequestApprovalMode) input.ReadEnum();
          break;
        }
        case 440: {
          OvertimeRequestNotesRequired = input.ReadBool();
          break;
        }
        case 450: {
          PayCode = input.ReadString();
          break;
        }
        case 458: {
          if (attendanceLockingDate_ == null) {
            AttendanceLockingDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(AttendanceLockingDate);
          break;
        }
        case 466: {
          // Same wrapper rule for key 466: a 0 fills a null field but does not overwrite a set
          // one.
          long? value = _single_portalActAsIdTerminal_codec.Read(ref input);
          if (portalActAsIdTerminal_ == null || value != 0L) {
            PortalActAsIdTerminal = value;
          }
          break;
        }
        case 474: {
          PostalCode = input.ReadString();
          break;
        }
        case 480: {
          ResponsiblesCanApproveExpenses = input.ReadBool();
          break;
        }
        case 488: {
          ResponsiblesCanApproveJobs = input.ReadBool();
          break;
        }
        case 496: {
          ResponsiblesCanEnterRequests = input.ReadBool();
          break;
        }
        case 504: {
          ResponsiblesCanPlanTimetables = input.ReadBool();
          break;
        }
        case 512: {
          SendNotificationsToEmployees = input.ReadBool();
          break;
        }
        case 520: {
          SendNotificationsToOffice = input.ReadBool();
          break;
        }
        case 528: {
          SendNotificationsToResponsibles = input.ReadBool();
          break;
        }
        case 536: {
          SendNotificationsToResponsiblesSubstitutes = input.ReadBool();
          break;
        }
        case 544: {
          // CompanyState is cast from the raw varint in the same way as the other enums, with no
          // range check.
          State = (CompanyState) input.ReadEnum();
          break;
        }
        case 552: {
          StrictPasswordHandling = input.ReadBool();
          break;
        }
        case 560: {
          SupervisorApproveForResponsibles = input.ReadBool();
          break;
        }
        case 570: {
          VatNumber = input.ReadString();
          break;
        }
        case 576: {
          WebMobilePortalAccesses = input.ReadInt32();
          break;
        }
        case 584: {
          RestrictedAccessForUnauthorizedIpEnabled = input.ReadBool();
          break;
        }
        case 592: {
          UnauthorizedIpPortalSettings = input.ReadInt32();
          break;
        }
        case 602: {
          // A missing Timestamp is created first, then the incoming body is merged into it.
          if (employeeRequestsLockingDate_ == null) {
            EmployeeRequestsLockingDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(EmployeeRequestsLockingDate);
          break;
        }
        case 608: {
          // The fully qualified enum type matches the field's declaration; the value is an
          // unchecked cast like the others.
          DefaultPayFileFormat = (global::Zenrinia.Grpc.Model.Application.PayFileFormat) input.ReadEnum();
          break;
        }
        case 618: {
          if (lockClockingsImportFrom_ == null) {
            LockClockingsImportFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(LockClockingsImportFrom);
          break;
        }
        case 626: {
          if (lockClockingsImportUntil_ == null) {
            LockClockingsImportUntil = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(LockClockingsImportUntil);
          break;
        }
        case 632: {
          NotifyExpensesToApprove = input.ReadBool();
          break;
        }
        case 640: {
          PortalAuthMode = (PortalAuthMode) input.ReadEnum();
          break;
        }
        case 648: {
          DoNotPayExportWithAnomalies = input.ReadBool();
          break;
        }
        case 656: {
          OvertimeExceedingApprovalMode = (OvertimeExceedingApprovalMode) input.ReadEnum();
          break;
        }
        case 664: {
          SendAnomalyNotificationsToEmployeesInApp = input.ReadBool();
          break;
        }
        case 672: {
          SendAnomalyNotificationsToEmployeesByMail = input.ReadBool();
          break;
        }
        case 680: {
          Closed = input.ReadBool();
          break;
        }
        case 688: {
          MobilePortalLogoutAfterClocking = input.ReadBool();
          break;
        }
        case 696: {
          OvertimeRequestTimeRequired = input.ReadBool();
          break;
        }
        case 704: {
          AbsenceProofRequestTimeRequired = input.ReadBool();
          break;
        }
        case 712: {
          OvertimeRequestComputationIgnoreTimes = input.ReadBool();
          break;
        }
        case 720: {
          AbsenceProofRequestComputationIgnoreTimes = input.ReadBool();
          break;
        }
        case 730: {
          EmployeeRequestsAcceptanceTimes = input.ReadString();
          break;
        }
        case 736: {
          // Field 92, key 736, is the last case; any higher key goes to the default branch and is
          // kept as unknown.
          StoreClockingsDetails = input.ReadBool();
          break;
        }
      }
    }
  }

  /// <summary>
  /// Codecs for the nullable ids. ForStructWrapper&lt;long&gt; pairs each key with the Int64Value
  /// wrapper layout, as in 258 = 32 &lt;&lt; 3 | 2. Each key must equal the case label that reads
  /// it in InternalMergeFrom.
  /// </summary>
  static readonly pb::FieldCodec<long?> _single_idCanteenClockingFormat_codec = pb::FieldCodec.ForStructWrapper<long>(258);
  static readonly pb::FieldCodec<long?> _single_idCanteenClockingFormat2_codec = pb::FieldCodec.ForStructWrapper<long>(266);
  static readonly pb::FieldCodec<long?> _single_idCustomConfigurationPayFileFormat_codec = pb::FieldCodec.ForStructWrapper<long>(298);
  static readonly pb::FieldCodec<long?> _single_idDefaultAbsenceVoice_codec = pb::FieldCodec.ForStructWrapper<long>(306);
  static readonly pb::FieldCodec<long?> _single_idDefaultAvailabilityVoice_codec = pb::FieldCodec.ForStructWrapper<long>(314);
  static readonly pb::FieldCodec<long?> _single_idDefaultIllnessVoice_codec = pb::FieldCodec.ForStructWrapper<long>(322);
  static readonly pb::FieldCodec<long?> _single_idDefaultOvertimeVoice_codec = pb::FieldCodec.ForStructWrapper<long>(330);
  static readonly pb::FieldCodec<long?> _single_idDefaultPresenceVoice_codec = pb::FieldCodec.ForStructWrapper<long>(338);
  /// <summary>
  /// 466 = 58 &lt;&lt; 3 | 2 is the key for PortalActAsIdTerminal and the case label it is read
  /// under.
  /// </summary>
  static readonly pb::FieldCodec<long?> _single_portalActAsIdTerminal_codec = pb::FieldCodec.ForStructWrapper<long>(466);

}

#endregion
