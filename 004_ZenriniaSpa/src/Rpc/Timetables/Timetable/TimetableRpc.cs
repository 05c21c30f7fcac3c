/*
 * Client-side wrapper that turns timetable operations into gRPC calls on the generated
 * TimetableGrpcService client. It maps protobuf responses back to domain objects with the
 * ToEntity/ToEntities extensions and maps outgoing objects with ToDto. Each method builds one
 * request, awaits one call and converts the result. Apart from the injected client the class holds
 * no state, and the Timetable alias makes every Timetable in the signatures the Timetable2 type.
 */
using Gallerio.Zenrinia.Data.Timetables;

using Zenrinia.Grpc.Services.Timetables.Timetable;
using Zenrinia.Grpc.Shared.Extensions.Dto.Timetables;
using Zenrinia.Grpc.Shared.Extensions.Model.Timetables;
using Zenrinia.Spa.Rpc;

namespace Zenrinia.Spa.Rpc.Timetables.Timetable;

using Timetable = Gallerio.Zenrinia.DomainModel.Timetables.Timetable2;

public class TimetableRpc : ITimetableRpc
{
    private readonly TimetableGrpcService.TimetableGrpcServiceClient _timetableClient;

    public TimetableRpc(TimetableGrpcService.TimetableGrpcServiceClient timetableClient)
    {
        _timetableClient = timetableClient;
    }

    public async Task DeleteTimetableAsync(long id)
    {
        await _timetableClient.DeleteTimetableAsync(new DeleteTimetableRequest
        {
            Id = id
        });
    }

    public async Task<IEnumerable<Timetable>> GetTimetablesAsync(long idCompaniesGroup)
    {
        var response = await _timetableClient.GetTimetablesAsync(new GetTimetablesRequest
        {
            IdCompaniesGroup = idCompaniesGroup
        });

        return response.Timetables.ToEntities();
    }

    public async Task<Timetable?> GetTimetableAsync(long id)
    {
        // Unwraps the timetable message from the response; when the response carries none, the
        // null-conditional below returns null instead of throwing.
        var timetableDto = (await _timetableClient.GetTimetableAsync(new GetTimetableRequest
        {
            Id = id
        })).Timetable;

        return timetableDto?.ToEntity();
    }

    public async Task<TimetableData?> GetTimetableDataAsync(long idTimetable)
    {
        var response = await _timetableClient.GetTimetableDataAsync(new GetTimetableDataRequest
        {
            IdTimetable = idTimetable,
        });

        return response.TimetableData.ToEntity();
    }

    /// <summary>
    /// Sends the timetable and its data together in one request and returns the timetable as the
    /// server sends it back, so callers should work with the returned object rather than the one
    /// passed in.
    /// </summary>
    public async Task<Timetable> SaveTimetableAsync(Timetable timetable, TimetableData timetableData)
    {
        var request = new SaveTimetableRequest
        {
            Timetable = timetable.ToDto(),
            TimetableData = timetableData.ToDto()
        };

        var response = await _timetableClient.SaveTimetableAsync(request);

        return response.Timetable.ToEntity();
    }
}
