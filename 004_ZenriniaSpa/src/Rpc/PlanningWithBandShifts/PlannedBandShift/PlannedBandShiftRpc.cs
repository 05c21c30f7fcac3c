/*
 * Adapts planned band-shift operations to a gRPC service. Each public method packs its arguments
 * into a request message, awaits one call on the injected generated client, and maps any response
 * DTOs back to domain entities with the ToDto, ToEntity and ToEntities extensions. Every date sent
 * to the server goes through AsTimestampNoUtc, and nullable simulation ids are copied into the
 * request as they are. The class holds no state beyond the client, so the calls are independent
 * and can run in any order. No call is wrapped in error handling, so exceptions from the gRPC
 * layer reach the caller unchanged.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Dto.PlanningWithBandShifts;
using Telerik.DataSource.Extensions;
using Zenrinia.Commons.Util;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift;
using Zenrinia.Grpc.Shared;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;
using Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;
using Zenrinia.Grpc.Shared.Helpers;
using Zenrinia.Spa.Rpc.Data;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.Data;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlannedBandShift;

public class PlannedBandShiftRpc : IPlannedBandShiftRpc
{
    /// <summary>
    /// The only dependency. Every RPC in the class goes through this generated client, which the
    /// constructor sets and nothing reassigns.
    /// </summary>
    private readonly global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftGrpcService.PlannedBandShiftGrpcServiceClient _plannedBandShiftClient;

    public PlannedBandShiftRpc(global::Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift.PlannedBandShiftGrpcService.PlannedBandShiftGrpcServiceClient plannedBandShiftClient)
    {
        _plannedBandShiftClient = plannedBandShiftClient;
    }

    #region Crud PlannedBandShift

    /// <summary>
    /// Removes a single planned shift by its id. The response is not read, so the caller learns of
    /// a failure only through an exception from the call.
    /// </summary>
    public async Task DeletePlannedBandShiftAsync(long idPlannedBandShift)
    {
        var request = new DeletePlannedBandShiftRequest
        {
            IdPlannedBandShift = idPlannedBandShift
        };
        await _plannedBandShiftClient.DeletePlannedBandShiftAsync(request);
    }

    /// <summary>
    /// Round-trips one entity: it is converted to a DTO and sent, and the entity built from the
    /// server's reply is returned in place of the argument.
    /// </summary>
    public async Task<Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts.PlannedBandShift2> SavePlannedBandShiftAsync(Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts.PlannedBandShift2 entity)
    {
        var request = new SavePlannedBandShiftRequest
        {
            PlannedBandShift = entity.ToDto()
        };
        var dto = (await _plannedBandShiftClient.SavePlannedBandShiftAsync(request)).PlannedBandShift;
        return dto.ToEntity();
    }

    /// <summary>
    /// Bundles the date window, unit, simulation and every shift in plannedShifts into one request,
    /// so the whole set reaches the server in a single call.
    /// </summary>
    public async Task SavePlannedBandShiftsForPeriodAsync(long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate, IEnumerable<Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts.PlannedBandShift2> plannedShifts)
    {
        var request = new SavePlannedBandShiftsForPeriodRequest
        {
            FromDate = fromDate.AsTimestampNoUtc(),
            ToDate = toDate.AsTimestampNoUtc(),
            IdPlanningSimulation = idPlanningSimulation,
            IdPlanningUnit = idPlanningUnit
        };
        // Repeated protobuf fields have no setter, so the converted shifts are appended after the
        // request is constructed instead of being set in the initializer.
        request.PlannedBandShifts.AddRange(plannedShifts.ToDtos());
        await _plannedBandShiftClient.SavePlannedBandShiftsForPeriodAsync(request);
    }
    #endregion Crud PlannedBandShift

    /// <summary>
    /// Bulk counterpart of DeletePlannedBandShiftAsync. It picks shifts by unit, simulation and the
    /// fromDate to toDate window instead of by id.
    /// </summary>
    public async Task DeletePlannedBandShiftsAsync(long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate)
    {
        var request = new DeletePlannedBandShiftsRequest
        {
            IdPlanningSimulation = idPlanningSimulation,
            IdPlanningUnit = idPlanningUnit,
            FromDate = fromDate.AsTimestampNoUtc(),
            ToDate = toDate.AsTimestampNoUtc()
        };
        await _plannedBandShiftClient.DeletePlannedBandShiftsAsync(request);
    }
    /// <summary>
    /// Servicio de solicitar la generación del excel de planificación y devolver un ticket que tiene esta infomación para posterior generación mediante el endpoint rest definido.
    /// </summary>
    /// <param name="idCompany"></param>
    /// <param name="idPlanningSimulation"></param>
    /// <param name="fromDate"></param>
    /// <param name="toDate"></param>
    /// <param name="idPlanningUnits"></param>
    /// <returns></returns>
    public async Task<FileGenerationResult> ExportPlanningToExcelAsync(long idCompany, long? idPlanningSimulation, DateTime fromDate, DateTime toDate, IEnumerable<long> idPlanningUnits)
    {
        var request = new ExportPlanningToExcelRequest
        {
            IdCompany = idCompany,
            FromDate = fromDate.AsTimestampNoUtc(),
            ToDate = toDate.AsTimestampNoUtc(),
            IdPlanningSimulation = idPlanningSimulation,
        };
        // Planning unit ids go into a repeated field and are appended after construction. An empty
        // sequence sends the request with no unit ids.
        request.IdPlanningUnits.AddRange(idPlanningUnits);
        var response = await _plannedBandShiftClient.ExportPlanningToExcelAsync(request);
        // Only the ticket from the response is kept, wrapped in a FileGenerationResult.
        return new FileGenerationResult(response.Ticket);
    }

    /// <summary>
    ///Servicio para genera turnos según configuración.
    /// </summary>
    /// <param name="idCompany"></param>
    /// <param name="idPlanningUnit"></param>
    /// <param name="idPlanningSimulation"></param>
    /// <param name="idPlanningConfiguration"></param>
    /// <param name="idShiftModelProfile"></param>
    /// <param name="fromDate"></param>
    /// <param name="toDate"></param>
    /// <returns></returns>
    public async Task GeneratePlannedBandShiftsAsync(long idCompany, long idPlanningUnit, long? idPlanningSimulation, long idPlanningConfiguration, long idShiftModelProfile, DateTime fromDate, DateTime toDate)
    {
        // Passes the configuration and shift model profile ids along with the unit, simulation and
        // window. Nothing is returned, so the generated shifts have to be read back afterwards,
        // for example with GetPlannedBandShiftsAsync.
        var request = new GeneratePlannedBandShiftsRequest
        {
            IdCompany = idCompany,
            IdPlanningConfiguration = idPlanningConfiguration,
            IdPlanningSimulation = idPlanningSimulation,
            IdPlanningUnit = idPlanningUnit,
            IdShiftModelProfile = idShiftModelProfile,
            FromDate = fromDate.AsTimestampNoUtc(),
            ToDate = toDate.AsTimestampNoUtc()
        };
        await _plannedBandShiftClient.GeneratePlannedBandShiftsAsync(request);
    }
    /// <summary>
    /// Servicio para consultar los bandshift de un empleado en concreto
    /// </summary>
    /// <param name="idCompany"></param>
    /// <param name="idEmployee"></param>
    /// <param name="idPlanningUnit"></param>
    /// <param name="idPlanningSimulation"></param>
    /// <param name="fromDate"></param>
    /// <param name="toDate"></param>
    /// <returns></returns>
    public async Task<GetPlannedBandShiftsResult> GetEmployeePlannedBandShiftsAsync(long idCompany, long idEmployee, long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate)
    {
        var request = new GetEmployeePlannedBandShiftsRequest
        {
            IdCompany = idCompany,
            IdEmployee = idEmployee,
            IdPlanningSimulation = idPlanningSimulation,
            IdPlanningUnit = idPlanningUnit,
            FromDate = fromDate.AsTimestampNoUtc(),
            ToDate = toDate.AsTimestampNoUtc()
        };
        var response = await _plannedBandShiftClient.GetEmployeePlannedBandShiftsAsync(request);
        // Each of the three repeated lists in the response is converted and copied into an array,
        // so the result holds no lazy queries over the response message.
        return new GetPlannedBandShiftsResult()
        {
            AbsenceProofs = response.AbsenceProofs.ToEntities().ToArray(),
            PlannedBandShifts = response.PlannedBandShifts.ToEntities().ToArray(),
            PlannedExternalBandShifts = response.PlannedExternalBandShifts.ToEntities().ToArray()
        };
    }

    /// <summary>
    /// Same request shape and mapping as GetEmployeePlannedBandShiftsAsync, except that there is no
    /// employee id.
    /// </summary>
    public async Task<GetPlannedBandShiftsResult> GetPlannedBandShiftsAsync(long idCompany, long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate)
    {
        var request = new GetPlannedBandShiftsRequest
        {
            IdCompany = idCompany,
            IdPlanningSimulation = idPlanningSimulation,
            IdPlanningUnit = idPlanningUnit,
            FromDate = fromDate.AsTimestampNoUtc(),
            ToDate = toDate.AsTimestampNoUtc()
        };
        var response = await _plannedBandShiftClient.GetPlannedBandShiftsAsync(request);
        return new GetPlannedBandShiftsResult()
        {
            AbsenceProofs = response.AbsenceProofs.ToEntities().ToArray(),
            PlannedBandShifts = response.PlannedBandShifts.ToEntities().ToArray(),
            PlannedExternalBandShifts = response.PlannedExternalBandShifts.ToEntities().ToArray()
        };
    }


    public async Task<GetAnomalousShiftRepairDataResult> GetAnomalousShiftRepairDataAsync(long idPlanningUnit, long? idPlanningSimulation, long idPlanningConfiguration, DateTime fromDate, DateTime toDate, bool includeAllEmployees)
    {
        var request = new GetAnomalousShiftRepairDataRequest
        {
            IdPlanningConfiguration = idPlanningConfiguration,
            IdPlanningSimulation = idPlanningSimulation,
            IdPlanningUnit = idPlanningUnit,
            FromDate = fromDate.AsTimestampNoUtc(),
            ToDate = toDate.AsTimestampNoUtc(),
            IncludeAllEmployees = includeAllEmployees
        };
        var response = await _plannedBandShiftClient.GetAnomalousShiftRepairDataAsync(request);
        // All reshaping of this response is delegated to AnomalousShiftRepairResponseToResult.
        return AnomalousShiftRepairResponseToResult(response);
    }
    /// <summary>
    /// Converts the gRPC response into the domain result. Each collection is copied into arrays,
    /// lists or the result's own dictionaries, so nothing refers back to the response message
    /// afterwards.
    /// </summary>
    private static GetAnomalousShiftRepairDataResult AnomalousShiftRepairResponseToResult(GetAnomalousShiftRepairDataResponse resp)
    {
        var result = new GetAnomalousShiftRepairDataResult()
        {
            Anomalies = resp.Anomalies.ToEntities().ToArray(),
            Weeks = resp.Weeks.Select(o => new DateTimeRange(o.FromDate.AsDateNoUtcNotNull(), o.ToDate.AsDateNoUtcNotNull())).ToArray()
        };
        // The result's dictionary is filled in place by DataMappingHelper.PopulateFromMap instead
        // of being replaced.
        DataMappingHelper.PopulateFromMap(resp.DistanceMetersByIdPlanningUnit, result.DistanceMetersByIdPlanningUnit);

        result.IdCompatibleEmployees = resp.IdCompatibleEmployees.ToArray();
        // Each map value is a message that wraps a repeated Values field, and it is flattened to a
        // List under the same key. Protobuf map keys are unique, so ToDictionary cannot hit a
        // duplicate here.
        result.IdEmployeesForAnomaly.AddRange(resp.IdEmployeesForAnomaly.ToDictionary(o => o.Key, o => o.Value.Values.ToList()));
        result.IdEmployeesSorted = resp.IdEmployeesSorted.ToArray();
        foreach (var (key, list) in resp.PreviousDaysPlannedIdEmployees)
        {
            // Keys are date strings parsed by UtilFormat.DateFromYYYYMMDD, because protobuf map
            // keys must be integers or strings. Each entry's employee and shift pairs become
            // EmployeeWithShiftDto values.
            var date = UtilFormat.DateFromYYYYMMDD(key);
            result.PreviousDaysPlannedIdEmployees.Add(date, list.EmployeesShifts.Select(o => new EmployeeWithShiftDto(o.IdEmployee, o.IdShiftBand)).ToArray());
        }

        // Same flattening as for IdEmployeesForAnomaly: each wrapped Values list becomes a List
        // under its key.
        result.PlannedWeekHoursAsMinutes.AddRange(resp.PlannedWeekHoursAsMinutes.ToDictionary(o => o.Key, o => o.Value.Values.ToList()));
        // These values are copied as they are, with no wrapper to unwrap. The source map is named
        // TimeDifferenceOnRequiredByIdEmployee, while the target property is
        // TimeDifferenceOnRequired.
        result.TimeDifferenceOnRequired.AddRange(resp.TimeDifferenceOnRequiredByIdEmployee.ToDictionary(o => o.Key, o => o.Value));
        // Contractual minutes are copied with the same helper that fills the distance map.
        DataMappingHelper.PopulateFromMap(resp.MonthContractualMinutes, result.MonthContractualMinutesByIdEmployee);
        return result;
    }

    /// <summary>
    /// The dictionary maps a band shift id to the id of the employee it is assigned to. If the
    /// dictionary is empty, the request carries only the company id.
    /// </summary>
    public async Task AssignPlannedBandShiftsToEmployeesAsync(long idCompany, Dictionary<long, long> idShiftWithIdEmployees)
    {
        var request = new AssignPlannedBandShiftsToEmployeesRequest
        {
            IdCompany = idCompany
        };
        // Protobuf map fields have no setter, so the entries are copied into the request's
        // existing map by DataMappingHelper.PopulateMap.
        DataMappingHelper.PopulateMap(request.IdBandShiftToIdEmployee, idShiftWithIdEmployees);
        await _plannedBandShiftClient.AssignPlannedBandShiftsToEmployeesAsync(request);

    }
}
