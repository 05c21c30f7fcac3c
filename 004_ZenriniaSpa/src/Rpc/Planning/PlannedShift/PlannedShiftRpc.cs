/*
 * Wraps the generated gRPC planned-shift client so callers work with domain entities, DateTime
 * values and plain collections instead of protobuf messages. Each method builds one request,
 * converting dates with AsTimestampNoUtc and entities with ToDto or ToDtos. It then awaits a
 * single unary call and maps the reply back through ToEntity, ToEntities or one of the result
 * classes. The class holds no state beyond the injected client, so its methods can be called in
 * any order. Nothing here catches errors, so an RpcException thrown by the client reaches the
 * caller unchanged.
 */
using Gallerio.Zenrinia.Data.Planning;
using Gallerio.Zenrinia.Dto.Planning;
using Gallerio.Zenrinia.DomainModel.Planning;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Grpc.Net.Client;
using Zenrinia.Commons.Util;
using Zenrinia.Grpc.Model.Planning;
using Zenrinia.Grpc.Services.Planning.PlannedShift;
using PlannedShiftDto = Zenrinia.Grpc.Model.Planning.PlannedShiftDto;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;
using Zenrinia.Grpc.Shared.Extensions.Model.Planning;
using Zenrinia.Spa.Rpc.Data;
using Zenrinia.Spa.Rpc.Planning.Data;

using Int64List = Zenrinia.Grpc.CustomTypes.Int64List;
using Int32List = Zenrinia.Grpc.CustomTypes.Int32List;

namespace Zenrinia.Spa.Rpc.Planning.PlannedShift
{
    public class PlannedShiftRpc : IPlannedShiftRpc
    {
        /// <summary>
        /// The only state; it is supplied by the caller and used by every method.
        /// </summary>
        private readonly PlannedShiftGrpcService.PlannedShiftGrpcServiceClient _plannedShiftClient;
        public PlannedShiftRpc(PlannedShiftGrpcService.PlannedShiftGrpcServiceClient plannedShiftClient) {
            _plannedShiftClient = plannedShiftClient;
        }

        public async Task AssignPlannedShiftsToEmployeesAsync(Dictionary<long, long> idEmployeeByIdPlannedShift)
        {
            var request = new AssignPlannedShiftsToEmployeesRequest();
            // Add copies each entry into the request's map field. Because the source is a
            // Dictionary, each planned shift id appears once and maps to exactly one employee id.
            request.IdEmployeeByIdPlannedShift.Add(idEmployeeByIdPlannedShift);
            // The reply is discarded, but awaiting it still surfaces a failed call as an
            // exception.
            await _plannedShiftClient.AssignPlannedShiftsToEmployeesAsync(request);
        }

        public async Task DeletePlannedShiftAsync(long idPlannedShift)
        {
            DeletePlannedShiftRequest request = new DeletePlannedShiftRequest();
            request.IdPlannedShift = idPlannedShift;
            await _plannedShiftClient.DeletePlannedShiftAsync(request);
        }

        public async Task DeletePlannedShiftsAsync(long? idPlanningSimulation, long idPlanningUnit, DateTime fromDate, DateTime toDate) {
            // A null simulation id leaves that field unset in the message. Both bounds go through
            // the same AsTimestampNoUtc conversion used by every method here.
            var request = new DeletePlannedShiftsRequest()
            {
                IdPlanningUnit = idPlanningUnit,
                IdPlanningSimulation = idPlanningSimulation,
                FromDate = fromDate.AsTimestampNoUtc(),
                ToDate = toDate.AsTimestampNoUtc()
            };

            await _plannedShiftClient.DeletePlannedShiftsAsync(request);
        }

        public async Task<FileGenerationResult?> ExportPlanningToExcelAsync(long idCompany, long? idPlanningSimulation, 
            DateTime fromDate, DateTime toDate, IEnumerable<long> idPlanningUnits, bool exportExternalShifts, bool createAsExportTask)
        {
            // The collection initializer adds every id from idPlanningUnits to the repeated field,
            // so an empty sequence sends an empty list.
            var request = new ExportPlanningToExcelRequest() {
                IdCompany = idCompany,
                FromDate = fromDate.AsTimestampNoUtc(),
                ToDate = toDate.AsTimestampNoUtc(),
                IdPlanningSimulation = idPlanningSimulation,
                IdPlanningUnits = { idPlanningUnits},
                ExportExternalShifts = exportExternalShifts,
                CreateAsProcessTask = createAsExportTask
            };
            var response = await _plannedShiftClient.ExportPlanningToExcelAsync(request);
            // When the export runs as a process task, the reply's ticket is ignored and null is
            // returned. Otherwise the ticket is wrapped so the caller can fetch the generated
            // file.
            return createAsExportTask ? null : new FileGenerationResult(response.Ticket);    
        }

        public async Task<FileGenerationResult?> ExportPlanningTimeDistributionAsync(long idCompany, string fileName, DateTime fromDate, DateTime toDate, IEnumerable<long> idEmployees, Gallerio.Zenrinia.Data.Planning.PlannedTimeForAttendanceProportionCriteria proportionCriteria, bool createAsExportTask)
        {
            // The two criteria enums are converted through their integer values, so they must keep
            // matching numbers. A domain member without a gRPC counterpart would be passed through
            // as an unnamed value.
            var request = new ExportPlanningTimeDistributionRequest() {
                IdCompany = idCompany,
                FileName = fileName,
                FromDate = fromDate.AsTimestampNoUtc(),
                ToDate = toDate.AsTimestampNoUtc(),
                IdEmployees = { idEmployees },
                ProportionCriteria = (global::Zenrinia.Grpc.Model.Planning.PlannedTimeForAttendanceProportionCriteria)(int)proportionCriteria,

                CreateAsProcessTask = createAsExportTask
            };

            var response = await _plannedShiftClient.ExportPlanningTimeDistributionAsync(request);
            // Same rule as the Excel export: null for a process task, otherwise a
            // FileGenerationResult holding the ticket.
            return createAsExportTask ? null : new FileGenerationResult(response.Ticket);
        }

        public async Task<TaskGenerationResult> GenerateRealTimePlanningAsync(long idCompany, DateTime fromDate, DateTime toDate, long? idPlanningSimulation, long idPlanningUnit, long idPlanningConfiguration, long idShiftModel)
        {
            var request = new GenerateRealTimePlanningRequest()
            {
                IdCompany = idCompany,
                FromDate = fromDate.AsTimestampNoUtc(),
                ToDate = toDate.AsTimestampNoUtc(),
                IdPlanningSimulation = idPlanningSimulation,
                IdPlanningUnit = idPlanningUnit,
                IdPlanningConfiguration = idPlanningConfiguration,
                IdShiftModel = idShiftModel,
            };
            var response = await _plannedShiftClient.GenerateRealTimePlanningAsync(request);;

            // Unlike GeneratePlanningProcessTaskAsync, this method returns the id of the
            // processing task the server created, so the caller can follow it.
            return new TaskGenerationResult(response.IdProcessingTask);
        }

        public async Task GeneratePlanningProcessTaskAsync(long idCompany, DateTime fromDate, DateTime toDate, long? idPlanningSimulation, IEnumerable<long> idPlanningUnits, long idPlanningConfiguration)
        {
            var request = new GeneratePlanningProcessTaskRequest() {
                IdCompany = idCompany,
                FromDate = fromDate.AsTimestampNoUtc(),
                ToDate = toDate.AsTimestampNoUtc(), 
                IdPlanningConfiguration = idPlanningConfiguration,
                IdPlanningSimulation = idPlanningSimulation,
                IdPlanningUnits = { idPlanningUnits }
            };

            // No result is returned; the caller gets no task id from this call.
            await _plannedShiftClient.GeneratePlanningProcessTaskAsync(request);
        }

        public async Task<AnomalousShiftsRepairData> GetAnomalousShiftsRepairDataAsync(
            long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate, long idPlanningConfiguration)
        {
            GetAnomalousShiftsRepairDataRequest request = new GetAnomalousShiftsRepairDataRequest()
            {
                IdPlanningConfiguration = idPlanningConfiguration,
                IdPlanningSimulation = idPlanningSimulation,
                IdPlanningUnit = idPlanningUnit,
                FromDate = fromDate.AsTimestampNoUtc(),
                ToDate = toDate.AsTimestampNoUtc()
            };
            var response = await _plannedShiftClient.GetAnomalousShiftsRepairDataAsync(request);

            // Every collection is copied into new arrays or dictionaries, so the result holds no
            // protobuf collections. Each week's two timestamps become a DateTimeRange through
            // AsDateNoUtcNotNull.
            return new AnomalousShiftsRepairData()
            {
                Weeks = response.Weeks.Select((w => new DateTimeRange(w.FromDate.AsDateNoUtcNotNull(), w.ToDate.AsDateNoUtcNotNull()))).ToArray(),
                Anomalies = response.Anomalies.ToEntities().ToArray(),
                IdSortedEmployees = response.IdSortedEmployees.ToArray(),
                IdEmployeesForAnomaly = response.IdEmployeesForAnomaly.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Values.ToArray()),
                PlannedWeekHoursAsMinutes = response.PlannedWeekHoursAsMinutes.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Values.ToArray()),
                PlanningUnitsWithDistanceMeters = response.DistanceMetersByIdPlanningUnit.ToDictionary(kvp => kvp.Key, kvp => kvp.Value)
            };
        }

        public async Task<PlannedShiftsDataDto> GetPlannedShiftsDataAsync(long idCompany, 
            long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate, IEnumerable<long> idAdditionalExternalEmployees)
        {
            // Besides the unit and date range, the request lists extra external employees whose
            // shifts should also be considered. An empty sequence sends none.
            var request = new GetPlannedShiftsDataRequest()
            {
                IdCompany = idCompany,
                IdPlanningSimulation = idPlanningSimulation,
                IdPlanningUnit = idPlanningUnit,
                FromDate = fromDate.AsTimestampNoUtc(),
                ToDate = toDate.AsTimestampNoUtc(),
                IdAdditionalExternalEmployees = {idAdditionalExternalEmployees}
            };
            var response = await _plannedShiftClient.GetPlannedShiftsDataAsync(request);
           
            // Shifts, external shifts and absence proofs are each converted to domain entities and
            // materialised into arrays.
            return new PlannedShiftsDataDto()
            {
                Shifts = response.Shifts.ToEntities().ToArray(),
                ExternalShifts = response.ExternalShifts.ToEntities().ToArray(),
                AbsenceProofs = response.AbsenceProofs.ToEntities().ToArray()
            };
        }

     
        public async Task<PlannedShift2> SavePlannedShiftAsync(PlannedShift2 plannedShift)
        {
            SavePlannedShiftRequest request = new SavePlannedShiftRequest()
            {
                PlannedShift = plannedShift.ToDto()
            };
            var response = await _plannedShiftClient.SavePlannedShiftAsync(request);
            // The entity rebuilt from the reply is returned, not the argument. Anything the server
            // sets appears only in the returned object.
            return response.PlannedShift.ToEntity();
        }

        public async Task SavePeriodPlannedShiftsAsync(long idPlanningUnit, long? idPlanningSimulation, DateTime fromDate, DateTime toDate, IEnumerable<PlannedShift2> shifts)
        {
            // All shifts for the unit and date range go in one request, together with the range
            // they belong to.
            var request = new SavePeriodPlannedShiftsRequest()
            {
                IdPlanningUnit = idPlanningUnit,
                IdPlanningSimulation = idPlanningSimulation,
                FromDate = fromDate.AsTimestampNoUtc(),
                ToDate = toDate.AsTimestampNoUtc(),
                Shifts = { shifts.ToDtos() }
            };
            await _plannedShiftClient.SavePeriodPlannedShiftsAsync(request);
        }
    }
}
