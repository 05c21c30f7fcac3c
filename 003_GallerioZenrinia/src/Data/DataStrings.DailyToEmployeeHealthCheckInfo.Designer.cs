namespace Gallerio.Zenrinia.Data {
    /// <summary>
    ///   A class of strongly typed resources.
    /// </summary>
    public partial class DataStrings {
        
        /// <summary>
        ///   Localizes DailyTotalTimeIntervals_IdTimeIntervalCausal.
        /// </summary>
        public static string DailyTotalTimeIntervals_IdTimeIntervalCausal {
            get {
                return ResourceManager.GetString("DailyTotalTimeIntervals_IdTimeIntervalCausal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DataVariationDataView_AuditVariationType.
        /// </summary>
        public static string DataVariationDataView_AuditVariationType {
            get {
                return ResourceManager.GetString("DataVariationDataView_AuditVariationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DataVariationDataView_FieldDescription.
        /// </summary>
        public static string DataVariationDataView_FieldDescription {
            get {
                return ResourceManager.GetString("DataVariationDataView_FieldDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DataVariationDataView_IdUser.
        /// </summary>
        public static string DataVariationDataView_IdUser {
            get {
                return ResourceManager.GetString("DataVariationDataView_IdUser", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DataVariationDataView_NewValue.
        /// </summary>
        public static string DataVariationDataView_NewValue {
            get {
                return ResourceManager.GetString("DataVariationDataView_NewValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DataVariationDataView_NewValueDescription.
        /// </summary>
        public static string DataVariationDataView_NewValueDescription {
            get {
                return ResourceManager.GetString("DataVariationDataView_NewValueDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DataVariationDataView_OldValue.
        /// </summary>
        public static string DataVariationDataView_OldValue {
            get {
                return ResourceManager.GetString("DataVariationDataView_OldValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DataVariationDataView_OldValueDescription.
        /// </summary>
        public static string DataVariationDataView_OldValueDescription {
            get {
                return ResourceManager.GetString("DataVariationDataView_OldValueDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DataVariationDataView_OwnerObjectDescription.
        /// </summary>
        public static string DataVariationDataView_OwnerObjectDescription {
            get {
                return ResourceManager.GetString("DataVariationDataView_OwnerObjectDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DataVariationDataView_ParentObjectDescription.
        /// </summary>
        public static string DataVariationDataView_ParentObjectDescription {
            get {
                return ResourceManager.GetString("DataVariationDataView_ParentObjectDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DataVariationDataView_ParentObjectType.
        /// </summary>
        public static string DataVariationDataView_ParentObjectType {
            get {
                return ResourceManager.GetString("DataVariationDataView_ParentObjectType", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DataVariationDataView_TargetObjectDescription.
        /// </summary>
        public static string DataVariationDataView_TargetObjectDescription {
            get {
                return ResourceManager.GetString("DataVariationDataView_TargetObjectDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DataVariationDataView_TargetObjectType.
        /// </summary>
        public static string DataVariationDataView_TargetObjectType {
            get {
                return ResourceManager.GetString("DataVariationDataView_TargetObjectType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DataVariationDataView_UserComment.
        /// </summary>
        public static string DataVariationDataView_UserComment {
            get {
                return ResourceManager.GetString("DataVariationDataView_UserComment", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DataVariationDataView_VariationDateTime.
        /// </summary>
        public static string DataVariationDataView_VariationDateTime {
            get {
                return ResourceManager.GetString("DataVariationDataView_VariationDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayInterval.
        /// </summary>
        public static string DayInterval {
            get {
                return ResourceManager.GetString("DayInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayIntervals.
        /// </summary>
        public static string DayIntervals {
            get {
                return ResourceManager.GetString("DayIntervals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayIntervals_BeginInterval.
        /// </summary>
        public static string DayIntervals_BeginInterval {
            get {
                return ResourceManager.GetString("DayIntervals_BeginInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayIntervals_EndInterval.
        /// </summary>
        public static string DayIntervals_EndInterval {
            get {
                return ResourceManager.GetString("DayIntervals_EndInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayIntervals_IdTimeIntervalCausal.
        /// </summary>
        public static string DayIntervals_IdTimeIntervalCausal {
            get {
                return ResourceManager.GetString("DayIntervals_IdTimeIntervalCausal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayIntervals_PriorityForTotalTime.
        /// </summary>
        public static string DayIntervals_PriorityForTotalTime {
            get {
                return ResourceManager.GetString("DayIntervals_PriorityForTotalTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayRoundingInterval.
        /// </summary>
        public static string DayRoundingInterval {
            get {
                return ResourceManager.GetString("DayRoundingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayRoundingIntervals.
        /// </summary>
        public static string DayRoundingIntervals {
            get {
                return ResourceManager.GetString("DayRoundingIntervals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayRoundingIntervals_BeginInterval.
        /// </summary>
        public static string DayRoundingIntervals_BeginInterval {
            get {
                return ResourceManager.GetString("DayRoundingIntervals_BeginInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayRoundingIntervals_EndInterval.
        /// </summary>
        public static string DayRoundingIntervals_EndInterval {
            get {
                return ResourceManager.GetString("DayRoundingIntervals_EndInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayRoundingIntervals_RoundingInterval.
        /// </summary>
        public static string DayRoundingIntervals_RoundingInterval {
            get {
                return ResourceManager.GetString("DayRoundingIntervals_RoundingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayRoundingIntervals_RoundingType.
        /// </summary>
        public static string DayRoundingIntervals_RoundingType {
            get {
                return ResourceManager.GetString("DayRoundingIntervals_RoundingType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayRoundingIntervals_TimeToBeAssigned.
        /// </summary>
        public static string DayRoundingIntervals_TimeToBeAssigned {
            get {
                return ResourceManager.GetString("DayRoundingIntervals_TimeToBeAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DayRoundingIntervals_Tolerance.
        /// </summary>
        public static string DayRoundingIntervals_Tolerance {
            get {
                return ResourceManager.GetString("DayRoundingIntervals_Tolerance", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes Document.
        /// </summary>
        public static string Document {
            get {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentCategories.
        /// </summary>
        public static string DocumentCategories {
            get {
                return ResourceManager.GetString("DocumentCategories", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentCategories_Id.
        /// </summary>
        public static string DocumentCategories_Id {
            get {
                return ResourceManager.GetString("DocumentCategories_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentCategories_IdDocumentRulesToApply.
        /// </summary>
        public static string DocumentCategories_IdDocumentRulesToApply {
            get {
                return ResourceManager.GetString("DocumentCategories_IdDocumentRulesToApply", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentCategories_Name.
        /// </summary>
        public static string DocumentCategories_Name {
            get {
                return ResourceManager.GetString("DocumentCategories_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentCategories_Pattern.
        /// </summary>
        public static string DocumentCategories_Pattern {
            get {
                return ResourceManager.GetString("DocumentCategories_Pattern", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentCategory.
        /// </summary>
        public static string DocumentCategory {
            get {
                return ResourceManager.GetString("DocumentCategory", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentRule.
        /// </summary>
        public static string DocumentRule {
            get {
                return ResourceManager.GetString("DocumentRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DocumentRules.
        /// </summary>
        public static string DocumentRules {
            get {
                return ResourceManager.GetString("DocumentRules", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentRules_EmployeeAssociationMode.
        /// </summary>
        public static string DocumentRules_EmployeeAssociationMode {
            get {
                return ResourceManager.GetString("DocumentRules_EmployeeAssociationMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentRules_Id.
        /// </summary>
        public static string DocumentRules_Id {
            get {
                return ResourceManager.GetString("DocumentRules_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentRules_Name.
        /// </summary>
        public static string DocumentRules_Name {
            get {
                return ResourceManager.GetString("DocumentRules_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentRules_Pattern.
        /// </summary>
        public static string DocumentRules_Pattern {
            get {
                return ResourceManager.GetString("DocumentRules_Pattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DocumentRules_RuleType.
        /// </summary>
        public static string DocumentRules_RuleType {
            get {
                return ResourceManager.GetString("DocumentRules_RuleType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Documents.
        /// </summary>
        public static string Documents {
            get {
                return ResourceManager.GetString("Documents", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentSearchResultDataView_Assignments.
        /// </summary>
        public static string DocumentSearchResultDataView_Assignments {
            get {
                return ResourceManager.GetString("DocumentSearchResultDataView_Assignments", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentSearchResultDataView_Created.
        /// </summary>
        public static string DocumentSearchResultDataView_Created {
            get {
                return ResourceManager.GetString("DocumentSearchResultDataView_Created", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentSearchResultDataView_Description.
        /// </summary>
        public static string DocumentSearchResultDataView_Description {
            get {
                return ResourceManager.GetString("DocumentSearchResultDataView_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentSearchResultDataView_DocumentCategory.
        /// </summary>
        public static string DocumentSearchResultDataView_DocumentCategory {
            get {
                return ResourceManager.GetString("DocumentSearchResultDataView_DocumentCategory", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentSearchResultDataView_FileOrigin.
        /// </summary>
        public static string DocumentSearchResultDataView_FileOrigin {
            get {
                return ResourceManager.GetString("DocumentSearchResultDataView_FileOrigin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DocumentSearchResultDataView_Id.
        /// </summary>
        public static string DocumentSearchResultDataView_Id {
            get {
                return ResourceManager.GetString("DocumentSearchResultDataView_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentSearchResultDataView_Month.
        /// </summary>
        public static string DocumentSearchResultDataView_Month {
            get {
                return ResourceManager.GetString("DocumentSearchResultDataView_Month", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentSearchResultDataView_Name.
        /// </summary>
        public static string DocumentSearchResultDataView_Name {
            get {
                return ResourceManager.GetString("DocumentSearchResultDataView_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentSearchResultDataView_Size.
        /// </summary>
        public static string DocumentSearchResultDataView_Size {
            get {
                return ResourceManager.GetString("DocumentSearchResultDataView_Size", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentSearchResultDataView_UserCreated.
        /// </summary>
        public static string DocumentSearchResultDataView_UserCreated {
            get {
                return ResourceManager.GetString("DocumentSearchResultDataView_UserCreated", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DocumentSearchResultDataView_Viewed.
        /// </summary>
        public static string DocumentSearchResultDataView_Viewed {
            get {
                return ResourceManager.GetString("DocumentSearchResultDataView_Viewed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DocumentSearchResultDataView_Year.
        /// </summary>
        public static string DocumentSearchResultDataView_Year {
            get {
                return ResourceManager.GetString("DocumentSearchResultDataView_Year", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDateDataView_Description.
        /// </summary>
        public static string DueDateDataView_Description {
            get {
                return ResourceManager.GetString("DueDateDataView_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDateDataView_ExpiryDate.
        /// </summary>
        public static string DueDateDataView_ExpiryDate {
            get {
                return ResourceManager.GetString("DueDateDataView_ExpiryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DueDateDataView_Id.
        /// </summary>
        public static string DueDateDataView_Id {
            get {
                return ResourceManager.GetString("DueDateDataView_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DueDateDataView_IdDueDateType.
        /// </summary>
        public static string DueDateDataView_IdDueDateType {
            get {
                return ResourceManager.GetString("DueDateDataView_IdDueDateType", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDateDataView_Remarks.
        /// </summary>
        public static string DueDateDataView_Remarks {
            get {
                return ResourceManager.GetString("DueDateDataView_Remarks", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDateResultDataView_ArchivedDateTime.
        /// </summary>
        public static string DueDateResultDataView_ArchivedDateTime {
            get {
                return ResourceManager.GetString("DueDateResultDataView_ArchivedDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DueDateResultDataView_CourseMinutes.
        /// </summary>
        public static string DueDateResultDataView_CourseMinutes {
            get {
                return ResourceManager.GetString("DueDateResultDataView_CourseMinutes", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDateResultDataView_Date.
        /// </summary>
        public static string DueDateResultDataView_Date {
            get {
                return ResourceManager.GetString("DueDateResultDataView_Date", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDateResultDataView_DueDateState.
        /// </summary>
        public static string DueDateResultDataView_DueDateState {
            get {
                return ResourceManager.GetString("DueDateResultDataView_DueDateState", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDateResultDataView_DueDateType.
        /// </summary>
        public static string DueDateResultDataView_DueDateType {
            get {
                return ResourceManager.GetString("DueDateResultDataView_DueDateType", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDateResultDataView_EntityDescription.
        /// </summary>
        public static string DueDateResultDataView_EntityDescription {
            get {
                return ResourceManager.GetString("DueDateResultDataView_EntityDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDateResultDataView_IdDueDateType.
        /// </summary>
        public static string DueDateResultDataView_IdDueDateType {
            get {
                return ResourceManager.GetString("DueDateResultDataView_IdDueDateType", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDateResultDataView_IdEmployee.
        /// </summary>
        public static string DueDateResultDataView_IdEmployee {
            get {
                return ResourceManager.GetString("DueDateResultDataView_IdEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DueDateResultDataView_IsArchived.
        /// </summary>
        public static string DueDateResultDataView_IsArchived {
            get {
                return ResourceManager.GetString("DueDateResultDataView_IsArchived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DueDates_Description.
        /// </summary>
        public static string DueDates_Description {
            get {
                return ResourceManager.GetString("DueDates_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DueDates_ExpiryDate.
        /// </summary>
        public static string DueDates_ExpiryDate {
            get {
                return ResourceManager.GetString("DueDates_ExpiryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DueDates_Id.
        /// </summary>
        public static string DueDates_Id {
            get {
                return ResourceManager.GetString("DueDates_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDates_IdDueDateType.
        /// </summary>
        public static string DueDates_IdDueDateType {
            get {
                return ResourceManager.GetString("DueDates_IdDueDateType", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDates_Remarks.
        /// </summary>
        public static string DueDates_Remarks {
            get {
                return ResourceManager.GetString("DueDates_Remarks", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDateTypes.
        /// </summary>
        public static string DueDateTypes {
            get {
                return ResourceManager.GetString("DueDateTypes", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes DueDateTypes_Id.
        /// </summary>
        public static string DueDateTypes_Id {
            get {
                return ResourceManager.GetString("DueDateTypes_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes DueDateTypes_Name.
        /// </summary>
        public static string DueDateTypes_Name {
            get {
                return ResourceManager.GetString("DueDateTypes_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ElasticityInterval.
        /// </summary>
        public static string ElasticityInterval {
            get {
                return ResourceManager.GetString("ElasticityInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ElasticityIntervals.
        /// </summary>
        public static string ElasticityIntervals {
            get {
                return ResourceManager.GetString("ElasticityIntervals", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes ElasticityIntervals_AlwaysReportAnomalousClockings.
        /// </summary>
        public static string ElasticityIntervals_AlwaysReportAnomalousClockings {
            get {
                return ResourceManager.GetString("ElasticityIntervals_AlwaysReportAnomalousClockings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ElasticityIntervals_BeginTime.
        /// </summary>
        public static string ElasticityIntervals_BeginTime {
            get {
                return ResourceManager.GetString("ElasticityIntervals_BeginTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ElasticityIntervals_EndTime.
        /// </summary>
        public static string ElasticityIntervals_EndTime {
            get {
                return ResourceManager.GetString("ElasticityIntervals_EndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes ElasticityIntervals_IntervalType.
        /// </summary>
        public static string ElasticityIntervals_IntervalType {
            get {
                return ResourceManager.GetString("ElasticityIntervals_IntervalType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes Employee.
        /// </summary>
        public static string Employee {
            get {
                return ResourceManager.GetString("Employee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCategories_Name.
        /// </summary>
        public static string EmployeeCategories_Name {
            get {
                return ResourceManager.GetString("EmployeeCategories_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCategories_PayCode.
        /// </summary>
        public static string EmployeeCategories_PayCode {
            get {
                return ResourceManager.GetString("EmployeeCategories_PayCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCategory.
        /// </summary>
        public static string EmployeeCategory {
            get {
                return ResourceManager.GetString("EmployeeCategory", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCompetence.
        /// </summary>
        public static string EmployeeCompetence {
            get {
                return ResourceManager.GetString("EmployeeCompetence", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCompetences.
        /// </summary>
        public static string EmployeeCompetences {
            get {
                return ResourceManager.GetString("EmployeeCompetences", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCompetences_BondedToPlanningUnit.
        /// </summary>
        public static string EmployeeCompetences_BondedToPlanningUnit {
            get {
                return ResourceManager.GetString("EmployeeCompetences_BondedToPlanningUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCompetences_Code.
        /// </summary>
        public static string EmployeeCompetences_Code {
            get {
                return ResourceManager.GetString("EmployeeCompetences_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCompetences_Id.
        /// </summary>
        public static string EmployeeCompetences_Id {
            get {
                return ResourceManager.GetString("EmployeeCompetences_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCompetences_Name.
        /// </summary>
        public static string EmployeeCompetences_Name {
            get {
                return ResourceManager.GetString("EmployeeCompetences_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourse.
        /// </summary>
        public static string EmployeeCourse {
            get {
                return ResourceManager.GetString("EmployeeCourse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseDataView_Code.
        /// </summary>
        public static string EmployeeCourseDataView_Code {
            get {
                return ResourceManager.GetString("EmployeeCourseDataView_Code", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseDataView_CompletionDateValue.
        /// </summary>
        public static string EmployeeCourseDataView_CompletionDateValue {
            get {
                return ResourceManager.GetString("EmployeeCourseDataView_CompletionDateValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseDataView_ExpiryDate.
        /// </summary>
        public static string EmployeeCourseDataView_ExpiryDate {
            get {
                return ResourceManager.GetString("EmployeeCourseDataView_ExpiryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseDataView_ForSecurity.
        /// </summary>
        public static string EmployeeCourseDataView_ForSecurity {
            get {
                return ResourceManager.GetString("EmployeeCourseDataView_ForSecurity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseDataView_HasAttachments.
        /// </summary>
        public static string EmployeeCourseDataView_HasAttachments {
            get {
                return ResourceManager.GetString("EmployeeCourseDataView_HasAttachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseDataView_Id.
        /// </summary>
        public static string EmployeeCourseDataView_Id {
            get {
                return ResourceManager.GetString("EmployeeCourseDataView_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseDataView_IdEmployee.
        /// </summary>
        public static string EmployeeCourseDataView_IdEmployee {
            get {
                return ResourceManager.GetString("EmployeeCourseDataView_IdEmployee", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseDataView_IdEmployeeCategory.
        /// </summary>
        public static string EmployeeCourseDataView_IdEmployeeCategory {
            get {
                return ResourceManager.GetString("EmployeeCourseDataView_IdEmployeeCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseDataView_Minutes.
        /// </summary>
        public static string EmployeeCourseDataView_Minutes {
            get {
                return ResourceManager.GetString("EmployeeCourseDataView_Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseDataView_Name.
        /// </summary>
        public static string EmployeeCourseDataView_Name {
            get {
                return ResourceManager.GetString("EmployeeCourseDataView_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseDataView_Remarks.
        /// </summary>
        public static string EmployeeCourseDataView_Remarks {
            get {
                return ResourceManager.GetString("EmployeeCourseDataView_Remarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseDataView_UserDefinedExpiryDate.
        /// </summary>
        public static string EmployeeCourseDataView_UserDefinedExpiryDate {
            get {
                return ResourceManager.GetString("EmployeeCourseDataView_UserDefinedExpiryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseDataView_ValidityYears.
        /// </summary>
        public static string EmployeeCourseDataView_ValidityYears {
            get {
                return ResourceManager.GetString("EmployeeCourseDataView_ValidityYears", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseInfoDataView_Code.
        /// </summary>
        public static string EmployeeCourseInfoDataView_Code {
            get {
                return ResourceManager.GetString("EmployeeCourseInfoDataView_Code", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseInfoDataView_CompletionDate.
        /// </summary>
        public static string EmployeeCourseInfoDataView_CompletionDate {
            get {
                return ResourceManager.GetString("EmployeeCourseInfoDataView_CompletionDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseInfoDataView_ExpiryDate.
        /// </summary>
        public static string EmployeeCourseInfoDataView_ExpiryDate {
            get {
                return ResourceManager.GetString("EmployeeCourseInfoDataView_ExpiryDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseInfoDataView_ForSecurity.
        /// </summary>
        public static string EmployeeCourseInfoDataView_ForSecurity {
            get {
                return ResourceManager.GetString("EmployeeCourseInfoDataView_ForSecurity", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseInfoDataView_HasAttachments.
        /// </summary>
        public static string EmployeeCourseInfoDataView_HasAttachments {
            get {
                return ResourceManager.GetString("EmployeeCourseInfoDataView_HasAttachments", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseInfoDataView_Id.
        /// </summary>
        public static string EmployeeCourseInfoDataView_Id {
            get {
                return ResourceManager.GetString("EmployeeCourseInfoDataView_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseInfoDataView_IdEmployee.
        /// </summary>
        public static string EmployeeCourseInfoDataView_IdEmployee {
            get {
                return ResourceManager.GetString("EmployeeCourseInfoDataView_IdEmployee", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseInfoDataView_IdEmployeeCategory.
        /// </summary>
        public static string EmployeeCourseInfoDataView_IdEmployeeCategory {
            get {
                return ResourceManager.GetString("EmployeeCourseInfoDataView_IdEmployeeCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseInfoDataView_Minutes.
        /// </summary>
        public static string EmployeeCourseInfoDataView_Minutes {
            get {
                return ResourceManager.GetString("EmployeeCourseInfoDataView_Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseInfoDataView_Name.
        /// </summary>
        public static string EmployeeCourseInfoDataView_Name {
            get {
                return ResourceManager.GetString("EmployeeCourseInfoDataView_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseInfoDataView_Remarks.
        /// </summary>
        public static string EmployeeCourseInfoDataView_Remarks {
            get {
                return ResourceManager.GetString("EmployeeCourseInfoDataView_Remarks", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseInfoDataView_UserDefinedExpiryDate.
        /// </summary>
        public static string EmployeeCourseInfoDataView_UserDefinedExpiryDate {
            get {
                return ResourceManager.GetString("EmployeeCourseInfoDataView_UserDefinedExpiryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseInfoDataView_ValidityYears.
        /// </summary>
        public static string EmployeeCourseInfoDataView_ValidityYears {
            get {
                return ResourceManager.GetString("EmployeeCourseInfoDataView_ValidityYears", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseRenewal.
        /// </summary>
        public static string EmployeeCourseRenewal {
            get {
                return ResourceManager.GetString("EmployeeCourseRenewal", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseRenewals_NewExpiry.
        /// </summary>
        public static string EmployeeCourseRenewals_NewExpiry {
            get {
                return ResourceManager.GetString("EmployeeCourseRenewals_NewExpiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseRenewals_PreviousExpiry.
        /// </summary>
        public static string EmployeeCourseRenewals_PreviousExpiry {
            get {
                return ResourceManager.GetString("EmployeeCourseRenewals_PreviousExpiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseRenewals_RenewalDate.
        /// </summary>
        public static string EmployeeCourseRenewals_RenewalDate {
            get {
                return ResourceManager.GetString("EmployeeCourseRenewals_RenewalDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourses.
        /// </summary>
        public static string EmployeeCourses {
            get {
                return ResourceManager.GetString("EmployeeCourses", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourses_Code.
        /// </summary>
        public static string EmployeeCourses_Code {
            get {
                return ResourceManager.GetString("EmployeeCourses_Code", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourses_CompletionDate.
        /// </summary>
        public static string EmployeeCourses_CompletionDate {
            get {
                return ResourceManager.GetString("EmployeeCourses_CompletionDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourses_CustomExpiryImminentDays.
        /// </summary>
        public static string EmployeeCourses_CustomExpiryImminentDays {
            get {
                return ResourceManager.GetString("EmployeeCourses_CustomExpiryImminentDays", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourses_ExpiryDate.
        /// </summary>
        public static string EmployeeCourses_ExpiryDate {
            get {
                return ResourceManager.GetString("EmployeeCourses_ExpiryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourses_Minutes.
        /// </summary>
        public static string EmployeeCourses_Minutes {
            get {
                return ResourceManager.GetString("EmployeeCourses_Minutes", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourses_Name.
        /// </summary>
        public static string EmployeeCourses_Name {
            get {
                return ResourceManager.GetString("EmployeeCourses_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourses_Remarks.
        /// </summary>
        public static string EmployeeCourses_Remarks {
            get {
                return ResourceManager.GetString("EmployeeCourses_Remarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourses_UserDefinedExpiryDate.
        /// </summary>
        public static string EmployeeCourses_UserDefinedExpiryDate {
            get {
                return ResourceManager.GetString("EmployeeCourses_UserDefinedExpiryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourses_ValidityDays.
        /// </summary>
        public static string EmployeeCourses_ValidityDays {
            get {
                return ResourceManager.GetString("EmployeeCourses_ValidityDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourses_ValidityMonths.
        /// </summary>
        public static string EmployeeCourses_ValidityMonths {
            get {
                return ResourceManager.GetString("EmployeeCourses_ValidityMonths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourses_ValidityYears.
        /// </summary>
        public static string EmployeeCourses_ValidityYears {
            get {
                return ResourceManager.GetString("EmployeeCourses_ValidityYears", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseSession.
        /// </summary>
        public static string EmployeeCourseSession {
            get {
                return ResourceManager.GetString("EmployeeCourseSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseSessions_Minutes.
        /// </summary>
        public static string EmployeeCourseSessions_Minutes {
            get {
                return ResourceManager.GetString("EmployeeCourseSessions_Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeCourseSessions_Remarks.
        /// </summary>
        public static string EmployeeCourseSessions_Remarks {
            get {
                return ResourceManager.GetString("EmployeeCourseSessions_Remarks", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeCourseSessions_SessionDate.
        /// </summary>
        public static string EmployeeCourseSessions_SessionDate {
            get {
                return ResourceManager.GetString("EmployeeCourseSessions_SessionDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeDataView_Competences.
        /// </summary>
        public static string EmployeeDataView_Competences {
            get {
                return ResourceManager.GetString("EmployeeDataView_Competences", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeDataView_Tasks.
        /// </summary>
        public static string EmployeeDataView_Tasks {
            get {
                return ResourceManager.GetString("EmployeeDataView_Tasks", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeDueDate.
        /// </summary>
        public static string EmployeeDueDate {
            get {
                return ResourceManager.GetString("EmployeeDueDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeDueDates.
        /// </summary>
        public static string EmployeeDueDates {
            get {
                return ResourceManager.GetString("EmployeeDueDates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeDueDateType.
        /// </summary>
        public static string EmployeeDueDateType {
            get {
                return ResourceManager.GetString("EmployeeDueDateType", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeEvent.
        /// </summary>
        public static string EmployeeEvent {
            get {
                return ResourceManager.GetString("EmployeeEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeEventDataView_Description.
        /// </summary>
        public static string EmployeeEventDataView_Description {
            get {
                return ResourceManager.GetString("EmployeeEventDataView_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeEventDataView_EventDate.
        /// </summary>
        public static string EmployeeEventDataView_EventDate {
            get {
                return ResourceManager.GetString("EmployeeEventDataView_EventDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeEventDataView_IdEmployeeEventsCategory.
        /// </summary>
        public static string EmployeeEventDataView_IdEmployeeEventsCategory {
            get {
                return ResourceManager.GetString("EmployeeEventDataView_IdEmployeeEventsCategory", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeEventDataView_Quantity.
        /// </summary>
        public static string EmployeeEventDataView_Quantity {
            get {
                return ResourceManager.GetString("EmployeeEventDataView_Quantity", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeEventDataView_Remarks.
        /// </summary>
        public static string EmployeeEventDataView_Remarks {
            get {
                return ResourceManager.GetString("EmployeeEventDataView_Remarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeEvents.
        /// </summary>
        public static string EmployeeEvents {
            get {
                return ResourceManager.GetString("EmployeeEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeEvents_Description.
        /// </summary>
        public static string EmployeeEvents_Description {
            get {
                return ResourceManager.GetString("EmployeeEvents_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeEvents_EventDate.
        /// </summary>
        public static string EmployeeEvents_EventDate {
            get {
                return ResourceManager.GetString("EmployeeEvents_EventDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeEvents_IdEmployeeEventsCategory.
        /// </summary>
        public static string EmployeeEvents_IdEmployeeEventsCategory {
            get {
                return ResourceManager.GetString("EmployeeEvents_IdEmployeeEventsCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeEvents_Quantity.
        /// </summary>
        public static string EmployeeEvents_Quantity {
            get {
                return ResourceManager.GetString("EmployeeEvents_Quantity", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeEvents_Remarks.
        /// </summary>
        public static string EmployeeEvents_Remarks {
            get {
                return ResourceManager.GetString("EmployeeEvents_Remarks", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeEventsCategories.
        /// </summary>
        public static string EmployeeEventsCategories {
            get {
                return ResourceManager.GetString("EmployeeEventsCategories", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeEventsCategories_Id.
        /// </summary>
        public static string EmployeeEventsCategories_Id {
            get {
                return ResourceManager.GetString("EmployeeEventsCategories_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeEventsCategories_Name.
        /// </summary>
        public static string EmployeeEventsCategories_Name {
            get {
                return ResourceManager.GetString("EmployeeEventsCategories_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeEventsCategories_OnlyAuthorizedUsers.
        /// </summary>
        public static string EmployeeEventsCategories_OnlyAuthorizedUsers {
            get {
                return ResourceManager.GetString("EmployeeEventsCategories_OnlyAuthorizedUsers", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeEventsCategories_UsersAuthorizations.
        /// </summary>
        public static string EmployeeEventsCategories_UsersAuthorizations {
            get {
                return ResourceManager.GetString("EmployeeEventsCategories_UsersAuthorizations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeEventsCategory.
        /// </summary>
        public static string EmployeeEventsCategory {
            get {
                return ResourceManager.GetString("EmployeeEventsCategory", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeFamilyMember.
        /// </summary>
        public static string EmployeeFamilyMember {
            get {
                return ResourceManager.GetString("EmployeeFamilyMember", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeFamilyMemberDataView_FirstName.
        /// </summary>
        public static string EmployeeFamilyMemberDataView_FirstName {
            get {
                return ResourceManager.GetString("EmployeeFamilyMemberDataView_FirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeFamilyMemberDataView_Id.
        /// </summary>
        public static string EmployeeFamilyMemberDataView_Id {
            get {
                return ResourceManager.GetString("EmployeeFamilyMemberDataView_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeFamilyMemberDataView_LastName.
        /// </summary>
        public static string EmployeeFamilyMemberDataView_LastName {
            get {
                return ResourceManager.GetString("EmployeeFamilyMemberDataView_LastName", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeFamilyMemberDataView_LegalIdentificationCode.
        /// </summary>
        public static string EmployeeFamilyMemberDataView_LegalIdentificationCode {
            get {
                return ResourceManager.GetString("EmployeeFamilyMemberDataView_LegalIdentificationCode", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeFamilyMembers.
        /// </summary>
        public static string EmployeeFamilyMembers {
            get {
                return ResourceManager.GetString("EmployeeFamilyMembers", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeFamilyMembers_FirstName.
        /// </summary>
        public static string EmployeeFamilyMembers_FirstName {
            get {
                return ResourceManager.GetString("EmployeeFamilyMembers_FirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeFamilyMembers_LastName.
        /// </summary>
        public static string EmployeeFamilyMembers_LastName {
            get {
                return ResourceManager.GetString("EmployeeFamilyMembers_LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeFamilyMembers_LegalIdentificationCode.
        /// </summary>
        public static string EmployeeFamilyMembers_LegalIdentificationCode {
            get {
                return ResourceManager.GetString("EmployeeFamilyMembers_LegalIdentificationCode", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeHealthCheck.
        /// </summary>
        public static string EmployeeHealthCheck {
            get {
                return ResourceManager.GetString("EmployeeHealthCheck", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeHealthCheckAttributes_Description.
        /// </summary>
        public static string EmployeeHealthCheckAttributes_Description {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckAttributes_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeHealthCheckAttributes_Remarks.
        /// </summary>
        public static string EmployeeHealthCheckAttributes_Remarks {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckAttributes_Remarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeHealthCheckDataView_Date.
        /// </summary>
        public static string EmployeeHealthCheckDataView_Date {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckDataView_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeHealthCheckDataView_HasLimitations.
        /// </summary>
        public static string EmployeeHealthCheckDataView_HasLimitations {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckDataView_HasLimitations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeHealthCheckDataView_HasPrescriptions.
        /// </summary>
        public static string EmployeeHealthCheckDataView_HasPrescriptions {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckDataView_HasPrescriptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeHealthCheckDataView_IsSuitable.
        /// </summary>
        public static string EmployeeHealthCheckDataView_IsSuitable {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckDataView_IsSuitable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeHealthCheckDataView_NextVisitDate.
        /// </summary>
        public static string EmployeeHealthCheckDataView_NextVisitDate {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckDataView_NextVisitDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeHealthCheckDataView_Remarks.
        /// </summary>
        public static string EmployeeHealthCheckDataView_Remarks {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckDataView_Remarks", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeHealthCheckInfoDataView_Date.
        /// </summary>
        public static string EmployeeHealthCheckInfoDataView_Date {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckInfoDataView_Date", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeHealthCheckInfoDataView_HasAttachments.
        /// </summary>
        public static string EmployeeHealthCheckInfoDataView_HasAttachments {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckInfoDataView_HasAttachments", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeHealthCheckInfoDataView_HasLimitations.
        /// </summary>
        public static string EmployeeHealthCheckInfoDataView_HasLimitations {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckInfoDataView_HasLimitations", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeHealthCheckInfoDataView_HasPrescriptions.
        /// </summary>
        public static string EmployeeHealthCheckInfoDataView_HasPrescriptions {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckInfoDataView_HasPrescriptions", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeHealthCheckInfoDataView_Id.
        /// </summary>
        public static string EmployeeHealthCheckInfoDataView_Id {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckInfoDataView_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeHealthCheckInfoDataView_IdEmployee.
        /// </summary>
        public static string EmployeeHealthCheckInfoDataView_IdEmployee {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckInfoDataView_IdEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeHealthCheckInfoDataView_IdEmployeeCategory.
        /// </summary>
        public static string EmployeeHealthCheckInfoDataView_IdEmployeeCategory {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckInfoDataView_IdEmployeeCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Localizes EmployeeHealthCheckInfoDataView_IsSuitable.
        /// </summary>
        public static string EmployeeHealthCheckInfoDataView_IsSuitable {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckInfoDataView_IsSuitable", resourceCulture);
            }
        }

        /// <summary>
        ///   Localizes EmployeeHealthCheckInfoDataView_NextVisitDate.
        /// </summary>
        public static string EmployeeHealthCheckInfoDataView_NextVisitDate {
            get {
                return ResourceManager.GetString("EmployeeHealthCheckInfoDataView_NextVisitDate", resourceCulture);
            }
        }
    }
}
