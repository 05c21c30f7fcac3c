/*
 * Maps string tab identifiers to metadata that pairs a title from MainStrings with the component
 * type to show for that tab page. The constructor builds the whole table once through
 * BuildCatalogue. The resulting dictionary is the only state, and nothing changes it afterwards.
 * Callers look up an identifier with GetComponentMetadata, which yields null for an unknown key,
 * or with TryGetComponentMetadata, which wraps that call and turns the null into a false result.
 * The using directives bring in the namespaces whose component types the table names without a
 * prefix, such as ResultTotalsComponent, TasksCreationComponent and CompanyHolidaysPageComponent.
 */
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Components.Application.Tasks;
using Zenrinia.Spa.Views.Components.Attendance.Holidays;
using Zenrinia.Spa.Views.Components.Attendance.ResultTotals;
using Zenrinia.Spa.Views.Components.Layout.TabPages;

namespace Zenrinia.Spa.Views.Components.Layout.MainPages;

/// <summary>
/// Catalogue of each TabPage contained in the application which support such display mode.
/// </summary>
public class TabPagesCatalogue
{
    /// <summary>
    /// Lookup from tab identifier to its metadata, filled once in the constructor and only read
    /// afterwards. Keys use the default string comparer, so matching is ordinal and case-sensitive.
    /// For example, "timesheet" finds its entry but "Timesheet" does not, and
    /// "employee-healthchecks-Query" is found only when requested with the capital Q exactly as
    /// written.
    /// </summary>
    private readonly Dictionary<string, TabComponentMetadata> _pageComponentTypes;

    /// <summary>
    /// Each instance builds its own dictionary and its own metadata objects, with no static cache,
    /// so two catalogues never share entries. If the table holds a duplicate identifier,
    /// construction fails with the exception from BuildCatalogue, so no partly built catalogue is
    /// ever returned.
    /// </summary>
    public TabPagesCatalogue()
    {
        // The MainStrings title arguments are evaluated here, once per catalogue. The metadata
        // therefore receives the values those resources return at construction, not when a tab is
        // later opened.
        _pageComponentTypes = BuildCatalogue();
    }

    /// <summary>
    /// Creates one TabComponentMetadata per page from an identifier, a MainStrings title and a
    /// component type, then keys them by TabComponentId. ToDictionary throws ArgumentException when
    /// two entries share an identifier, so each identifier must be unique across all groups. The
    /// group comments only aid reading and do not affect lookup. Partly qualified names such as
    /// Accesses.AccessProfiles.AccessProfilesComponent resolve by searching the enclosing
    /// namespaces outward. An identifier need not echo its type: "availabilities" maps to
    /// PlannedTimesComponent, while "planned-times" maps to EmployeesTimePlannerComponent.
    /// </summary>
    private static Dictionary<string, TabComponentMetadata> BuildCatalogue() => new []
    {
        // Platform.Access
        new TabComponentMetadata("access-clocking-terminals", MainStrings.TabPage_AccessClockingTerminals,
            typeof(Accesses.AccessClockingTerminals.AccessClockingTerminalsComponent)),
        new TabComponentMetadata("access-configurations", MainStrings.TabPage_AccessConfigurations,
            typeof(Accesses.AccessConfigurations.AccessConfigurationsComponent)),
        new TabComponentMetadata("access-day-models", MainStrings.TabPage_AccessDayModels,
            typeof(Accesses.AccessDayModels.AccessDayModelsComponent)),
        new TabComponentMetadata("access-week-models", MainStrings.TabPage_AccessWeekModels,
            typeof(Accesses.AccessWeekModels.AccessWeekModelsComponent)),
        new TabComponentMetadata("access-profiles", MainStrings.TabPage_AccessProfiles,
            typeof(Accesses.AccessProfiles.AccessProfilesComponent)),

        // Platform.AccessesTmc
        new TabComponentMetadata("tmc-access-auth-groups", MainStrings.TabPage_TmcAccessAuthGroups,
            typeof(AccessesTmc.TmcAccessAuthGroups.TmcAccessAuthGroupsComponent)),
        new TabComponentMetadata("tmc-access-profiles", MainStrings.TabPage_TmcAccessProfiles,
            typeof(AccessesTmc.TmcAccessProfiles.TmcAccessProfilesComponent)),
        new TabComponentMetadata("tmc-access-week-models", MainStrings.TabPage_TmcAccessWeekModels,
            typeof(AccessesTmc.TmcAccessWeekModels.TmcAccessWeekModelsComponent)),

        // Platform.Attendance
        new TabComponentMetadata("absence-plan", MainStrings.TabPage_AbsencePlan,
            typeof(Attendance.EmployeeAbsencePlan.EmployeeAbsencePlanComponent)),
        new TabComponentMetadata("absence-proofs", MainStrings.TabPage_AbsenceProofs,
            typeof(Attendance.AbsenceProofs.AbsenceProofsComponent)),
        new TabComponentMetadata("absent-present-employees", MainStrings.TabPage_AbsentsPresents,
            typeof(Companies.AbsentsPresents.AbsentsPresentsComponent)),
        new TabComponentMetadata("anomalies", MainStrings.TabPage_Anomalies,
            typeof(Attendance.WorkingDayAnomalies.WorkingDayAnomaliesComponent)),
        new TabComponentMetadata("daily-timesheet", MainStrings.TabPage_DailyTimesheet,
            typeof(Attendance.DailyTimesheet.DailyTimesheetPageComponent)),
        new TabComponentMetadata("availabilities", MainStrings.TabPage_Availabilities,
            typeof(Attendance.PlannedTimes.PlannedTimesComponent)),
        new TabComponentMetadata("employee-requests", MainStrings.TabPage_Requests,
            typeof(Attendance.EmployeeRequests.EmployeeRequestsComponent)),
        new TabComponentMetadata("planned-times", MainStrings.TabPage_EmployeesTimePlanner,
            typeof(Attendance.EmployeesTimePlanner.EmployeesTimePlannerComponent)),
        new TabComponentMetadata("result-totals", MainStrings.TabPage_ResultTotals,
            typeof(ResultTotalsComponent)),
        new TabComponentMetadata("processing-requests", MainStrings.TabPage_ProcessingRequests,
            typeof(TasksCreationComponent)),
        new TabComponentMetadata("processing-queue", MainStrings.TabPage_ProcessingQueue,
            typeof(TasksQueueComponent)),
        new TabComponentMetadata("timesheet", MainStrings.TabPage_Timesheet,
            typeof(Attendance.Timesheet.TimesheetPageComponent)),
        new TabComponentMetadata("totalizer-results", MainStrings.TabPage_TotalizerResults,
            typeof(Attendance.EmployeeTotalizers.EmployeeTotalizersComponent)),

        new TabComponentMetadata("base-voices", MainStrings.TabPage_BaseVoices,
            typeof(Attendance.BaseVoices.BaseVoicesComponent)),
        new TabComponentMetadata("clocking-causals", MainStrings.TabPage_ClockingCausals,
            typeof(Attendance.ClockingCausals.ClockingCausalsComponent)),
        new TabComponentMetadata("computed-voices", MainStrings.TabPage_ComputedVoices,
            typeof(Attendance.ComputedVoices.ComputedVoicesComponent)),
        new TabComponentMetadata("company-holidays", MainStrings.TabPage_CompanyHolidays,
            typeof(CompanyHolidaysPageComponent)),
        new TabComponentMetadata("companies-group-holidays", MainStrings.TabPage_CompaniesGroupHolidays,
            typeof(CompaniesGroupHolidaysPageComponent)),

        // Platform.Canteen
        new TabComponentMetadata("meal-categories", MainStrings.TabPage_MealCategories,
            typeof(Canteen.MealCategories.MealCategoriesComponent)),
        new TabComponentMetadata("meal-voices", MainStrings.TabPage_MealVoices,
            typeof(Canteen.MealVoices.MealVoicesComponent)),
        new TabComponentMetadata("meal-reservations-query", MainStrings.TabPage_MealReservationsQuery,
            typeof(Canteen.MealReservations.MealReservationsComponent)),

        // Platform.Company
        new TabComponentMetadata("variable-definitions", MainStrings.TabPage_VariableDefinitions,
            typeof(Application.Variables.VariablesComponent)),

        // Platform.Computation
        new TabComponentMetadata("custom-computation-profiles", MainStrings.TabPage_CustomComputationProfiles,
            typeof(Timetables.CustomComputationProfiles.CustomComputationProfilesComponent)),
        new TabComponentMetadata("recalculations", MainStrings.TabPage_Recalculations,
            typeof(Computation.Recalculations.RecalculationsManagementComponent)),
        new TabComponentMetadata("reclassification-schemas", MainStrings.TabPage_ReclassificationSchemas,
            typeof(Attendance.ReclassificationSchemas.ReclassificationSchemasComponent)),
        new TabComponentMetadata("recalculation-profiles", MainStrings.TabPage_RecalculationProfiles,
            typeof(Computation.RecalculationProfiles.RecalculationProfilesComponent)),
        new TabComponentMetadata("totalizer-definitions", MainStrings.TabPage_TotalizerDefinitions,
            typeof(Computation.TotalizerDefinitions.TotalizerDefinitionsComponent)),

        // Platform.Companies
        new TabComponentMetadata("clocking-terminals", MainStrings.TabPage_ClockingTerminals,
            typeof(Companies.ClockingTerminals.ClockingTerminalsComponent)),
        new TabComponentMetadata("contract-types", MainStrings.TabPage_ContractTypes,
            typeof(Companies.ContractTypes.ContractTypesComponent)),
        new TabComponentMetadata("cost-centers", MainStrings.TabPage_CostCenters,
            typeof(Companies.CostCenters.CostCentersComponent)),
        new TabComponentMetadata("employees", MainStrings.TabPage_Employees,
            typeof(Companies.Employees.EmployeesComponent)),
        new TabComponentMetadata("employee-competences", MainStrings.TabPage_EmployeeCompetences,
            typeof(Companies.EmployeeCompetences.EmployeeCompetencesComponent)),
        new TabComponentMetadata("employees-hierarchy", MainStrings.TabPage_EmployeesHierarchy,
            typeof(Companies.EmployeesHierarchy.EmployeesHierarchyComponent)),
        new TabComponentMetadata("employee-levels", MainStrings.TabPage_EmployeeLevels,
            typeof(Companies.EmployeeLevels.EmployeeLevelsComponent)),
        new TabComponentMetadata("employee-tasks", MainStrings.TabPage_EmployeeTasks,
            typeof(Companies.EmployeeTasks.EmployeeTasksComponent)),
        new TabComponentMetadata("employee-qualifications", MainStrings.TabPage_Qualifications,
            typeof(Companies.Qualifications.QualificationsComponent)),

        // Platform.Documents
        new TabComponentMetadata("document-categories", MainStrings.TabPage_DocumentCategories,
            typeof(Documents.DocumentCategories.DocumentCategoriesComponent)),
        new TabComponentMetadata("document-rules", MainStrings.TabPage_DocumentRules,
            typeof(Documents.DocumentRules.DocumentRulesComponent)),
        new TabComponentMetadata("documents-management", MainStrings.TabPage_DocumentsManagement,
            typeof(Documents.DocumentsManagement.DocumentsManagementComponent)),

        // Platform.HR
        new TabComponentMetadata("company-assets", MainStrings.TabPage_CompanyAssets,
            typeof(HR.CompanyAssets.CompanyAssetsComponent)),
        new TabComponentMetadata("courses", MainStrings.TabPage_Courses,
            typeof(HR.Courses.CoursesComponent)),
        new TabComponentMetadata("audit-trail", MainStrings.TabPage_AuditTrail,
            typeof(HR.DataVariations.DataVariationsQueryComponent)),
        new TabComponentMetadata("due-dates-register", MainStrings.TabPage_DueDatesRegister,
            typeof(HR.DueDatesRegister.DueDatesRegisterComponent)),
        new TabComponentMetadata("employee-courses-query", MainStrings.TabPage_EmployeeCoursesQuery,
            typeof(HR.EmployeeCourses.EmployeeCoursesQueryComponent)),
        new TabComponentMetadata("e-mployee-due-date-types", MainStrings.TabPage_EmployeeDueDateTypes,
            typeof(HR.DueDateTypes.DueDateTypesComponent)),
        new TabComponentMetadata("employee-event-categories", MainStrings.TabPage_EmployeeEventsCategories,
            typeof(HR.EmployeeEventsCategories.EmployeeEventsCategoriesComponent)),
        new TabComponentMetadata("employee-healthchecks-Query", MainStrings.TabPage_EmployeeHealthChecksQuery,
            typeof(HR.EmployeeHealthChecks.EmployeeHealthChecksQueryComponent)),
        new TabComponentMetadata("payment-batches", MainStrings.TabPage_PaymentBatches,
            typeof(HR.PaymentBatches.PaymentBatchesComponent)),
        new TabComponentMetadata("protection-devices", MainStrings.TabPage_ProtectionDevices,
            typeof(HR.ProtectionDevices.ProtectionDevicesComponent)),
        new TabComponentMetadata("sanitary-attributes", MainStrings.TabPage_SanitaryAttributes,
            typeof(HR.SanitaryAttributes.SanitaryAttributesComponent)),
        new TabComponentMetadata("work-risks", MainStrings.TabPage_WorkRisks,
            typeof(HR.WorkRisks.WorkRisksComponent)),

        // Platform.JobsAndExpenses
        new TabComponentMetadata("customers", MainStrings.TabPage_Customers,
            typeof(JobsAndExpenses.Customers.CustomersComponent)),
        new TabComponentMetadata("expense-causals", MainStrings.TabPage_ExpenseCausals,
            typeof(JobsAndExpenses.ExpenseCausals.ExpenseCausalsComponent)),
        new TabComponentMetadata("expense-entries", MainStrings.TabPage_ExpenseEntries,
            typeof(JobsAndExpenses.ExpenseEntries.ExpenseEntriesEditorBaseComponent)),
        new TabComponentMetadata("expense-entries-query", MainStrings.TabPage_ExpenseTotals,
            typeof(JobsAndExpenses.ExpenseTotals.ExpenseTotalsBaseComponent)),
        new TabComponentMetadata("job-areas", MainStrings.TabPage_JobAreas,
            typeof(JobsAndExpenses.JobAreas.JobAreasComponent)),
        new TabComponentMetadata("jobs", MainStrings.TabPage_Jobs,
            typeof(JobsAndExpenses.Jobs.JobsComponent)),
        new TabComponentMetadata("job-types", MainStrings.TabPage_JobTypes,
            typeof(JobsAndExpenses.JobTypes.JobTypesComponent)),
        new TabComponentMetadata("job-times", MainStrings.TabPage_JobTimes,
            typeof(JobsAndExpenses.JobEntriesWeeklyEditor.JobEntriesWeeklyEditorPageComponent)),
        new TabComponentMetadata("job-totals", MainStrings.TabPage_JobTotals,
            typeof(JobsAndExpenses.JobTotals.JobTotalsBaseComponent)),

        // Platform.Timetables
        new TabComponentMetadata("time-profiles", MainStrings.TabPage_TimeProfiles,
            typeof(Timetables.TimeProfiles.TimeProfilesComponent)),
        new TabComponentMetadata("timetables", MainStrings.TabPage_Timetables,
            typeof(Timetables.Timetables.TimetablesComponent)),
        new TabComponentMetadata("timetable-groups", MainStrings.TabPage_TimetablesGroups,
            typeof(Timetables.TimetablesGroups.TimetablesGroupsComponent)),

        // Platform.Planning
        new TabComponentMetadata("planning-positions", MainStrings.TabPage_PlanningPositions,
            typeof(Planning.PlanningPositions.PlanningPositionsComponent)),
        new TabComponentMetadata("planning-configurations", MainStrings.TabPage_PlanningConfigurations,
            typeof(Planning.PlanningConfigurations.PlanningConfigurationsComponent)),
        new TabComponentMetadata("shift-models", MainStrings.TabPage_ShiftModels,
            typeof(Planning.ShiftModels.ShiftModelsComponent)),
        new TabComponentMetadata("planning-simulations", MainStrings.TabPage_PlanningSimulations,
            typeof(Planning.PlanningSimulations.PlanningSimulationsComponent)),
        new TabComponentMetadata("planning-units", MainStrings.TabPage_PlanningUnits,
            typeof(Planning.PlanningUnits.PlanningUnitsComponent)),
        new TabComponentMetadata("planning-dashboard", MainStrings.TabPage_PlanningDashboard,
            typeof(Planning.PlanningShifts.PlanningDashboardComponent)),

        // Platform.PlanningWithBandShifts
        new TabComponentMetadata("shift-bands", MainStrings.TabPage_ShiftBands,
            typeof(PlanningWithBandShifts.ShiftBands.ShiftBandsComponent)),
        new TabComponentMetadata("band-shift-demand-rules", MainStrings.TabPage_BandShiftDemandRules,
            typeof(PlanningWithBandShifts.BandShiftDemandRules.BandShiftDemandRulesComponent)),
        new TabComponentMetadata("band-shift-models", MainStrings.TabPage_BandShiftModels,
            typeof(PlanningWithBandShifts.BandShiftModels.BandShiftModelsComponent)),
        new TabComponentMetadata("shift-model-profiles", MainStrings.TabPage_ShiftModelProfiles,
            typeof(PlanningWithBandShifts.BandShiftModelProfiles.BandShiftModelProfilesComponent)),
        new TabComponentMetadata("planning-rotation-profiles", MainStrings.TabPage_PlanningRotationProfiles,
            typeof(PlanningWithBandShifts.PlanningRotationProfiles.PlanningRotationProfilesComponent)),
        new TabComponentMetadata("per-bands-shifts-generation", MainStrings.TabPage_PerBandsShiftsGeneration,
            typeof(PlanningWithBandShifts.BandShiftsPlannings.BandShiftsPlanningsComponent)),

        // Platform.Stats
        new TabComponentMetadata("worked-days-stat", MainStrings.TabPage_WorkedDaysStat,
            typeof(Stats.WorkedDays.WorkedDaysComponent)),
        new TabComponentMetadata("overtimes-not-authorized-stat",MainStrings.TabPage_OvertimeNotAuthorizedStat,
            typeof(Stats.OvertimeNotAuthorized.OvertimeNotAuthorizedComponent)),
        new TabComponentMetadata("results-stat", MainStrings.TabPage_ResultsStat,
            typeof(Stats.Results.ResultsComponent)),
        new TabComponentMetadata("active-employees", MainStrings.TabPage_ActiveEmployeesStat,
            typeof(Stats.ActiveEmployees.ActiveEmployeesComponent)),

        // Platform.Users
        new TabComponentMetadata("users", MainStrings.TabPage_Users,
            typeof(Administration.Users.UsersComponent)),
        
        // AppShell.Pages
        new TabComponentMetadata("companies-groups", MainStrings.TabPage_CompaniesGroup,
            typeof(Companies.CompaniesGroups.CompaniesGroupsComponent)),
        // AppShell.Pages
        new TabComponentMetadata("companies", MainStrings.TabPage_Companies,
            typeof(Companies.Companies.CompaniesComponent)),
       
        
        // AppShell.Options
        new TabComponentMetadata("clocking-formats", MainStrings.TabPage_ClockingCustomFormats,
            typeof(Administration.ClockingCustomFormats.ClockingCustomFormatsComponent)),
        new TabComponentMetadata("api-applications", MainStrings.TabPage_ApiApplications,
            typeof(Application.ApiApplications.ApiApplicationsComponent)),
        
    }.ToDictionary(o => o.TabComponentId);

    /// <summary>
    /// Returns the metadata registered under pageComponentId, or null when no entry has that exact
    /// key. For example, "jobs" yields the entry whose type is JobsComponent, while "job" or "Jobs"
    /// yields null. A null argument makes Dictionary.TryGetValue throw ArgumentNullException rather
    /// than return null, so callers that may hold a null identifier must check it first.
    /// </summary>
    public TabComponentMetadata GetComponentMetadata(string pageComponentId)
    {
        // TryGetValue performs a single hash lookup and reports whether the key is present. This
        // avoids the KeyNotFoundException that the indexer would raise for an identifier that is
        // not in the table.
        if (_pageComponentTypes.TryGetValue(pageComponentId, out var metadata))
        {
            // Every stored value comes from a new expression in BuildCatalogue, so a found value
            // is never null. A null result from this method therefore always means a missing key.
            return metadata;
        }

        // An unknown identifier is not treated as an error here. The null return tells callers
        // that the page is not in the catalogue and leaves the choice of fallback to them.
        return null;
    }

    /// <summary>
    /// Try-pattern form of GetComponentMetadata for callers that branch on whether a page exists.
    /// It performs no lookup of its own, so the same key rules apply: an exact, case-sensitive
    /// match is required, and a null identifier throws instead of returning false.
    /// </summary>
    public bool TryGetComponentMetadata(string pageComponentId, out TabComponentMetadata metadata)
    {
        // The out parameter is always assigned, and gets null on a miss. Callers can therefore
        // read it after a false result without assigning it themselves first.
        metadata = GetComponentMetadata(pageComponentId);
        // Presence is judged only from the returned value. Because stored entries are never null,
        // a null here can only mean the identifier was missing, so the boolean and the out value
        // always agree.
        return metadata != null;
    }
}
