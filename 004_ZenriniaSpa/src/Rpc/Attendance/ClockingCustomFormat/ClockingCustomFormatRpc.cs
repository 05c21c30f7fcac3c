using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Attendance.ClockingCustomFormat;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.ClockingCustomFormat;

/// <summary>
/// Thin wrapper over the clocking custom format gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class ClockingCustomFormatRpc : IClockingCustomFormatRpc
{
    private readonly ClockingCustomFormatGrpcService.ClockingCustomFormatGrpcServiceClient _clockingCustomFormatClient;

    public ClockingCustomFormatRpc(ClockingCustomFormatGrpcService.ClockingCustomFormatGrpcServiceClient clockingCustomFormatClient)
    {
        _clockingCustomFormatClient = clockingCustomFormatClient;
    }

    public async Task<ClockingCustomFormat2> GetClockingCustomFormatAsync(long id)
    {
        var response = await _clockingCustomFormatClient
            .GetClockingCustomFormatAsync(new GetClockingCustomFormatRequest { Id = id });

        // Null when the response carries no clocking custom format.
        return response.ClockingCustomFormat?.ToEntity();
    }

    public async Task DeleteClockingCustomFormatAsync(long id)
    {
        await _clockingCustomFormatClient
            .DeleteClockingCustomFormatAsync(new DeleteClockingCustomFormatRequest { Id = id });
    }

    public async Task<ClockingCustomFormat2> SaveClockingCustomFormatAsync(ClockingCustomFormat2 clockingCustomFormat)
    {
        var response = await _clockingCustomFormatClient
            .SaveClockingCustomFormatAsync(new SaveClockingCustomFormatRequest { ClockingCustomFormat = clockingCustomFormat.ToDto() });

        // Returns the entity as the server sent it back, not the argument passed in.
        return response.ClockingCustomFormat.ToEntity();
    }

    /// <summary>
    /// All formats are listed; they belong to no company or group.
    /// </summary>
    public async Task<IEnumerable<ClockingCustomFormat2>> GetClockingCustomFormatsAsync()
    {
        var response = await _clockingCustomFormatClient
            .GetClockingCustomFormatsAsync(new GetClockingCustomFormatsRequest());

        return response.ClockingCustomFormats.ToEntities();
    }

    /// <summary>
    /// The server parses testClocking with the (possibly unsaved) format and returns what it read.
    /// </summary>
    public async Task<ClockingParserResult> ClockingCustomFormatTestAsync(ClockingCustomFormat2 clockingCustomFormat, string testClocking)
    {
        var response = await _clockingCustomFormatClient
            .ClockingCustomFormatTestAsync(new ClockingCustomFormatTestRequest
            {
                ClockingCustomFormat = clockingCustomFormat.ToDto(),
                TestClocking = testClocking
            });

        return response.Result;
    }
}
