/*
 * Client-side adapter that turns holiday operations into requests on the injected
 * HolidayGrpcService client and maps the replies back to Holiday2 domain entities. Each method
 * builds one request message, awaits one call, and converts DTOs with the ToEntity, ToEntities and
 * ToDto extensions; the class keeps no state beyond the client.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Attendance.Holiday;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.Holiday;

public class HolidayRpc : IHolidayRpc
{
    private readonly HolidayGrpcService.HolidayGrpcServiceClient _holidayClient;

    public HolidayRpc(HolidayGrpcService.HolidayGrpcServiceClient holidayClient)
    {
        _holidayClient = holidayClient;
    }

    public async Task<IEnumerable<Holiday2>> GetCompaniesGroupHolidaysAsync(long idCompaniesGroup)
    {
        var request = new GetCompaniesGroupHolidaysRequest
        {
            IdCompaniesGroup = idCompaniesGroup
        };

        var response = await _holidayClient.GetCompaniesGroupHolidaysAsync(request);

        return response.Holidays.ToEntities();
    }

    public async Task<Holiday2?> GetHolidayAsync(long id)
    {
        var request = new GetHolidayRequest
        {
            Id = id
        };

        var response = await _holidayClient.GetHolidayAsync(request);

        // An unset Holiday message field reads as null in generated C# protobuf code, so a missing
        // holiday yields null instead of an entity.
        return response.Holiday?.ToEntity();
    }

    public async Task DeleteHolidayAsync(long id)
    {
        var request = new DeleteHolidayRequest
        {
            Id = id
        };

        await _holidayClient.DeleteHolidayAsync(request);
    }

    public async Task<Holiday2> SaveHolidayAsync(Holiday2 holiday)
    {
        var request = new SaveHolidayRequest
        {
            Holiday = holiday.ToDto()
        };

        var response = await _holidayClient.SaveHolidayAsync(request);

        return response.Holiday.ToEntity();
    }
}
