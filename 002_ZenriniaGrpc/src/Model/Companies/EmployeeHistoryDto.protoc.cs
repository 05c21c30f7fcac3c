#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Companies {

  public sealed partial class EmployeeHistoryDto : pb::IBufferMessage {

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EmployeeHistoryDto(EmployeeHistoryDto other) : this() {
      id_ = other.id_;
      accessesEnabled_ = other.accessesEnabled_;
      accessesFromDate_ = other.accessesFromDate_ != null ? other.accessesFromDate_.Clone() : null;
      accessPIN_ = other.accessPIN_;
      address_ = other.address_;
      badge1_ = other.badge1_;
      badge2_ = other.badge2_;
      bankIban_ = other.bankIban_;
      bankName_ = other.bankName_;
      beginTurnationDate_ = other.beginTurnationDate_ != null ? other.beginTurnationDate_.Clone() : null;
      birthCity_ = other.birthCity_;
      birthCountryCode_ = other.birthCountryCode_;
      birthDate_ = other.birthDate_ != null ? other.birthDate_.Clone() : null;
      birthDistrict_ = other.birthDistrict_;
      branchCode_ = other.branchCode_;
      cellphone_ = other.cellphone_;
      cellphoneCountryCode_ = other.cellphoneCountryCode_;
      certificate_ = other.certificate_;
      certificateDate_ = other.certificateDate_ != null ? other.certificateDate_.Clone() : null;
      certificateIssuer_ = other.certificateIssuer_;
      changePasswordRequired_ = other.changePasswordRequired_;
      citizenshipCode_ = other.citizenshipCode_;
      city_ = other.city_;
      clockingsManagementType_ = other.clockingsManagementType_;
      code_ = other.code_;
      competences_ = other.competences_;
      contractExpiry_ = other.contractExpiry_ != null ? other.contractExpiry_.Clone() : null;
      contractualHoursAsMinutes_ = other.contractualHoursAsMinutes_;
      countryCode_ = other.countryCode_;
      disableMobileClocking_ = other.disableMobileClocking_;
      disableMobilePortal_ = other.disableMobilePortal_;
      disableWebPortal_ = other.disableWebPortal_;
      dismissalDate_ = other.dismissalDate_ != null ? other.dismissalDate_.Clone() : null;
      district_ = other.district_;
      domicileAddress_ = other.domicileAddress_;
      domicileCity_ = other.domicileCity_;
      domicileCountryCode_ = other.domicileCountryCode_;
      domicileDistrict_ = other.domicileDistrict_;
      domicilePostCode_ = other.domicilePostCode_;
      educationalQualification_ = other.educationalQualification_;
      enableMobileApp_ = other.enableMobileApp_;
      expensesLockingDate_ = other.expensesLockingDate_ != null ? other.expensesLockingDate_.Clone() : null;
      externalReference_ = other.externalReference_;
      firstName_ = other.firstName_;
      grossSalary_ = other.grossSalary_ != null ? other.grossSalary_.Clone() : null;
      hiringDate_ = other.hiringDate_ != null ? other.hiringDate_.Clone() : null;
      hourlyCost_ = other.hourlyCost_ != null ? other.hourlyCost_.Clone() : null;
      idAccessProfile_ = other.idAccessProfile_;
      idCompany_ = other.idCompany_;
      idContractType_ = other.idContractType_;
      idCostCenter_ = other.idCostCenter_;
      IdDefaultJob = other.IdDefaultJob;
      IdDefaultSubJob = other.IdDefaultSubJob;
      idEmployeeCategory_ = other.idEmployeeCategory_;
      idEmployeeLevel_ = other.idEmployeeLevel_;
      IdEmployeeResponsible = other.IdEmployeeResponsible;
      IdEmployeeResponsible2 = other.IdEmployeeResponsible2;
      idLinkedOtherCompanyEmployee_ = other.idLinkedOtherCompanyEmployee_;
      IdPlanningUnit = other.IdPlanningUnit;
      idQualification_ = other.idQualification_;
      idRecalculationProfile_ = other.idRecalculationProfile_;
      idReclassificationSchema_ = other.idReclassificationSchema_;
      IdSubstituteWhenResponsible = other.IdSubstituteWhenResponsible;
      IdSubstituteWhenResponsible2 = other.IdSubstituteWhenResponsible2;
      idTimeProfile_ = other.idTimeProfile_;
      idTimeProfile2_ = other.idTimeProfile2_;
      idTimeProfile3_ = other.idTimeProfile3_;
      idUser_ = other.idUser_;
      isProtectedCategory_ = other.isProtectedCategory_;
      isSupervisor_ = other.isSupervisor_;
      isSupervisor2_ = other.isSupervisor2_;
      jobsLockingDate_ = other.jobsLockingDate_ != null ? other.jobsLockingDate_.Clone() : null;
      lastName_ = other.lastName_;
      lastNotificationSent_ = other.lastNotificationSent_ != null ? other.lastNotificationSent_.Clone() : null;
      legalIdentificationCode_ = other.legalIdentificationCode_;
      linkableFromOtherCompaniesEmployees_ = other.linkableFromOtherCompaniesEmployees_;
      mail_ = other.mail_;
      mail2_ = other.mail2_;
      maritalStatus_ = other.maritalStatus_;
      mobilePortalAutomaticGeolocation_ = other.mobilePortalAutomaticGeolocation_;
      mustAuthorizeOvertime_ = other.mustAuthorizeOvertime_;
      mustAuthorizeOvertimeExceeding_ = other.mustAuthorizeOvertimeExceeding_;
      noPayExport_ = other.noPayExport_;
      notes_ = other.notes_;
      omitFromAttendancesReport_ = other.omitFromAttendancesReport_;
      partTimePercent_ = other.partTimePercent_ != null ? other.partTimePercent_.Clone() : null;
      planningExclusionBands_ = other.planningExclusionBands_;
      planningForcedStartDate_ = other.planningForcedStartDate_ != null ? other.planningForcedStartDate_.Clone() : null;
      planningPreviousTimeMinutes_ = other.planningPreviousTimeMinutes_;
      planningPriority_ = other.planningPriority_;
      portalSettings_ = other.portalSettings_;
      portalPassword_ = other.portalPassword_;
      postCode_ = other.postCode_;
      professionalRegister_ = other.professionalRegister_;
      professionalRegisterDate_ = other.professionalRegisterDate_ != null ? other.professionalRegisterDate_.Clone() : null;
      protectedCategory_ = other.protectedCategory_;
      recalculationProfileValidFrom_ = other.recalculationProfileValidFrom_ != null ? other.recalculationProfileValidFrom_.Clone() : null;
      registrationNumber_ = other.registrationNumber_;
      residencePermit_ = other.residencePermit_;
      residencePermitExpiry_ = other.residencePermitExpiry_ != null ? other.residencePermitExpiry_.Clone() : null;
      risksAndDevicesRemarks_ = other.risksAndDevicesRemarks_;
      sex_ = other.sex_;
      telephone_ = other.telephone_;
      telephoneCountryCode_ = other.telephoneCountryCode_;
      timeProfile2TurnationShift_ = other.timeProfile2TurnationShift_;
      timeProfile2ValidFrom_ = other.timeProfile2ValidFrom_ != null ? other.timeProfile2ValidFrom_.Clone() : null;
      timeProfile3TurnationShift_ = other.timeProfile3TurnationShift_;
      timeProfile3ValidFrom_ = other.timeProfile3ValidFrom_ != null ? other.timeProfile3ValidFrom_.Clone() : null;
      timeProfileTurnationShift_ = other.timeProfileTurnationShift_;
      timeProfileValidFrom_ = other.timeProfileValidFrom_ != null ? other.timeProfileValidFrom_.Clone() : null;
      trialPeriodExpiry_ = other.trialPeriodExpiry_ != null ? other.trialPeriodExpiry_.Clone() : null;
      userExternalReference_ = other.userExternalReference_;
      vehicleAmountForKm_ = other.vehicleAmountForKm_ != null ? other.vehicleAmountForKm_.Clone() : null;
      vehicleDescription_ = other.vehicleDescription_;
      workAtNight_ = other.workAtNight_;
      yearlyHoursAsMinutes_ = other.yearlyHoursAsMinutes_;
      canEditTimesheet_ = other.canEditTimesheet_;
      IdAccessProfileTmc = other.IdAccessProfileTmc;
      judicialRecordExpiry_ = other.judicialRecordExpiry_ != null ? other.judicialRecordExpiry_.Clone() : null;
      tags_ = other.tags_;
      tasks_ = other.tasks_;
      idEmployee_ = other.idEmployee_;
      changedByIdUser_ = other.changedByIdUser_;
      changedDateTime_ = other.changedDateTime_ != null ? other.changedDateTime_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EmployeeHistoryDto Clone() {
      return new EmployeeHistoryDto(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private long id_;

    /// <summary>Field number for the "accessesEnabled" field.</summary>
    public const int AccessesEnabledFieldNumber = 2;
    private bool accessesEnabled_;

    /// <summary>Field number for the "accessesFromDate" field.</summary>
    public const int AccessesFromDateFieldNumber = 3;
    private global::Google.Protobuf.WellKnownTypes.Timestamp accessesFromDate_;

    /// <summary>Field number for the "accessPIN" field.</summary>
    public const int AccessPINFieldNumber = 4;
    private string accessPIN_ = "";

    /// <summary>Field number for the "address" field.</summary>
    public const int AddressFieldNumber = 5;
    private string address_ = "";

    /// <summary>Field number for the "badge1" field.</summary>
    public const int Badge1FieldNumber = 6;
    private string badge1_ = "";

    /// <summary>Field number for the "badge2" field.</summary>
    public const int Badge2FieldNumber = 7;
    private string badge2_ = "";

    /// <summary>Field number for the "bankIban" field.</summary>
    public const int BankIbanFieldNumber = 8;
    private string bankIban_ = "";

    /// <summary>Field number for the "bankName" field.</summary>
    public const int BankNameFieldNumber = 9;
    private string bankName_ = "";

    /// <summary>Field number for the "beginTurnationDate" field.</summary>
    public const int BeginTurnationDateFieldNumber = 10;
    private global::Google.Protobuf.WellKnownTypes.Timestamp beginTurnationDate_;

    /// <summary>Field number for the "birthCity" field.</summary>
    public const int BirthCityFieldNumber = 11;
    private string birthCity_ = "";

    /// <summary>Field number for the "birthCountryCode" field.</summary>
    public const int BirthCountryCodeFieldNumber = 12;
    private string birthCountryCode_ = "";

    /// <summary>Field number for the "birthDate" field.</summary>
    public const int BirthDateFieldNumber = 13;
    private global::Google.Protobuf.WellKnownTypes.Timestamp birthDate_;

    /// <summary>Field number for the "birthDistrict" field.</summary>
    public const int BirthDistrictFieldNumber = 14;
    private string birthDistrict_ = "";

    /// <summary>Field number for the "branchCode" field.</summary>
    public const int BranchCodeFieldNumber = 15;
    private string branchCode_ = "";

    /// <summary>Field number for the "cellphone" field.</summary>
    public const int CellphoneFieldNumber = 16;
    private string cellphone_ = "";

    /// <summary>Field number for the "cellphoneCountryCode" field.</summary>
    public const int CellphoneCountryCodeFieldNumber = 17;
    private string cellphoneCountryCode_ = "";

    /// <summary>Field number for the "certificate" field.</summary>
    public const int CertificateFieldNumber = 18;
    private string certificate_ = "";

    /// <summary>Field number for the "certificateDate" field.</summary>
    public const int CertificateDateFieldNumber = 19;
    private global::Google.Protobuf.WellKnownTypes.Timestamp certificateDate_;

    /// <summary>Field number for the "certificateIssuer" field.</summary>
    public const int CertificateIssuerFieldNumber = 20;
    private string certificateIssuer_ = "";

    /// <summary>Field number for the "changePasswordRequired" field.</summary>
    public const int ChangePasswordRequiredFieldNumber = 21;
    private bool changePasswordRequired_;

    /// <summary>Field number for the "citizenshipCode" field.</summary>
    public const int CitizenshipCodeFieldNumber = 22;
    private string citizenshipCode_ = "";

    /// <summary>Field number for the "city" field.</summary>
    public const int CityFieldNumber = 23;
    private string city_ = "";

    /// <summary>Field number for the "ClockingsManagementType" field.</summary>
    public const int ClockingsManagementTypeFieldNumber = 24;
    private global::Zenrinia.Grpc.Model.Companies.EmployeeClockingsManagementType clockingsManagementType_ = global::Zenrinia.Grpc.Model.Companies.EmployeeClockingsManagementType.MustClockin;

    /// <summary>Field number for the "code" field.</summary>
    public const int CodeFieldNumber = 25;
    private string code_ = "";

    /// <summary>Field number for the "competences" field.</summary>
    public const int CompetencesFieldNumber = 26;
    private string competences_ = "";

    /// <summary>Field number for the "contractExpiry" field.</summary>
    public const int ContractExpiryFieldNumber = 27;
    private global::Google.Protobuf.WellKnownTypes.Timestamp contractExpiry_;

    /// <summary>Field number for the "contractualHoursAsMinutes" field.</summary>
    public const int ContractualHoursAsMinutesFieldNumber = 28;
    private int contractualHoursAsMinutes_;

    /// <summary>Field number for the "countryCode" field.</summary>
    public const int CountryCodeFieldNumber = 29;
    private string countryCode_ = "";

    /// <summary>Field number for the "disableMobileClocking" field.</summary>
    public const int DisableMobileClockingFieldNumber = 30;
    private bool disableMobileClocking_;

    /// <summary>Field number for the "disableMobilePortal" field.</summary>
    public const int DisableMobilePortalFieldNumber = 31;
    private bool disableMobilePortal_;

    /// <summary>Field number for the "disableWebPortal" field.</summary>
    public const int DisableWebPortalFieldNumber = 32;
    private bool disableWebPortal_;

    /// <summary>Field number for the "dismissalDate" field.</summary>
    public const int DismissalDateFieldNumber = 33;
    private global::Google.Protobuf.WellKnownTypes.Timestamp dismissalDate_;

    /// <summary>Field number for the "district" field.</summary>
    public const int DistrictFieldNumber = 34;
    private string district_ = "";

    /// <summary>Field number for the "domicileAddress" field.</summary>
    public const int DomicileAddressFieldNumber = 35;
    private string domicileAddress_ = "";

    /// <summary>Field number for the "domicileCity" field.</summary>
    public const int DomicileCityFieldNumber = 36;
    private string domicileCity_ = "";

    /// <summary>Field number for the "domicileCountryCode" field.</summary>
    public const int DomicileCountryCodeFieldNumber = 37;
    private string domicileCountryCode_ = "";

    /// <summary>Field number for the "domicileDistrict" field.</summary>
    public const int DomicileDistrictFieldNumber = 38;
    private string domicileDistrict_ = "";

    /// <summary>Field number for the "domicilePostCode" field.</summary>
    public const int DomicilePostCodeFieldNumber = 39;
    private string domicilePostCode_ = "";

    /// <summary>Field number for the "educationalQualification" field.</summary>
    public const int EducationalQualificationFieldNumber = 40;
    private string educationalQualification_ = "";

    /// <summary>Field number for the "enableMobileApp" field.</summary>
    public const int EnableMobileAppFieldNumber = 41;
    private bool enableMobileApp_;

    /// <summary>Field number for the "expensesLockingDate" field.</summary>
    public const int ExpensesLockingDateFieldNumber = 42;
    private global::Google.Protobuf.WellKnownTypes.Timestamp expensesLockingDate_;

    /// <summary>Field number for the "externalReference" field.</summary>
    public const int ExternalReferenceFieldNumber = 43;
    private string externalReference_ = "";

    /// <summary>Field number for the "firstName" field.</summary>
    public const int FirstNameFieldNumber = 44;
    private string firstName_ = "";

    /// <summary>Field number for the "grossSalary" field.</summary>
    public const int GrossSalaryFieldNumber = 45;
    private global::Zenrinia.Grpc.CustomTypes.GrpcDecimal grossSalary_;

    /// <summary>Field number for the "hiringDate" field.</summary>
    public const int HiringDateFieldNumber = 46;
    private global::Google.Protobuf.WellKnownTypes.Timestamp hiringDate_;

    /// <summary>Field number for the "hourlyCost" field.</summary>
    public const int HourlyCostFieldNumber = 47;
    private global::Zenrinia.Grpc.CustomTypes.GrpcDecimal hourlyCost_;

    /// <summary>Field number for the "idAccessProfile" field.</summary>
    public const int IdAccessProfileFieldNumber = 48;
    private long idAccessProfile_;

    /// <summary>Field number for the "idCompany" field.</summary>
    public const int IdCompanyFieldNumber = 49;
    private long idCompany_;

    /// <summary>Field number for the "idContractType" field.</summary>
    public const int IdContractTypeFieldNumber = 50;
    private long idContractType_;

    /// <summary>Field number for the "idCostCenter" field.</summary>
    public const int IdCostCenterFieldNumber = 51;
    private long idCostCenter_;

    /// <summary>Field number for the "idDefaultJob" field.</summary>
    public const int IdDefaultJobFieldNumber = 52;
    private static readonly pb::FieldCodec<long?> _single_idDefaultJob_codec = pb::FieldCodec.ForStructWrapper<long>(418);
    private long? idDefaultJob_;


    /// <summary>Field number for the "idDefaultSubJob" field.</summary>
    public const int IdDefaultSubJobFieldNumber = 53;
    private static readonly pb::FieldCodec<long?> _single_idDefaultSubJob_codec = pb::FieldCodec.ForStructWrapper<long>(426);
    private long? idDefaultSubJob_;


    /// <summary>Field number for the "idEmployeeCategory" field.</summary>
    public const int IdEmployeeCategoryFieldNumber = 54;
    private long idEmployeeCategory_;

    /// <summary>Field number for the "idEmployeeLevel" field.</summary>
    public const int IdEmployeeLevelFieldNumber = 55;
    private long idEmployeeLevel_;

    /// <summary>Field number for the "idEmployeeResponsible" field.</summary>
    public const int IdEmployeeResponsibleFieldNumber = 56;
    private static readonly pb::FieldCodec<long?> _single_idEmployeeResponsible_codec = pb::FieldCodec.ForStructWrapper<long>(450);
    private long? idEmployeeResponsible_;


    /// <summary>Field number for the "idEmployeeResponsible2" field.</summary>
    public const int IdEmployeeResponsible2FieldNumber = 57;
    private static readonly pb::FieldCodec<long?> _single_idEmployeeResponsible2_codec = pb::FieldCodec.ForStructWrapper<long>(458);
    private long? idEmployeeResponsible2_;


    /// <summary>Field number for the "idLinkedOtherCompanyEmployee" field.</summary>
    public const int IdLinkedOtherCompanyEmployeeFieldNumber = 59;
    private long idLinkedOtherCompanyEmployee_;

    /// <summary>Field number for the "idPlanningUnit" field.</summary>
    public const int IdPlanningUnitFieldNumber = 60;
    private static readonly pb::FieldCodec<long?> _single_idPlanningUnit_codec = pb::FieldCodec.ForStructWrapper<long>(482);
    private long? idPlanningUnit_;


    /// <summary>Field number for the "idQualification" field.</summary>
    public const int IdQualificationFieldNumber = 61;
    private long idQualification_;

    /// <summary>Field number for the "idRecalculationProfile" field.</summary>
    public const int IdRecalculationProfileFieldNumber = 62;
    private long idRecalculationProfile_;

    /// <summary>Field number for the "idReclassificationSchema" field.</summary>
    public const int IdReclassificationSchemaFieldNumber = 63;
    private long idReclassificationSchema_;

    /// <summary>Field number for the "idSubstituteWhenResponsible" field.</summary>
    public const int IdSubstituteWhenResponsibleFieldNumber = 64;
    private static readonly pb::FieldCodec<long?> _single_idSubstituteWhenResponsible_codec = pb::FieldCodec.ForStructWrapper<long>(514);
    private long? idSubstituteWhenResponsible_;


    /// <summary>Field number for the "idSubstituteWhenResponsible2" field.</summary>
    public const int IdSubstituteWhenResponsible2FieldNumber = 65;
    private static readonly pb::FieldCodec<long?> _single_idSubstituteWhenResponsible2_codec = pb::FieldCodec.ForStructWrapper<long>(522);
    private long? idSubstituteWhenResponsible2_;


    /// <summary>Field number for the "idTimeProfile" field.</summary>
    public const int IdTimeProfileFieldNumber = 66;
    private long idTimeProfile_;

    /// <summary>Field number for the "idTimeProfile2" field.</summary>
    public const int IdTimeProfile2FieldNumber = 67;
    private long idTimeProfile2_;

    /// <summary>Field number for the "idTimeProfile3" field.</summary>
    public const int IdTimeProfile3FieldNumber = 68;
    private long idTimeProfile3_;

    /// <summary>Field number for the "idUser" field.</summary>
    public const int IdUserFieldNumber = 69;
    private long idUser_;

    /// <summary>Field number for the "isProtectedCategory" field.</summary>
    public const int IsProtectedCategoryFieldNumber = 70;
    private bool isProtectedCategory_;

    /// <summary>Field number for the "isSupervisor" field.</summary>
    public const int IsSupervisorFieldNumber = 71;
    private bool isSupervisor_;

    /// <summary>Field number for the "isSupervisor2" field.</summary>
    public const int IsSupervisor2FieldNumber = 72;
    private bool isSupervisor2_;

    /// <summary>Field number for the "jobsLockingDate" field.</summary>
    public const int JobsLockingDateFieldNumber = 73;
    private global::Google.Protobuf.WellKnownTypes.Timestamp jobsLockingDate_;

    /// <summary>Field number for the "lastName" field.</summary>
    public const int LastNameFieldNumber = 74;
    private string lastName_ = "";

    /// <summary>Field number for the "lastNotificationSent" field.</summary>
    public const int LastNotificationSentFieldNumber = 75;
    private global::Google.Protobuf.WellKnownTypes.Timestamp lastNotificationSent_;

    /// <summary>Field number for the "legalIdentificationCode" field.</summary>
    public const int LegalIdentificationCodeFieldNumber = 76;
    private string legalIdentificationCode_ = "";

    /// <summary>Field number for the "linkableFromOtherCompaniesEmployees" field.</summary>
    public const int LinkableFromOtherCompaniesEmployeesFieldNumber = 77;
    private bool linkableFromOtherCompaniesEmployees_;

    /// <summary>Field number for the "mail" field.</summary>
    public const int MailFieldNumber = 78;
    private string mail_ = "";

    /// <summary>Field number for the "mail2" field.</summary>
    public const int Mail2FieldNumber = 79;
    private string mail2_ = "";

    /// <summary>Field number for the "maritalStatus" field.</summary>
    public const int MaritalStatusFieldNumber = 80;
    private global::Zenrinia.Grpc.Model.Companies.MaritalStatus maritalStatus_ = global::Zenrinia.Grpc.Model.Companies.MaritalStatus.Undefined;

    /// <summary>Field number for the "mobilePortalAutomaticGeolocation" field.</summary>
    public const int MobilePortalAutomaticGeolocationFieldNumber = 81;
    private bool mobilePortalAutomaticGeolocation_;

    /// <summary>Field number for the "mustAuthorizeOvertime" field.</summary>
    public const int MustAuthorizeOvertimeFieldNumber = 82;
    private bool mustAuthorizeOvertime_;

    /// <summary>Field number for the "mustAuthorizeOvertimeExceeding" field.</summary>
    public const int MustAuthorizeOvertimeExceedingFieldNumber = 83;
    private int mustAuthorizeOvertimeExceeding_;

    /// <summary>Field number for the "noPayExport" field.</summary>
    public const int NoPayExportFieldNumber = 84;
    private bool noPayExport_;

    /// <summary>Field number for the "notes" field.</summary>
    public const int NotesFieldNumber = 85;
    private string notes_ = "";

    /// <summary>Field number for the "omitFromAttendancesReport" field.</summary>
    public const int OmitFromAttendancesReportFieldNumber = 86;
    private bool omitFromAttendancesReport_;

    /// <summary>Field number for the "partTimePercent" field.</summary>
    public const int PartTimePercentFieldNumber = 87;
    private global::Zenrinia.Grpc.CustomTypes.GrpcDecimal partTimePercent_;

    /// <summary>Field number for the "planningExclusionBands" field.</summary>
    public const int PlanningExclusionBandsFieldNumber = 88;
    private string planningExclusionBands_ = "";

    /// <summary>Field number for the "planningForcedStartDate" field.</summary>
    public const int PlanningForcedStartDateFieldNumber = 89;
    private global::Google.Protobuf.WellKnownTypes.Timestamp planningForcedStartDate_;

    /// <summary>Field number for the "planningPreviousTimeMinutes" field.</summary>
    public const int PlanningPreviousTimeMinutesFieldNumber = 90;
    private int planningPreviousTimeMinutes_;

    /// <summary>Field number for the "planningPriority" field.</summary>
    public const int PlanningPriorityFieldNumber = 91;
    private int planningPriority_;

    /// <summary>Field number for the "portalSettings" field.</summary>
    public const int PortalSettingsFieldNumber = 92;
    private int portalSettings_;

    /// <summary>Field number for the "portalPassword" field.</summary>
    public const int PortalPasswordFieldNumber = 93;
    private string portalPassword_ = "";

    /// <summary>Field number for the "postCode" field.</summary>
    public const int PostCodeFieldNumber = 94;
    private string postCode_ = "";

    /// <summary>Field number for the "professionalRegister" field.</summary>
    public const int ProfessionalRegisterFieldNumber = 95;
    private string professionalRegister_ = "";

    /// <summary>Field number for the "ProfessionalRegisterDate" field.</summary>
    public const int ProfessionalRegisterDateFieldNumber = 96;
    private global::Google.Protobuf.WellKnownTypes.Timestamp professionalRegisterDate_;

    /// <summary>Field number for the "protectedCategory" field.</summary>
    public const int ProtectedCategoryFieldNumber = 97;
    private string protectedCategory_ = "";

    /// <summary>Field number for the "RecalculationProfileValidFrom" field.</summary>
    public const int RecalculationProfileValidFromFieldNumber = 98;
    private global::Google.Protobuf.WellKnownTypes.Timestamp recalculationProfileValidFrom_;

    /// <summary>Field number for the "registrationNumber" field.</summary>
    public const int RegistrationNumberFieldNumber = 99;
    private string registrationNumber_ = "";

    /// <summary>Field number for the "residencePermit" field.</summary>
    public const int ResidencePermitFieldNumber = 100;
    private string residencePermit_ = "";

    /// <summary>Field number for the "residencePermitExpiry" field.</summary>
    public const int ResidencePermitExpiryFieldNumber = 101;
    private global::Google.Protobuf.WellKnownTypes.Timestamp residencePermitExpiry_;

    /// <summary>Field number for the "risksAndDevicesRemarks" field.</summary>
    public const int RisksAndDevicesRemarksFieldNumber = 102;
    private string risksAndDevicesRemarks_ = "";

    /// <summary>Field number for the "sex" field.</summary>
    public const int SexFieldNumber = 103;
    private global::Zenrinia.Grpc.Model.Companies.SexDefinition sex_ = global::Zenrinia.Grpc.Model.Companies.SexDefinition.Undefined;

    /// <summary>Field number for the "telephone" field.</summary>
    public const int TelephoneFieldNumber = 104;
    private string telephone_ = "";

    /// <summary>Field number for the "telephoneCountryCode" field.</summary>
    public const int TelephoneCountryCodeFieldNumber = 105;
    private string telephoneCountryCode_ = "";

    /// <summary>Field number for the "timeProfile2TurnationShift" field.</summary>
    public const int TimeProfile2TurnationShiftFieldNumber = 106;
    private int timeProfile2TurnationShift_;

    /// <summary>Field number for the "timeProfile2ValidFrom" field.</summary>
    public const int TimeProfile2ValidFromFieldNumber = 107;
    private global::Google.Protobuf.WellKnownTypes.Timestamp timeProfile2ValidFrom_;

    /// <summary>Field number for the "timeProfile3TurnationShift" field.</summary>
    public const int TimeProfile3TurnationShiftFieldNumber = 108;
    private int timeProfile3TurnationShift_;

    /// <summary>Field number for the "timeProfile3ValidFrom" field.</summary>
    public const int TimeProfile3ValidFromFieldNumber = 109;
    private global::Google.Protobuf.WellKnownTypes.Timestamp timeProfile3ValidFrom_;

    /// <summary>Field number for the "timeProfileTurnationShift" field.</summary>
    public const int TimeProfileTurnationShiftFieldNumber = 110;
    private int timeProfileTurnationShift_;

    /// <summary>Field number for the "timeProfileValidFrom" field.</summary>
    public const int TimeProfileValidFromFieldNumber = 111;
    private global::Google.Protobuf.WellKnownTypes.Timestamp timeProfileValidFrom_;

    /// <summary>Field number for the "trialPeriodExpiry" field.</summary>
    public const int TrialPeriodExpiryFieldNumber = 112;
    private global::Google.Protobuf.WellKnownTypes.Timestamp trialPeriodExpiry_;

    /// <summary>Field number for the "userExternalReference" field.</summary>
    public const int UserExternalReferenceFieldNumber = 113;
    private string userExternalReference_ = "";

    /// <summary>Field number for the "vehicleAmountForKm" field.</summary>
    public const int VehicleAmountForKmFieldNumber = 114;
    private global::Zenrinia.Grpc.CustomTypes.GrpcDecimal vehicleAmountForKm_;

    /// <summary>Field number for the "vehicleDescription" field.</summary>
    public const int VehicleDescriptionFieldNumber = 115;
    private string vehicleDescription_ = "";

    /// <summary>Field number for the "workAtNight" field.</summary>
    public const int WorkAtNightFieldNumber = 116;
    private bool workAtNight_;

    /// <summary>Field number for the "yearlyHoursAsMinutes" field.</summary>
    public const int YearlyHoursAsMinutesFieldNumber = 117;
    private int yearlyHoursAsMinutes_;

    /// <summary>Field number for the "canEditTimesheet" field.</summary>
    public const int CanEditTimesheetFieldNumber = 118;
    private bool canEditTimesheet_;

    /// <summary>Field number for the "idAccessProfileTmc" field.</summary>
    public const int IdAccessProfileTmcFieldNumber = 119;
    private static readonly pb::FieldCodec<long?> _single_idAccessProfileTmc_codec = pb::FieldCodec.ForStructWrapper<long>(954);
    private long? idAccessProfileTmc_;


    /// <summary>Field number for the "judicialRecordExpiry" field.</summary>
    public const int JudicialRecordExpiryFieldNumber = 120;
    private global::Google.Protobuf.WellKnownTypes.Timestamp judicialRecordExpiry_;

    /// <summary>Field number for the "tags" field.</summary>
    public const int TagsFieldNumber = 121;
    private string tags_ = "";

    /// <summary>Field number for the "tasks" field.</summary>
    public const int TasksFieldNumber = 122;
    private string tasks_ = "";

    /// <summary>Field number for the "idEmployee" field.</summary>
    public const int IdEmployeeFieldNumber = 123;
    private long idEmployee_;

    /// <summary>Field number for the "changedByIdUser" field.</summary>
    public const int ChangedByIdUserFieldNumber = 124;
    private long changedByIdUser_;

    /// <summary>Field number for the "changedDateTime" field.</summary>
    public const int ChangedDateTimeFieldNumber = 125;
    private global::Google.Protobuf.WellKnownTypes.Timestamp changedDateTime_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as EmployeeHistoryDto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(EmployeeHistoryDto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (AccessesEnabled != other.AccessesEnabled) return false;
      if (!object.Equals(AccessesFromDate, other.AccessesFromDate)) return false;
      if (AccessPIN != other.AccessPIN) return false;
      if (Address != other.Address) return false;
      if (Badge1 != other.Badge1) return false;
      if (Badge2 != other.Badge2) return false;
      if (BankIban != other.BankIban) return false;
      if (BankName != other.BankName) return false;
      if (!object.Equals(BeginTurnationDate, other.BeginTurnationDate)) return false;
      if (BirthCity != other.BirthCity) return false;
      if (BirthCountryCode != other.BirthCountryCode) return false;
      if (!object.Equals(BirthDate, other.BirthDate)) return false;
      if (BirthDistrict != other.BirthDistrict) return false;
      if (BranchCode != other.BranchCode) return false;
      if (Cellphone != other.Cellphone) return false;
      if (CellphoneCountryCode != other.CellphoneCountryCode) return false;
      if (Certificate != other.Certificate) return false;
      if (!object.Equals(CertificateDate, other.CertificateDate)) return false;
      if (CertificateIssuer != other.CertificateIssuer) return false;
      if (ChangePasswordRequired != other.ChangePasswordRequired) return false;
      if (CitizenshipCode != other.CitizenshipCode) return false;
      if (City != other.City) return false;
      if (ClockingsManagementType != other.ClockingsManagementType) return false;
      if (Code != other.Code) return false;
      if (Competences != other.Competences) return false;
      if (!object.Equals(ContractExpiry, other.ContractExpiry)) return false;
      if (ContractualHoursAsMinutes != other.ContractualHoursAsMinutes) return false;
      if (CountryCode != other.CountryCode) return false;
      if (DisableMobileClocking != other.DisableMobileClocking) return false;
      if (DisableMobilePortal != other.DisableMobilePortal) return false;
      if (DisableWebPortal != other.DisableWebPortal) return false;
      if (!object.Equals(DismissalDate, other.DismissalDate)) return false;
      if (District != other.District) return false;
      if (DomicileAddress != other.DomicileAddress) return false;
      if (DomicileCity != other.DomicileCity) return false;
      if (DomicileCountryCode != other.DomicileCountryCode) return false;
      if (DomicileDistrict != other.DomicileDistrict) return false;
      if (DomicilePostCode != other.DomicilePostCode) return false;
      if (EducationalQualification != other.EducationalQualification) return false;
      if (EnableMobileApp != other.EnableMobileApp) return false;
      if (!object.Equals(ExpensesLockingDate, other.ExpensesLockingDate)) return false;
      if (ExternalReference != other.ExternalReference) return false;
      if (FirstName != other.FirstName) return false;
      if (!object.Equals(GrossSalary, other.GrossSalary)) return false;
      if (!object.Equals(HiringDate, other.HiringDate)) return false;
      if (!object.Equals(HourlyCost, other.HourlyCost)) return false;
      if (IdAccessProfile != other.IdAccessProfile) return false;
      if (IdCompany != other.IdCompany) return false;
      if (IdContractType != other.IdContractType) return false;
      if (IdCostCenter != other.IdCostCenter) return false;
      if (IdDefaultJob != other.IdDefaultJob) return false;
      if (IdDefaultSubJob != other.IdDefaultSubJob) return false;
      if (IdEmployeeCategory != other.IdEmployeeCategory) return false;
      if (IdEmployeeLevel != other.IdEmployeeLevel) return false;
      if (IdEmployeeResponsible != other.IdEmployeeResponsible) return false;
      if (IdEmployeeResponsible2 != other.IdEmployeeResponsible2) return false;
      if (IdLinkedOtherCompanyEmployee != other.IdLinkedOtherCompanyEmployee) return false;
      if (IdPlanningUnit != other.IdPlanningUnit) return false;
      if (IdQualification != other.IdQualification) return false;
      if (IdRecalculationProfile != other.IdRecalculationProfile) return false;
      if (IdReclassificationSchema != other.IdReclassificationSchema) return false;
      if (IdSubstituteWhenResponsible != other.IdSubstituteWhenResponsible) return false;
      if (IdSubstituteWhenResponsible2 != other.IdSubstituteWhenResponsible2) return false;
      if (IdTimeProfile != other.IdTimeProfile) return false;
      if (IdTimeProfile2 != other.IdTimeProfile2) return false;
      if (IdTimeProfile3 != other.IdTimeProfile3) return false;
      if (IdUser != other.IdUser) return false;
      if (IsProtectedCategory != other.IsProtectedCategory) return false;
      if (IsSupervisor != other.IsSupervisor) return false;
      if (IsSupervisor2 != other.IsSupervisor2) return false;
      if (!object.Equals(JobsLockingDate, other.JobsLockingDate)) return false;
      if (LastName != other.LastName) return false;
      if (!object.Equals(LastNotificationSent, other.LastNotificationSent)) return false;
      if (LegalIdentificationCode != other.LegalIdentificationCode) return false;
      if (LinkableFromOtherCompaniesEmployees != other.LinkableFromOtherCompaniesEmployees) return false;
      if (Mail != other.Mail) return false;
      if (Mail2 != other.Mail2) return false;
      if (MaritalStatus != other.MaritalStatus) return false;
      if (MobilePortalAutomaticGeolocation != other.MobilePortalAutomaticGeolocation) return false;
      if (MustAuthorizeOvertime != other.MustAuthorizeOvertime) return false;
      if (MustAuthorizeOvertimeExceeding != other.MustAuthorizeOvertimeExceeding) return false;
      if (NoPayExport != other.NoPayExport) return false;
      if (Notes != other.Notes) return false;
      if (OmitFromAttendancesReport != other.OmitFromAttendancesReport) return false;
      if (!object.Equals(PartTimePercent, other.PartTimePercent)) return false;
      if (PlanningExclusionBands != other.PlanningExclusionBands) return false;
      if (!object.Equals(PlanningForcedStartDate, other.PlanningForcedStartDate)) return false;
      if (PlanningPreviousTimeMinutes != other.PlanningPreviousTimeMinutes) return false;
      if (PlanningPriority != other.PlanningPriority) return false;
      if (PortalSettings != other.PortalSettings) return false;
      if (PortalPassword != other.PortalPassword) return false;
      if (PostCode != other.PostCode) return false;
      if (ProfessionalRegister != other.ProfessionalRegister) return false;
      if (!object.Equals(ProfessionalRegisterDate, other.ProfessionalRegisterDate)) return false;
      if (ProtectedCategory != other.ProtectedCategory) return false;
      if (!object.Equals(RecalculationProfileValidFrom, other.RecalculationProfileValidFrom)) return false;
      if (RegistrationNumber != other.RegistrationNumber) return false;
      if (ResidencePermit != other.ResidencePermit) return false;
      if (!object.Equals(ResidencePermitExpiry, other.ResidencePermitExpiry)) return false;
      if (RisksAndDevicesRemarks != other.RisksAndDevicesRemarks) return false;
      if (Sex != other.Sex) return false;
      if (Telephone != other.Telephone) return false;
      if (TelephoneCountryCode != other.TelephoneCountryCode) return false;
      if (TimeProfile2TurnationShift != other.TimeProfile2TurnationShift) return false;
      if (!object.Equals(TimeProfile2ValidFrom, other.TimeProfile2ValidFrom)) return false;
      if (TimeProfile3TurnationShift != other.TimeProfile3TurnationShift) return false;
      if (!object.Equals(TimeProfile3ValidFrom, other.TimeProfile3ValidFrom)) return false;
      if (TimeProfileTurnationShift != other.TimeProfileTurnationShift) return false;
      if (!object.Equals(TimeProfileValidFrom, other.TimeProfileValidFrom)) return false;
      if (!object.Equals(TrialPeriodExpiry, other.TrialPeriodExpiry)) return false;
      if (UserExternalReference != other.UserExternalReference) return false;
      if (!object.Equals(VehicleAmountForKm, other.VehicleAmountForKm)) return false;
      if (VehicleDescription != other.VehicleDescription) return false;
      if (WorkAtNight != other.WorkAtNight) return false;
      if (YearlyHoursAsMinutes != other.YearlyHoursAsMinutes) return false;
      if (CanEditTimesheet != other.CanEditTimesheet) return false;
      if (IdAccessProfileTmc != other.IdAccessProfileTmc) return false;
      if (!object.Equals(JudicialRecordExpiry, other.JudicialRecordExpiry)) return false;
      if (Tags != other.Tags) return false;
      if (Tasks != other.Tasks) return false;
      if (IdEmployee != other.IdEmployee) return false;
      if (ChangedByIdUser != other.ChangedByIdUser) return false;
      if (!object.Equals(ChangedDateTime, other.ChangedDateTime)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (Id != 0L) hash ^= Id.GetHashCode();
      if (AccessesEnabled != false) hash ^= AccessesEnabled.GetHashCode();
      if (accessesFromDate_ != null) hash ^= AccessesFromDate.GetHashCode();
      if (AccessPIN.Length != 0) hash ^= AccessPIN.GetHashCode();
      if (Address.Length != 0) hash ^= Address.GetHashCode();
      if (Badge1.Length != 0) hash ^= Badge1.GetHashCode();
      if (Badge2.Length != 0) hash ^= Badge2.GetHashCode();
      if (BankIban.Length != 0) hash ^= BankIban.GetHashCode();
      if (BankName.Length != 0) hash ^= BankName.GetHashCode();
      if (beginTurnationDate_ != null) hash ^= BeginTurnationDate.GetHashCode();
      if (BirthCity.Length != 0) hash ^= BirthCity.GetHashCode();
      if (BirthCountryCode.Length != 0) hash ^= BirthCountryCode.GetHashCode();
      if (birthDate_ != null) hash ^= BirthDate.GetHashCode();
      if (BirthDistrict.Length != 0) hash ^= BirthDistrict.GetHashCode();
      if (BranchCode.Length != 0) hash ^= BranchCode.GetHashCode();
      if (Cellphone.Length != 0) hash ^= Cellphone.GetHashCode();
      if (CellphoneCountryCode.Length != 0) hash ^= CellphoneCountryCode.GetHashCode();
      if (Certificate.Length != 0) hash ^= Certificate.GetHashCode();
      if (certificateDate_ != null) hash ^= CertificateDate.GetHashCode();
      if (CertificateIssuer.Length != 0) hash ^= CertificateIssuer.GetHashCode();
      if (ChangePasswordRequired != false) hash ^= ChangePasswordRequired.GetHashCode();
      if (CitizenshipCode.Length != 0) hash ^= CitizenshipCode.GetHashCode();
      if (City.Length != 0) hash ^= City.GetHashCode();
      if (ClockingsManagementType != global::Zenrinia.Grpc.Model.Companies.EmployeeClockingsManagementType.MustClockin) hash ^= ClockingsManagementType.GetHashCode();
      if (Code.Length != 0) hash ^= Code.GetHashCode();
      if (Competences.Length != 0) hash ^= Competences.GetHashCode();
      if (contractExpiry_ != null) hash ^= ContractExpiry.GetHashCode();
      if (ContractualHoursAsMinutes != 0) hash ^= ContractualHoursAsMinutes.GetHashCode();
      if (CountryCode.Length != 0) hash ^= CountryCode.GetHashCode();
      if (DisableMobileClocking != false) hash ^= DisableMobileClocking.GetHashCode();
      if (DisableMobilePortal != false) hash ^= DisableMobilePortal.GetHashCode();
      if (DisableWebPortal != false) hash ^= DisableWebPortal.GetHashCode();
      if (dismissalDate_ != null) hash ^= DismissalDate.GetHashCode();
      if (District.Length != 0) hash ^= District.GetHashCode();
      if (DomicileAddress.Length != 0) hash ^= DomicileAddress.GetHashCode();
      if (DomicileCity.Length != 0) hash ^= DomicileCity.GetHashCode();
      if (DomicileCountryCode.Length != 0) hash ^= DomicileCountryCode.GetHashCode();
      if (DomicileDistrict.Length != 0) hash ^= DomicileDistrict.GetHashCode();
      if (DomicilePostCode.Length != 0) hash ^= DomicilePostCode.GetHashCode();
      if (EducationalQualification.Length != 0) hash ^= EducationalQualification.GetHashCode();
      if (EnableMobileApp != false) hash ^= EnableMobileApp.GetHashCode();
      if (expensesLockingDate_ != null) hash ^= ExpensesLockingDate.GetHashCode();
      if (ExternalReference.Length != 0) hash ^= ExternalReference.GetHashCode();
      if (FirstName.Length != 0) hash ^= FirstName.GetHashCode();
      if (grossSalary_ != null) hash ^= GrossSalary.GetHashCode();
      if (hiringDate_ != null) hash ^= HiringDate.GetHashCode();
      if (hourlyCost_ != null) hash ^= HourlyCost.GetHashCode();
      if (IdAccessProfile != 0L) hash ^= IdAccessProfile.GetHashCode();
      if (IdCompany != 0L) hash ^= IdCompany.GetHashCode();
      if (IdContractType != 0L) hash ^= IdContractType.GetHashCode();
      if (IdCostCenter != 0L) hash ^= IdCostCenter.GetHashCode();
      if (idDefaultJob_ != null) hash ^= IdDefaultJob.GetHashCode();
      if (idDefaultSubJob_ != null) hash ^= IdDefaultSubJob.GetHashCode();
      if (IdEmployeeCategory != 0L) hash ^= IdEmployeeCategory.GetHashCode();
      if (IdEmployeeLevel != 0L) hash ^= IdEmployeeLevel.GetHashCode();
      if (idEmployeeResponsible_ != null) hash ^= IdEmployeeResponsible.GetHashCode();
      if (idEmployeeResponsible2_ != null) hash ^= IdEmployeeResponsible2.GetHashCode();
      if (IdLinkedOtherCompanyEmployee != 0L) hash ^= IdLinkedOtherCompanyEmployee.GetHashCode();
      if (idPlanningUnit_ != null) hash ^= IdPlanningUnit.GetHashCode();
      if (IdQualification != 0L) hash ^= IdQualification.GetHashCode();
      if (IdRecalculationProfile != 0L) hash ^= IdRecalculationProfile.GetHashCode();
      if (IdReclassificationSchema != 0L) hash ^= IdReclassificationSchema.GetHashCode();
      if (idSubstituteWhenResponsible_ != null) hash ^= IdSubstituteWhenResponsible.GetHashCode();
      if (idSubstituteWhenResponsible2_ != null) hash ^= IdSubstituteWhenResponsible2.GetHashCode();
      if (IdTimeProfile != 0L) hash ^= IdTimeProfile.GetHashCode();
      if (IdTimeProfile2 != 0L) hash ^= IdTimeProfile2.GetHashCode();
      if (IdTimeProfile3 != 0L) hash ^= IdTimeProfile3.GetHashCode();
      if (IdUser != 0L) hash ^= IdUser.GetHashCode();
      if (IsProtectedCategory != false) hash ^= IsProtectedCategory.GetHashCode();
      if (IsSupervisor != false) hash ^= IsSupervisor.GetHashCode();
      if (IsSupervisor2 != false) hash ^= IsSupervisor2.GetHashCode();
      if (jobsLockingDate_ != null) hash ^= JobsLockingDate.GetHashCode();
      if (LastName.Length != 0) hash ^= LastName.GetHashCode();
      if (lastNotificationSent_ != null) hash ^= LastNotificationSent.GetHashCode();
      if (LegalIdentificationCode.Length != 0) hash ^= LegalIdentificationCode.GetHashCode();
      if (LinkableFromOtherCompaniesEmployees != false) hash ^= LinkableFromOtherCompaniesEmployees.GetHashCode();
      if (Mail.Length != 0) hash ^= Mail.GetHashCode();
      if (Mail2.Length != 0) hash ^= Mail2.GetHashCode();
      if (MaritalStatus != global::Zenrinia.Grpc.Model.Companies.MaritalStatus.Undefined) hash ^= MaritalStatus.GetHashCode();
      if (MobilePortalAutomaticGeolocation != false) hash ^= MobilePortalAutomaticGeolocation.GetHashCode();
      if (MustAuthorizeOvertime != false) hash ^= MustAuthorizeOvertime.GetHashCode();
      if (MustAuthorizeOvertimeExceeding != 0) hash ^= MustAuthorizeOvertimeExceeding.GetHashCode();
      if (NoPayExport != false) hash ^= NoPayExport.GetHashCode();
      if (Notes.Length != 0) hash ^= Notes.GetHashCode();
      if (OmitFromAttendancesReport != false) hash ^= OmitFromAttendancesReport.GetHashCode();
      if (partTimePercent_ != null) hash ^= PartTimePercent.GetHashCode();
      if (PlanningExclusionBands.Length != 0) hash ^= PlanningExclusionBands.GetHashCode();
      if (planningForcedStartDate_ != null) hash ^= PlanningForcedStartDate.GetHashCode();
      if (PlanningPreviousTimeMinutes != 0) hash ^= PlanningPreviousTimeMinutes.GetHashCode();
      if (PlanningPriority != 0) hash ^= PlanningPriority.GetHashCode();
      if (PortalSettings != 0) hash ^= PortalSettings.GetHashCode();
      if (PortalPassword.Length != 0) hash ^= PortalPassword.GetHashCode();
      if (PostCode.Length != 0) hash ^= PostCode.GetHashCode();
      if (ProfessionalRegister.Length != 0) hash ^= ProfessionalRegister.GetHashCode();
      if (professionalRegisterDate_ != null) hash ^= ProfessionalRegisterDate.GetHashCode();
      if (ProtectedCategory.Length != 0) hash ^= ProtectedCategory.GetHashCode();
      if (recalculationProfileValidFrom_ != null) hash ^= RecalculationProfileValidFrom.GetHashCode();
      if (RegistrationNumber.Length != 0) hash ^= RegistrationNumber.GetHashCode();
      if (ResidencePermit.Length != 0) hash ^= ResidencePermit.GetHashCode();
      if (residencePermitExpiry_ != null) hash ^= ResidencePermitExpiry.GetHashCode();
      if (RisksAndDevicesRemarks.Length != 0) hash ^= RisksAndDevicesRemarks.GetHashCode();
      if (Sex != global::Zenrinia.Grpc.Model.Companies.SexDefinition.Undefined) hash ^= Sex.GetHashCode();
      if (Telephone.Length != 0) hash ^= Telephone.GetHashCode();
      if (TelephoneCountryCode.Length != 0) hash ^= TelephoneCountryCode.GetHashCode();
      if (TimeProfile2TurnationShift != 0) hash ^= TimeProfile2TurnationShift.GetHashCode();
      if (timeProfile2ValidFrom_ != null) hash ^= TimeProfile2ValidFrom.GetHashCode();
      if (TimeProfile3TurnationShift != 0) hash ^= TimeProfile3TurnationShift.GetHashCode();
      if (timeProfile3ValidFrom_ != null) hash ^= TimeProfile3ValidFrom.GetHashCode();
      if (TimeProfileTurnationShift != 0) hash ^= TimeProfileTurnationShift.GetHashCode();
      if (timeProfileValidFrom_ != null) hash ^= TimeProfileValidFrom.GetHashCode();
      if (trialPeriodExpiry_ != null) hash ^= TrialPeriodExpiry.GetHashCode();
      if (UserExternalReference.Length != 0) hash ^= UserExternalReference.GetHashCode();
      if (vehicleAmountForKm_ != null) hash ^= VehicleAmountForKm.GetHashCode();
      if (VehicleDescription.Length != 0) hash ^= VehicleDescription.GetHashCode();
      if (WorkAtNight != false) hash ^= WorkAtNight.GetHashCode();
      if (YearlyHoursAsMinutes != 0) hash ^= YearlyHoursAsMinutes.GetHashCode();
      if (CanEditTimesheet != false) hash ^= CanEditTimesheet.GetHashCode();
      if (idAccessProfileTmc_ != null) hash ^= IdAccessProfileTmc.GetHashCode();
      if (judicialRecordExpiry_ != null) hash ^= JudicialRecordExpiry.GetHashCode();
      if (Tags.Length != 0) hash ^= Tags.GetHashCode();
      if (Tasks.Length != 0) hash ^= Tasks.GetHashCode();
      if (IdEmployee != 0L) hash ^= IdEmployee.GetHashCode();
      if (ChangedByIdUser != 0L) hash ^= ChangedByIdUser.GetHashCode();
      if (changedDateTime_ != null) hash ^= ChangedDateTime.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
      output.WriteRawMessage(this);
    #else
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (AccessesEnabled != false) {
        output.WriteRawTag(16);
        output.WriteBool(AccessesEnabled);
      }
      if (accessesFromDate_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(AccessesFromDate);
      }
      if (AccessPIN.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(AccessPIN);
      }
      if (Address.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Address);
      }
      if (Badge1.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Badge1);
      }
      if (Badge2.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Badge2);
      }
      if (BankIban.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(BankIban);
      }
      if (BankName.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(BankName);
      }
      if (beginTurnationDate_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(BeginTurnationDate);
      }
      if (BirthCity.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(BirthCity);
      }
      if (BirthCountryCode.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(BirthCountryCode);
      }
      if (birthDate_ != null) {
        output.WriteRawTag(106);
        output.WriteMessage(BirthDate);
      }
      if (BirthDistrict.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(BirthDistrict);
      }
      if (BranchCode.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(BranchCode);
      }
      if (Cellphone.Length != 0) {
        output.WriteRawTag(130, 1);
        output.WriteString(Cellphone);
      }
      if (CellphoneCountryCode.Length != 0) {
        output.WriteRawTag(138, 1);
        output.WriteString(CellphoneCountryCode);
      }
      if (Certificate.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteString(Certificate);
      }
      if (certificateDate_ != null) {
        output.WriteRawTag(154, 1);
        output.WriteMessage(CertificateDate);
      }
      if (CertificateIssuer.Length != 0) {
        output.WriteRawTag(162, 1);
        output.WriteString(CertificateIssuer);
      }
      if (ChangePasswordRequired != false) {
        output.WriteRawTag(168, 1);
        output.WriteBool(ChangePasswordRequired);
      }
      if (CitizenshipCode.Length != 0) {
        output.WriteRawTag(178, 1);
        output.WriteString(CitizenshipCode);
      }
      if (City.Length != 0) {
        output.WriteRawTag(186, 1);
        output.WriteString(City);
      }
      if (ClockingsManagementType != global::Zenrinia.Grpc.Model.Companies.EmployeeClockingsManagementType.MustClockin) {
        output.WriteRawTag(192, 1);
        output.WriteEnum((int) ClockingsManagementType);
      }
      if (Code.Length != 0) {
        output.WriteRawTag(202, 1);
        output.WriteString(Code);
      }
      if (Competences.Length != 0) {
        output.WriteRawTag(210, 1);
        output.WriteString(Competences);
      }
      if (contractExpiry_ != null) {
        output.WriteRawTag(218, 1);
        output.WriteMessage(ContractExpiry);
      }
      if (ContractualHoursAsMinutes != 0) {
        output.WriteRawTag(224, 1);
        output.WriteInt32(ContractualHoursAsMinutes);
      }
      if (CountryCode.Length != 0) {
        output.WriteRawTag(234, 1);
        output.WriteString(CountryCode);
      }
      if (DisableMobileClocking != false) {
        output.WriteRawTag(240, 1);
        output.WriteBool(DisableMobileClocking);
      }
      if (DisableMobilePortal != false) {
        output.WriteRawTag(248, 1);
        output.WriteBool(DisableMobilePortal);
      }
      if (DisableWebPortal != false) {
        output.WriteRawTag(128, 2);
        output.WriteBool(DisableWebPortal);
      }
      if (dismissalDate_ != null) {
        output.WriteRawTag(138, 2);
        output.WriteMessage(DismissalDate);
      }
      if (District.Length != 0) {
        output.WriteRawTag(146, 2);
        output.WriteString(District);
      }
      if (DomicileAddress.Length != 0) {
        output.WriteRawTag(154, 2);
        output.WriteString(DomicileAddress);
      }
      if (DomicileCity.Length != 0) {
        output.WriteRawTag(162, 2);
        output.WriteString(DomicileCity);
      }
      if (DomicileCountryCode.Length != 0) {
        output.WriteRawTag(170, 2);
        output.WriteString(DomicileCountryCode);
      }
      if (DomicileDistrict.Length != 0) {
        output.WriteRawTag(178, 2);
        output.WriteString(DomicileDistrict);
      }
      if (DomicilePostCode.Length != 0) {
        output.WriteRawTag(186, 2);
        output.WriteString(DomicilePostCode);
      }
      if (EducationalQualification.Length != 0) {
        output.WriteRawTag(194, 2);
        output.WriteString(EducationalQualification);
      }
      if (EnableMobileApp != false) {
        output.WriteRawTag(200, 2);
        output.WriteBool(EnableMobileApp);
      }
      if (expensesLockingDate_ != null) {
        output.WriteRawTag(210, 2);
        output.WriteMessage(ExpensesLockingDate);
      }
      if (ExternalReference.Length != 0) {
        output.WriteRawTag(218, 2);
        output.WriteString(ExternalReference);
      }
      if (FirstName.Length != 0) {
        output.WriteRawTag(226, 2);
        output.WriteString(FirstName);
      }
      if (grossSalary_ != null) {
        output.WriteRawTag(234, 2);
        output.WriteMessage(GrossSalary);
      }
      if (hiringDate_ != null) {
        output.WriteRawTag(242, 2);
        output.WriteMessage(HiringDate);
      }
      if (hourlyCost_ != null) {
        output.WriteRawTag(250, 2);
        output.WriteMessage(HourlyCost);
      }
      if (IdAccessProfile != 0L) {
        output.WriteRawTag(128, 3);
        output.WriteInt64(IdAccessProfile);
      }
      if (IdCompany != 0L) {
        output.WriteRawTag(136, 3);
        output.WriteInt64(IdCompany);
      }
      if (IdContractType != 0L) {
        output.WriteRawTag(144, 3);
        output.WriteInt64(IdContractType);
      }
      if (IdCostCenter != 0L) {
        output.WriteRawTag(152, 3);
        output.WriteInt64(IdCostCenter);
      }
      if (idDefaultJob_ != null) {
        _single_idDefaultJob_codec.WriteTagAndValue(output, IdDefaultJob);
      }
      if (idDefaultSubJob_ != null) {
        _single_idDefaultSubJob_codec.WriteTagAndValue(output, IdDefaultSubJob);
      }
      if (IdEmployeeCategory != 0L) {
        output.WriteRawTag(176, 3);
        output.WriteInt64(IdEmployeeCategory);
      }
      if (IdEmployeeLevel != 0L) {
        output.WriteRawTag(184, 3);
        output.WriteInt64(IdEmployeeLevel);
      }
      if (idEmployeeResponsible_ != null) {
        _single_idEmployeeResponsible_codec.WriteTagAndValue(output, IdEmployeeResponsible);
      }
      if (idEmployeeResponsible2_ != null) {
        _single_idEmployeeResponsible2_codec.WriteTagAndValue(output, IdEmployeeResponsible2);
      }
      if (IdLinkedOtherCompanyEmployee != 0L) {
        output.WriteRawTag(216, 3);
        output.WriteInt64(IdLinkedOtherCompanyEmployee);
      }
      if (idPlanningUnit_ != null) {
        _single_idPlanningUnit_codec.WriteTagAndValue(output, IdPlanningUnit);
      }
      if (IdQualification != 0L) {
        output.WriteRawTag(232, 3);
        output.WriteInt64(IdQualification);
      }
      if (IdRecalculationProfile != 0L) {
        output.WriteRawTag(240, 3);
        output.WriteInt64(IdRecalculationProfile);
      }
      if (IdReclassificationSchema != 0L) {
        output.WriteRawTag(248, 3);
        output.WriteInt64(IdReclassificationSchema);
      }
      if (idSubstituteWhenResponsible_ != null) {
        _single_idSubstituteWhenResponsible_codec.WriteTagAndValue(output, IdSubstituteWhenResponsible);
      }
      if (idSubstituteWhenResponsible2_ != null) {
        _single_idSubstituteWhenResponsible2_codec.WriteTagAndValue(output, IdSubstituteWhenResponsible2);
      }
      if (IdTimeProfile != 0L) {
        output.WriteRawTag(144, 4);
        output.WriteInt64(IdTimeProfile);
      }
      if (IdTimeProfile2 != 0L) {
        output.WriteRawTag(152, 4);
        output.WriteInt64(IdTimeProfile2);
      }
      if (IdTimeProfile3 != 0L) {
        output.WriteRawTag(160, 4);
        output.WriteInt64(IdTimeProfile3);
      }
      if (IdUser != 0L) {
        output.WriteRawTag(168, 4);
        output.WriteInt64(IdUser);
      }
      if (IsProtectedCategory != false) {
        output.WriteRawTag(176, 4);
        output.WriteBool(IsProtectedCategory);
      }
      if (IsSupervisor != false) {
        output.WriteRawTag(184, 4);
        output.WriteBool(IsSupervisor);
      }
      if (IsSupervisor2 != false) {
        output.WriteRawTag(192, 4);
        output.WriteBool(IsSupervisor2);
      }
      if (jobsLockingDate_ != null) {
        output.WriteRawTag(202, 4);
        output.WriteMessage(JobsLockingDate);
      }
      if (LastName.Length != 0) {
        output.WriteRawTag(210, 4);
        output.WriteString(LastName);
      }
      if (lastNotificationSent_ != null) {
        output.WriteRawTag(218, 4);
        output.WriteMessage(LastNotificationSent);
      }
      if (LegalIdentificationCode.Length != 0) {
        output.WriteRawTag(226, 4);
        output.WriteString(LegalIdentificationCode);
      }
      if (LinkableFromOtherCompaniesEmployees != false) {
        output.WriteRawTag(232, 4);
        output.WriteBool(LinkableFromOtherCompaniesEmployees);
      }
      if (Mail.Length != 0) {
        output.WriteRawTag(242, 4);
        output.WriteString(Mail);
      }
      if (Mail2.Length != 0) {
        output.WriteRawTag(250, 4);
        output.WriteString(Mail2);
      }
      if (MaritalStatus != global::Zenrinia.Grpc.Model.Companies.MaritalStatus.Undefined) {
        output.WriteRawTag(128, 5);
        output.WriteEnum((int) MaritalStatus);
      }
      if (MobilePortalAutomaticGeolocation != false) {
        output.WriteRawTag(136, 5);
        output.WriteBool(MobilePortalAutomaticGeolocation);
      }
      if (MustAuthorizeOvertime != false) {
        output.WriteRawTag(144, 5);
        output.WriteBool(MustAuthorizeOvertime);
      }
      if (MustAuthorizeOvertimeExceeding != 0) {
        output.WriteRawTag(152, 5);
        output.WriteInt32(MustAuthorizeOvertimeExceeding);
      }
      if (NoPayExport != false) {
        output.WriteRawTag(160, 5);
        output.WriteBool(NoPayExport);
      }
      if (Notes.Length != 0) {
        output.WriteRawTag(170, 5);
        output.WriteString(Notes);
      }
      if (OmitFromAttendancesReport != false) {
        output.WriteRawTag(176, 5);
        output.WriteBool(OmitFromAttendancesReport);
      }
      if (partTimePercent_ != null) {
        output.WriteRawTag(186, 5);
        output.WriteMessage(PartTimePercent);
      }
      if (PlanningExclusionBands.Length != 0) {
        output.WriteRawTag(194, 5);
        output.WriteString(PlanningExclusionBands);
      }
      if (planningForcedStartDate_ != null) {
        output.WriteRawTag(202, 5);
        output.WriteMessage(PlanningForcedStartDate);
      }
      if (PlanningPreviousTimeMinutes != 0) {
        output.WriteRawTag(208, 5);
        output.WriteInt32(PlanningPreviousTimeMinutes);
      }
      if (PlanningPriority != 0) {
        output.WriteRawTag(216, 5);
        output.WriteInt32(PlanningPriority);
      }
      if (PortalSettings != 0) {
        output.WriteRawTag(224, 5);
        output.WriteInt32(PortalSettings);
      }
      if (PortalPassword.Length != 0) {
        output.WriteRawTag(234, 5);
        output.WriteString(PortalPassword);
      }
      if (PostCode.Length != 0) {
        output.WriteRawTag(242, 5);
        output.WriteString(PostCode);
      }
      if (ProfessionalRegister.Length != 0) {
        output.WriteRawTag(250, 5);
        output.WriteString(ProfessionalRegister);
      }
      if (professionalRegisterDate_ != null) {
        output.WriteRawTag(130, 6);
        output.WriteMessage(ProfessionalRegisterDate);
      }
      if (ProtectedCategory.Length != 0) {
        output.WriteRawTag(138, 6);
        output.WriteString(ProtectedCategory);
      }
      if (recalculationProfileValidFrom_ != null) {
        output.WriteRawTag(146, 6);
        output.WriteMessage(RecalculationProfileValidFrom);
      }
      if (RegistrationNumber.Length != 0) {
        output.WriteRawTag(154, 6);
        output.WriteString(RegistrationNumber);
      }
      if (ResidencePermit.Length != 0) {
        output.WriteRawTag(162, 6);
        output.WriteString(ResidencePermit);
      }
      if (residencePermitExpiry_ != null) {
        output.WriteRawTag(170, 6);
        output.WriteMessage(ResidencePermitExpiry);
      }
      if (RisksAndDevicesRemarks.Length != 0) {
        output.WriteRawTag(178, 6);
        output.WriteString(RisksAndDevicesRemarks);
      }
      if (Sex != global::Zenrinia.Grpc.Model.Companies.SexDefinition.Undefined) {
        output.WriteRawTag(184, 6);
        output.WriteEnum((int) Sex);
      }
      if (Telephone.Length != 0) {
        output.WriteRawTag(194, 6);
        output.WriteString(Telephone);
      }
      if (TelephoneCountryCode.Length != 0) {
        output.WriteRawTag(202, 6);
        output.WriteString(TelephoneCountryCode);
      }
      if (TimeProfile2TurnationShift != 0) {
        output.WriteRawTag(208, 6);
        output.WriteInt32(TimeProfile2TurnationShift);
      }
      if (timeProfile2ValidFrom_ != null) {
        output.WriteRawTag(218, 6);
        output.WriteMessage(TimeProfile2ValidFrom);
      }
      if (TimeProfile3TurnationShift != 0) {
        output.WriteRawTag(224, 6);
        output.WriteInt32(TimeProfile3TurnationShift);
      }
      if (timeProfile3ValidFrom_ != null) {
        output.WriteRawTag(234, 6);
        output.WriteMessage(TimeProfile3ValidFrom);
      }
      if (TimeProfileTurnationShift != 0) {
        output.WriteRawTag(240, 6);
        output.WriteInt32(TimeProfileTurnationShift);
      }
      if (timeProfileValidFrom_ != null) {
        output.WriteRawTag(250, 6);
        output.WriteMessage(TimeProfileValidFrom);
      }
      if (trialPeriodExpiry_ != null) {
        output.WriteRawTag(130, 7);
        output.WriteMessage(TrialPeriodExpiry);
      }
      if (UserExternalReference.Length != 0) {
        output.WriteRawTag(138, 7);
        output.WriteString(UserExternalReference);
      }
      if (vehicleAmountForKm_ != null) {
        output.WriteRawTag(146, 7);
        output.WriteMessage(VehicleAmountForKm);
      }
      if (VehicleDescription.Length != 0) {
        output.WriteRawTag(154, 7);
        output.WriteString(VehicleDescription);
      }
      if (WorkAtNight != false) {
        output.WriteRawTag(160, 7);
        output.WriteBool(WorkAtNight);
      }
      if (YearlyHoursAsMinutes != 0) {
        output.WriteRawTag(168, 7);
        output.WriteInt32(YearlyHoursAsMinutes);
      }
      if (CanEditTimesheet != false) {
        output.WriteRawTag(176, 7);
        output.WriteBool(CanEditTimesheet);
      }
      if (idAccessProfileTmc_ != null) {
        _single_idAccessProfileTmc_codec.WriteTagAndValue(output, IdAccessProfileTmc);
      }
      if (judicialRecordExpiry_ != null) {
        output.WriteRawTag(194, 7);
        output.WriteMessage(JudicialRecordExpiry);
      }
      if (Tags.Length != 0) {
        output.WriteRawTag(202, 7);
        output.WriteString(Tags);
      }
      if (Tasks.Length != 0) {
        output.WriteRawTag(210, 7);
        output.WriteString(Tasks);
      }
      if (IdEmployee != 0L) {
        output.WriteRawTag(216, 7);
        output.WriteInt64(IdEmployee);
      }
      if (ChangedByIdUser != 0L) {
        output.WriteRawTag(224, 7);
        output.WriteInt64(ChangedByIdUser);
      }
      if (changedDateTime_ != null) {
        output.WriteRawTag(234, 7);
        output.WriteMessage(ChangedDateTime);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    #endif
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (AccessesEnabled != false) {
        output.WriteRawTag(16);
        output.WriteBool(AccessesEnabled);
      }
      if (accessesFromDate_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(AccessesFromDate);
      }
      if (AccessPIN.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(AccessPIN);
      }
      if (Address.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Address);
      }
      if (Badge1.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Badge1);
      }
      if (Badge2.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Badge2);
      }
      if (BankIban.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(BankIban);
      }
      if (BankName.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(BankName);
      }
      if (beginTurnationDate_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(BeginTurnationDate);
      }
      if (BirthCity.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(BirthCity);
      }
      if (BirthCountryCode.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(BirthCountryCode);
      }
      if (birthDate_ != null) {
        output.WriteRawTag(106);
        output.WriteMessage(BirthDate);
      }
      if (BirthDistrict.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(BirthDistrict);
      }
      if (BranchCode.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(BranchCode);
      }
      if (Cellphone.Length != 0) {
        output.WriteRawTag(130, 1);
        output.WriteString(Cellphone);
      }
      if (CellphoneCountryCode.Length != 0) {
        output.WriteRawTag(138, 1);
        output.WriteString(CellphoneCountryCode);
      }
      if (Certificate.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteString(Certificate);
      }
      if (certificateDate_ != null) {
        output.WriteRawTag(154, 1);
        output.WriteMessage(CertificateDate);
      }
      if (CertificateIssuer.Length != 0) {
        output.WriteRawTag(162, 1);
        output.WriteString(CertificateIssuer);
      }
      if (ChangePasswordRequired != false) {
        output.WriteRawTag(168, 1);
        output.WriteBool(ChangePasswordRequired);
      }
      if (CitizenshipCode.Length != 0) {
        output.WriteRawTag(178, 1);
        output.WriteString(CitizenshipCode);
      }
      if (City.Length != 0) {
        output.WriteRawTag(186, 1);
        output.WriteString(City);
      }
      if (ClockingsManagementType != global::Zenrinia.Grpc.Model.Companies.EmployeeClockingsManagementType.MustClockin) {
        output.WriteRawTag(192, 1);
        output.WriteEnum((int) ClockingsManagementType);
      }
      if (Code.Length != 0) {
        output.WriteRawTag(202, 1);
        output.WriteString(Code);
      }
      if (Competences.Length != 0) {
        output.WriteRawTag(210, 1);
        output.WriteString(Competences);
      }
      if (contractExpiry_ != null) {
        output.WriteRawTag(218, 1);
        output.WriteMessage(ContractExpiry);
      }
      if (ContractualHoursAsMinutes != 0) {
        output.WriteRawTag(224, 1);
        output.WriteInt32(ContractualHoursAsMinutes);
      }
      if (CountryCode.Length != 0) {
        output.WriteRawTag(234, 1);
        output.WriteString(CountryCode);
      }
      if (DisableMobileClocking != false) {
        output.WriteRawTag(240, 1);
        output.WriteBool(DisableMobileClocking);
      }
      if (DisableMobilePortal != false) {
        output.WriteRawTag(248, 1);
        output.WriteBool(DisableMobilePortal);
      }
      if (DisableWebPortal != false) {
        output.WriteRawTag(128, 2);
        output.WriteBool(DisableWebPortal);
      }
      if (dismissalDate_ != null) {
        output.WriteRawTag(138, 2);
        output.WriteMessage(DismissalDate);
      }
      if (District.Length != 0) {
        output.WriteRawTag(146, 2);
        output.WriteString(District);
      }
      if (DomicileAddress.Length != 0) {
        output.WriteRawTag(154, 2);
        output.WriteString(DomicileAddress);
      }
      if (DomicileCity.Length != 0) {
        output.WriteRawTag(162, 2);
        output.WriteString(DomicileCity);
      }
      if (DomicileCountryCode.Length != 0) {
        output.WriteRawTag(170, 2);
        output.WriteString(DomicileCountryCode);
      }
      if (DomicileDistrict.Length != 0) {
        output.WriteRawTag(178, 2);
        output.WriteString(DomicileDistrict);
      }
      if (DomicilePostCode.Length != 0) {
        output.WriteRawTag(186, 2);
        output.WriteString(DomicilePostCode);
      }
      if (EducationalQualification.Length != 0) {
        output.WriteRawTag(194, 2);
        output.WriteString(EducationalQualification);
      }
      if (EnableMobileApp != false) {
        output.WriteRawTag(200, 2);
        output.WriteBool(EnableMobileApp);
      }
      if (expensesLockingDate_ != null) {
        output.WriteRawTag(210, 2);
        output.WriteMessage(ExpensesLockingDate);
      }
      if (ExternalReference.Length != 0) {
        output.WriteRawTag(218, 2);
        output.WriteString(ExternalReference);
      }
      if (FirstName.Length != 0) {
        output.WriteRawTag(226, 2);
        output.WriteString(FirstName);
      }
      if (grossSalary_ != null) {
        output.WriteRawTag(234, 2);
        output.WriteMessage(GrossSalary);
      }
      if (hiringDate_ != null) {
        output.WriteRawTag(242, 2);
        output.WriteMessage(HiringDate);
      }
      if (hourlyCost_ != null) {
        output.WriteRawTag(250, 2);
        output.WriteMessage(HourlyCost);
      }
      if (IdAccessProfile != 0L) {
        output.WriteRawTag(128, 3);
        output.WriteInt64(IdAccessProfile);
      }
      if (IdCompany != 0L) {
        output.WriteRawTag(136, 3);
        output.WriteInt64(IdCompany);
      }
      if (IdContractType != 0L) {
        output.WriteRawTag(144, 3);
        output.WriteInt64(IdContractType);
      }
      if (IdCostCenter != 0L) {
        output.WriteRawTag(152, 3);
        output.WriteInt64(IdCostCenter);
      }
      if (idDefaultJob_ != null) {
        _single_idDefaultJob_codec.WriteTagAndValue(ref output, IdDefaultJob);
      }
      if (idDefaultSubJob_ != null) {
        _single_idDefaultSubJob_codec.WriteTagAndValue(ref output, IdDefaultSubJob);
      }
      if (IdEmployeeCategory != 0L) {
        output.WriteRawTag(176, 3);
        output.WriteInt64(IdEmployeeCategory);
      }
      if (IdEmployeeLevel != 0L) {
        output.WriteRawTag(184, 3);
        output.WriteInt64(IdEmployeeLevel);
      }
      if (idEmployeeResponsible_ != null) {
        _single_idEmployeeResponsible_codec.WriteTagAndValue(ref output, IdEmployeeResponsible);
      }
      if (idEmployeeResponsible2_ != null) {
        _single_idEmployeeResponsible2_codec.WriteTagAndValue(ref output, IdEmployeeResponsible2);
      }
      if (IdLinkedOtherCompanyEmployee != 0L) {
        output.WriteRawTag(216, 3);
        output.WriteInt64(IdLinkedOtherCompanyEmployee);
      }
      if (idPlanningUnit_ != null) {
        _single_idPlanningUnit_codec.WriteTagAndValue(ref output, IdPlanningUnit);
      }
      if (IdQualification != 0L) {
        output.WriteRawTag(232, 3);
        output.WriteInt64(IdQualification);
      }
      if (IdRecalculationProfile != 0L) {
        output.WriteRawTag(240, 3);
        output.WriteInt64(IdRecalculationProfile);
      }
      if (IdReclassificationSchema != 0L) {
        output.WriteRawTag(248, 3);
        output.WriteInt64(IdReclassificationSchema);
      }
      if (idSubstituteWhenResponsible_ != null) {
        _single_idSubstituteWhenResponsible_codec.WriteTagAndValue(ref output, IdSubstituteWhenResponsible);
      }
      if (idSubstituteWhenResponsible2_ != null) {
        _single_idSubstituteWhenResponsible2_codec.WriteTagAndValue(ref output, IdSubstituteWhenResponsible2);
      }
      if (IdTimeProfile != 0L) {
        output.WriteRawTag(144, 4);
        output.WriteInt64(IdTimeProfile);
      }
      if (IdTimeProfile2 != 0L) {
        output.WriteRawTag(152, 4);
        output.WriteInt64(IdTimeProfile2);
      }
      if (IdTimeProfile3 != 0L) {
        output.WriteRawTag(160, 4);
        output.WriteInt64(IdTimeProfile3);
      }
      if (IdUser != 0L) {
        output.WriteRawTag(168, 4);
        output.WriteInt64(IdUser);
      }
      if (IsProtectedCategory != false) {
        output.WriteRawTag(176, 4);
        output.WriteBool(IsProtectedCategory);
      }
      if (IsSupervisor != false) {
        output.WriteRawTag(184, 4);
        output.WriteBool(IsSupervisor);
      }
      if (IsSupervisor2 != false) {
        output.WriteRawTag(192, 4);
        output.WriteBool(IsSupervisor2);
      }
      if (jobsLockingDate_ != null) {
        output.WriteRawTag(202, 4);
        output.WriteMessage(JobsLockingDate);
      }
      if (LastName.Length != 0) {
        output.WriteRawTag(210, 4);
        output.WriteString(LastName);
      }
      if (lastNotificationSent_ != null) {
        output.WriteRawTag(218, 4);
        output.WriteMessage(LastNotificationSent);
      }
      if (LegalIdentificationCode.Length != 0) {
        output.WriteRawTag(226, 4);
        output.WriteString(LegalIdentificationCode);
      }
      if (LinkableFromOtherCompaniesEmployees != false) {
        output.WriteRawTag(232, 4);
        output.WriteBool(LinkableFromOtherCompaniesEmployees);
      }
      if (Mail.Length != 0) {
        output.WriteRawTag(242, 4);
        output.WriteString(Mail);
      }
      if (Mail2.Length != 0) {
        output.WriteRawTag(250, 4);
        output.WriteString(Mail2);
      }
      if (MaritalStatus != global::Zenrinia.Grpc.Model.Companies.MaritalStatus.Undefined) {
        output.WriteRawTag(128, 5);
        output.WriteEnum((int) MaritalStatus);
      }
      if (MobilePortalAutomaticGeolocation != false) {
        output.WriteRawTag(136, 5);
        output.WriteBool(MobilePortalAutomaticGeolocation);
      }
      if (MustAuthorizeOvertime != false) {
        output.WriteRawTag(144, 5);
        output.WriteBool(MustAuthorizeOvertime);
      }
      if (MustAuthorizeOvertimeExceeding != 0) {
        output.WriteRawTag(152, 5);
        output.WriteInt32(MustAuthorizeOvertimeExceeding);
      }
      if (NoPayExport != false) {
        output.WriteRawTag(160, 5);
        output.WriteBool(NoPayExport);
      }
      if (Notes.Length != 0) {
        output.WriteRawTag(170, 5);
        output.WriteString(Notes);
      }
      if (OmitFromAttendancesReport != false) {
        output.WriteRawTag(176, 5);
        output.WriteBool(OmitFromAttendancesReport);
      }
      if (partTimePercent_ != null) {
        output.WriteRawTag(186, 5);
        output.WriteMessage(PartTimePercent);
      }
      if (PlanningExclusionBands.Length != 0) {
        output.WriteRawTag(194, 5);
        output.WriteString(PlanningExclusionBands);
      }
      if (planningForcedStartDate_ != null) {
        output.WriteRawTag(202, 5);
        output.WriteMessage(PlanningForcedStartDate);
      }
      if (PlanningPreviousTimeMinutes != 0) {
        output.WriteRawTag(208, 5);
        output.WriteInt32(PlanningPreviousTimeMinutes);
      }
      if (PlanningPriority != 0) {
        output.WriteRawTag(216, 5);
        output.WriteInt32(PlanningPriority);
      }
      if (PortalSettings != 0) {
        output.WriteRawTag(224, 5);
        output.WriteInt32(PortalSettings);
      }
      if (PortalPassword.Length != 0) {
        output.WriteRawTag(234, 5);
        output.WriteString(PortalPassword);
      }
      if (PostCode.Length != 0) {
        output.WriteRawTag(242, 5);
        output.WriteString(PostCode);
      }
      if (ProfessionalRegister.Length != 0) {
        output.WriteRawTag(250, 5);
        output.WriteString(ProfessionalRegister);
      }
      if (professionalRegisterDate_ != null) {
        output.WriteRawTag(130, 6);
        output.WriteMessage(ProfessionalRegisterDate);
      }
      if (ProtectedCategory.Length != 0) {
        output.WriteRawTag(138, 6);
        output.WriteString(ProtectedCategory);
      }
      if (recalculationProfileValidFrom_ != null) {
        output.WriteRawTag(146, 6);
        output.WriteMessage(RecalculationProfileValidFrom);
      }
      if (RegistrationNumber.Length != 0) {
        output.WriteRawTag(154, 6);
        output.WriteString(RegistrationNumber);
      }
      if (ResidencePermit.Length != 0) {
        output.WriteRawTag(162, 6);
        output.WriteString(ResidencePermit);
      }
      if (residencePermitExpiry_ != null) {
        output.WriteRawTag(170, 6);
        output.WriteMessage(ResidencePermitExpiry);
      }
      if (RisksAndDevicesRemarks.Length != 0) {
        output.WriteRawTag(178, 6);
        output.WriteString(RisksAndDevicesRemarks);
      }
      if (Sex != global::Zenrinia.Grpc.Model.Companies.SexDefinition.Undefined) {
        output.WriteRawTag(184, 6);
        output.WriteEnum((int) Sex);
      }
      if (Telephone.Length != 0) {
        output.WriteRawTag(194, 6);
        output.WriteString(Telephone);
      }
      if (TelephoneCountryCode.Length != 0) {
        output.WriteRawTag(202, 6);
        output.WriteString(TelephoneCountryCode);
      }
      if (TimeProfile2TurnationShift != 0) {
        output.WriteRawTag(208, 6);
        output.WriteInt32(TimeProfile2TurnationShift);
      }
      if (timeProfile2ValidFrom_ != null) {
        output.WriteRawTag(218, 6);
        output.WriteMessage(TimeProfile2ValidFrom);
      }
      if (TimeProfile3TurnationShift != 0) {
        output.WriteRawTag(224, 6);
        output.WriteInt32(TimeProfile3TurnationShift);
      }
      if (timeProfile3ValidFrom_ != null) {
        output.WriteRawTag(234, 6);
        output.WriteMessage(TimeProfile3ValidFrom);
      }
      if (TimeProfileTurnationShift != 0) {
        output.WriteRawTag(240, 6);
        output.WriteInt32(TimeProfileTurnationShift);
      }
      if (timeProfileValidFrom_ != null) {
        output.WriteRawTag(250, 6);
        output.WriteMessage(TimeProfileValidFrom);
      }
      if (trialPeriodExpiry_ != null) {
        output.WriteRawTag(130, 7);
        output.WriteMessage(TrialPeriodExpiry);
      }
      if (UserExternalReference.Length != 0) {
        output.WriteRawTag(138, 7);
        output.WriteString(UserExternalReference);
      }
      if (vehicleAmountForKm_ != null) {
        output.WriteRawTag(146, 7);
        output.WriteMessage(VehicleAmountForKm);
      }
      if (VehicleDescription.Length != 0) {
        output.WriteRawTag(154, 7);
        output.WriteString(VehicleDescription);
      }
      if (WorkAtNight != false) {
        output.WriteRawTag(160, 7);
        output.WriteBool(WorkAtNight);
      }
      if (YearlyHoursAsMinutes != 0) {
        output.WriteRawTag(168, 7);
        output.WriteInt32(YearlyHoursAsMinutes);
      }
      if (CanEditTimesheet != false) {
        output.WriteRawTag(176, 7);
        output.WriteBool(CanEditTimesheet);
      }
      if (idAccessProfileTmc_ != null) {
        _single_idAccessProfileTmc_codec.WriteTagAndValue(ref output, IdAccessProfileTmc);
      }
      if (judicialRecordExpiry_ != null) {
        output.WriteRawTag(194, 7);
        output.WriteMessage(JudicialRecordExpiry);
      }
      if (Tags.Length != 0) {
        output.WriteRawTag(202, 7);
        output.WriteString(Tags);
      }
      if (Tasks.Length != 0) {
        output.WriteRawTag(210, 7);
        output.WriteString(Tasks);
      }
      if (IdEmployee != 0L) {
        output.WriteRawTag(216, 7);
        output.WriteInt64(IdEmployee);
      }
      if (ChangedByIdUser != 0L) {
        output.WriteRawTag(224, 7);
        output.WriteInt64(ChangedByIdUser);
      }
      if (changedDateTime_ != null) {
        output.WriteRawTag(234, 7);
        output.WriteMessage(ChangedDateTime);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (AccessesEnabled != false) {
        size += 1 + 1;
      }
      if (accessesFromDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AccessesFromDate);
      }
      if (AccessPIN.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AccessPIN);
      }
      if (Address.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Address);
      }
      if (Badge1.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Badge1);
      }
      if (Badge2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Badge2);
      }
      if (BankIban.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BankIban);
      }
      if (BankName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BankName);
      }
      if (beginTurnationDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BeginTurnationDate);
      }
      if (BirthCity.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BirthCity);
      }
      if (BirthCountryCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BirthCountryCode);
      }
      if (birthDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BirthDate);
      }
      if (BirthDistrict.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BirthDistrict);
      }
      if (BranchCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BranchCode);
      }
      if (Cellphone.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Cellphone);
      }
      if (CellphoneCountryCode.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(CellphoneCountryCode);
      }
      if (Certificate.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Certificate);
      }
      if (certificateDate_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CertificateDate);
      }
      if (CertificateIssuer.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(CertificateIssuer);
      }
      if (ChangePasswordRequired != false) {
        size += 2 + 1;
      }
      if (CitizenshipCode.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(CitizenshipCode);
      }
      if (City.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(City);
      }
      if (ClockingsManagementType != global::Zenrinia.Grpc.Model.Companies.EmployeeClockingsManagementType.MustClockin) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) ClockingsManagementType);
      }
      if (Code.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Code);
      }
      if (Competences.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Competences);
      }
      if (contractExpiry_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ContractExpiry);
      }
      if (ContractualHoursAsMinutes != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ContractualHoursAsMinutes);
      }
      if (CountryCode.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(CountryCode);
      }
      if (DisableMobileClocking != false) {
        size += 2 + 1;
      }
      if (DisableMobilePortal != false) {
        size += 2 + 1;
      }
      if (DisableWebPortal != false) {
        size += 2 + 1;
      }
      if (dismissalDate_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(DismissalDate);
      }
      if (District.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(District);
      }
      if (DomicileAddress.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(DomicileAddress);
      }
      if (DomicileCity.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(DomicileCity);
      }
      if (DomicileCountryCode.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(DomicileCountryCode);
      }
      if (DomicileDistrict.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(DomicileDistrict);
      }
      if (DomicilePostCode.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(DomicilePostCode);
      }
      if (EducationalQualification.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(EducationalQualification);
      }
      if (EnableMobileApp != false) {
        size += 2 + 1;
      }
      if (expensesLockingDate_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ExpensesLockingDate);
      }
      if (ExternalReference.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ExternalReference);
      }
      if (FirstName.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(FirstName);
      }
      if (grossSalary_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(GrossSalary);
      }
      if (hiringDate_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(HiringDate);
      }
      if (hourlyCost_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(HourlyCost);
      }
      if (IdAccessProfile != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdAccessProfile);
      }
      if (IdCompany != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdCompany);
      }
      if (IdContractType != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdContractType);
      }
      if (IdCostCenter != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdCostCenter);
      }
      if (idDefaultJob_ != null) {
        size += _single_idDefaultJob_codec.CalculateSizeWithTag(IdDefaultJob);
      }
      if (idDefaultSubJob_ != null) {
        size += _single_idDefaultSubJob_codec.CalculateSizeWithTag(IdDefaultSubJob);
      }
      if (IdEmployeeCategory != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdEmployeeCategory);
      }
      if (IdEmployeeLevel != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdEmployeeLevel);
      }
      if (idEmployeeResponsible_ != null) {
        size += _single_idEmployeeResponsible_codec.CalculateSizeWithTag(IdEmployeeResponsible);
      }
      if (idEmployeeResponsible2_ != null) {
        size += _single_idEmployeeResponsible2_codec.CalculateSizeWithTag(IdEmployeeResponsible2);
      }
      if (IdLinkedOtherCompanyEmployee != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdLinkedOtherCompanyEmployee);
      }
      if (idPlanningUnit_ != null) {
        size += _single_idPlanningUnit_codec.CalculateSizeWithTag(IdPlanningUnit);
      }
      if (IdQualification != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdQualification);
      }
      if (IdRecalculationProfile != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdRecalculationProfile);
      }
      if (IdReclassificationSchema != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdReclassificationSchema);
      }
      if (idSubstituteWhenResponsible_ != null) {
        size += _single_idSubstituteWhenResponsible_codec.CalculateSizeWithTag(IdSubstituteWhenResponsible);
      }
      if (idSubstituteWhenResponsible2_ != null) {
        size += _single_idSubstituteWhenResponsible2_codec.CalculateSizeWithTag(IdSubstituteWhenResponsible2);
      }
      if (IdTimeProfile != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdTimeProfile);
      }
      if (IdTimeProfile2 != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdTimeProfile2);
      }
      if (IdTimeProfile3 != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdTimeProfile3);
      }
      if (IdUser != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdUser);
      }
      if (IsProtectedCategory != false) {
        size += 2 + 1;
      }
      if (IsSupervisor != false) {
        size += 2 + 1;
      }
      if (IsSupervisor2 != false) {
        size += 2 + 1;
      }
      if (jobsLockingDate_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(JobsLockingDate);
      }
      if (LastName.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(LastName);
      }
      if (lastNotificationSent_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LastNotificationSent);
      }
      if (LegalIdentificationCode.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(LegalIdentificationCode);
      }
      if (LinkableFromOtherCompaniesEmployees != false) {
        size += 2 + 1;
      }
      if (Mail.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Mail);
      }
      if (Mail2.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Mail2);
      }
      if (MaritalStatus != global::Zenrinia.Grpc.Model.Companies.MaritalStatus.Undefined) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) MaritalStatus);
      }
      if (MobilePortalAutomaticGeolocation != false) {
        size += 2 + 1;
      }
      if (MustAuthorizeOvertime != false) {
        size += 2 + 1;
      }
      if (MustAuthorizeOvertimeExceeding != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(MustAuthorizeOvertimeExceeding);
      }
      if (NoPayExport != false) {
        size += 2 + 1;
      }
      if (Notes.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Notes);
      }
      if (OmitFromAttendancesReport != false) {
        size += 2 + 1;
      }
      if (partTimePercent_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PartTimePercent);
      }
      if (PlanningExclusionBands.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(PlanningExclusionBands);
      }
      if (planningForcedStartDate_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(PlanningForcedStartDate);
      }
      if (PlanningPreviousTimeMinutes != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(PlanningPreviousTimeMinutes);
      }
      if (PlanningPriority != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(PlanningPriority);
      }
      if (PortalSettings != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(PortalSettings);
      }
      if (PortalPassword.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(PortalPassword);
      }
      if (PostCode.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(PostCode);
      }
      if (ProfessionalRegister.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ProfessionalRegister);
      }
      if (professionalRegisterDate_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ProfessionalRegisterDate);
      }
      if (ProtectedCategory.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ProtectedCategory);
      }
      if (recalculationProfileValidFrom_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(RecalculationProfileValidFrom);
      }
      if (RegistrationNumber.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(RegistrationNumber);
      }
      if (ResidencePermit.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ResidencePermit);
      }
      if (residencePermitExpiry_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ResidencePermitExpiry);
      }
      if (RisksAndDevicesRemarks.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(RisksAndDevicesRemarks);
      }
      if (Sex != global::Zenrinia.Grpc.Model.Companies.SexDefinition.Undefined) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) Sex);
      }
      if (Telephone.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Telephone);
      }
      if (TelephoneCountryCode.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(TelephoneCountryCode);
      }
      if (TimeProfile2TurnationShift != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TimeProfile2TurnationShift);
      }
      if (timeProfile2ValidFrom_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TimeProfile2ValidFrom);
      }
      if (TimeProfile3TurnationShift != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TimeProfile3TurnationShift);
      }
      if (timeProfile3ValidFrom_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TimeProfile3ValidFrom);
      }
      if (TimeProfileTurnationShift != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TimeProfileTurnationShift);
      }
      if (timeProfileValidFrom_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TimeProfileValidFrom);
      }
      if (trialPeriodExpiry_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(TrialPeriodExpiry);
      }
      if (UserExternalReference.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(UserExternalReference);
      }
      if (vehicleAmountForKm_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(VehicleAmountForKm);
      }
      if (VehicleDescription.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(VehicleDescription);
      }
      if (WorkAtNight != false) {
        size += 2 + 1;
      }
      if (YearlyHoursAsMinutes != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(YearlyHoursAsMinutes);
      }
      if (CanEditTimesheet != false) {
        size += 2 + 1;
      }
      if (idAccessProfileTmc_ != null) {
        size += _single_idAccessProfileTmc_codec.CalculateSizeWithTag(IdAccessProfileTmc);
      }
      if (judicialRecordExpiry_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(JudicialRecordExpiry);
      }
      if (Tags.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Tags);
      }
      if (Tasks.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Tasks);
      }
      if (IdEmployee != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(IdEmployee);
      }
      if (ChangedByIdUser != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(ChangedByIdUser);
      }
      if (changedDateTime_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ChangedDateTime);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(EmployeeHistoryDto other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0L) {
        Id = other.Id;
      }
      if (other.AccessesEnabled != false) {
        AccessesEnabled = other.AccessesEnabled;
      }
      if (other.accessesFromDate_ != null) {
        if (accessesFromDate_ == null) {
          AccessesFromDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        AccessesFromDate.MergeFrom(other.AccessesFromDate);
      }
      if (other.AccessPIN.Length != 0) {
        AccessPIN = other.AccessPIN;
      }
      if (other.Address.Length != 0) {
        Address = other.Address;
      }
      if (other.Badge1.Length != 0) {
        Badge1 = other.Badge1;
      }
      if (other.Badge2.Length != 0) {
        Badge2 = other.Badge2;
      }
      if (other.BankIban.Length != 0) {
        BankIban = other.BankIban;
      }
      if (other.BankName.Length != 0) {
        BankName = other.BankName;
      }
      if (other.beginTurnationDate_ != null) {
        if (beginTurnationDate_ == null) {
          BeginTurnationDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        BeginTurnationDate.MergeFrom(other.BeginTurnationDate);
      }
      if (other.BirthCity.Length != 0) {
        BirthCity = other.BirthCity;
      }
      if (other.BirthCountryCode.Length != 0) {
        BirthCountryCode = other.BirthCountryCode;
      }
      if (other.birthDate_ != null) {
        if (birthDate_ == null) {
          BirthDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        BirthDate.MergeFrom(other.BirthDate);
      }
      if (other.BirthDistrict.Length != 0) {
        BirthDistrict = other.BirthDistrict;
      }
      if (other.BranchCode.Length != 0) {
        BranchCode = other.BranchCode;
      }
      if (other.Cellphone.Length != 0) {
        Cellphone = other.Cellphone;
      }
      if (other.CellphoneCountryCode.Length != 0) {
        CellphoneCountryCode = other.CellphoneCountryCode;
      }
      if (other.Certificate.Length != 0) {
        Certificate = other.Certificate;
      }
      if (other.certificateDate_ != null) {
        if (certificateDate_ == null) {
          CertificateDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        CertificateDate.MergeFrom(other.CertificateDate);
      }
      if (other.CertificateIssuer.Length != 0) {
        CertificateIssuer = other.CertificateIssuer;
      }
      if (other.ChangePasswordRequired != false) {
        ChangePasswordRequired = other.ChangePasswordRequired;
      }
      if (other.CitizenshipCode.Length != 0) {
        CitizenshipCode = other.CitizenshipCode;
      }
      if (other.City.Length != 0) {
        City = other.City;
      }
      if (other.ClockingsManagementType != global::Zenrinia.Grpc.Model.Companies.EmployeeClockingsManagementType.MustClockin) {
        ClockingsManagementType = other.ClockingsManagementType;
      }
      if (other.Code.Length != 0) {
        Code = other.Code;
      }
      if (other.Competences.Length != 0) {
        Competences = other.Competences;
      }
      if (other.contractExpiry_ != null) {
        if (contractExpiry_ == null) {
          ContractExpiry = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ContractExpiry.MergeFrom(other.ContractExpiry);
      }
      if (other.ContractualHoursAsMinutes != 0) {
        ContractualHoursAsMinutes = other.ContractualHoursAsMinutes;
      }
      if (other.CountryCode.Length != 0) {
        CountryCode = other.CountryCode;
      }
      if (other.DisableMobileClocking != false) {
        DisableMobileClocking = other.DisableMobileClocking;
      }
      if (other.DisableMobilePortal != false) {
        DisableMobilePortal = other.DisableMobilePortal;
      }
      if (other.DisableWebPortal != false) {
        DisableWebPortal = other.DisableWebPortal;
      }
      if (other.dismissalDate_ != null) {
        if (dismissalDate_ == null) {
          DismissalDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        DismissalDate.MergeFrom(other.DismissalDate);
      }
      if (other.District.Length != 0) {
        District = other.District;
      }
      if (other.DomicileAddress.Length != 0) {
        DomicileAddress = other.DomicileAddress;
      }
      if (other.DomicileCity.Length != 0) {
        DomicileCity = other.DomicileCity;
      }
      if (other.DomicileCountryCode.Length != 0) {
        DomicileCountryCode = other.DomicileCountryCode;
      }
      if (other.DomicileDistrict.Length != 0) {
        DomicileDistrict = other.DomicileDistrict;
      }
      if (other.DomicilePostCode.Length != 0) {
        DomicilePostCode = other.DomicilePostCode;
      }
      if (other.EducationalQualification.Length != 0) {
        EducationalQualification = other.EducationalQualification;
      }
      if (other.EnableMobileApp != false) {
        EnableMobileApp = other.EnableMobileApp;
      }
      if (other.expensesLockingDate_ != null) {
        if (expensesLockingDate_ == null) {
          ExpensesLockingDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ExpensesLockingDate.MergeFrom(other.ExpensesLockingDate);
      }
      if (other.ExternalReference.Length != 0) {
        ExternalReference = other.ExternalReference;
      }
      if (other.FirstName.Length != 0) {
        FirstName = other.FirstName;
      }
      if (other.grossSalary_ != null) {
        if (grossSalary_ == null) {
          GrossSalary = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
        }
        GrossSalary.MergeFrom(other.GrossSalary);
      }
      if (other.hiringDate_ != null) {
        if (hiringDate_ == null) {
          HiringDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        HiringDate.MergeFrom(other.HiringDate);
      }
      if (other.hourlyCost_ != null) {
        if (hourlyCost_ == null) {
          HourlyCost = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
        }
        HourlyCost.MergeFrom(other.HourlyCost);
      }
      if (other.IdAccessProfile != 0L) {
        IdAccessProfile = other.IdAccessProfile;
      }
      if (other.IdCompany != 0L) {
        IdCompany = other.IdCompany;
      }
      if (other.IdContractType != 0L) {
        IdContractType = other.IdContractType;
      }
      if (other.IdCostCenter != 0L) {
        IdCostCenter = other.IdCostCenter;
      }
      if (other.idDefaultJob_ != null) {
        if (idDefaultJob_ == null || other.IdDefaultJob != 0L) {
          IdDefaultJob = other.IdDefaultJob;
        }
      }
      if (other.idDefaultSubJob_ != null) {
        if (idDefaultSubJob_ == null || other.IdDefaultSubJob != 0L) {
          IdDefaultSubJob = other.IdDefaultSubJob;
        }
      }
      if (other.IdEmployeeCategory != 0L) {
        IdEmployeeCategory = other.IdEmployeeCategory;
      }
      if (other.IdEmployeeLevel != 0L) {
        IdEmployeeLevel = other.IdEmployeeLevel;
      }
      if (other.idEmployeeResponsible_ != null) {
        if (idEmployeeResponsible_ == null || other.IdEmployeeResponsible != 0L) {
          IdEmployeeResponsible = other.IdEmployeeResponsible;
        }
      }
      if (other.idEmployeeResponsible2_ != null) {
        if (idEmployeeResponsible2_ == null || other.IdEmployeeResponsible2 != 0L) {
          IdEmployeeResponsible2 = other.IdEmployeeResponsible2;
        }
      }
      if (other.IdLinkedOtherCompanyEmployee != 0L) {
        IdLinkedOtherCompanyEmployee = other.IdLinkedOtherCompanyEmployee;
      }
      if (other.idPlanningUnit_ != null) {
        if (idPlanningUnit_ == null || other.IdPlanningUnit != 0L) {
          IdPlanningUnit = other.IdPlanningUnit;
        }
      }
      if (other.IdQualification != 0L) {
        IdQualification = other.IdQualification;
      }
      if (other.IdRecalculationProfile != 0L) {
        IdRecalculationProfile = other.IdRecalculationProfile;
      }
      if (other.IdReclassificationSchema != 0L) {
        IdReclassificationSchema = other.IdReclassificationSchema;
      }
      if (other.idSubstituteWhenResponsible_ != null) {
        if (idSubstituteWhenResponsible_ == null || other.IdSubstituteWhenResponsible != 0L) {
          IdSubstituteWhenResponsible = other.IdSubstituteWhenResponsible;
        }
      }
      if (other.idSubstituteWhenResponsible2_ != null) {
        if (idSubstituteWhenResponsible2_ == null || other.IdSubstituteWhenResponsible2 != 0L) {
          IdSubstituteWhenResponsible2 = other.IdSubstituteWhenResponsible2;
        }
      }
      if (other.IdTimeProfile != 0L) {
        IdTimeProfile = other.IdTimeProfile;
      }
      if (other.IdTimeProfile2 != 0L) {
        IdTimeProfile2 = other.IdTimeProfile2;
      }
      if (other.IdTimeProfile3 != 0L) {
        IdTimeProfile3 = other.IdTimeProfile3;
      }
      if (other.IdUser != 0L) {
        IdUser = other.IdUser;
      }
      if (other.IsProtectedCategory != false) {
        IsProtectedCategory = other.IsProtectedCategory;
      }
      if (other.IsSupervisor != false) {
        IsSupervisor = other.IsSupervisor;
      }
      if (other.IsSupervisor2 != false) {
        IsSupervisor2 = other.IsSupervisor2;
      }
      if (other.jobsLockingDate_ != null) {
        if (jobsLockingDate_ == null) {
          JobsLockingDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        JobsLockingDate.MergeFrom(other.JobsLockingDate);
      }
      if (other.LastName.Length != 0) {
        LastName = other.LastName;
      }
      if (other.lastNotificationSent_ != null) {
        if (lastNotificationSent_ == null) {
          LastNotificationSent = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        LastNotificationSent.MergeFrom(other.LastNotificationSent);
      }
      if (other.LegalIdentificationCode.Length != 0) {
        LegalIdentificationCode = other.LegalIdentificationCode;
      }
      if (other.LinkableFromOtherCompaniesEmployees != false) {
        LinkableFromOtherCompaniesEmployees = other.LinkableFromOtherCompaniesEmployees;
      }
      if (other.Mail.Length != 0) {
        Mail = other.Mail;
      }
      if (other.Mail2.Length != 0) {
        Mail2 = other.Mail2;
      }
      if (other.MaritalStatus != global::Zenrinia.Grpc.Model.Companies.MaritalStatus.Undefined) {
        MaritalStatus = other.MaritalStatus;
      }
      if (other.MobilePortalAutomaticGeolocation != false) {
        MobilePortalAutomaticGeolocation = other.MobilePortalAutomaticGeolocation;
      }
      if (other.MustAuthorizeOvertime != false) {
        MustAuthorizeOvertime = other.MustAuthorizeOvertime;
      }
      if (other.MustAuthorizeOvertimeExceeding != 0) {
        MustAuthorizeOvertimeExceeding = other.MustAuthorizeOvertimeExceeding;
      }
      if (other.NoPayExport != false) {
        NoPayExport = other.NoPayExport;
      }
      if (other.Notes.Length != 0) {
        Notes = other.Notes;
      }
      if (other.OmitFromAttendancesReport != false) {
        OmitFromAttendancesReport = other.OmitFromAttendancesReport;
      }
      if (other.partTimePercent_ != null) {
        if (partTimePercent_ == null) {
          PartTimePercent = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
        }
        PartTimePercent.MergeFrom(other.PartTimePercent);
      }
      if (other.PlanningExclusionBands.Length != 0) {
        PlanningExclusionBands = other.PlanningExclusionBands;
      }
      if (other.planningForcedStartDate_ != null) {
        if (planningForcedStartDate_ == null) {
          PlanningForcedStartDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        PlanningForcedStartDate.MergeFrom(other.PlanningForcedStartDate);
      }
      if (other.PlanningPreviousTimeMinutes != 0) {
        PlanningPreviousTimeMinutes = other.PlanningPreviousTimeMinutes;
      }
      if (other.PlanningPriority != 0) {
        PlanningPriority = other.PlanningPriority;
      }
      if (other.PortalSettings != 0) {
        PortalSettings = other.PortalSettings;
      }
      if (other.PortalPassword.Length != 0) {
        PortalPassword = other.PortalPassword;
      }
      if (other.PostCode.Length != 0) {
        PostCode = other.PostCode;
      }
      if (other.ProfessionalRegister.Length != 0) {
        ProfessionalRegister = other.ProfessionalRegister;
      }
      if (other.professionalRegisterDate_ != null) {
        if (professionalRegisterDate_ == null) {
          ProfessionalRegisterDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ProfessionalRegisterDate.MergeFrom(other.ProfessionalRegisterDate);
      }
      if (other.ProtectedCategory.Length != 0) {
        ProtectedCategory = other.ProtectedCategory;
      }
      if (other.recalculationProfileValidFrom_ != null) {
        if (recalculationProfileValidFrom_ == null) {
          RecalculationProfileValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        RecalculationProfileValidFrom.MergeFrom(other.RecalculationProfileValidFrom);
      }
      if (other.RegistrationNumber.Length != 0) {
        RegistrationNumber = other.RegistrationNumber;
      }
      if (other.ResidencePermit.Length != 0) {
        ResidencePermit = other.ResidencePermit;
      }
      if (other.residencePermitExpiry_ != null) {
        if (residencePermitExpiry_ == null) {
          ResidencePermitExpiry = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ResidencePermitExpiry.MergeFrom(other.ResidencePermitExpiry);
      }
      if (other.RisksAndDevicesRemarks.Length != 0) {
        RisksAndDevicesRemarks = other.RisksAndDevicesRemarks;
      }
      if (other.Sex != global::Zenrinia.Grpc.Model.Companies.SexDefinition.Undefined) {
        Sex = other.Sex;
      }
      if (other.Telephone.Length != 0) {
        Telephone = other.Telephone;
      }
      if (other.TelephoneCountryCode.Length != 0) {
        TelephoneCountryCode = other.TelephoneCountryCode;
      }
      if (other.TimeProfile2TurnationShift != 0) {
        TimeProfile2TurnationShift = other.TimeProfile2TurnationShift;
      }
      if (other.timeProfile2ValidFrom_ != null) {
        if (timeProfile2ValidFrom_ == null) {
          TimeProfile2ValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        TimeProfile2ValidFrom.MergeFrom(other.TimeProfile2ValidFrom);
      }
      if (other.TimeProfile3TurnationShift != 0) {
        TimeProfile3TurnationShift = other.TimeProfile3TurnationShift;
      }
      if (other.timeProfile3ValidFrom_ != null) {
        if (timeProfile3ValidFrom_ == null) {
          TimeProfile3ValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        TimeProfile3ValidFrom.MergeFrom(other.TimeProfile3ValidFrom);
      }
      if (other.TimeProfileTurnationShift != 0) {
        TimeProfileTurnationShift = other.TimeProfileTurnationShift;
      }
      if (other.timeProfileValidFrom_ != null) {
        if (timeProfileValidFrom_ == null) {
          TimeProfileValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        TimeProfileValidFrom.MergeFrom(other.TimeProfileValidFrom);
      }
      if (other.trialPeriodExpiry_ != null) {
        if (trialPeriodExpiry_ == null) {
          TrialPeriodExpiry = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        TrialPeriodExpiry.MergeFrom(other.TrialPeriodExpiry);
      }
      if (other.UserExternalReference.Length != 0) {
        UserExternalReference = other.UserExternalReference;
      }
      if (other.vehicleAmountForKm_ != null) {
        if (vehicleAmountForKm_ == null) {
          VehicleAmountForKm = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
        }
        VehicleAmountForKm.MergeFrom(other.VehicleAmountForKm);
      }
      if (other.VehicleDescription.Length != 0) {
        VehicleDescription = other.VehicleDescription;
      }
      if (other.WorkAtNight != false) {
        WorkAtNight = other.WorkAtNight;
      }
      if (other.YearlyHoursAsMinutes != 0) {
        YearlyHoursAsMinutes = other.YearlyHoursAsMinutes;
      }
      if (other.CanEditTimesheet != false) {
        CanEditTimesheet = other.CanEditTimesheet;
      }
      if (other.idAccessProfileTmc_ != null) {
        if (idAccessProfileTmc_ == null || other.IdAccessProfileTmc != 0L) {
          IdAccessProfileTmc = other.IdAccessProfileTmc;
        }
      }
      if (other.judicialRecordExpiry_ != null) {
        if (judicialRecordExpiry_ == null) {
          JudicialRecordExpiry = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        JudicialRecordExpiry.MergeFrom(other.JudicialRecordExpiry);
      }
      if (other.Tags.Length != 0) {
        Tags = other.Tags;
      }
      if (other.Tasks.Length != 0) {
        Tasks = other.Tasks;
      }
      if (other.IdEmployee != 0L) {
        IdEmployee = other.IdEmployee;
      }
      if (other.ChangedByIdUser != 0L) {
        ChangedByIdUser = other.ChangedByIdUser;
      }
      if (other.changedDateTime_ != null) {
        if (changedDateTime_ == null) {
          ChangedDateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ChangedDateTime.MergeFrom(other.ChangedDateTime);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
      input.ReadRawMessage(this);
    #else
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            Id = input.ReadInt64();
            break;
          }
          case 16: {
            AccessesEnabled = input.ReadBool();
            break;
          }
          case 26: {
            if (accessesFromDate_ == null) {
              AccessesFromDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(AccessesFromDate);
            break;
          }
          case 34: {
            AccessPIN = input.ReadString();
            break;
          }
          case 42: {
            Address = input.ReadString();
            break;
          }
          case 50: {
            Badge1 = input.ReadString();
            break;
          }
          case 58: {
            Badge2 = input.ReadString();
            break;
          }
          case 66: {
            BankIban = input.ReadString();
            break;
          }
          case 74: {
            BankName = input.ReadString();
            break;
          }
          case 82: {
            if (beginTurnationDate_ == null) {
              BeginTurnationDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(BeginTurnationDate);
            break;
          }
          case 90: {
            BirthCity = input.ReadString();
            break;
          }
          case 98: {
            BirthCountryCode = input.ReadString();
            break;
          }
          case 106: {
            if (birthDate_ == null) {
              BirthDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(BirthDate);
            break;
          }
          case 114: {
            BirthDistrict = input.ReadString();
            break;
          }
          case 122: {
            BranchCode = input.ReadString();
            break;
          }
          case 130: {
            Cellphone = input.ReadString();
            break;
          }
          case 138: {
            CellphoneCountryCode = input.ReadString();
            break;
          }
          case 146: {
            Certificate = input.ReadString();
            break;
          }
          case 154: {
            if (certificateDate_ == null) {
              CertificateDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(CertificateDate);
            break;
          }
          case 162: {
            CertificateIssuer = input.ReadString();
            break;
          }
          case 168: {
            ChangePasswordRequired = input.ReadBool();
            break;
          }
          case 178: {
            CitizenshipCode = input.ReadString();
            break;
          }
          case 186: {
            City = input.ReadString();
            break;
          }
          case 192: {
            ClockingsManagementType = (global::Zenrinia.Grpc.Model.Companies.EmployeeClockingsManagementType) input.ReadEnum();
            break;
          }
          case 202: {
            Code = input.ReadString();
            break;
          }
          case 210: {
            Competences = input.ReadString();
            break;
          }
          case 218: {
            if (contractExpiry_ == null) {
              ContractExpiry = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ContractExpiry);
            break;
          }
          case 224: {
            ContractualHoursAsMinutes = input.ReadInt32();
            break;
          }
          case 234: {
            CountryCode = input.ReadString();
            break;
          }
          case 240: {
            DisableMobileClocking = input.ReadBool();
            break;
          }
          case 248: {
            DisableMobilePortal = input.ReadBool();
            break;
          }
          case 256: {
            DisableWebPortal = input.ReadBool();
            break;
          }
          case 266: {
            if (dismissalDate_ == null) {
              DismissalDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(DismissalDate);
            break;
          }
          case 274: {
            District = input.ReadString();
            break;
          }
          case 282: {
            DomicileAddress = input.ReadString();
            break;
          }
          case 290: {
            DomicileCity = input.ReadString();
            break;
          }
          case 298: {
            DomicileCountryCode = input.ReadString();
            break;
          }
          case 306: {
            DomicileDistrict = input.ReadString();
            break;
          }
          case 314: {
            DomicilePostCode = input.ReadString();
            break;
          }
          case 322: {
            EducationalQualification = input.ReadString();
            break;
          }
          case 328: {
            EnableMobileApp = input.ReadBool();
            break;
          }
          case 338: {
            if (expensesLockingDate_ == null) {
              ExpensesLockingDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ExpensesLockingDate);
            break;
          }
          case 346: {
            ExternalReference = input.ReadString();
            break;
          }
          case 354: {
            FirstName = input.ReadString();
            break;
          }
          case 362: {
            if (grossSalary_ == null) {
              GrossSalary = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
            }
            input.ReadMessage(GrossSalary);
            break;
          }
          case 370: {
            if (hiringDate_ == null) {
              HiringDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(HiringDate);
            break;
          }
          case 378: {
            if (hourlyCost_ == null) {
              HourlyCost = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
            }
            input.ReadMessage(HourlyCost);
            break;
          }
          case 384: {
            IdAccessProfile = input.ReadInt64();
            break;
          }
          case 392: {
            IdCompany = input.ReadInt64();
            break;
          }
          case 400: {
            IdContractType = input.ReadInt64();
            break;
          }
          case 408: {
            IdCostCenter = input.ReadInt64();
            break;
          }
          case 418: {
            long? value = _single_idDefaultJob_codec.Read(input);
            if (idDefaultJob_ == null || value != 0L) {
              IdDefaultJob = value;
            }
            break;
          }
          case 426: {
            long? value = _single_idDefaultSubJob_codec.Read(input);
            if (idDefaultSubJob_ == null || value != 0L) {
              IdDefaultSubJob = value;
            }
            break;
          }
          case 432: {
            IdEmployeeCategory = input.ReadInt64();
            break;
          }
          case 440: {
            IdEmployeeLevel = input.ReadInt64();
            break;
          }
          case 450: {
            long? value = _single_idEmployeeResponsible_codec.Read(input);
            if (idEmployeeResponsible_ == null || value != 0L) {
              IdEmployeeResponsible = value;
            }
            break;
          }
          case 458: {
            long? value = _single_idEmployeeResponsible2_codec.Read(input);
            if (idEmployeeResponsible2_ == null || value != 0L) {
              IdEmployeeResponsible2 = value;
            }
            break;
          }
          case 472: {
            IdLinkedOtherCompanyEmployee = input.ReadInt64();
            break;
          }
          case 482: {
            long? value = _single_idPlanningUnit_codec.Read(input);
            if (idPlanningUnit_ == null || value != 0L) {
              IdPlanningUnit = value;
            }
            break;
          }
          case 488: {
            IdQualification = input.ReadInt64();
            break;
          }
          case 496: {
            IdRecalculationProfile = input.ReadInt64();
            break;
          }
          case 504: {
            IdReclassificationSchema = input.ReadInt64();
            break;
          }
          case 514: {
            long? value = _single_idSubstituteWhenResponsible_codec.Read(input);
            if (idSubstituteWhenResponsible_ == null || value != 0L) {
              IdSubstituteWhenResponsible = value;
            }
            break;
          }
          case 522: {
            long? value = _single_idSubstituteWhenResponsible2_codec.Read(input);
            if (idSubstituteWhenResponsible2_ == null || value != 0L) {
              IdSubstituteWhenResponsible2 = value;
            }
            break;
          }
          case 528: {
            IdTimeProfile = input.ReadInt64();
            break;
          }
          case 536: {
            IdTimeProfile2 = input.ReadInt64();
            break;
          }
          case 544: {
            IdTimeProfile3 = input.ReadInt64();
            break;
          }
          case 552: {
            IdUser = input.ReadInt64();
            break;
          }
          case 560: {
            IsProtectedCategory = input.ReadBool();
            break;
          }
          case 568: {
            IsSupervisor = input.ReadBool();
            break;
          }
          case 576: {
            IsSupervisor2 = input.ReadBool();
            break;
          }
          case 586: {
            if (jobsLockingDate_ == null) {
              JobsLockingDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(JobsLockingDate);
            break;
          }
          case 594: {
            LastName = input.ReadString();
            break;
          }
          case 602: {
            if (lastNotificationSent_ == null) {
              LastNotificationSent = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(LastNotificationSent);
            break;
          }
          case 610: {
            LegalIdentificationCode = input.ReadString();
            break;
          }
          case 616: {
            LinkableFromOtherCompaniesEmployees = input.ReadBool();
            break;
          }
          case 626: {
            Mail = input.ReadString();
            break;
          }
          case 634: {
            Mail2 = input.ReadString();
            break;
          }
          case 640: {
            MaritalStatus = (global::Zenrinia.Grpc.Model.Companies.MaritalStatus) input.ReadEnum();
            break;
          }
          case 648: {
            MobilePortalAutomaticGeolocation = input.ReadBool();
            break;
          }
          case 656: {
            MustAuthorizeOvertime = input.ReadBool();
            break;
          }
          case 664: {
            MustAuthorizeOvertimeExceeding = input.ReadInt32();
            break;
          }
          case 672: {
            NoPayExport = input.ReadBool();
            break;
          }
          case 682: {
            Notes = input.ReadString();
            break;
          }
          case 688: {
            OmitFromAttendancesReport = input.ReadBool();
            break;
          }
          case 698: {
            if (partTimePercent_ == null) {
              PartTimePercent = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
            }
            input.ReadMessage(PartTimePercent);
            break;
          }
          case 706: {
            PlanningExclusionBands = input.ReadString();
            break;
          }
          case 714: {
            if (planningForcedStartDate_ == null) {
              PlanningForcedStartDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(PlanningForcedStartDate);
            break;
          }
          case 720: {
            PlanningPreviousTimeMinutes = input.ReadInt32();
            break;
          }
          case 728: {
            PlanningPriority = input.ReadInt32();
            break;
          }
          case 736: {
            PortalSettings = input.ReadInt32();
            break;
          }
          case 746: {
            PortalPassword = input.ReadString();
            break;
          }
          case 754: {
            PostCode = input.ReadString();
            break;
          }
          case 762: {
            ProfessionalRegister = input.ReadString();
            break;
          }
          case 770: {
            if (professionalRegisterDate_ == null) {
              ProfessionalRegisterDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ProfessionalRegisterDate);
            break;
          }
          case 778: {
            ProtectedCategory = input.ReadString();
            break;
          }
          case 786: {
            if (recalculationProfileValidFrom_ == null) {
              RecalculationProfileValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(RecalculationProfileValidFrom);
            break;
          }
          case 794: {
            RegistrationNumber = input.ReadString();
            break;
          }
          case 802: {
            ResidencePermit = input.ReadString();
            break;
          }
          case 810: {
            if (residencePermitExpiry_ == null) {
              ResidencePermitExpiry = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ResidencePermitExpiry);
            break;
          }
          case 818: {
            RisksAndDevicesRemarks = input.ReadString();
            break;
          }
          case 824: {
            Sex = (global::Zenrinia.Grpc.Model.Companies.SexDefinition) input.ReadEnum();
            break;
          }
          case 834: {
            Telephone = input.ReadString();
            break;
          }
          case 842: {
            TelephoneCountryCode = input.ReadString();
            break;
          }
          case 848: {
            TimeProfile2TurnationShift = input.ReadInt32();
            break;
          }
          case 858: {
            if (timeProfile2ValidFrom_ == null) {
              TimeProfile2ValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(TimeProfile2ValidFrom);
            break;
          }
          case 864: {
            TimeProfile3TurnationShift = input.ReadInt32();
            break;
          }
          case 874: {
            if (timeProfile3ValidFrom_ == null) {
              TimeProfile3ValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(TimeProfile3ValidFrom);
            break;
          }
          case 880: {
            TimeProfileTurnationShift = input.ReadInt32();
            break;
          }
          case 890: {
            if (timeProfileValidFrom_ == null) {
              TimeProfileValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(TimeProfileValidFrom);
            break;
          }
          case 898: {
            if (trialPeriodExpiry_ == null) {
              TrialPeriodExpiry = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(TrialPeriodExpiry);
            break;
          }
          case 906: {
            UserExternalReference = input.ReadString();
            break;
          }
          case 914: {
            if (vehicleAmountForKm_ == null) {
              VehicleAmountForKm = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
            }
            input.ReadMessage(VehicleAmountForKm);
            break;
          }
          case 922: {
            VehicleDescription = input.ReadString();
            break;
          }
          case 928: {
            WorkAtNight = input.ReadBool();
            break;
          }
          case 936: {
            YearlyHoursAsMinutes = input.ReadInt32();
            break;
          }
          case 944: {
            CanEditTimesheet = input.ReadBool();
            break;
          }
          case 954: {
            long? value = _single_idAccessProfileTmc_codec.Read(input);
            if (idAccessProfileTmc_ == null || value != 0L) {
              IdAccessProfileTmc = value;
            }
            break;
          }
          case 962: {
            if (judicialRecordExpiry_ == null) {
              JudicialRecordExpiry = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(JudicialRecordExpiry);
            break;
          }
          case 970: {
            Tags = input.ReadString();
            break;
          }
          case 978: {
            Tasks = input.ReadString();
            break;
          }
          case 984: {
            IdEmployee = input.ReadInt64();
            break;
          }
          case 992: {
            ChangedByIdUser = input.ReadInt64();
            break;
          }
          case 1002: {
            if (changedDateTime_ == null) {
              ChangedDateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ChangedDateTime);
            break;
          }
        }
      }
    #endif
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadInt64();
            break;
          }
          case 16: {
            AccessesEnabled = input.ReadBool();
            break;
          }
          case 26: {
            if (accessesFromDate_ == null) {
              AccessesFromDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(AccessesFromDate);
            break;
          }
          case 34: {
            AccessPIN = input.ReadString();
            break;
          }
          case 42: {
            Address = input.ReadString();
            break;
          }
          case 50: {
            Badge1 = input.ReadString();
            break;
          }
          case 58: {
            Badge2 = input.ReadString();
            break;
          }
          case 66: {
            BankIban = input.ReadString();
            break;
          }
          case 74: {
            BankName = input.ReadString();
            break;
          }
          case 82: {
            if (beginTurnationDate_ == null) {
              BeginTurnationDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(BeginTurnationDate);
            break;
          }
          case 90: {
            BirthCity = input.ReadString();
            break;
          }
          case 98: {
            BirthCountryCode = input.ReadString();
            break;
          }
          case 106: {
            if (birthDate_ == null) {
              BirthDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(BirthDate);
            break;
          }
          case 114: {
            BirthDistrict = input.ReadString();
            break;
          }
          case 122: {
            BranchCode = input.ReadString();
            break;
          }
          case 130: {
            Cellphone = input.ReadString();
            break;
          }
          case 138: {
            CellphoneCountryCode = input.ReadString();
            break;
          }
          case 146: {
            Certificate = input.ReadString();
            break;
          }
          case 154: {
            if (certificateDate_ == null) {
              CertificateDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(CertificateDate);
            break;
          }
          case 162: {
            CertificateIssuer = input.ReadString();
            break;
          }
          case 168: {
            ChangePasswordRequired = input.ReadBool();
            break;
          }
          case 178: {
            CitizenshipCode = input.ReadString();
            break;
          }
          case 186: {
            City = input.ReadString();
            break;
          }
          case 192: {
            ClockingsManagementType = (global::Zenrinia.Grpc.Model.Companies.EmployeeClockingsManagementType) input.ReadEnum();
            break;
          }
          case 202: {
            Code = input.ReadString();
            break;
          }
          case 210: {
            Competences = input.ReadString();
            break;
          }
          case 218: {
            if (contractExpiry_ == null) {
              ContractExpiry = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ContractExpiry);
            break;
          }
          case 224: {
            ContractualHoursAsMinutes = input.ReadInt32();
            break;
          }
          case 234: {
            CountryCode = input.ReadString();
            break;
          }
          case 240: {
            DisableMobileClocking = input.ReadBool();
            break;
          }
          case 248: {
            DisableMobilePortal = input.ReadBool();
            break;
          }
          case 256: {
            DisableWebPortal = input.ReadBool();
            break;
          }
          case 266: {
            if (dismissalDate_ == null) {
              DismissalDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(DismissalDate);
            break;
          }
          case 274: {
            District = input.ReadString();
            break;
          }
          case 282: {
            DomicileAddress = input.ReadString();
            break;
          }
          case 290: {
            DomicileCity = input.ReadString();
            break;
          }
          case 298: {
            DomicileCountryCode = input.ReadString();
            break;
          }
          case 306: {
            DomicileDistrict = input.ReadString();
            break;
          }
          case 314: {
            DomicilePostCode = input.ReadString();
            break;
          }
          case 322: {
            EducationalQualification = input.ReadString();
            break;
          }
          case 328: {
            EnableMobileApp = input.ReadBool();
            break;
          }
          case 338: {
            if (expensesLockingDate_ == null) {
              ExpensesLockingDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ExpensesLockingDate);
            break;
          }
          case 346: {
            ExternalReference = input.ReadString();
            break;
          }
          case 354: {
            FirstName = input.ReadString();
            break;
          }
          case 362: {
            if (grossSalary_ == null) {
              GrossSalary = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
            }
            input.ReadMessage(GrossSalary);
            break;
          }
          case 370: {
            if (hiringDate_ == null) {
              HiringDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(HiringDate);
            break;
          }
          case 378: {
            if (hourlyCost_ == null) {
              HourlyCost = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
            }
            input.ReadMessage(HourlyCost);
            break;
          }
          case 384: {
            IdAccessProfile = input.ReadInt64();
            break;
          }
          case 392: {
            IdCompany = input.ReadInt64();
            break;
          }
          case 400: {
            IdContractType = input.ReadInt64();
            break;
          }
          case 408: {
            IdCostCenter = input.ReadInt64();
            break;
          }
          case 418: {
            long? value = _single_idDefaultJob_codec.Read(ref input);
            if (idDefaultJob_ == null || value != 0L) {
              IdDefaultJob = value;
            }
            break;
          }
          case 426: {
            long? value = _single_idDefaultSubJob_codec.Read(ref input);
            if (idDefaultSubJob_ == null || value != 0L) {
              IdDefaultSubJob = value;
            }
            break;
          }
          case 432: {
            IdEmployeeCategory = input.ReadInt64();
            break;
          }
          case 440: {
            IdEmployeeLevel = input.ReadInt64();
            break;
          }
          case 450: {
            long? value = _single_idEmployeeResponsible_codec.Read(ref input);
            if (idEmployeeResponsible_ == null || value != 0L) {
              IdEmployeeResponsible = value;
            }
            break;
          }
          case 458: {
            long? value = _single_idEmployeeResponsible2_codec.Read(ref input);
            if (idEmployeeResponsible2_ == null || value != 0L) {
              IdEmployeeResponsible2 = value;
            }
            break;
          }
          case 472: {
            IdLinkedOtherCompanyEmployee = input.ReadInt64();
            break;
          }
          case 482: {
            long? value = _single_idPlanningUnit_codec.Read(ref input);
            if (idPlanningUnit_ == null || value != 0L) {
              IdPlanningUnit = value;
            }
            break;
          }
          case 488: {
            IdQualification = input.ReadInt64();
            break;
          }
          case 496: {
            IdRecalculationProfile = input.ReadInt64();
            break;
          }
          case 504: {
            IdReclassificationSchema = input.ReadInt64();
            break;
          }
          case 514: {
            long? value = _single_idSubstituteWhenResponsible_codec.Read(ref input);
            if (idSubstituteWhenResponsible_ == null || value != 0L) {
              IdSubstituteWhenResponsible = value;
            }
            break;
          }
          case 522: {
            long? value = _single_idSubstituteWhenResponsible2_codec.Read(ref input);
            if (idSubstituteWhenResponsible2_ == null || value != 0L) {
              IdSubstituteWhenResponsible2 = value;
            }
            break;
          }
          case 528: {
            IdTimeProfile = input.ReadInt64();
            break;
          }
          case 536: {
            IdTimeProfile2 = input.ReadInt64();
            break;
          }
          case 544: {
            IdTimeProfile3 = input.ReadInt64();
            break;
          }
          case 552: {
            IdUser = input.ReadInt64();
            break;
          }
          case 560: {
            IsProtectedCategory = input.ReadBool();
            break;
          }
          case 568: {
            IsSupervisor = input.ReadBool();
            break;
          }
          case 576: {
            IsSupervisor2 = input.ReadBool();
            break;
          }
          case 586: {
            if (jobsLockingDate_ == null) {
              JobsLockingDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(JobsLockingDate);
            break;
          }
          case 594: {
            LastName = input.ReadString();
            break;
          }
          case 602: {
            if (lastNotificationSent_ == null) {
              LastNotificationSent = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(LastNotificationSent);
            break;
          }
          case 610: {
            LegalIdentificationCode = input.ReadString();
            break;
          }
          case 616: {
            LinkableFromOtherCompaniesEmployees = input.ReadBool();
            break;
          }
          case 626: {
            Mail = input.ReadString();
            break;
          }
          case 634: {
            Mail2 = input.ReadString();
            break;
          }
          case 640: {
            MaritalStatus = (global::Zenrinia.Grpc.Model.Companies.MaritalStatus) input.ReadEnum();
            break;
          }
          case 648: {
            MobilePortalAutomaticGeolocation = input.ReadBool();
            break;
          }
          case 656: {
            MustAuthorizeOvertime = input.ReadBool();
            break;
          }
          case 664: {
            MustAuthorizeOvertimeExceeding = input.ReadInt32();
            break;
          }
          case 672: {
            NoPayExport = input.ReadBool();
            break;
          }
          case 682: {
            Notes = input.ReadString();
            break;
          }
          case 688: {
            OmitFromAttendancesReport = input.ReadBool();
            break;
          }
          case 698: {
            if (partTimePercent_ == null) {
              PartTimePercent = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
            }
            input.ReadMessage(PartTimePercent);
            break;
          }
          case 706: {
            PlanningExclusionBands = input.ReadString();
            break;
          }
          case 714: {
            if (planningForcedStartDate_ == null) {
              PlanningForcedStartDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(PlanningForcedStartDate);
            break;
          }
          case 720: {
            PlanningPreviousTimeMinutes = input.ReadInt32();
            break;
          }
          case 728: {
            PlanningPriority = input.ReadInt32();
            break;
          }
          case 736: {
            PortalSettings = input.ReadInt32();
            break;
          }
          case 746: {
            PortalPassword = input.ReadString();
            break;
          }
          case 754: {
            PostCode = input.ReadString();
            break;
          }
          case 762: {
            ProfessionalRegister = input.ReadString();
            break;
          }
          case 770: {
            if (professionalRegisterDate_ == null) {
              ProfessionalRegisterDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ProfessionalRegisterDate);
            break;
          }
          case 778: {
            ProtectedCategory = input.ReadString();
            break;
          }
          case 786: {
            if (recalculationProfileValidFrom_ == null) {
              RecalculationProfileValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(RecalculationProfileValidFrom);
            break;
          }
          case 794: {
            RegistrationNumber = input.ReadString();
            break;
          }
          case 802: {
            ResidencePermit = input.ReadString();
            break;
          }
          case 810: {
            if (residencePermitExpiry_ == null) {
              ResidencePermitExpiry = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ResidencePermitExpiry);
            break;
          }
          case 818: {
            RisksAndDevicesRemarks = input.ReadString();
            break;
          }
          case 824: {
            Sex = (global::Zenrinia.Grpc.Model.Companies.SexDefinition) input.ReadEnum();
            break;
          }
          case 834: {
            Telephone = input.ReadString();
            break;
          }
          case 842: {
            TelephoneCountryCode = input.ReadString();
            break;
          }
          case 848: {
            TimeProfile2TurnationShift = input.ReadInt32();
            break;
          }
          case 858: {
            if (timeProfile2ValidFrom_ == null) {
              TimeProfile2ValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(TimeProfile2ValidFrom);
            break;
          }
          case 864: {
            TimeProfile3TurnationShift = input.ReadInt32();
            break;
          }
          case 874: {
            if (timeProfile3ValidFrom_ == null) {
              TimeProfile3ValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(TimeProfile3ValidFrom);
            break;
          }
          case 880: {
            TimeProfileTurnationShift = input.ReadInt32();
            break;
          }
          case 890: {
            if (timeProfileValidFrom_ == null) {
              TimeProfileValidFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(TimeProfileValidFrom);
            break;
          }
          case 898: {
            if (trialPeriodExpiry_ == null) {
              TrialPeriodExpiry = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(TrialPeriodExpiry);
            break;
          }
          case 906: {
            UserExternalReference = input.ReadString();
            break;
          }
          case 914: {
            if (vehicleAmountForKm_ == null) {
              VehicleAmountForKm = new global::Zenrinia.Grpc.CustomTypes.GrpcDecimal();
            }
            input.ReadMessage(VehicleAmountForKm);
            break;
          }
          case 922: {
            VehicleDescription = input.ReadString();
            break;
          }
          case 928: {
            WorkAtNight = input.ReadBool();
            break;
          }
          case 936: {
            YearlyHoursAsMinutes = input.ReadInt32();
            break;
          }
          case 944: {
            CanEditTimesheet = input.ReadBool();
            break;
          }
          case 954: {
            long? value = _single_idAccessProfileTmc_codec.Read(ref input);
            if (idAccessProfileTmc_ == null || value != 0L) {
              IdAccessProfileTmc = value;
            }
            break;
          }
          case 962: {
            if (judicialRecordExpiry_ == null) {
              JudicialRecordExpiry = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(JudicialRecordExpiry);
            break;
          }
          case 970: {
            Tags = input.ReadString();
            break;
          }
          case 978: {
            Tasks = input.ReadString();
            break;
          }
          case 984: {
            IdEmployee = input.ReadInt64();
            break;
          }
          case 992: {
            ChangedByIdUser = input.ReadInt64();
            break;
          }
          case 1002: {
            if (changedDateTime_ == null) {
              ChangedDateTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ChangedDateTime);
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
