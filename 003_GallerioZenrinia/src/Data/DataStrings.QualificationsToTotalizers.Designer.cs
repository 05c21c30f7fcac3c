namespace Gallerio.Zenrinia.Data {
    public partial class DataStrings {
        public static string Qualifications_Name {
            get {
                return ResourceManager.GetString("Qualifications_Name", resourceCulture);
            }
        }
        public static string Recalculation {
            get {
                return ResourceManager.GetString("Recalculation", resourceCulture);
            }
        }
        public static string RecalculationAction {
            get {
                return ResourceManager.GetString("RecalculationAction", resourceCulture);
            }
        }
        public static string RecalculationActions_ActionType {
            get {
                return ResourceManager.GetString("RecalculationActions_ActionType", resourceCulture);
            }
        }
        public static string RecalculationActions_Description {
            get {
                return ResourceManager.GetString("RecalculationActions_Description", resourceCulture);
            }
        }
        public static string RecalculationActions_IdInputVoice {
            get {
                return ResourceManager.GetString("RecalculationActions_IdInputVoice", resourceCulture);
            }
        }
        public static string RecalculationActions_IdOutputVoice {
            get {
                return ResourceManager.GetString("RecalculationActions_IdOutputVoice", resourceCulture);
            }
        }
        public static string RecalculationActions_IsIncrementalOperand {
            get {
                return ResourceManager.GetString("RecalculationActions_IsIncrementalOperand", resourceCulture);
            }
        }
        public static string RecalculationActions_Operand {
            get {
                return ResourceManager.GetString("RecalculationActions_Operand", resourceCulture);
            }
        }
        public static string RecalculationActions_Priority {
            get {
                return ResourceManager.GetString("RecalculationActions_Priority", resourceCulture);
            }
        }
        public static string RecalculationActions_ProcessBackwards {
            get {
                return ResourceManager.GetString("RecalculationActions_ProcessBackwards", resourceCulture);
            }
        }
        public static string RecalculationActions_Remarks {
            get {
                return ResourceManager.GetString("RecalculationActions_Remarks", resourceCulture);
            }
        }
        public static string RecalculationCondition {
            get {
                return ResourceManager.GetString("RecalculationCondition", resourceCulture);
            }
        }
        public static string RecalculationConditions_Binding {
            get {
                return ResourceManager.GetString("RecalculationConditions_Binding", resourceCulture);
            }
        }
        public static string RecalculationConditions_Condition {
            get {
                return ResourceManager.GetString("RecalculationConditions_Condition", resourceCulture);
            }
        }
        public static string RecalculationConditions_Description {
            get {
                return ResourceManager.GetString("RecalculationConditions_Description", resourceCulture);
            }
        }
        public static string RecalculationConditions_Priority {
            get {
                return ResourceManager.GetString("RecalculationConditions_Priority", resourceCulture);
            }
        }
        public static string RecalculationFormula {
            get {
                return ResourceManager.GetString("RecalculationFormula", resourceCulture);
            }
        }
        public static string RecalculationFormulas {
            get {
                return ResourceManager.GetString("RecalculationFormulas", resourceCulture);
            }
        }
        public static string RecalculationFormulas_Description {
            get {
                return ResourceManager.GetString("RecalculationFormulas_Description", resourceCulture);
            }
        }
        public static string RecalculationFormulas_Priority {
            get {
                return ResourceManager.GetString("RecalculationFormulas_Priority", resourceCulture);
            }
        }
        public static string RecalculationProfile {
            get {
                return ResourceManager.GetString("RecalculationProfile", resourceCulture);
            }
        }
        public static string RecalculationProfiles {
            get {
                return ResourceManager.GetString("RecalculationProfiles", resourceCulture);
            }
        }
        public static string RecalculationProfiles_Description {
            get {
                return ResourceManager.GetString("RecalculationProfiles_Description", resourceCulture);
            }
        }
        public static string RecalculationProfiles_Id {
            get {
                return ResourceManager.GetString("RecalculationProfiles_Id", resourceCulture);
            }
        }
        public static string Recalculations {
            get {
                return ResourceManager.GetString("Recalculations", resourceCulture);
            }
        }
        public static string Recalculations_Description {
            get {
                return ResourceManager.GetString("Recalculations_Description", resourceCulture);
            }
        }
        public static string ReclassificationSchema {
            get {
                return ResourceManager.GetString("ReclassificationSchema", resourceCulture);
            }
        }
        public static string ReclassificationSchemaOperation {
            get {
                return ResourceManager.GetString("ReclassificationSchemaOperation", resourceCulture);
            }
        }
        public static string ReclassificationSchemaOperations {
            get {
                return ResourceManager.GetString("ReclassificationSchemaOperations", resourceCulture);
            }
        }
        public static string ReclassificationSchemaOperations_Id {
            get {
                return ResourceManager.GetString("ReclassificationSchemaOperations_Id", resourceCulture);
            }
        }
        public static string ReclassificationSchemaOperations_IdVoiceSource {
            get {
                return ResourceManager.GetString("ReclassificationSchemaOperations_IdVoiceSource", resourceCulture);
            }
        }
        public static string ReclassificationSchemaOperations_IdVoiceTarget {
            get {
                return ResourceManager.GetString("ReclassificationSchemaOperations_IdVoiceTarget", resourceCulture);
            }
        }
        public static string ReclassificationSchemaOperations_OperationType {
            get {
                return ResourceManager.GetString("ReclassificationSchemaOperations_OperationType", resourceCulture);
            }
        }
        public static string ReclassificationSchemas {
            get {
                return ResourceManager.GetString("ReclassificationSchemas", resourceCulture);
            }
        }
        public static string ReclassificationSchemas_Description {
            get {
                return ResourceManager.GetString("ReclassificationSchemas_Description", resourceCulture);
            }
        }
        public static string ReclassificationSchemas_Id {
            get {
                return ResourceManager.GetString("ReclassificationSchemas_Id", resourceCulture);
            }
        }
        public static string ResultDataView_DayDate {
            get {
                return ResourceManager.GetString("ResultDataView_DayDate", resourceCulture);
            }
        }
        public static string ResultDataView_EmployeeName {
            get {
                return ResourceManager.GetString("ResultDataView_EmployeeName", resourceCulture);
            }
        }
        public static string ResultDataView_IdBaseVoice {
            get {
                return ResourceManager.GetString("ResultDataView_IdBaseVoice", resourceCulture);
            }
        }
        public static string ResultDataView_TimeMinutes {
            get {
                return ResourceManager.GetString("ResultDataView_TimeMinutes", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_CostCenter {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_CostCenter", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_Employee {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_Employee", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_EmployeeCategory {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_EmployeeCategory", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_EmployeeCategory1 {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_EmployeeCategory1", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_EmployeeCategory2 {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_EmployeeCategory2", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_EmployeeCategory3 {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_EmployeeCategory3", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_EmployeeLevel {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_EmployeeLevel", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_Period {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_Period", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_Qualification {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_Qualification", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_RegistrationNumber {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_RegistrationNumber", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_RowTotal {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_RowTotal", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_Sex {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_Sex", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_Tags {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_Tags", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_Timetable {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_Timetable", resourceCulture);
            }
        }
        public static string ResultTotalsDataView_Year {
            get {
                return ResourceManager.GetString("ResultTotalsDataView_Year", resourceCulture);
            }
        }
        public static string SanitaryAttribute {
            get {
                return ResourceManager.GetString("SanitaryAttribute", resourceCulture);
            }
        }
        public static string SanitaryAttributes {
            get {
                return ResourceManager.GetString("SanitaryAttributes", resourceCulture);
            }
        }
        public static string SanitaryAttributes_AttributeType {
            get {
                return ResourceManager.GetString("SanitaryAttributes_AttributeType", resourceCulture);
            }
        }
        public static string SanitaryAttributes_Id {
            get {
                return ResourceManager.GetString("SanitaryAttributes_Id", resourceCulture);
            }
        }
        public static string SanitaryAttributes_Name {
            get {
                return ResourceManager.GetString("SanitaryAttributes_Name", resourceCulture);
            }
        }
        public static string ShiftBand {
            get {
                return ResourceManager.GetString("ShiftBand", resourceCulture);
            }
        }
        public static string ShiftBands {
            get {
                return ResourceManager.GetString("ShiftBands", resourceCulture);
            }
        }
        public static string ShiftBands_Code {
            get {
                return ResourceManager.GetString("ShiftBands_Code", resourceCulture);
            }
        }
        public static string ShiftBands_EndTime {
            get {
                return ResourceManager.GetString("ShiftBands_EndTime", resourceCulture);
            }
        }
        public static string ShiftBands_Id {
            get {
                return ResourceManager.GetString("ShiftBands_Id", resourceCulture);
            }
        }
        public static string ShiftBands_IdTimetable {
            get {
                return ResourceManager.GetString("ShiftBands_IdTimetable", resourceCulture);
            }
        }
        public static string ShiftBands_StartTime {
            get {
                return ResourceManager.GetString("ShiftBands_StartTime", resourceCulture);
            }
        }
        public static string ShiftCandidateEmployeeRow_DistanceKm {
            get {
                return ResourceManager.GetString("ShiftCandidateEmployeeRow_DistanceKm", resourceCulture);
            }
        }
        public static string ShiftCandidateEmployeeRow_HoursUsedAvailable {
            get {
                return ResourceManager.GetString("ShiftCandidateEmployeeRow_HoursUsedAvailable", resourceCulture);
            }
        }
        public static string ShiftCandidateEmployeeRow_Name {
            get {
                return ResourceManager.GetString("ShiftCandidateEmployeeRow_Name", resourceCulture);
            }
        }
        public static string ShiftCandidateEmployeeRow_Order {
            get {
                return ResourceManager.GetString("ShiftCandidateEmployeeRow_Order", resourceCulture);
            }
        }
        public static string ShiftCandidateEmployeeRow_PlanningUnit {
            get {
                return ResourceManager.GetString("ShiftCandidateEmployeeRow_PlanningUnit", resourceCulture);
            }
        }
        public static string ShiftModel {
            get {
                return ResourceManager.GetString("ShiftModel", resourceCulture);
            }
        }
        public static string ShiftModelItem_RestrictToBeforeHolidays {
            get {
                return ResourceManager.GetString("ShiftModelItem_RestrictToBeforeHolidays", resourceCulture);
            }
        }
        public static string ShiftModelItem_RestrictToHolidays {
            get {
                return ResourceManager.GetString("ShiftModelItem_RestrictToHolidays", resourceCulture);
            }
        }
        public static string ShiftModelItem_RestrictToWorkingDays {
            get {
                return ResourceManager.GetString("ShiftModelItem_RestrictToWorkingDays", resourceCulture);
            }
        }
        public static string ShiftModels_Name {
            get {
                return ResourceManager.GetString("ShiftModels_Name", resourceCulture);
            }
        }
        public static string TaskDataView_CreationTime {
            get {
                return ResourceManager.GetString("TaskDataView_CreationTime", resourceCulture);
            }
        }
        public static string TaskDataView_Description {
            get {
                return ResourceManager.GetString("TaskDataView_Description", resourceCulture);
            }
        }
        public static string TaskDataView_Id {
            get {
                return ResourceManager.GetString("TaskDataView_Id", resourceCulture);
            }
        }
        public static string TaskDataView_SubType {
            get {
                return ResourceManager.GetString("TaskDataView_SubType", resourceCulture);
            }
        }
        public static string TaskDataView_TaskState {
            get {
                return ResourceManager.GetString("TaskDataView_TaskState", resourceCulture);
            }
        }
        public static string TaskDataView_Type {
            get {
                return ResourceManager.GetString("TaskDataView_Type", resourceCulture);
            }
        }
        public static string TimePause {
            get {
                return ResourceManager.GetString("TimePause", resourceCulture);
            }
        }
        public static string TimePauses {
            get {
                return ResourceManager.GetString("TimePauses", resourceCulture);
            }
        }
        public static string TimePauses_BeginTime {
            get {
                return ResourceManager.GetString("TimePauses_BeginTime", resourceCulture);
            }
        }
        public static string TimePauses_Day {
            get {
                return ResourceManager.GetString("TimePauses_Day", resourceCulture);
            }
        }
        public static string TimePauses_Description {
            get {
                return ResourceManager.GetString("TimePauses_Description", resourceCulture);
            }
        }
        public static string TimePauses_EndTime {
            get {
                return ResourceManager.GetString("TimePauses_EndTime", resourceCulture);
            }
        }
        public static string TimePauses_IdOverflowVoice {
            get {
                return ResourceManager.GetString("TimePauses_IdOverflowVoice", resourceCulture);
            }
        }
        public static string TimePauses_IdVoiceToGenerate {
            get {
                return ResourceManager.GetString("TimePauses_IdVoiceToGenerate", resourceCulture);
            }
        }
        public static string TimePauses_MaxTime {
            get {
                return ResourceManager.GetString("TimePauses_MaxTime", resourceCulture);
            }
        }
        public static string TimePauses_MinTime {
            get {
                return ResourceManager.GetString("TimePauses_MinTime", resourceCulture);
            }
        }
        public static string TimePauses_OverflowManagementType {
            get {
                return ResourceManager.GetString("TimePauses_OverflowManagementType", resourceCulture);
            }
        }
        public static string TimePauses_PauseType {
            get {
                return ResourceManager.GetString("TimePauses_PauseType", resourceCulture);
            }
        }
        public static string TimePauses_PresenceThreshold {
            get {
                return ResourceManager.GetString("TimePauses_PresenceThreshold", resourceCulture);
            }
        }
        public static string TimePauses_Tolerance {
            get {
                return ResourceManager.GetString("TimePauses_Tolerance", resourceCulture);
            }
        }
        public static string TimeProfile {
            get {
                return ResourceManager.GetString("TimeProfile", resourceCulture);
            }
        }
        public static string TimeProfiles {
            get {
                return ResourceManager.GetString("TimeProfiles", resourceCulture);
            }
        }
        public static string TimeProfiles_Id {
            get {
                return ResourceManager.GetString("TimeProfiles_Id", resourceCulture);
            }
        }
        public static string TimeProfiles_IdCustomComputationProfile {
            get {
                return ResourceManager.GetString("TimeProfiles_IdCustomComputationProfile", resourceCulture);
            }
        }
        public static string TimeProfiles_IdWorkedHolidayTimetable {
            get {
                return ResourceManager.GetString("TimeProfiles_IdWorkedHolidayTimetable", resourceCulture);
            }
        }
        public static string TimeProfiles_Name {
            get {
                return ResourceManager.GetString("TimeProfiles_Name", resourceCulture);
            }
        }
        public static string TimeProfiles_NightEnterFromTime {
            get {
                return ResourceManager.GetString("TimeProfiles_NightEnterFromTime", resourceCulture);
            }
        }
        public static string TimeProfiles_NightEnterWithinTime {
            get {
                return ResourceManager.GetString("TimeProfiles_NightEnterWithinTime", resourceCulture);
            }
        }
        public static string TimeProfiles_NightExitWithinTime {
            get {
                return ResourceManager.GetString("TimeProfiles_NightExitWithinTime", resourceCulture);
            }
        }
        public static string TimeProfiles_NightTimeDetectionMode {
            get {
                return ResourceManager.GetString("TimeProfiles_NightTimeDetectionMode", resourceCulture);
            }
        }
        public static string TimeProfiles_ProfileType {
            get {
                return ResourceManager.GetString("TimeProfiles_ProfileType", resourceCulture);
            }
        }
        public static string TimeProfiles_TurnDays {
            get {
                return ResourceManager.GetString("TimeProfiles_TurnDays", resourceCulture);
            }
        }
        public static string Timetable {
            get {
                return ResourceManager.GetString("Timetable", resourceCulture);
            }
        }
        public static string Timetables {
            get {
                return ResourceManager.GetString("Timetables", resourceCulture);
            }
        }
        public static string Timetables_AbsenceLimit {
            get {
                return ResourceManager.GetString("Timetables_AbsenceLimit", resourceCulture);
            }
        }
        public static string Timetables_AbsenceRounding {
            get {
                return ResourceManager.GetString("Timetables_AbsenceRounding", resourceCulture);
            }
        }
        public static string Timetables_AbsenceRoundingApplyToAll {
            get {
                return ResourceManager.GetString("Timetables_AbsenceRoundingApplyToAll", resourceCulture);
            }
        }
        public static string Timetables_AddElasticOvertimeToTotalTime {
            get {
                return ResourceManager.GetString("Timetables_AddElasticOvertimeToTotalTime", resourceCulture);
            }
        }
        public static string Timetables_AnomalyOnAbsenceVoiceUse {
            get {
                return ResourceManager.GetString("Timetables_AnomalyOnAbsenceVoiceUse", resourceCulture);
            }
        }
        public static string Timetables_AvailableForManualPlanning {
            get {
                return ResourceManager.GetString("Timetables_AvailableForManualPlanning", resourceCulture);
            }
        }
        public static string Timetables_BeginClockingAcceptanceInterval {
            get {
                return ResourceManager.GetString("Timetables_BeginClockingAcceptanceInterval", resourceCulture);
            }
        }
        public static string Timetables_Code {
            get {
                return ResourceManager.GetString("Timetables_Code", resourceCulture);
            }
        }
        public static string Timetables_Description {
            get {
                return ResourceManager.GetString("Timetables_Description", resourceCulture);
            }
        }
        public static string Timetables_EndClockingAcceptanceInterval {
            get {
                return ResourceManager.GetString("Timetables_EndClockingAcceptanceInterval", resourceCulture);
            }
        }
        public static string Timetables_Id {
            get {
                return ResourceManager.GetString("Timetables_Id", resourceCulture);
            }
        }
        public static string Timetables_IdAbsenceVoice {
            get {
                return ResourceManager.GetString("Timetables_IdAbsenceVoice", resourceCulture);
            }
        }
        public static string Timetables_IdAbsenceVoiceForClockingsInRigidBand {
            get {
                return ResourceManager.GetString("Timetables_IdAbsenceVoiceForClockingsInRigidBand", resourceCulture);
            }
        }
        public static string Timetables_IdCompensableOvertimeVoice {
            get {
                return ResourceManager.GetString("Timetables_IdCompensableOvertimeVoice", resourceCulture);
            }
        }
        public static string Timetables_IdCustomComputationProfile {
            get {
                return ResourceManager.GetString("Timetables_IdCustomComputationProfile", resourceCulture);
            }
        }
        public static string Timetables_IdOvertimeVoice {
            get {
                return ResourceManager.GetString("Timetables_IdOvertimeVoice", resourceCulture);
            }
        }
        public static string Timetables_IsConform {
            get {
                return ResourceManager.GetString("Timetables_IsConform", resourceCulture);
            }
        }
        public static string Timetables_IsMoreThan24Hours {
            get {
                return ResourceManager.GetString("Timetables_IsMoreThan24Hours", resourceCulture);
            }
        }
        public static string Timetables_MinimumDailyTime {
            get {
                return ResourceManager.GetString("Timetables_MinimumDailyTime", resourceCulture);
            }
        }
        public static string Timetables_Name {
            get {
                return ResourceManager.GetString("Timetables_Name", resourceCulture);
            }
        }
        public static string Timetables_OvertimeRounding {
            get {
                return ResourceManager.GetString("Timetables_OvertimeRounding", resourceCulture);
            }
        }
        public static string Timetables_PayCode {
            get {
                return ResourceManager.GetString("Timetables_PayCode", resourceCulture);
            }
        }
        public static string Timetables_Priority {
            get {
                return ResourceManager.GetString("Timetables_Priority", resourceCulture);
            }
        }
        public static string Timetables_StandardDailyTime {
            get {
                return ResourceManager.GetString("Timetables_StandardDailyTime", resourceCulture);
            }
        }
        public static string Timetables_TimetableType {
            get {
                return ResourceManager.GetString("Timetables_TimetableType", resourceCulture);
            }
        }
        public static string TimetablesGroup {
            get {
                return ResourceManager.GetString("TimetablesGroup", resourceCulture);
            }
        }
        public static string TimetablesGroups {
            get {
                return ResourceManager.GetString("TimetablesGroups", resourceCulture);
            }
        }
        public static string TimetablesGroups_Id {
            get {
                return ResourceManager.GetString("TimetablesGroups_Id", resourceCulture);
            }
        }
        public static string TimetablesGroups_IdCustomComputationProfile {
            get {
                return ResourceManager.GetString("TimetablesGroups_IdCustomComputationProfile", resourceCulture);
            }
        }
        public static string TimetablesGroups_Name {
            get {
                return ResourceManager.GetString("TimetablesGroups_Name", resourceCulture);
            }
        }
        public static string TimetablesGroups_TimeForMissingClockings {
            get {
                return ResourceManager.GetString("TimetablesGroups_TimeForMissingClockings", resourceCulture);
            }
        }
        public static string TimetablesGroups_UseClockingsNumberToSelectTimetable {
            get {
                return ResourceManager.GetString("TimetablesGroups_UseClockingsNumberToSelectTimetable", resourceCulture);
            }
        }
        public static string TmcAccessAuthGroup {
            get {
                return ResourceManager.GetString("TmcAccessAuthGroup", resourceCulture);
            }
        }
        public static string TmcAccessAuthGroups {
            get {
                return ResourceManager.GetString("TmcAccessAuthGroups", resourceCulture);
            }
        }
        public static string TmcAccessAuthGroups_Id {
            get {
                return ResourceManager.GetString("TmcAccessAuthGroups_Id", resourceCulture);
            }
        }
        public static string TmcAccessAuthGroups_IdClockingTerminal {
            get {
                return ResourceManager.GetString("TmcAccessAuthGroups_IdClockingTerminal", resourceCulture);
            }
        }
        public static string TmcAccessAuthGroups_LogicId {
            get {
                return ResourceManager.GetString("TmcAccessAuthGroups_LogicId", resourceCulture);
            }
        }
        public static string TmcAccessAuthGroups_Name {
            get {
                return ResourceManager.GetString("TmcAccessAuthGroups_Name", resourceCulture);
            }
        }
        public static string TmcAccessProfile {
            get {
                return ResourceManager.GetString("TmcAccessProfile", resourceCulture);
            }
        }
        public static string TmcAccessProfiles {
            get {
                return ResourceManager.GetString("TmcAccessProfiles", resourceCulture);
            }
        }
        public static string TmcAccessProfiles_Id {
            get {
                return ResourceManager.GetString("TmcAccessProfiles_Id", resourceCulture);
            }
        }
        public static string TmcAccessProfiles_Name {
            get {
                return ResourceManager.GetString("TmcAccessProfiles_Name", resourceCulture);
            }
        }
        public static string TmcAccessWeekModel {
            get {
                return ResourceManager.GetString("TmcAccessWeekModel", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelDataView_Direction {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelDataView_Direction", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItem {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItem", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItemDataView_DaysFlags {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItemDataView_DaysFlags", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItemDataView_FromTime {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItemDataView_FromTime", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItemDataView_ToTime {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItemDataView_ToTime", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItems {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItems", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItems_FromTime {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItems_FromTime", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItems_OnFriday {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItems_OnFriday", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItems_OnHoliday {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItems_OnHoliday", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItems_OnMonday {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItems_OnMonday", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItems_OnSaturday {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItems_OnSaturday", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItems_OnSunday {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItems_OnSunday", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItems_OnThursday {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItems_OnThursday", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItems_OnTuesday {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItems_OnTuesday", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItems_OnWednesday {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItems_OnWednesday", resourceCulture);
            }
        }
        public static string TmcAccessWeekModelItems_ToTime {
            get {
                return ResourceManager.GetString("TmcAccessWeekModelItems_ToTime", resourceCulture);
            }
        }
        public static string TmcAccessWeekModels {
            get {
                return ResourceManager.GetString("TmcAccessWeekModels", resourceCulture);
            }
        }
        public static string TmcAccessWeekModels_Direction {
            get {
                return ResourceManager.GetString("TmcAccessWeekModels_Direction", resourceCulture);
            }
        }
        public static string TmcAccessWeekModels_Id {
            get {
                return ResourceManager.GetString("TmcAccessWeekModels_Id", resourceCulture);
            }
        }
        public static string TmcAccessWeekModels_Name {
            get {
                return ResourceManager.GetString("TmcAccessWeekModels_Name", resourceCulture);
            }
        }
        public static string TotalizerDefinition {
            get {
                return ResourceManager.GetString("TotalizerDefinition", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_AccruedComputationMode {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_AccruedComputationMode", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_Code {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_Code", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_ComputationMode {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_ComputationMode", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_Description {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_Description", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_ForceHalfDay {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_ForceHalfDay", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_Id {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_Id", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_PayCodeComputedValue1 {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_PayCodeComputedValue1", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_PayCodeComputedValue2 {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_PayCodeComputedValue2", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_PayCodeExpectedValue1 {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_PayCodeExpectedValue1", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_PayCodeExpectedValue2 {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_PayCodeExpectedValue2", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_PayCodePrecedingRemainingValue1 {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_PayCodePrecedingRemainingValue1", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_PayCodePrecedingRemainingValue2 {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_PayCodePrecedingRemainingValue2", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_PayCodeRemainingOnComputedValue1 {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_PayCodeRemainingOnComputedValue1", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_PayCodeRemainingOnComputedValue2 {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_PayCodeRemainingOnComputedValue2", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_PayCodeRemainingValue1 {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_PayCodeRemainingValue1", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_PayCodeRemainingValue2 {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_PayCodeRemainingValue2", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_PrintOnTimesheet {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_PrintOnTimesheet", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_ProportionMode {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_ProportionMode", resourceCulture);
            }
        }
        public static string TotalizerDefinitions_UnitType {
            get {
                return ResourceManager.GetString("TotalizerDefinitions_UnitType", resourceCulture);
            }
        }
        public static string TotalizerResultDataView_AccruedValue {
            get {
                return ResourceManager.GetString("TotalizerResultDataView_AccruedValue", resourceCulture);
            }
        }
    }
}
