/*
 * Converts employee history records between the gRPC message type and the domain entity, in both
 * directions and for single items or sequences. ToEntity and ToDto copy each property by name, and
 * the sequence methods only call those two on each element and collect the results into an array.
 * No state is kept between calls, so the methods can be called in any order. Enum fields cross as
 * their underlying numbers, so each domain enum and its wire counterpart must keep the same
 * numeric values for a round trip to return the same member.
 */
using System.Linq;
using GrpcExtensionsNoUtc = Zenrinia.Grpc.Shared.Extensions.GrpcExtensions;
using GrpcExtensionsUtc = Zenrinia.Grpc.Shared.Extensions.Utc.GrpcExtensions;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies;

/// <summary>
/// Holds only static extension methods and no fields. A property added to the mapping has to be
/// added to both ToEntity and ToDto; otherwise it is dropped on the way through one side and the
/// new object keeps that property's default value. Entity properties not named in ToEntity are left
/// at whatever default the entity type gives them.
/// </summary>
public static class EmployeeHistoryExtensions
{
    /// <summary>
    /// Builds a new entity from a wire message. Text and numeric fields are copied as they are.
    /// Calendar dates go through the NoUtc date helpers. BeginTurnationDate and BirthDate use the
    /// NotNull variant, so they always get a value. ChangedDateTime and LastNotificationSent are
    /// the two points in time: they are read back as local time here and sent out through
    /// AsTimestampUtc in ToDto. Any new point-in-time field should follow that same pair, and any
    /// new date field should follow the NoUtc pair. HiringDate and TimeProfileValidFrom are
    /// read with ToDateTime instead of a date helper.
    /// PortalSettings arrives as an integer and is cast to EmployeePortalSetting2. A C# enum cast
    /// never checks the value, so an undefined number passes through unchanged and does not throw.
    /// A null dto throws NullReferenceException on the first property read.
    /// </summary>
    public static Gallerio.Zenrinia.DomainModel.Companies.EmployeeHistory2 ToEntity
        (this Grpc.Model.Companies.EmployeeHistoryDto dto)
        => new()
        {
            AccessPIN = dto.AccessPIN,
            AccessesEnabled = dto.AccessesEnabled,
            AccessesFromDate = dto.AccessesFromDate.AsDateNoUtc(),
            Address = dto.Address,
            Badge1 = dto.Badge1,
            Badge2 = dto.Badge2,
            BankIban = dto.BankIban,
            BankName = dto.BankName,
            BeginTurnationDate = dto.BeginTurnationDate.AsDateNoUtcNotNull(),
            BirthCity = dto.BirthCity,
            BirthCountryCode = dto.BirthCountryCode,
            BirthDate = dto.BirthDate.AsDateNoUtcNotNull(),
            BirthDistrict = dto.BirthDistrict,
            BranchCode = dto.BranchCode,
            CanEditTimesheet = dto.CanEditTimesheet,
            Cellphone = dto.Cellphone,
            CellphoneCountryCode = dto.CellphoneCountryCode,
            Certificate = dto.Certificate,
            CertificateDate = dto.CertificateDate.AsDateNoUtc(),
            CertificateIssuer = dto.CertificateIssuer,
            ChangedByIdUser = dto.ChangedByIdUser,
            ChangedDateTime = dto.ChangedDateTime.AsLocalTimeNotNull(),
            ChangePasswordRequired = dto.ChangePasswordRequired,
            CitizenshipCode = dto.CitizenshipCode,
            City = dto.City,
            ClockingsManagementType = (Gallerio.Zenrinia.DomainModel.Companies.EmployeeClockingsManagementType2)dto.ClockingsManagementType,
            Code = dto.Code,
            Competences = dto.Competences,
            ContractExpiry = dto.ContractExpiry.AsDateNoUtc(),
            ContractualHoursAsMinutes = dto.ContractualHoursAsMinutes,
            CountryCode = dto.CountryCode,
            DisableMobileClocking = dto.DisableMobileClocking,
            DisableMobilePortal = dto.DisableMobilePortal,
            DisableWebPortal = dto.DisableWebPortal,
            DismissalDate = dto.DismissalDate.AsDateNoUtcNotNull(),
            District = dto.District,
            DomicileAddress = dto.DomicileAddress,
            DomicileCity = dto.DomicileCity,
            DomicileCountryCode = dto.DomicileCountryCode,
            DomicileDistrict = dto.DomicileDistrict,
            DomicilePostCode = dto.DomicilePostCode,
            EducationalQualification = dto.EducationalQualification,
            EnableMobileApp = dto.EnableMobileApp,
            ExpensesLockingDate = dto.ExpensesLockingDate.AsDateNoUtc(),
            ExternalReference = dto.ExternalReference,
            FirstName = dto.FirstName,
            GrossSalary = dto.GrossSalary,
            HiringDate = dto.HiringDate.ToDateTime(),
            HourlyCost = dto.HourlyCost,
            Id = dto.Id,
            IdAccessProfile = dto.IdAccessProfile,
            IdAccessProfileTmc = dto.IdAccessProfileTmc,
            IdCompany = dto.IdCompany,
            IdContractType = dto.IdContractType,
            IdCostCenter = dto.IdCostCenter,
            IdDefaultJob = dto.IdDefaultJob,
            IdDefaultSubJob = dto.IdDefaultSubJob,
            IdEmployeeCategory = dto.IdEmployeeCategory,
            IdEmployeeLevel = dto.IdEmployeeLevel,
            IdEmployeeResponsible = dto.IdEmployeeResponsible,
            IdEmployeeResponsible2 = dto.IdEmployeeResponsible2,
            IdLinkedOtherCompanyEmployee = dto.IdLinkedOtherCompanyEmployee,
            IdPlanningUnit = dto.IdPlanningUnit,
            IdQualification = dto.IdQualification,
            IdRecalculationProfile = dto.IdRecalculationProfile,
            IdReclassificationSchema = dto.IdReclassificationSchema,
            IdSubstituteWhenResponsible = dto.IdSubstituteWhenResponsible,
            IdSubstituteWhenResponsible2 = dto.IdSubstituteWhenResponsible2,
            IdTimeProfile = dto.IdTimeProfile,
            IdTimeProfile2 = dto.IdTimeProfile2,
            IdTimeProfile3 = dto.IdTimeProfile3,
            IdUser = dto.IdUser,
            IsProtectedCategory = dto.IsProtectedCategory,
            IsSupervisor = dto.IsSupervisor,
            IsSupervisor2 = dto.IsSupervisor2,
            JobsLockingDate = dto.JobsLockingDate.AsDateNoUtc(),
            JudicialRecordExpiry = dto.JudicialRecordExpiry.AsDateNoUtc(),
            LastName = dto.LastName,
            LastNotificationSent = dto.LastNotificationSent.AsLocalTimeNotNull(),
            LegalIdentificationCode = dto.LegalIdentificationCode,
            LinkableFromOtherCompaniesEmployees = dto.LinkableFromOtherCompaniesEmployees,
            Mail = dto.Mail,
            Mail2 = dto.Mail2,
            MaritalStatus = (Gallerio.Zenrinia.DomainModel.Companies.MaritalStatus2)dto.MaritalStatus,
            MobilePortalAutomaticGeolocation = dto.MobilePortalAutomaticGeolocation,
            MustAuthorizeOvertime = dto.MustAuthorizeOvertime,
            MustAuthorizeOvertimeExceeding = dto.MustAuthorizeOvertimeExceeding,
            NoPayExport = dto.NoPayExport,
            Notes = dto.Notes,
            OmitFromAttendancesReport = dto.OmitFromAttendancesReport,
            PartTimePercent = dto.PartTimePercent,
            PlanningExclusionBands = dto.PlanningExclusionBands,
            PlanningForcedStartDate = dto.PlanningForcedStartDate.AsDateNoUtc(),
            PlanningPreviousTimeMinutes = dto.PlanningPreviousTimeMinutes,
            PlanningPriority = dto.PlanningPriority,
            PortalSettings = (Gallerio.Zenrinia.DomainModel.Companies.EmployeePortalSetting2)dto.PortalSettings,
            PortalPassword = dto.PortalPassword,
            PostCode = dto.PostCode,
            ProfessionalRegister = dto.ProfessionalRegister,
            ProfessionalRegisterDate = dto.ProfessionalRegisterDate.AsDateNoUtc(),
            ProtectedCategory = dto.ProtectedCategory,
            RecalculationProfileValidFrom = dto.RecalculationProfileValidFrom.AsDateNoUtc(),
            RegistrationNumber = dto.RegistrationNumber,
            ResidencePermit = dto.ResidencePermit,
            ResidencePermitExpiry = dto.ResidencePermitExpiry.AsDateNoUtc(),
            RisksAndDevicesRemarks = dto.RisksAndDevicesRemarks,
            Sex = (Gallerio.Zenrinia.DomainModel.Companies.SexDefinition)dto.Sex,
            Tags = dto.Tags,
            Tasks = dto.Tasks,
            Telephone = dto.Telephone,
            TelephoneCountryCode = dto.TelephoneCountryCode,
            TimeProfile2TurnationShift = dto.TimeProfile2TurnationShift,
            TimeProfile2ValidFrom = dto.TimeProfile2ValidFrom.AsDateNoUtcNotNull(),
            TimeProfile3TurnationShift = dto.TimeProfile3TurnationShift,
            TimeProfile3ValidFrom = dto.TimeProfile3ValidFrom.AsDateNoUtcNotNull(),
            TimeProfileTurnationShift = dto.TimeProfileTurnationShift,
            TimeProfileValidFrom = dto.TimeProfileValidFrom.ToDateTime(),
            TrialPeriodExpiry = dto.TrialPeriodExpiry.AsDateNoUtc(),
            UserExternalReference = dto.UserExternalReference,
            VehicleAmountForKm = dto.VehicleAmountForKm,
            VehicleDescription = dto.VehicleDescription,
            WorkAtNight = dto.WorkAtNight,
            YearlyHoursAsMinutes = dto.YearlyHoursAsMinutes,
        };

    /// <summary>
    /// Builds a new wire message from an entity. Every date property other than ChangedDateTime and
    /// LastNotificationSent goes out through AsTimestampNoUtc, including HiringDate and
    /// TimeProfileValidFrom, and those two go out through AsTimestampUtc. Seven string properties
    /// are coalesced to string.Empty, so a null there is sent as an empty string. Because ToEntity
    /// copies strings unchanged, an entity with Tasks null comes back from a round trip with Tasks
    /// equal to "". Enums are cast by number and PortalSettings is cast to int, so a value of 5 on
    /// the entity is sent as 5. A null entity throws NullReferenceException on the first property
    /// read.
    /// </summary>
    public static Grpc.Model.Companies.EmployeeHistoryDto ToDto
        (this Gallerio.Zenrinia.DomainModel.Companies.EmployeeHistory2 entity)
        => new()
        {
            AccessPIN = entity.AccessPIN,
            AccessesEnabled = entity.AccessesEnabled,
            AccessesFromDate = entity.AccessesFromDate.AsTimestampNoUtc(),
            Address = entity.Address,
            Badge1 = entity.Badge1,
            Badge2 = entity.Badge2,
            BankIban = entity.BankIban,
            BankName = entity.BankName,
            BeginTurnationDate = entity.BeginTurnationDate.AsTimestampNoUtc(),
            BirthCity = entity.BirthCity,
            BirthCountryCode = entity.BirthCountryCode,
            BirthDate = entity.BirthDate.AsTimestampNoUtc(),
            BirthDistrict = entity.BirthDistrict,
            BranchCode = entity.BranchCode,
            CanEditTimesheet = entity.CanEditTimesheet,
            Cellphone = entity.Cellphone,
            CellphoneCountryCode = entity.CellphoneCountryCode,
            Certificate = entity.Certificate,
            CertificateDate = entity.CertificateDate.AsTimestampNoUtc(),
            CertificateIssuer = entity.CertificateIssuer,
            ChangedByIdUser = entity.ChangedByIdUser,
            ChangedDateTime = entity.ChangedDateTime.AsTimestampUtc(),
            ChangePasswordRequired = entity.ChangePasswordRequired,
            CitizenshipCode = entity.CitizenshipCode ?? string.Empty,
            City = entity.City,
            ClockingsManagementType = (Zenrinia.Grpc.Model.Companies.EmployeeClockingsManagementType)entity.ClockingsManagementType,
            Code = entity.Code,
            Competences = entity.Competences ?? string.Empty,
            ContractExpiry = entity.ContractExpiry.AsTimestampNoUtc(),
            ContractualHoursAsMinutes = entity.ContractualHoursAsMinutes,
            CountryCode = entity.CountryCode,
            DisableMobileClocking = entity.DisableMobileClocking,
            DisableMobilePortal = entity.DisableMobilePortal,
            DisableWebPortal = entity.DisableWebPortal,
            DismissalDate = entity.DismissalDate.AsTimestampNoUtc(),
            District = entity.District,
            DomicileAddress = entity.DomicileAddress,
            DomicileCity = entity.DomicileCity,
            DomicileCountryCode = entity.DomicileCountryCode,
            DomicileDistrict = entity.DomicileDistrict,
            DomicilePostCode = entity.DomicilePostCode,
            EducationalQualification = entity.EducationalQualification,
            EnableMobileApp = entity.EnableMobileApp,
            ExpensesLockingDate = entity.ExpensesLockingDate.AsTimestampNoUtc(),
            ExternalReference = entity.ExternalReference,
            FirstName = entity.FirstName,
            GrossSalary = entity.GrossSalary,
            HiringDate = entity.HiringDate.AsTimestampNoUtc(),
            HourlyCost = entity.HourlyCost,
            Id = entity.Id,
            IdAccessProfile = entity.IdAccessProfile,
            IdAccessProfileTmc = entity.IdAccessProfileTmc,
            IdCompany = entity.IdCompany,
            IdContractType = entity.IdContractType,
            IdCostCenter = entity.IdCostCenter,
            IdDefaultJob = entity.IdDefaultJob,
            IdDefaultSubJob = entity.IdDefaultSubJob,
            IdEmployeeCategory = entity.IdEmployeeCategory,
            IdEmployeeLevel = entity.IdEmployeeLevel,
            IdEmployeeResponsible = entity.IdEmployeeResponsible,
            IdEmployeeResponsible2 = entity.IdEmployeeResponsible2,
            IdLinkedOtherCompanyEmployee = entity.IdLinkedOtherCompanyEmployee,
            IdPlanningUnit = entity.IdPlanningUnit,
            IdQualification = entity.IdQualification,
            IdRecalculationProfile = entity.IdRecalculationProfile,
            IdReclassificationSchema = entity.IdReclassificationSchema,
            IdSubstituteWhenResponsible = entity.IdSubstituteWhenResponsible,
            IdSubstituteWhenResponsible2 = entity.IdSubstituteWhenResponsible2,
            IdTimeProfile = entity.IdTimeProfile,
            IdTimeProfile2 = entity.IdTimeProfile2,
            IdTimeProfile3 = entity.IdTimeProfile3,
            IdUser = entity.IdUser,
            IsProtectedCategory = entity.IsProtectedCategory,
            IsSupervisor = entity.IsSupervisor,
            IsSupervisor2 = entity.IsSupervisor2,
            JobsLockingDate = entity.JobsLockingDate.AsTimestampNoUtc(),
            JudicialRecordExpiry = entity.JudicialRecordExpiry.AsTimestampNoUtc(),
            LastName = entity.LastName,
            LastNotificationSent = entity.LastNotificationSent.AsTimestampUtc(),
            LegalIdentificationCode = entity.LegalIdentificationCode,
            LinkableFromOtherCompaniesEmployees = entity.LinkableFromOtherCompaniesEmployees,
            Mail = entity.Mail,
            Mail2 = entity.Mail2,
            MaritalStatus = (Zenrinia.Grpc.Model.Companies.MaritalStatus)entity.MaritalStatus,
            MobilePortalAutomaticGeolocation = entity.MobilePortalAutomaticGeolocation,
            MustAuthorizeOvertime = entity.MustAuthorizeOvertime,
            MustAuthorizeOvertimeExceeding = entity.MustAuthorizeOvertimeExceeding,
            NoPayExport = entity.NoPayExport,
            Notes = entity.Notes,
            OmitFromAttendancesReport = entity.OmitFromAttendancesReport,
            PartTimePercent = entity.PartTimePercent,
            PlanningExclusionBands = entity.PlanningExclusionBands ?? string.Empty,
            PlanningForcedStartDate = entity.PlanningForcedStartDate.AsTimestampNoUtc(),
            PlanningPreviousTimeMinutes = entity.PlanningPreviousTimeMinutes,
            PlanningPriority = entity.PlanningPriority,
            PortalSettings = (int)entity.PortalSettings,
            PortalPassword = entity.PortalPassword,
            PostCode = entity.PostCode,
            ProfessionalRegister = entity.ProfessionalRegister,
            ProfessionalRegisterDate = entity.ProfessionalRegisterDate.AsTimestampNoUtc(),
            ProtectedCategory = entity.ProtectedCategory ?? string.Empty,
            RecalculationProfileValidFrom = entity.RecalculationProfileValidFrom.AsTimestampNoUtc(),
            RegistrationNumber = entity.RegistrationNumber,
            ResidencePermit = entity.ResidencePermit,
            ResidencePermitExpiry = entity.ResidencePermitExpiry.AsTimestampNoUtc(),
            RisksAndDevicesRemarks = entity.RisksAndDevicesRemarks ?? string.Empty,
            Sex = (Zenrinia.Grpc.Model.Companies.SexDefinition)entity.Sex,
            Tags = entity.Tags,
            Tasks = entity.Tasks ?? string.Empty,
            Telephone = entity.Telephone,
            TelephoneCountryCode = entity.TelephoneCountryCode,
            TimeProfile2TurnationShift = entity.TimeProfile2TurnationShift,
            TimeProfile2ValidFrom = entity.TimeProfile2ValidFrom.AsTimestampNoUtc(),
            TimeProfile3TurnationShift = entity.TimeProfile3TurnationShift,
            TimeProfile3ValidFrom = entity.TimeProfile3ValidFrom.AsTimestampNoUtc(),
            TimeProfileTurnationShift = entity.TimeProfileTurnationShift,
            TimeProfileValidFrom = entity.TimeProfileValidFrom.AsTimestampNoUtc(),
            TrialPeriodExpiry = entity.TrialPeriodExpiry.AsTimestampNoUtc(),
            UserExternalReference = entity.UserExternalReference ?? string.Empty,
            VehicleAmountForKm = entity.VehicleAmountForKm,
            VehicleDescription = entity.VehicleDescription,
            WorkAtNight = entity.WorkAtNight,
            YearlyHoursAsMinutes = entity.YearlyHoursAsMinutes,
        };

    /// <summary>
    /// Calls ToDto for each entity and materialises the results with ToArray, so every element is
    /// converted before the method returns. Later changes to the source sequence do not affect the
    /// returned array. An empty input gives an empty array. A null element throws
    /// NullReferenceException inside ToDto during this call rather than during a later enumeration,
    /// and a null sequence is rejected by Select with ArgumentNullException. The declared return
    /// type is IEnumerable, but the object returned is an array.
    /// </summary>
    public static System.Collections.Generic.IEnumerable<Grpc.Model.Companies.EmployeeHistoryDto> ToDtos
        (this System.Collections.Generic.IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.EmployeeHistory2> entities)
        => entities.Select(o => o.ToDto()).ToArray();

    /// <summary>
    /// Uses the same eager pattern in the other direction: each message goes through ToEntity, and
    /// the new entities are collected into an array at once. The whole input is therefore converted
    /// and held in memory when this method is called. If ToEntity throws for any one element, for
    /// example on a null message, the call fails as a whole and no partial array is returned. An
    /// empty input gives an empty array.
    /// </summary>
    public static System.Collections.Generic.IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.EmployeeHistory2> ToEntities
        (this System.Collections.Generic.IEnumerable<Grpc.Model.Companies.EmployeeHistoryDto> entities)
        => entities.Select(o => o.ToEntity()).ToArray();
}
