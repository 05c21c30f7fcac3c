/*
 * Translates a company's full configuration in both directions between the domain entity Company2
 * and CompanyDto. ToEntity and ToDto each list every mapped property in a single object
 * initializer. Most properties are copied unchanged, enums are cast across namespaces by numeric
 * value, and date/time fields go through helper extensions. The two methods must be kept in step:
 * a property added to only one side is left at its default on the other, and a round trip loses
 * it. The collection methods call the single-item ones and materialize the results into arrays.
 */
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies
{
    /// <summary>
    /// Keeps no state of its own; each call builds a fresh object from its argument, and all
    /// behaviour lives in the four methods below.
    /// </summary>
    public static class CompanyExtensions 
    {
        /// <summary>
        /// Casts such as (EmployeeRequestApprovalMode2)dto.X convert by underlying integer, not by
        /// name, and C# performs no range check, so a value with no matching member passes through
        /// as an undefined enum value; both enum sets must keep identical numbers.
        /// ClockingsFileFormat and ClockingsFileFormat2 both land in the ClockingsFileFormat2 type.
        /// UnauthorizedIpPortalSettings arrives as a plain int and is cast into
        /// EmployeePortalSetting2. The locking dates use AsDateNoUtc, LastNotificationSentUtc is
        /// read through AsLocalTimeNotNull into LastNotificationSent, and the clocking-import
        /// bounds use AsLocalTime. A null dto throws NullReferenceException.
        /// </summary>
        public static Company2 ToEntity(this CompanyDto dto) 
            => new Company2 
            { 
                AbsenceProofRequestApprovalMode =  (Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequestApprovalMode2)dto.AbsenceProofRequestApprovalMode,
                AbsenceProofRequestNotesRequired =  dto.AbsenceProofRequestNotesRequired,
                AbsenceProofRequestTimeRequired =  dto.AbsenceProofRequestTimeRequired,
                AbsenceProofRequestComputationIgnoreTimes =  dto.AbsenceProofRequestComputationIgnoreTimes,
                AbsenceProofZeroOnNoDueAttendance =  dto.AbsenceProofZeroOnNoDueAttendance,
                Address =  dto.Address,
                AttendanceLockingDate =  dto.AttendanceLockingDate.AsDateNoUtc(),
                AutomaticRecalculationsExecution =  dto.AutomaticRecalculationsExecution,
                AvailabilityRequestApprovalMode =  (Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequestApprovalMode2)dto.AvailabilityRequestApprovalMode,
                AvailabilityRequestNotesRequired =  dto.AvailabilityRequestNotesRequired,
                BankBic =  dto.BankBic,
                BankCuc =  dto.BankCuc,
                BankIban =  dto.BankIban,
                BankName =  dto.BankName,
                BankSia =  dto.BankSia,
                CancellationRequestApprovalMode =  (Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequestApprovalMode2)dto.CancellationRequestApprovalMode,
                CancellationRequestNotesRequired =  dto.CancellationRequestNotesRequired,
                City =  dto.City,
                ClockingRequestApprovalMode =  (Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequestApprovalMode2)dto.ClockingRequestApprovalMode,
                ClockingRequestNotesRequired =  dto.ClockingRequestNotesRequired,
                ClockingsFileFormat =  (Gallerio.Zenrinia.DomainModel.Companies.ClockingsFileFormat2)dto.ClockingsFileFormat,
                ClockingsFileFormat2 =  (Gallerio.Zenrinia.DomainModel.Companies.ClockingsFileFormat2)dto.ClockingsFileFormat2,
                ClockingsFilesPrefix =  dto.ClockingsFilesPrefix,
                ClockingsFilesPrefix2 =  dto.ClockingsFilesPrefix2,
                ClockingsFilesSuffix =  dto.ClockingsFilesSuffix,
                ClockingsFilesSuffix2 =  dto.ClockingsFilesSuffix2,
                Closed =  dto.Closed,
                CompanyPortalIPAddressesWhiteList =  dto.CompanyPortalIPAddressesWhiteList,
                ConfigurationNotes =  dto.ConfigurationNotes,
                DataVisibilityPeriodMonthsForEmployees =  dto.DataVisibilityPeriodMonthsForEmployees,
                DataVisibilityPeriodMonthsForUsers =  dto.DataVisibilityPeriodMonthsForUsers,
                DefaultPayFileFormat =  (Gallerio.Zenrinia.DomainModel.Application.PayFileFormat)dto.DefaultPayFileFormat,
                DoNotPayExportWithAnomalies =  dto.DoNotPayExportWithAnomalies,
                EmployeeCanDeleteApprovedRequest =  dto.EmployeeCanDeleteApprovedRequest,
                EmployeeRequestsAcceptanceTimes =  dto.EmployeeRequestsAcceptanceTimes,
                EmployeeRequestsLockingDate =  dto.EmployeeRequestsLockingDate.AsDateNoUtc(),
                EnableCompanyLevelPortal =  dto.EnableCompanyLevelPortal,
                FreeRequestApprovalMode =  (Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequestApprovalMode2)dto.FreeRequestApprovalMode,
                Id =  dto.Id,
                IdCanteenClockingFormat =  dto.IdCanteenClockingFormat,
                IdCanteenClockingFormat2 =  dto.IdCanteenClockingFormat2,
                IdClockingCustomFormat =  dto.IdClockingCustomFormat,
                IdClockingCustomFormat2 =  dto.IdClockingCustomFormat2,
                IdCompaniesGroup =  dto.IdCompaniesGroup,
                IdCustomConfigurationPayFileFormat =  dto.IdCustomConfigurationPayFileFormat,
                IdDefaultAbsenceVoice =  dto.IdDefaultAbsenceVoice,
                IdDefaultAvailabilityVoice =  dto.IdDefaultAvailabilityVoice,
                IdDefaultIllnessVoice =  dto.IdDefaultIllnessVoice,
                IdDefaultOvertimeVoice =  dto.IdDefaultOvertimeVoice,
                IdDefaultPresenceVoice =  dto.IdDefaultPresenceVoice,
                IdDomain =  dto.IdDomain,
                ImportAccessClockings =  dto.ImportAccessClockings,
                LastNotificationSent =  dto.LastNotificationSentUtc.AsLocalTimeNotNull(),
                LinkPlanningAndAttendances =  dto.LinkPlanningAndAttendances,
                LockClockingsImportFrom =  dto.LockClockingsImportFrom.AsLocalTime(),
                LockClockingsImportUntil =  dto.LockClockingsImportUntil.AsLocalTime(),
                MobilePortalAutomaticGeolocation =  dto.MobilePortalAutomaticGeolocation,
                MobilePortalLogoutAfterClocking =  dto.MobilePortalLogoutAfterClocking,
                Name =  dto.Name,
                Notes =  dto.Notes,
                NotifyExpensesToApprove =  dto.NotifyExpensesToApprove,
                NotificationRecipients =  dto.NotificationRecipients,
                NotificationTimes =  dto.NotificationTimes,
                NotificationsFrequency =  (Gallerio.Zenrinia.DomainModel.Companies.NotificationFrequency2)dto.NotificationsFrequency,
                NotifyResourceAssignedToProject =  dto.NotifyResourceAssignedToProject,
                OvertimeExceedingApprovalMode =  (Gallerio.Zenrinia.DomainModel.Companies.OvertimeExceedingApprovalMode)dto.OvertimeExceedingApprovalMode,
                OvertimeRequestApprovalMode =  (Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequestApprovalMode2)dto.OvertimeRequestApprovalMode,
                OvertimeRequestNotesRequired =  dto.OvertimeRequestNotesRequired,
                OvertimeRequestTimeRequired =  dto.OvertimeRequestTimeRequired,
                OvertimeRequestComputationIgnoreTimes =  dto.OvertimeRequestComputationIgnoreTimes,
                PayCode =  dto.PayCode,
                PortalActAsIdTerminal =  dto.PortalActAsIdTerminal,
                PortalAuthMode =  (Gallerio.Zenrinia.DomainModel.Companies.PortalAuthMode)dto.PortalAuthMode,
                PostalCode =  dto.PostalCode,
                ResponsiblesCanApproveExpenses =  dto.ResponsiblesCanApproveExpenses,
                ResponsiblesCanApproveJobs =  dto.ResponsiblesCanApproveJobs,
                ResponsiblesCanEnterRequests =  dto.ResponsiblesCanEnterRequests,
                ResponsiblesCanPlanTimetables =  dto.ResponsiblesCanPlanTimetables,
                SendAnomalyNotificationsToEmployeesInApp =  dto.SendAnomalyNotificationsToEmployeesInApp,
                SendAnomalyNotificationsToEmployeesByMail =  dto.SendAnomalyNotificationsToEmployeesByMail,
                SendNotificationsToEmployees =  dto.SendNotificationsToEmployees,
                SendNotificationsToOffice =  dto.SendNotificationsToOffice,
                SendNotificationsToResponsibles =  dto.SendNotificationsToResponsibles,
                SendNotificationsToResponsiblesSubstitutes =  dto.SendNotificationsToResponsiblesSubstitutes,
                State =  (Gallerio.Zenrinia.DomainModel.Companies.CompanyState)dto.State,
                StoreClockingsDetails =  dto.StoreClockingsDetails,
                StrictPasswordHandling =  dto.StrictPasswordHandling,
                SupervisorApproveForResponsibles =  dto.SupervisorApproveForResponsibles,
                VatNumber =  dto.VatNumber,
                WebMobilePortalAccesses =  dto.WebMobilePortalAccesses,
                UnauthorizedIpPortalSettings =  (EmployeePortalSetting2)dto.UnauthorizedIpPortalSettings,
                RestrictedAccessForUnauthorizedIpEnabled =  dto.RestrictedAccessForUnauthorizedIpEnabled
            };

        /// <summary>
        /// Mirror of ToEntity: the enum casts run the other way by number,
        /// UnauthorizedIpPortalSettings is turned back into an int, and times are written with
        /// AsTimestampNoUtc for the two locking dates and AsTimestampUtc for LastNotificationSent
        /// and the clocking-import bounds. LockClockingsImportFrom goes out through AsTimestampUtc
        /// but comes back through AsLocalTime, so a round trip is exact only if those helpers
        /// invert each other. Property order differs from ToEntity in places, such as
        /// Notes/NotifyExpensesToApprove and the two anomaly flags, so compare the two sides by
        /// name, not position.
        /// </summary>
        public static CompanyDto ToDto(this Company2 entity) 
            => new CompanyDto 
            { 
                   AbsenceProofRequestApprovalMode = (Zenrinia.Grpc.Model.Companies.EmployeeRequestApprovalMode)entity.AbsenceProofRequestApprovalMode, 
                   AbsenceProofRequestNotesRequired = entity.AbsenceProofRequestNotesRequired, 
                   AbsenceProofRequestTimeRequired = entity.AbsenceProofRequestTimeRequired, 
                   AbsenceProofRequestComputationIgnoreTimes = entity.AbsenceProofRequestComputationIgnoreTimes, 
                   AbsenceProofZeroOnNoDueAttendance = entity.AbsenceProofZeroOnNoDueAttendance, 
                   Address = entity.Address, 
                   AttendanceLockingDate = entity.AttendanceLockingDate.AsTimestampNoUtc(), 
                   AutomaticRecalculationsExecution = entity.AutomaticRecalculationsExecution, 
                   AvailabilityRequestApprovalMode = (Zenrinia.Grpc.Model.Companies.EmployeeRequestApprovalMode)entity.AvailabilityRequestApprovalMode, 
                   AvailabilityRequestNotesRequired = entity.AvailabilityRequestNotesRequired, 
                   BankBic = entity.BankBic, 
                   BankCuc = entity.BankCuc, 
                   BankIban = entity.BankIban, 
                   BankName = entity.BankName, 
                   BankSia = entity.BankSia, 
                   CancellationRequestApprovalMode = (Zenrinia.Grpc.Model.Companies.EmployeeRequestApprovalMode)entity.CancellationRequestApprovalMode, 
                   CancellationRequestNotesRequired = entity.CancellationRequestNotesRequired, 
                   City = entity.City, 
                   ClockingRequestApprovalMode = (Zenrinia.Grpc.Model.Companies.EmployeeRequestApprovalMode)entity.ClockingRequestApprovalMode, 
                   ClockingRequestNotesRequired = entity.ClockingRequestNotesRequired, 
                   ClockingsFileFormat = (Zenrinia.Grpc.Model.Companies.ClockingsFileFormat)entity.ClockingsFileFormat, 
                   ClockingsFileFormat2 = (Zenrinia.Grpc.Model.Companies.ClockingsFileFormat)entity.ClockingsFileFormat2, 
                   ClockingsFilesPrefix = entity.ClockingsFilesPrefix, 
                   ClockingsFilesPrefix2 = entity.ClockingsFilesPrefix2, 
                   ClockingsFilesSuffix = entity.ClockingsFilesSuffix, 
                   ClockingsFilesSuffix2 = entity.ClockingsFilesSuffix2, 
                   Closed = entity.Closed, 
                   CompanyPortalIPAddressesWhiteList = entity.CompanyPortalIPAddressesWhiteList, 
                   ConfigurationNotes = entity.ConfigurationNotes, 
                   DataVisibilityPeriodMonthsForEmployees = entity.DataVisibilityPeriodMonthsForEmployees, 
                   DataVisibilityPeriodMonthsForUsers = entity.DataVisibilityPeriodMonthsForUsers, 
                   DefaultPayFileFormat = (Zenrinia.Grpc.Model.Application.PayFileFormat)entity.DefaultPayFileFormat, 
                   DoNotPayExportWithAnomalies = entity.DoNotPayExportWithAnomalies, 
                   EmployeeCanDeleteApprovedRequest = entity.EmployeeCanDeleteApprovedRequest, 
                   EmployeeRequestsAcceptanceTimes = entity.EmployeeRequestsAcceptanceTimes, 
                   EmployeeRequestsLockingDate = entity.EmployeeRequestsLockingDate.AsTimestampNoUtc(), 
                   EnableCompanyLevelPortal = entity.EnableCompanyLevelPortal, 
                   FreeRequestApprovalMode = (Zenrinia.Grpc.Model.Companies.EmployeeRequestApprovalMode)entity.FreeRequestApprovalMode, 
                   Id = entity.Id, 
                   IdCanteenClockingFormat = entity.IdCanteenClockingFormat, 
                   IdCanteenClockingFormat2 = entity.IdCanteenClockingFormat2, 
                   IdClockingCustomFormat = entity.IdClockingCustomFormat, 
                   IdClockingCustomFormat2 = entity.IdClockingCustomFormat2, 
                   IdCompaniesGroup = entity.IdCompaniesGroup, 
                   IdCustomConfigurationPayFileFormat = entity.IdCustomConfigurationPayFileFormat, 
                   IdDefaultAbsenceVoice = entity.IdDefaultAbsenceVoice, 
                   IdDefaultAvailabilityVoice = entity.IdDefaultAvailabilityVoice, 
                   IdDefaultIllnessVoice = entity.IdDefaultIllnessVoice, 
                   IdDefaultOvertimeVoice = entity.IdDefaultOvertimeVoice, 
                   IdDefaultPresenceVoice = entity.IdDefaultPresenceVoice, 
                   IdDomain = entity.IdDomain, 
                   ImportAccessClockings = entity.ImportAccessClockings, 
                   LastNotificationSentUtc = entity.LastNotificationSent.AsTimestampUtc(), 
                   LinkPlanningAndAttendances = entity.LinkPlanningAndAttendances, 
                   LockClockingsImportFrom = entity.LockClockingsImportFrom.AsTimestampUtc(), 
                   LockClockingsImportUntil = entity.LockClockingsImportUntil.AsTimestampUtc(), 
                   MobilePortalAutomaticGeolocation = entity.MobilePortalAutomaticGeolocation, 
                   MobilePortalLogoutAfterClocking = entity.MobilePortalLogoutAfterClocking, 
                   Name = entity.Name, 
                   NotifyExpensesToApprove = entity.NotifyExpensesToApprove,
                   Notes = entity.Notes, 
                   NotificationRecipients = entity.NotificationRecipients, 
                   NotificationTimes = entity.NotificationTimes, 
                   NotificationsFrequency = (Zenrinia.Grpc.Model.Companies.NotificationFrequency)entity.NotificationsFrequency, 
                   NotifyResourceAssignedToProject = entity.NotifyResourceAssignedToProject, 
                   OvertimeExceedingApprovalMode = (Zenrinia.Grpc.Model.Companies.OvertimeExceedingApprovalMode)entity.OvertimeExceedingApprovalMode, 
                   OvertimeRequestApprovalMode = (Zenrinia.Grpc.Model.Companies.EmployeeRequestApprovalMode)entity.OvertimeRequestApprovalMode, 
                   OvertimeRequestNotesRequired = entity.OvertimeRequestNotesRequired, 
                   OvertimeRequestTimeRequired = entity.OvertimeRequestTimeRequired, 
                   OvertimeRequestComputationIgnoreTimes = entity.OvertimeRequestComputationIgnoreTimes, 
                   PayCode = entity.PayCode, 
                   PortalActAsIdTerminal = entity.PortalActAsIdTerminal, 
                   PortalAuthMode = (Zenrinia.Grpc.Model.Companies.PortalAuthMode)entity.PortalAuthMode, 
                   PostalCode = entity.PostalCode, 
                   ResponsiblesCanApproveExpenses = entity.ResponsiblesCanApproveExpenses,
                   ResponsiblesCanApproveJobs = entity.ResponsiblesCanApproveJobs,
                   ResponsiblesCanEnterRequests = entity.ResponsiblesCanEnterRequests, 
                   ResponsiblesCanPlanTimetables = entity.ResponsiblesCanPlanTimetables, 
                   SendAnomalyNotificationsToEmployeesByMail = entity.SendAnomalyNotificationsToEmployeesByMail, 
                   SendAnomalyNotificationsToEmployeesInApp = entity.SendAnomalyNotificationsToEmployeesInApp, 
                   SendNotificationsToEmployees = entity.SendNotificationsToEmployees,
                   SendNotificationsToOffice = entity.SendNotificationsToOffice, 
                   SendNotificationsToResponsibles = entity.SendNotificationsToResponsibles, 
                   SendNotificationsToResponsiblesSubstitutes = entity.SendNotificationsToResponsiblesSubstitutes, 
                   State = (Zenrinia.Grpc.Model.Companies.CompanyState)entity.State, 
                   StoreClockingsDetails = entity.StoreClockingsDetails, 
                   StrictPasswordHandling = entity.StrictPasswordHandling, 
                   SupervisorApproveForResponsibles = entity.SupervisorApproveForResponsibles, 
                   VatNumber = entity.VatNumber, 
                   WebMobilePortalAccesses = entity.WebMobilePortalAccesses, 
                   UnauthorizedIpPortalSettings = (int)entity.UnauthorizedIpPortalSettings, 
                   RestrictedAccessForUnauthorizedIpEnabled = entity.RestrictedAccessForUnauthorizedIpEnabled
            };

        /// <summary>
        /// ToArray forces every ToDto call at once, so a null element throws here rather than
        /// during later enumeration, and the result is a snapshot unaffected by later changes to
        /// the source. A null entities argument makes Select throw ArgumentNullException.
        /// </summary>
        public static IEnumerable<CompanyDto> ToDtos(this IEnumerable<Company2> entities) 
            => entities.Select( o => o.ToDto()).ToArray( );

        /// <summary>
        /// Same eager pattern inbound; each resulting Company2 is a new object built by ToEntity.
        /// </summary>
        public static IEnumerable<Company2> ToEntities(this IEnumerable<CompanyDto> entities) 
            => entities.Select( o => o.ToEntity()).ToArray( );
    }
}
