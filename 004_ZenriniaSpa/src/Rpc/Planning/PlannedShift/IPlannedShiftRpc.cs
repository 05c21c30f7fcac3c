using Gallerio.Zenrinia.Data.Planning;
using Gallerio.Zenrinia.Dto.Planning;
using Gallerio.Zenrinia.DomainModel.Planning;

using Zenrinia.Spa.Rpc.Data;
using Zenrinia.Spa.Rpc.Planning.Data;

namespace Zenrinia.Spa.Rpc.Planning.PlannedShift;

/// <summary>
/// Proveix accés a les funcionalitats relacionades amb els Torns Planificats.
/// </summary>
public interface IPlannedShiftRpc
{
    /// <summary>
    /// Dictionary keys are unique, so one call can carry only one value per key.
    /// </summary>
    Task AssignPlannedShiftsToEmployeesAsync(Dictionary<long, long> idEmployeeByIdPlannedShift);

    Task DeletePlannedShiftAsync(long idPlannedShift);

    /// <summary>
    /// Removes every planned shift of one planning unit between fromDate and toDate;
    /// idPlanningSimulation is nullable and is passed as the caller holds it.
    /// </summary>
    Task DeletePlannedShiftsAsync(long? idPlanningSimulation, long idPlanningUnit, DateTime fromDate, DateTime toDate);

    /// <summary>
    /// Exports several planning units in one file. exportExternalShifts and createAsExportTask are
    /// plain flags that the caller must set each time.
    /// </summary>
    Task<FileGenerationResult> ExportPlanningToExcelAsync(long idCompany, long? idPlanningSimulation, DateTime fromDate, DateTime toDate, IEnumerable<long> idPlanningUnits, bool exportExternalShifts, bool createAsExportTask);

    /// <summary>
    /// Works on employees, not planning units, and takes the output fileName from the caller.
    /// </summary>
    Task<FileGenerationResult> ExportPlanningTimeDistributionAsync(long idCompany, string fileName, DateTime fromDate, DateTime toDate, IEnumerable<long> idEmployees, PlannedTimeForAttendanceProportionCriteria proportionCriteria, bool createAsExportTask);

    /// <summary>
    /// Works on a single planning unit with a shift model and returns a TaskGenerationResult,
    /// unlike GeneratePlanningProcessTaskAsync.
    /// </summary>
    Task<TaskGenerationResult> GenerateRealTimePlanningAsync(long idCompany, DateTime fromDate, DateTime toDate, long? idPlanningSimulation, long idPlanningUnit, long idPlanningConfiguration, long idShiftModel);

    /// <summary>
    /// Accepts several planning units at once and returns nothing to inspect.
    /// </summary>
    Task GeneratePlanningProcessTaskAsync(long idCompany, DateTime fromDate, DateTime toDate, long? idPlanningSimulation, IEnumerable<long> idPlanningUnits, long idPlanningConfiguration);

    Task<AnomalousShiftsRepairData> GetAnomalousShiftsRepairDataAsync(long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate, long idPlanningConfiguration);

    /// <summary>
    /// Retorna els Torns Planificats assignats a una Unitat de Planificació en un període informats com a dto que es pot serialitzar.
    /// </summary>
    /// <param name="idPlanningUnit">Id de la Unitat de Planificació.</param>
    /// <param name="fromDate">Data d'inici de la consulta.</param>
    /// <param name="toDate">Data de fi de la consulta.</param>
    Task<PlannedShiftsDataDto> GetPlannedShiftsDataAsync(long idCompany, long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate, IEnumerable<long> idAdditionalExternalEmployees);

    Task<PlannedShift2> SavePlannedShiftAsync(PlannedShift2 plannedShift);

    /// <summary>
    /// Receives the whole set of shifts for one unit and period in a single call.
    /// </summary>
    Task SavePeriodPlannedShiftsAsync(long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate, IEnumerable<PlannedShift2> shifts);
}
