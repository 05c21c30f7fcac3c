/*
 * Declares async operations on planned band shifts for a planning unit and date range: generating,
 * reading, saving, deleting, assigning to employees, exporting to Excel and fetching repair data
 * for anomalous shifts. Every range-based call also takes a nullable simulation id next to the
 * unit and dates.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

using Zenrinia.Spa.Rpc.Data;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.Data;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlannedBandShift;

/// <summary>
/// Proveïx accés a les funcionalitats relacionades amb els Torns Planificats.
/// </summary>
public interface IPlannedBandShiftRpc
{
    /// <summary>
    /// Dictionary keys are unique, so within one call each key id maps to at most one employee id.
    /// </summary>
    Task AssignPlannedBandShiftsToEmployeesAsync(long idCompany, Dictionary<long, long> idShiftWithIdEmployees);

    Task DeletePlannedBandShiftAsync(long idPlannedBandShift);

    Task DeletePlannedBandShiftsAsync(long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate);

    /// <summary>
    /// Unlike the other range calls, this takes a list of planning units rather than a single one.
    /// </summary>
    Task<FileGenerationResult> ExportPlanningToExcelAsync(long idCompany, long? idPlanningSimulation, DateTime fromDate, DateTime toDate, IEnumerable<long> idPlanningUnits);

    Task<GetPlannedBandShiftsResult> GetEmployeePlannedBandShiftsAsync(long idCompany, long idEmployee, long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate);

    Task<GetPlannedBandShiftsResult> GetPlannedBandShiftsAsync(long idCompany, long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate);

    /// <summary>
    /// The argument order differs from the other range calls: the configuration id comes before the
    /// dates.
    /// </summary>
    Task<GetAnomalousShiftRepairDataResult> GetAnomalousShiftRepairDataAsync(long idPlanningUnit, long? idPlanningSimulation, long idPlanningConfiguration, DateTime fromDate, DateTime toDate, bool includeAllEmployees);

    Task GeneratePlannedBandShiftsAsync(long idCompany, long idPlanningUnit, long? idPlanningSimulation, long idPlanningConfiguration, long idShiftModelProfile, DateTime fromDate, DateTime toDate);

    Task<PlannedBandShift2> SavePlannedBandShiftAsync(PlannedBandShift2 entity);

    /// <summary>
    /// The whole period's shifts go in one call, rather than one by one through
    /// SavePlannedBandShiftAsync.
    /// </summary>
    Task SavePlannedBandShiftsForPeriodAsync(long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate, IEnumerable<PlannedBandShift2> plannedShifts);
}
