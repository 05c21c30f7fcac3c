/*
 * Wraps the planned-time gRPC service: each method copies its arguments into a request message,
 * converting DateTime values with AsTimestampNoUtc and appending id and date collections to
 * repeated fields, then awaits a single client call and maps the reply back to PlannedTime2
 * entities or a scalar. The delete, generate and save calls run inside
 * Helpers.GrpcClientHelper.Call, while the read and existence-check calls go straight to the
 * client.
 */
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Attendance;
using Zenrinia.Grpc.Services.Attendance.PlannedTime;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.PlannedTime;

public class PlannedTimeRpc : IPlannedTimeRpc
{
    private readonly PlannedTimeGrpcService.PlannedTimeGrpcServiceClient _plannedTimeClient;

    public PlannedTimeRpc(PlannedTimeGrpcService.PlannedTimeGrpcServiceClient plannedTimeClient)
    {
        _plannedTimeClient = plannedTimeClient;
    }

    public async Task<IEnumerable<PlannedTime2>> GetPlannedTimesAsync(
        IEnumerable<long> idEmployees,
        DateTime fromDate,
        DateTime toDate)
    {
        var request = new GetPlannedTimesRequest
        {
            FromDate = fromDate.AsTimestampNoUtc(),
            ToDate = toDate.AsTimestampNoUtc()
        };
        // Repeated protobuf fields are read-only properties, so the ids are appended with AddRange
        // instead of being assigned in the initializer.
        request.IdEmployees.AddRange(idEmployees);

        var response = await _plannedTimeClient.GetPlannedTimesAsync(request);

        return response.PlannedTimes.ToEntities();
    }

    public async Task DeletePlannedTimesAsync(IEnumerable<long> idPlannedTimes)
    {
        var req = new DeletePlannedTimesRequest();
        req.IdPlannedTimes.AddRange(idPlannedTimes);

        await Helpers.GrpcClientHelper.Call(async () =>
        {
            await _plannedTimeClient.DeletePlannedTimesAsync(req);
        });
    }

    public async Task<bool> CheckPlannedTimesExistsAsync(IEnumerable<long> idEmployees, IEnumerable<DateTime> dates)
    {
        var request = new CheckPlannedTimesExistsRequest();
        // Each date is converted the same way as the range bounds in GetPlannedTimesAsync, so both
        // calls send timestamps built by AsTimestampNoUtc.
        request.Dates.AddRange(dates.Select(o => o.AsTimestampNoUtc()));
        request.IdEmployees.AddRange(idEmployees);

        var response = await _plannedTimeClient.CheckPlannedTimesExistsAsync(request);

        return response.Exists;
    }

    public async Task<int> GeneratePlannedTimesAsync(PlannedTimesCreationArgs args)
    {
        var req = new GeneratePlannedTimesRequest
        {
            AssignMode = args.AssignMode,
            IdCompany = args.IdCompany,
            IncludeAllEmployees = args.IncludeAllEmployees,
            PlannedTimeTemplate = args.Template.ToDto(),
            RecomputeChangedDays = args.RecomputeChangedDays
        };

        // The three selection lists from args are enumerated here and copied into repeated fields;
        // the template was already converted with ToDto in the initializer.
        req.IdEmployeeCategories.AddRange(args.IdEmployeeCategories);
        req.IdEmployees.AddRange(args.IdEmployees);
        req.Dates.AddRange(args.Dates.Select(o => o.AsTimestampNoUtc()));

        var response = await Helpers.GrpcClientHelper.Call(async () =>
        {
            return await _plannedTimeClient.GeneratePlannedTimesAsync(req);
        });

        // Only the count of generated planned times reaches the caller; the generated records
        // themselves are not returned.
        return response.GeneratedCount;
    }

    public async Task<PlannedTime2> SavePlannedTimeAsync(PlannedTime2 entity)
    {
        var req = new SavePlannedTimeRequest
        {
            PlannedTime = entity.ToDto()
        };

        var response = await Helpers.GrpcClientHelper.Call(async () =>
        {
            return await _plannedTimeClient.SavePlannedTimeAsync(req);
        });

        return response.PlannedTime.ToEntity();
    }
}
