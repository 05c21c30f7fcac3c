namespace Gallerio.Zenrinia.Data {
    /// <summary>
    ///   A class of strongly typed resources.
    /// </summary>
    public partial class DataStrings {
        
        /// <summary>
        ///   Localizes ApiApplication.
        /// </summary>
        public static string ApiApplication {
            get {
                return ResourceManager.GetString("ApiApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ApiApplications_ApplicationName.
        /// </summary>
        public static string ApiApplications_ApplicationName {
            get {
                return ResourceManager.GetString("ApiApplications_ApplicationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ApiApplications_ApplicationType.
        /// </summary>
        public static string ApiApplications_ApplicationType {
            get {
                return ResourceManager.GetString("ApiApplications_ApplicationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ApiApplications_ClientId.
        /// </summary>
        public static string ApiApplications_ClientId {
            get {
                return ResourceManager.GetString("ApiApplications_ClientId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ApiApplications_Scope.
        /// </summary>
        public static string ApiApplications_Scope {
            get {
                return ResourceManager.GetString("ApiApplications_Scope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCausals_Description.
        /// </summary>
        public static string ClockingCausals_Description {
            get {
                return ResourceManager.GetString("ClockingCausals_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCausals_DoNotPrintOnTimeSheet.
        /// </summary>
        public static string ClockingCausals_DoNotPrintOnTimeSheet {
            get {
                return ResourceManager.GetString("ClockingCausals_DoNotPrintOnTimeSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCausals_DoNotRemoveClockings.
        /// </summary>
        public static string ClockingCausals_DoNotRemoveClockings {
            get {
                return ResourceManager.GetString("ClockingCausals_DoNotRemoveClockings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCausals_DoNotRemoveFromCounters.
        /// </summary>
        public static string ClockingCausals_DoNotRemoveFromCounters {
            get {
                return ResourceManager.GetString("ClockingCausals_DoNotRemoveFromCounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCausals_DoNotShowOnTimeSheet.
        /// </summary>
        public static string ClockingCausals_DoNotShowOnTimeSheet {
            get {
                return ResourceManager.GetString("ClockingCausals_DoNotShowOnTimeSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCausals_ExcludeFromAbsenceCounters.
        /// </summary>
        public static string ClockingCausals_ExcludeFromAbsenceCounters {
            get {
                return ResourceManager.GetString("ClockingCausals_ExcludeFromAbsenceCounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCausals_IdBaseVoice.
        /// </summary>
        public static string ClockingCausals_IdBaseVoice {
            get {
                return ResourceManager.GetString("ClockingCausals_IdBaseVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCausals_IdReclassificationSchema.
        /// </summary>
        public static string ClockingCausals_IdReclassificationSchema {
            get {
                return ResourceManager.GetString("ClockingCausals_IdReclassificationSchema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCausals_IgnoreForAbsentsPresentsComputation.
        /// </summary>
        public static string ClockingCausals_IgnoreForAbsentsPresentsComputation {
            get {
                return ResourceManager.GetString("ClockingCausals_IgnoreForAbsentsPresentsComputation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCausals_IgnoreForComputation.
        /// </summary>
        public static string ClockingCausals_IgnoreForComputation {
            get {
                return ResourceManager.GetString("ClockingCausals_IgnoreForComputation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCausals_Parameters.
        /// </summary>
        public static string ClockingCausals_Parameters {
            get {
                return ResourceManager.GetString("ClockingCausals_Parameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCustomFormat.
        /// </summary>
        public static string ClockingCustomFormat {
            get {
                return ResourceManager.GetString("ClockingCustomFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCustomFormats_CanteenClockingFormat.
        /// </summary>
        public static string ClockingCustomFormats_CanteenClockingFormat {
            get {
                return ResourceManager.GetString("ClockingCustomFormats_CanteenClockingFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCustomFormats_CanteenClockingSelector.
        /// </summary>
        public static string ClockingCustomFormats_CanteenClockingSelector {
            get {
                return ResourceManager.GetString("ClockingCustomFormats_CanteenClockingSelector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCustomFormats_CanteenMealsFormat.
        /// </summary>
        public static string ClockingCustomFormats_CanteenMealsFormat {
            get {
                return ResourceManager.GetString("ClockingCustomFormats_CanteenMealsFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCustomFormats_ClockingFormat.
        /// </summary>
        public static string ClockingCustomFormats_ClockingFormat {
            get {
                return ResourceManager.GetString("ClockingCustomFormats_ClockingFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCustomFormats_Description.
        /// </summary>
        public static string ClockingCustomFormats_Description {
            get {
                return ResourceManager.GetString("ClockingCustomFormats_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCustomFormats_EnterDirectionChars.
        /// </summary>
        public static string ClockingCustomFormats_EnterDirectionChars {
            get {
                return ResourceManager.GetString("ClockingCustomFormats_EnterDirectionChars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingCustomFormats_ExitDirectionChars.
        /// </summary>
        public static string ClockingCustomFormats_ExitDirectionChars {
            get {
                return ResourceManager.GetString("ClockingCustomFormats_ExitDirectionChars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingModel.
        /// </summary>
        public static string ClockingModel {
            get {
                return ResourceManager.GetString("ClockingModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingModels.
        /// </summary>
        public static string ClockingModels {
            get {
                return ResourceManager.GetString("ClockingModels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingModels_BeginAcceptanceInterval.
        /// </summary>
        public static string ClockingModels_BeginAcceptanceInterval {
            get {
                return ResourceManager.GetString("ClockingModels_BeginAcceptanceInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingModels_ClockingDirection.
        /// </summary>
        public static string ClockingModels_ClockingDirection {
            get {
                return ResourceManager.GetString("ClockingModels_ClockingDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingModels_ClockingTime.
        /// </summary>
        public static string ClockingModels_ClockingTime {
            get {
                return ResourceManager.GetString("ClockingModels_ClockingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingModels_ComputationType.
        /// </summary>
        public static string ClockingModels_ComputationType {
            get {
                return ResourceManager.GetString("ClockingModels_ComputationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingModels_Day.
        /// </summary>
        public static string ClockingModels_Day {
            get {
                return ResourceManager.GetString("ClockingModels_Day", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingModels_EndAcceptanceInterval.
        /// </summary>
        public static string ClockingModels_EndAcceptanceInterval {
            get {
                return ResourceManager.GetString("ClockingModels_EndAcceptanceInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingRoundingInterval.
        /// </summary>
        public static string ClockingRoundingInterval {
            get {
                return ResourceManager.GetString("ClockingRoundingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingRoundingIntervals.
        /// </summary>
        public static string ClockingRoundingIntervals {
            get {
                return ResourceManager.GetString("ClockingRoundingIntervals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingRoundingIntervals_BeginInterval.
        /// </summary>
        public static string ClockingRoundingIntervals_BeginInterval {
            get {
                return ResourceManager.GetString("ClockingRoundingIntervals_BeginInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingRoundingIntervals_ClockingDirection.
        /// </summary>
        public static string ClockingRoundingIntervals_ClockingDirection {
            get {
                return ResourceManager.GetString("ClockingRoundingIntervals_ClockingDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingRoundingIntervals_EndInterval.
        /// </summary>
        public static string ClockingRoundingIntervals_EndInterval {
            get {
                return ResourceManager.GetString("ClockingRoundingIntervals_EndInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingRoundingIntervals_RoundingInterval.
        /// </summary>
        public static string ClockingRoundingIntervals_RoundingInterval {
            get {
                return ResourceManager.GetString("ClockingRoundingIntervals_RoundingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingRoundingIntervals_RoundingType.
        /// </summary>
        public static string ClockingRoundingIntervals_RoundingType {
            get {
                return ResourceManager.GetString("ClockingRoundingIntervals_RoundingType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingRoundingIntervals_TimeToBeAssigned.
        /// </summary>
        public static string ClockingRoundingIntervals_TimeToBeAssigned {
            get {
                return ResourceManager.GetString("ClockingRoundingIntervals_TimeToBeAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingRoundingIntervals_Tolerance.
        /// </summary>
        public static string ClockingRoundingIntervals_Tolerance {
            get {
                return ResourceManager.GetString("ClockingRoundingIntervals_Tolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Clockings.
        /// </summary>
        public static string Clockings {
            get {
                return ResourceManager.GetString("Clockings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingTerminal.
        /// </summary>
        public static string ClockingTerminal {
            get {
                return ResourceManager.GetString("ClockingTerminal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingTerminals_Code.
        /// </summary>
        public static string ClockingTerminals_Code {
            get {
                return ResourceManager.GetString("ClockingTerminals_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingTerminals_IdAssignedEnterClockingCausal.
        /// </summary>
        public static string ClockingTerminals_IdAssignedEnterClockingCausal {
            get {
                return ResourceManager.GetString("ClockingTerminals_IdAssignedEnterClockingCausal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingTerminals_IdAssignedExitClockingCausal.
        /// </summary>
        public static string ClockingTerminals_IdAssignedExitClockingCausal {
            get {
                return ResourceManager.GetString("ClockingTerminals_IdAssignedExitClockingCausal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingTerminals_Latitude.
        /// </summary>
        public static string ClockingTerminals_Latitude {
            get {
                return ResourceManager.GetString("ClockingTerminals_Latitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingTerminals_Longitude.
        /// </summary>
        public static string ClockingTerminals_Longitude {
            get {
                return ResourceManager.GetString("ClockingTerminals_Longitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingTerminals_Name.
        /// </summary>
        public static string ClockingTerminals_Name {
            get {
                return ResourceManager.GetString("ClockingTerminals_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingTerminals_TerminalId.
        /// </summary>
        public static string ClockingTerminals_TerminalId {
            get {
                return ResourceManager.GetString("ClockingTerminals_TerminalId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ClockingTerminals_ToleranceMetersForGeolocation.
        /// </summary>
        public static string ClockingTerminals_ToleranceMetersForGeolocation {
            get {
                return ResourceManager.GetString("ClockingTerminals_ToleranceMetersForGeolocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Commons_StoreClockingsDetails.
        /// </summary>
        public static string Commons_StoreClockingsDetails {
            get {
                return ResourceManager.GetString("Commons_StoreClockingsDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_Address.
        /// </summary>
        public static string Companies_Address {
            get {
                return ResourceManager.GetString("Companies_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_City.
        /// </summary>
        public static string Companies_City {
            get {
                return ResourceManager.GetString("Companies_City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_Closed.
        /// </summary>
        public static string Companies_Closed {
            get {
                return ResourceManager.GetString("Companies_Closed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_IdCompaniesGroup.
        /// </summary>
        public static string Companies_IdCompaniesGroup {
            get {
                return ResourceManager.GetString("Companies_IdCompaniesGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_Name.
        /// </summary>
        public static string Companies_Name {
            get {
                return ResourceManager.GetString("Companies_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_NotificationsFrequency.
        /// </summary>
        public static string Companies_NotificationsFrequency {
            get {
                return ResourceManager.GetString("Companies_NotificationsFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_NotifyExpensesToApprove.
        /// </summary>
        public static string Companies_NotifyExpensesToApprove {
            get {
                return ResourceManager.GetString("Companies_NotifyExpensesToApprove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_NotifyResourceAssignedToProject.
        /// </summary>
        public static string Companies_NotifyResourceAssignedToProject {
            get {
                return ResourceManager.GetString("Companies_NotifyResourceAssignedToProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_PayCode.
        /// </summary>
        public static string Companies_PayCode {
            get {
                return ResourceManager.GetString("Companies_PayCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_PortalAuthMode.
        /// </summary>
        public static string Companies_PortalAuthMode {
            get {
                return ResourceManager.GetString("Companies_PortalAuthMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_PostalCode.
        /// </summary>
        public static string Companies_PostalCode {
            get {
                return ResourceManager.GetString("Companies_PostalCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_SendAnomalyNotificationsToEmployeesByMail.
        /// </summary>
        public static string Companies_SendAnomalyNotificationsToEmployeesByMail {
            get {
                return ResourceManager.GetString("Companies_SendAnomalyNotificationsToEmployeesByMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_SendAnomalyNotificationsToEmployeesInApp.
        /// </summary>
        public static string Companies_SendAnomalyNotificationsToEmployeesInApp {
            get {
                return ResourceManager.GetString("Companies_SendAnomalyNotificationsToEmployeesInApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_SendNotificationsToEmployees.
        /// </summary>
        public static string Companies_SendNotificationsToEmployees {
            get {
                return ResourceManager.GetString("Companies_SendNotificationsToEmployees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_SendNotificationsToOffice.
        /// </summary>
        public static string Companies_SendNotificationsToOffice {
            get {
                return ResourceManager.GetString("Companies_SendNotificationsToOffice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_SendNotificationsToResponsibles.
        /// </summary>
        public static string Companies_SendNotificationsToResponsibles {
            get {
                return ResourceManager.GetString("Companies_SendNotificationsToResponsibles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_SendNotificationsToResponsiblesSubstitutes.
        /// </summary>
        public static string Companies_SendNotificationsToResponsiblesSubstitutes {
            get {
                return ResourceManager.GetString("Companies_SendNotificationsToResponsiblesSubstitutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_StrictPasswordHandling.
        /// </summary>
        public static string Companies_StrictPasswordHandling {
            get {
                return ResourceManager.GetString("Companies_StrictPasswordHandling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_VatNumber.
        /// </summary>
        public static string Companies_VatNumber {
            get {
                return ResourceManager.GetString("Companies_VatNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Companies_WebMobilePortalAccesses.
        /// </summary>
        public static string Companies_WebMobilePortalAccesses {
            get {
                return ResourceManager.GetString("Companies_WebMobilePortalAccesses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompaniesGroup.
        /// </summary>
        public static string CompaniesGroup {
            get {
                return ResourceManager.GetString("CompaniesGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompaniesGroups_Name.
        /// </summary>
        public static string CompaniesGroups_Name {
            get {
                return ResourceManager.GetString("CompaniesGroups_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company.
        /// </summary>
        public static string Company {
            get {
                return ResourceManager.GetString("Company", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_AbsenceProofZeroOnNoDueAttendance.
        /// </summary>
        public static string Company_AbsenceProofZeroOnNoDueAttendance {
            get {
                return ResourceManager.GetString("Company_AbsenceProofZeroOnNoDueAttendance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_Address.
        /// </summary>
        public static string Company_Address {
            get {
                return ResourceManager.GetString("Company_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_AutomaticRecalculationsExecution.
        /// </summary>
        public static string Company_AutomaticRecalculationsExecution {
            get {
                return ResourceManager.GetString("Company_AutomaticRecalculationsExecution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_BankBic.
        /// </summary>
        public static string Company_BankBic {
            get {
                return ResourceManager.GetString("Company_BankBic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_BankCuc.
        /// </summary>
        public static string Company_BankCuc {
            get {
                return ResourceManager.GetString("Company_BankCuc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_BankIban.
        /// </summary>
        public static string Company_BankIban {
            get {
                return ResourceManager.GetString("Company_BankIban", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_BankName.
        /// </summary>
        public static string Company_BankName {
            get {
                return ResourceManager.GetString("Company_BankName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_BankSia.
        /// </summary>
        public static string Company_BankSia {
            get {
                return ResourceManager.GetString("Company_BankSia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_City.
        /// </summary>
        public static string Company_City {
            get {
                return ResourceManager.GetString("Company_City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_ConfigurationNotes.
        /// </summary>
        public static string Company_ConfigurationNotes {
            get {
                return ResourceManager.GetString("Company_ConfigurationNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_EnableCompanyLevelPortal.
        /// </summary>
        public static string Company_EnableCompanyLevelPortal {
            get {
                return ResourceManager.GetString("Company_EnableCompanyLevelPortal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_IdCustomConfigurationPayFileFormat.
        /// </summary>
        public static string Company_IdCustomConfigurationPayFileFormat {
            get {
                return ResourceManager.GetString("Company_IdCustomConfigurationPayFileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_IdDefaultAbsenceVoice.
        /// </summary>
        public static string Company_IdDefaultAbsenceVoice {
            get {
                return ResourceManager.GetString("Company_IdDefaultAbsenceVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_IdDefaultAvailabilityVoice.
        /// </summary>
        public static string Company_IdDefaultAvailabilityVoice {
            get {
                return ResourceManager.GetString("Company_IdDefaultAvailabilityVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_IdDefaultIllnessVoice.
        /// </summary>
        public static string Company_IdDefaultIllnessVoice {
            get {
                return ResourceManager.GetString("Company_IdDefaultIllnessVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_IdDefaultOvertimeVoice.
        /// </summary>
        public static string Company_IdDefaultOvertimeVoice {
            get {
                return ResourceManager.GetString("Company_IdDefaultOvertimeVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_IdDefaultPresenceVoice.
        /// </summary>
        public static string Company_IdDefaultPresenceVoice {
            get {
                return ResourceManager.GetString("Company_IdDefaultPresenceVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_ImportAccessClockings.
        /// </summary>
        public static string Company_ImportAccessClockings {
            get {
                return ResourceManager.GetString("Company_ImportAccessClockings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_LinkPlanningAndAttendances.
        /// </summary>
        public static string Company_LinkPlanningAndAttendances {
            get {
                return ResourceManager.GetString("Company_LinkPlanningAndAttendances", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_Name.
        /// </summary>
        public static string Company_Name {
            get {
                return ResourceManager.GetString("Company_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_Notes.
        /// </summary>
        public static string Company_Notes {
            get {
                return ResourceManager.GetString("Company_Notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_OvertimeExceedingApprovalMode.
        /// </summary>
        public static string Company_OvertimeExceedingApprovalMode {
            get {
                return ResourceManager.GetString("Company_OvertimeExceedingApprovalMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_PayCode.
        /// </summary>
        public static string Company_PayCode {
            get {
                return ResourceManager.GetString("Company_PayCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_PostalCode.
        /// </summary>
        public static string Company_PostalCode {
            get {
                return ResourceManager.GetString("Company_PostalCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Company_VatNumber.
        /// </summary>
        public static string Company_VatNumber {
            get {
                return ResourceManager.GetString("Company_VatNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyAsset.
        /// </summary>
        public static string CompanyAsset {
            get {
                return ResourceManager.GetString("CompanyAsset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyAssets_Code.
        /// </summary>
        public static string CompanyAssets_Code {
            get {
                return ResourceManager.GetString("CompanyAssets_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyAssets_IdAssignedEmployee.
        /// </summary>
        public static string CompanyAssets_IdAssignedEmployee {
            get {
                return ResourceManager.GetString("CompanyAssets_IdAssignedEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyAssets_Name.
        /// </summary>
        public static string CompanyAssets_Name {
            get {
                return ResourceManager.GetString("CompanyAssets_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyAssets_Remarks.
        /// </summary>
        public static string CompanyAssets_Remarks {
            get {
                return ResourceManager.GetString("CompanyAssets_Remarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyHRConfiguration.
        /// </summary>
        public static string CompanyHRConfiguration {
            get {
                return ResourceManager.GetString("CompanyHRConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyHRConfiguration_ContractDaysBeforeExpiry.
        /// </summary>
        public static string CompanyHRConfiguration_ContractDaysBeforeExpiry {
            get {
                return ResourceManager.GetString("CompanyHRConfiguration_ContractDaysBeforeExpiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyHRConfiguration_CourseDaysBeforeExpiry.
        /// </summary>
        public static string CompanyHRConfiguration_CourseDaysBeforeExpiry {
            get {
                return ResourceManager.GetString("CompanyHRConfiguration_CourseDaysBeforeExpiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyHRConfiguration_HealthCheckDaysBeforeExpiry.
        /// </summary>
        public static string CompanyHRConfiguration_HealthCheckDaysBeforeExpiry {
            get {
                return ResourceManager.GetString("CompanyHRConfiguration_HealthCheckDaysBeforeExpiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyHRConfiguration_JudicialRecordExpiry.
        /// </summary>
        public static string CompanyHRConfiguration_JudicialRecordExpiry {
            get {
                return ResourceManager.GetString("CompanyHRConfiguration_JudicialRecordExpiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyHRConfiguration_ResidencePermitDaysBeforeExpiry.
        /// </summary>
        public static string CompanyHRConfiguration_ResidencePermitDaysBeforeExpiry {
            get {
                return ResourceManager.GetString("CompanyHRConfiguration_ResidencePermitDaysBeforeExpiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyHRConfiguration_TrialPeriodDaysBeforeExpiry.
        /// </summary>
        public static string CompanyHRConfiguration_TrialPeriodDaysBeforeExpiry {
            get {
                return ResourceManager.GetString("CompanyHRConfiguration_TrialPeriodDaysBeforeExpiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyJobsConfiguration_JobClockingComputationMode.
        /// </summary>
        public static string CompanyJobsConfiguration_JobClockingComputationMode {
            get {
                return ResourceManager.GetString("CompanyJobsConfiguration_JobClockingComputationMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyJobsConfiguration_JobComputationMode.
        /// </summary>
        public static string CompanyJobsConfiguration_JobComputationMode {
            get {
                return ResourceManager.GetString("CompanyJobsConfiguration_JobComputationMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CompanyJobsConfigurations_ApprovalHierarchy.
        /// </summary>
        public static string CompanyJobsConfigurations_ApprovalHierarchy {
            get {
                return ResourceManager.GetString("CompanyJobsConfigurations_ApprovalHierarchy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ComputedVoice.
        /// </summary>
        public static string ComputedVoice {
            get {
                return ResourceManager.GetString("ComputedVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ComputedVoiceItem.
        /// </summary>
        public static string ComputedVoiceItem {
            get {
                return ResourceManager.GetString("ComputedVoiceItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ComputedVoiceItems.
        /// </summary>
        public static string ComputedVoiceItems {
            get {
                return ResourceManager.GetString("ComputedVoiceItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ComputedVoiceItems_ComputationType.
        /// </summary>
        public static string ComputedVoiceItems_ComputationType {
            get {
                return ResourceManager.GetString("ComputedVoiceItems_ComputationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ComputedVoiceItems_Formula.
        /// </summary>
        public static string ComputedVoiceItems_Formula {
            get {
                return ResourceManager.GetString("ComputedVoiceItems_Formula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ComputedVoiceItems_IdBaseVoice.
        /// </summary>
        public static string ComputedVoiceItems_IdBaseVoice {
            get {
                return ResourceManager.GetString("ComputedVoiceItems_IdBaseVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ComputedVoices_Code.
        /// </summary>
        public static string ComputedVoices_Code {
            get {
                return ResourceManager.GetString("ComputedVoices_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ComputedVoices_ComputingType.
        /// </summary>
        public static string ComputedVoices_ComputingType {
            get {
                return ResourceManager.GetString("ComputedVoices_ComputingType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ComputedVoices_Description.
        /// </summary>
        public static string ComputedVoices_Description {
            get {
                return ResourceManager.GetString("ComputedVoices_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ComputedVoices_ShowInStats.
        /// </summary>
        public static string ComputedVoices_ShowInStats {
            get {
                return ResourceManager.GetString("ComputedVoices_ShowInStats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ContractType.
        /// </summary>
        public static string ContractType {
            get {
                return ResourceManager.GetString("ContractType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ContractTypes_ContractualHoursAsMinutes.
        /// </summary>
        public static string ContractTypes_ContractualHoursAsMinutes {
            get {
                return ResourceManager.GetString("ContractTypes_ContractualHoursAsMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ContractTypes_Name.
        /// </summary>
        public static string ContractTypes_Name {
            get {
                return ResourceManager.GetString("ContractTypes_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CostCenter.
        /// </summary>
        public static string CostCenter {
            get {
                return ResourceManager.GetString("CostCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CostCenters_Code.
        /// </summary>
        public static string CostCenters_Code {
            get {
                return ResourceManager.GetString("CostCenters_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CostCenters_Name.
        /// </summary>
        public static string CostCenters_Name {
            get {
                return ResourceManager.GetString("CostCenters_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CounterVoice.
        /// </summary>
        public static string CounterVoice {
            get {
                return ResourceManager.GetString("CounterVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CounterVoices.
        /// </summary>
        public static string CounterVoices {
            get {
                return ResourceManager.GetString("CounterVoices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CounterVoices_BeginTime.
        /// </summary>
        public static string CounterVoices_BeginTime {
            get {
                return ResourceManager.GetString("CounterVoices_BeginTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CounterVoices_CounterVoiceType.
        /// </summary>
        public static string CounterVoices_CounterVoiceType {
            get {
                return ResourceManager.GetString("CounterVoices_CounterVoiceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CounterVoices_EndTime.
        /// </summary>
        public static string CounterVoices_EndTime {
            get {
                return ResourceManager.GetString("CounterVoices_EndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CounterVoices_IdVoiceToGenerate.
        /// </summary>
        public static string CounterVoices_IdVoiceToGenerate {
            get {
                return ResourceManager.GetString("CounterVoices_IdVoiceToGenerate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CounterVoices_IncludeBeginTimeInterval.
        /// </summary>
        public static string CounterVoices_IncludeBeginTimeInterval {
            get {
                return ResourceManager.GetString("CounterVoices_IncludeBeginTimeInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CounterVoices_IncludeEndTimeInterval.
        /// </summary>
        public static string CounterVoices_IncludeEndTimeInterval {
            get {
                return ResourceManager.GetString("CounterVoices_IncludeEndTimeInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CounterVoices_IntervalType.
        /// </summary>
        public static string CounterVoices_IntervalType {
            get {
                return ResourceManager.GetString("CounterVoices_IntervalType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Course.
        /// </summary>
        public static string Course {
            get {
                return ResourceManager.GetString("Course", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Courses_Code.
        /// </summary>
        public static string Courses_Code {
            get {
                return ResourceManager.GetString("Courses_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Courses_CustomExpiryImminentDays.
        /// </summary>
        public static string Courses_CustomExpiryImminentDays {
            get {
                return ResourceManager.GetString("Courses_CustomExpiryImminentDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Courses_ForSecurity.
        /// </summary>
        public static string Courses_ForSecurity {
            get {
                return ResourceManager.GetString("Courses_ForSecurity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Courses_Minutes.
        /// </summary>
        public static string Courses_Minutes {
            get {
                return ResourceManager.GetString("Courses_Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Courses_Name.
        /// </summary>
        public static string Courses_Name {
            get {
                return ResourceManager.GetString("Courses_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Courses_Remarks.
        /// </summary>
        public static string Courses_Remarks {
            get {
                return ResourceManager.GetString("Courses_Remarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Courses_RenewalMode.
        /// </summary>
        public static string Courses_RenewalMode {
            get {
                return ResourceManager.GetString("Courses_RenewalMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Courses_RenewalTrainingMinutes.
        /// </summary>
        public static string Courses_RenewalTrainingMinutes {
            get {
                return ResourceManager.GetString("Courses_RenewalTrainingMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Courses_RenewalYears.
        /// </summary>
        public static string Courses_RenewalYears {
            get {
                return ResourceManager.GetString("Courses_RenewalYears", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Courses_ValidityYears.
        /// </summary>
        public static string Courses_ValidityYears {
            get {
                return ResourceManager.GetString("Courses_ValidityYears", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CustomComputationProfile.
        /// </summary>
        public static string CustomComputationProfile {
            get {
                return ResourceManager.GetString("CustomComputationProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CustomComputationProfileItem.
        /// </summary>
        public static string CustomComputationProfileItem {
            get {
                return ResourceManager.GetString("CustomComputationProfileItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CustomComputationProfileItems.
        /// </summary>
        public static string CustomComputationProfileItems {
            get {
                return ResourceManager.GetString("CustomComputationProfileItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CustomComputationProfileItems_IdRecalculation.
        /// </summary>
        public static string CustomComputationProfileItems_IdRecalculation {
            get {
                return ResourceManager.GetString("CustomComputationProfileItems_IdRecalculation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CustomComputationProfileItems_Priority.
        /// </summary>
        public static string CustomComputationProfileItems_Priority {
            get {
                return ResourceManager.GetString("CustomComputationProfileItems_Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes CustomComputationProfiles_Name.
        /// </summary>
        public static string CustomComputationProfiles_Name {
            get {
                return ResourceManager.GetString("CustomComputationProfiles_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Customer.
        /// </summary>
        public static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Customers_Closed.
        /// </summary>
        public static string Customers_Closed {
            get {
                return ResourceManager.GetString("Customers_Closed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Customers_ExternalReference.
        /// </summary>
        public static string Customers_ExternalReference {
            get {
                return ResourceManager.GetString("Customers_ExternalReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Customers_Name.
        /// </summary>
        public static string Customers_Name {
            get {
                return ResourceManager.GetString("Customers_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DailyTotalTimeInterval.
        /// </summary>
        public static string DailyTotalTimeInterval {
            get {
                return ResourceManager.GetString("DailyTotalTimeInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DailyTotalTimeIntervals.
        /// </summary>
        public static string DailyTotalTimeIntervals {
            get {
                return ResourceManager.GetString("DailyTotalTimeIntervals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DailyTotalTimeIntervals_BeginInterval.
        /// </summary>
        public static string DailyTotalTimeIntervals_BeginInterval {
            get {
                return ResourceManager.GetString("DailyTotalTimeIntervals_BeginInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DailyTotalTimeIntervals_EndInterval.
        /// </summary>
        public static string DailyTotalTimeIntervals_EndInterval {
            get {
                return ResourceManager.GetString("DailyTotalTimeIntervals_EndInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ExpenseTotalEntryDataView_ApprovalState.
        /// </summary>
        public static string ExpenseTotalEntryDataView_ApprovalState {
            get {
                return ResourceManager.GetString("ExpenseTotalEntryDataView_ApprovalState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ExpenseTotalEntryDataView_IdCustomer.
        /// </summary>
        public static string ExpenseTotalEntryDataView_IdCustomer {
            get {
                return ResourceManager.GetString("ExpenseTotalEntryDataView_IdCustomer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ExpenseTotalEntryDataView_IdExpenseCausal.
        /// </summary>
        public static string ExpenseTotalEntryDataView_IdExpenseCausal {
            get {
                return ResourceManager.GetString("ExpenseTotalEntryDataView_IdExpenseCausal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Holiday.
        /// </summary>
        public static string Holiday {
            get {
                return ResourceManager.GetString("Holiday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Holidays_ComputeAsWeekDay.
        /// </summary>
        public static string Holidays_ComputeAsWeekDay {
            get {
                return ResourceManager.GetString("Holidays_ComputeAsWeekDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Holidays_Description.
        /// </summary>
        public static string Holidays_Description {
            get {
                return ResourceManager.GetString("Holidays_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Holidays_HolidayDate.
        /// </summary>
        public static string Holidays_HolidayDate {
            get {
                return ResourceManager.GetString("Holidays_HolidayDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Holidays_IdEmployeeCategory.
        /// </summary>
        public static string Holidays_IdEmployeeCategory {
            get {
                return ResourceManager.GetString("Holidays_IdEmployeeCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Holidays_IsRecurrent.
        /// </summary>
        public static string Holidays_IsRecurrent {
            get {
                return ResourceManager.GetString("Holidays_IsRecurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Holidays_IsWorkedHoliday.
        /// </summary>
        public static string Holidays_IsWorkedHoliday {
            get {
                return ResourceManager.GetString("Holidays_IsWorkedHoliday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Holidays_MobileHoliday.
        /// </summary>
        public static string Holidays_MobileHoliday {
            get {
                return ResourceManager.GetString("Holidays_MobileHoliday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Job.
        /// </summary>
        public static string Job {
            get {
                return ResourceManager.GetString("Job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes JobArea.
        /// </summary>
        public static string JobArea {
            get {
                return ResourceManager.GetString("JobArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes JobAreas_Name.
        /// </summary>
        public static string JobAreas_Name {
            get {
                return ResourceManager.GetString("JobAreas_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Jobs.
        /// </summary>
        public static string Jobs {
            get {
                return ResourceManager.GetString("Jobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Jobs_Closed.
        /// </summary>
        public static string Jobs_Closed {
            get {
                return ResourceManager.GetString("Jobs_Closed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Jobs_Code.
        /// </summary>
        public static string Jobs_Code {
            get {
                return ResourceManager.GetString("Jobs_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Jobs_ExternalReference.
        /// </summary>
        public static string Jobs_ExternalReference {
            get {
                return ResourceManager.GetString("Jobs_ExternalReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Jobs_IdCustomer.
        /// </summary>
        public static string Jobs_IdCustomer {
            get {
                return ResourceManager.GetString("Jobs_IdCustomer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Jobs_IdJobArea.
        /// </summary>
        public static string Jobs_IdJobArea {
            get {
                return ResourceManager.GetString("Jobs_IdJobArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Jobs_IdJobResponsible.
        /// </summary>
        public static string Jobs_IdJobResponsible {
            get {
                return ResourceManager.GetString("Jobs_IdJobResponsible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Jobs_IdJobType.
        /// </summary>
        public static string Jobs_IdJobType {
            get {
                return ResourceManager.GetString("Jobs_IdJobType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Jobs_IdSecondaryCustomer.
        /// </summary>
        public static string Jobs_IdSecondaryCustomer {
            get {
                return ResourceManager.GetString("Jobs_IdSecondaryCustomer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Jobs_JobValue.
        /// </summary>
        public static string Jobs_JobValue {
            get {
                return ResourceManager.GetString("Jobs_JobValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Jobs_Name.
        /// </summary>
        public static string Jobs_Name {
            get {
                return ResourceManager.GetString("Jobs_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Jobs_Notes.
        /// </summary>
        public static string Jobs_Notes {
            get {
                return ResourceManager.GetString("Jobs_Notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Jobs_Value1.
        /// </summary>
        public static string Jobs_Value1 {
            get {
                return ResourceManager.GetString("Jobs_Value1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes JobType.
        /// </summary>
        public static string JobType {
            get {
                return ResourceManager.GetString("JobType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes JobTypes_Name.
        /// </summary>
        public static string JobTypes_Name {
            get {
                return ResourceManager.GetString("JobTypes_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes MealCategories_Name.
        /// </summary>
        public static string MealCategories_Name {
            get {
                return ResourceManager.GetString("MealCategories_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes MealCategories_Placeholder.
        /// </summary>
        public static string MealCategories_Placeholder {
            get {
                return ResourceManager.GetString("MealCategories_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes MealCategory.
        /// </summary>
        public static string MealCategory {
            get {
                return ResourceManager.GetString("MealCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes MealReservation.
        /// </summary>
        public static string MealReservation {
            get {
                return ResourceManager.GetString("MealReservation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes MealReservationItem.
        /// </summary>
        public static string MealReservationItem {
            get {
                return ResourceManager.GetString("MealReservationItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes MealReservations.
        /// </summary>
        public static string MealReservations {
            get {
                return ResourceManager.GetString("MealReservations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes MealReservations_GuestName.
        /// </summary>
        public static string MealReservations_GuestName {
            get {
                return ResourceManager.GetString("MealReservations_GuestName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes MealReservations_ReservationDate.
        /// </summary>
        public static string MealReservations_ReservationDate {
            get {
                return ResourceManager.GetString("MealReservations_ReservationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes MealVoice.
        /// </summary>
        public static string MealVoice {
            get {
                return ResourceManager.GetString("MealVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes MealVoices_Category.
        /// </summary>
        public static string MealVoices_Category {
            get {
                return ResourceManager.GetString("MealVoices_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes MealVoices_Name.
        /// </summary>
        public static string MealVoices_Name {
            get {
                return ResourceManager.GetString("MealVoices_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes MealVoices_Placeholder.
        /// </summary>
        public static string MealVoices_Placeholder {
            get {
                return ResourceManager.GetString("MealVoices_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingInterval.
        /// </summary>
        public static string OvertimeRoundingInterval {
            get {
                return ResourceManager.GetString("OvertimeRoundingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervalBand.
        /// </summary>
        public static string OvertimeRoundingIntervalBand {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervalBand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervalBands.
        /// </summary>
        public static string OvertimeRoundingIntervalBands {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervalBands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervalBands_BeginInterval.
        /// </summary>
        public static string OvertimeRoundingIntervalBands_BeginInterval {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervalBands_BeginInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervalBands_BeginTime.
        /// </summary>
        public static string OvertimeRoundingIntervalBands_BeginTime {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervalBands_BeginTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervalBands_EndInterval.
        /// </summary>
        public static string OvertimeRoundingIntervalBands_EndInterval {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervalBands_EndInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervalBands_EndTime.
        /// </summary>
        public static string OvertimeRoundingIntervalBands_EndTime {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervalBands_EndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervalBands_RoundingInterval.
        /// </summary>
        public static string OvertimeRoundingIntervalBands_RoundingInterval {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervalBands_RoundingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervalBands_RoundingType.
        /// </summary>
        public static string OvertimeRoundingIntervalBands_RoundingType {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervalBands_RoundingType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervalBands_TimeToBeAssigned.
        /// </summary>
        public static string OvertimeRoundingIntervalBands_TimeToBeAssigned {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervalBands_TimeToBeAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervalBands_Tolerance.
        /// </summary>
        public static string OvertimeRoundingIntervalBands_Tolerance {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervalBands_Tolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervals.
        /// </summary>
        public static string OvertimeRoundingIntervals {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervals_BeginInterval.
        /// </summary>
        public static string OvertimeRoundingIntervals_BeginInterval {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervals_BeginInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervals_EndInterval.
        /// </summary>
        public static string OvertimeRoundingIntervals_EndInterval {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervals_EndInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervals_RoundBySingleInterval.
        /// </summary>
        public static string OvertimeRoundingIntervals_RoundBySingleInterval {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervals_RoundBySingleInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervals_RoundingInterval.
        /// </summary>
        public static string OvertimeRoundingIntervals_RoundingInterval {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervals_RoundingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervals_RoundingType.
        /// </summary>
        public static string OvertimeRoundingIntervals_RoundingType {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervals_RoundingType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervals_TimeToBeAssigned.
        /// </summary>
        public static string OvertimeRoundingIntervals_TimeToBeAssigned {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervals_TimeToBeAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes OvertimeRoundingIntervals_Tolerance.
        /// </summary>
        public static string OvertimeRoundingIntervals_Tolerance {
            get {
                return ResourceManager.GetString("OvertimeRoundingIntervals_Tolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PayExportConfiguration.
        /// </summary>
        public static string PayExportConfiguration {
            get {
                return ResourceManager.GetString("PayExportConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PayExportConfiguration_ExportPayCodes1.
        /// </summary>
        public static string PayExportConfiguration_ExportPayCodes1 {
            get {
                return ResourceManager.GetString("PayExportConfiguration_ExportPayCodes1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PayExportConfiguration_ExportPayCodes2.
        /// </summary>
        public static string PayExportConfiguration_ExportPayCodes2 {
            get {
                return ResourceManager.GetString("PayExportConfiguration_ExportPayCodes2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PayExportConfiguration_IdsExportDailyRecalculations.
        /// </summary>
        public static string PayExportConfiguration_IdsExportDailyRecalculations {
            get {
                return ResourceManager.GetString("PayExportConfiguration_IdsExportDailyRecalculations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PayExportConfiguration_IdsExportTotalRecalculations.
        /// </summary>
        public static string PayExportConfiguration_IdsExportTotalRecalculations {
            get {
                return ResourceManager.GetString("PayExportConfiguration_IdsExportTotalRecalculations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PayExportConfiguration_Name.
        /// </summary>
        public static string PayExportConfiguration_Name {
            get {
                return ResourceManager.GetString("PayExportConfiguration_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PayExportConfiguration_PayCodesExclusionList.
        /// </summary>
        public static string PayExportConfiguration_PayCodesExclusionList {
            get {
                return ResourceManager.GetString("PayExportConfiguration_PayCodesExclusionList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PaymentBatch.
        /// </summary>
        public static string PaymentBatch {
            get {
                return ResourceManager.GetString("PaymentBatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PaymentBatchDataView_Remarks.
        /// </summary>
        public static string PaymentBatchDataView_Remarks {
            get {
                return ResourceManager.GetString("PaymentBatchDataView_Remarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PaymentBatches_Description.
        /// </summary>
        public static string PaymentBatches_Description {
            get {
                return ResourceManager.GetString("PaymentBatches_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PaymentBatches_PaymentDate.
        /// </summary>
        public static string PaymentBatches_PaymentDate {
            get {
                return ResourceManager.GetString("PaymentBatches_PaymentDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlannedTime.
        /// </summary>
        public static string PlannedTime {
            get {
                return ResourceManager.GetString("PlannedTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlannedTimeDataView_Canceled.
        /// </summary>
        public static string PlannedTimeDataView_Canceled {
            get {
                return ResourceManager.GetString("PlannedTimeDataView_Canceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlannedTimeDataView_FromRequest.
        /// </summary>
        public static string PlannedTimeDataView_FromRequest {
            get {
                return ResourceManager.GetString("PlannedTimeDataView_FromRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningConfiguration.
        /// </summary>
        public static string PlanningConfiguration {
            get {
                return ResourceManager.GetString("PlanningConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningConfigurations_ContractTimeToleranceMinutes.
        /// </summary>
        public static string PlanningConfigurations_ContractTimeToleranceMinutes {
            get {
                return ResourceManager.GetString("PlanningConfigurations_ContractTimeToleranceMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningConfigurations_MaxUnitsDistanceForMoveKm.
        /// </summary>
        public static string PlanningConfigurations_MaxUnitsDistanceForMoveKm {
            get {
                return ResourceManager.GetString("PlanningConfigurations_MaxUnitsDistanceForMoveKm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningConfigurations_Name.
        /// </summary>
        public static string PlanningConfigurations_Name {
            get {
                return ResourceManager.GetString("PlanningConfigurations_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningPosition.
        /// </summary>
        public static string PlanningPosition {
            get {
                return ResourceManager.GetString("PlanningPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningPositions_Name.
        /// </summary>
        public static string PlanningPositions_Name {
            get {
                return ResourceManager.GetString("PlanningPositions_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRotationBindings.
        /// </summary>
        public static string PlanningRotationBindings {
            get {
                return ResourceManager.GetString("PlanningRotationBindings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRotationBindings_IdBandPlanningUnitPosition.
        /// </summary>
        public static string PlanningRotationBindings_IdBandPlanningUnitPosition {
            get {
                return ResourceManager.GetString("PlanningRotationBindings_IdBandPlanningUnitPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRotationBindings_IdEmployee.
        /// </summary>
        public static string PlanningRotationBindings_IdEmployee {
            get {
                return ResourceManager.GetString("PlanningRotationBindings_IdEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRotationBindings_IdPlanningUnit.
        /// </summary>
        public static string PlanningRotationBindings_IdPlanningUnit {
            get {
                return ResourceManager.GetString("PlanningRotationBindings_IdPlanningUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRotationPeriod.
        /// </summary>
        public static string PlanningRotationPeriod {
            get {
                return ResourceManager.GetString("PlanningRotationPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRotationPeriods_Days.
        /// </summary>
        public static string PlanningRotationPeriods_Days {
            get {
                return ResourceManager.GetString("PlanningRotationPeriods_Days", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRotationPeriods_Months.
        /// </summary>
        public static string PlanningRotationPeriods_Months {
            get {
                return ResourceManager.GetString("PlanningRotationPeriods_Months", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRotationPeriods_Priority.
        /// </summary>
        public static string PlanningRotationPeriods_Priority {
            get {
                return ResourceManager.GetString("PlanningRotationPeriods_Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRotationPeriods_Weeks.
        /// </summary>
        public static string PlanningRotationPeriods_Weeks {
            get {
                return ResourceManager.GetString("PlanningRotationPeriods_Weeks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRotationProfile.
        /// </summary>
        public static string PlanningRotationProfile {
            get {
                return ResourceManager.GetString("PlanningRotationProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRotationProfiles_Name.
        /// </summary>
        public static string PlanningRotationProfiles_Name {
            get {
                return ResourceManager.GetString("PlanningRotationProfiles_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRotationProfiles_StartDate.
        /// </summary>
        public static string PlanningRotationProfiles_StartDate {
            get {
                return ResourceManager.GetString("PlanningRotationProfiles_StartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRule.
        /// </summary>
        public static string PlanningRule {
            get {
                return ResourceManager.GetString("PlanningRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRules.
        /// </summary>
        public static string PlanningRules {
            get {
                return ResourceManager.GetString("PlanningRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRules_Active.
        /// </summary>
        public static string PlanningRules_Active {
            get {
                return ResourceManager.GetString("PlanningRules_Active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRules_Name.
        /// </summary>
        public static string PlanningRules_Name {
            get {
                return ResourceManager.GetString("PlanningRules_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningRules_RuleType.
        /// </summary>
        public static string PlanningRules_RuleType {
            get {
                return ResourceManager.GetString("PlanningRules_RuleType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningSimulation.
        /// </summary>
        public static string PlanningSimulation {
            get {
                return ResourceManager.GetString("PlanningSimulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningSimulations_FromDate.
        /// </summary>
        public static string PlanningSimulations_FromDate {
            get {
                return ResourceManager.GetString("PlanningSimulations_FromDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningSimulations_Name.
        /// </summary>
        public static string PlanningSimulations_Name {
            get {
                return ResourceManager.GetString("PlanningSimulations_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningSimulations_ToDate.
        /// </summary>
        public static string PlanningSimulations_ToDate {
            get {
                return ResourceManager.GetString("PlanningSimulations_ToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningUnit.
        /// </summary>
        public static string PlanningUnit {
            get {
                return ResourceManager.GetString("PlanningUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningUnits_Code.
        /// </summary>
        public static string PlanningUnits_Code {
            get {
                return ResourceManager.GetString("PlanningUnits_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningUnits_HideFromLists.
        /// </summary>
        public static string PlanningUnits_HideFromLists {
            get {
                return ResourceManager.GetString("PlanningUnits_HideFromLists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningUnits_IdDefaultPlanningConfiguration.
        /// </summary>
        public static string PlanningUnits_IdDefaultPlanningConfiguration {
            get {
                return ResourceManager.GetString("PlanningUnits_IdDefaultPlanningConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningUnits_Latitude.
        /// </summary>
        public static string PlanningUnits_Latitude {
            get {
                return ResourceManager.GetString("PlanningUnits_Latitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningUnits_Longitude.
        /// </summary>
        public static string PlanningUnits_Longitude {
            get {
                return ResourceManager.GetString("PlanningUnits_Longitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningUnits_Name.
        /// </summary>
        public static string PlanningUnits_Name {
            get {
                return ResourceManager.GetString("PlanningUnits_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningUnits_OpeningBands.
        /// </summary>
        public static string PlanningUnits_OpeningBands {
            get {
                return ResourceManager.GetString("PlanningUnits_OpeningBands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningUnits_Remarks.
        /// </summary>
        public static string PlanningUnits_Remarks {
            get {
                return ResourceManager.GetString("PlanningUnits_Remarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes PlanningUnits_Telephone.
        /// </summary>
        public static string PlanningUnits_Telephone {
            get {
                return ResourceManager.GetString("PlanningUnits_Telephone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ProtectionDevice.
        /// </summary>
        public static string ProtectionDevice {
            get {
                return ResourceManager.GetString("ProtectionDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ProtectionDevices.
        /// </summary>
        public static string ProtectionDevices {
            get {
                return ResourceManager.GetString("ProtectionDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ProtectionDevices_Name.
        /// </summary>
        public static string ProtectionDevices_Name {
            get {
                return ResourceManager.GetString("ProtectionDevices_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Qualification.
        /// </summary>
        public static string Qualification {
            get {
                return ResourceManager.GetString("Qualification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Qualifications_Code.
        /// </summary>
        public static string Qualifications_Code {
            get {
                return ResourceManager.GetString("Qualifications_Code", resourceCulture);
            }
        }
    }
}
