using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Attendance.ClockingCausal;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;
using Zenrinia.Spa.Rpc.Attendance.ClockingCausal.Data;

namespace Zenrinia.Spa.Rpc.Attendance.ClockingCausal;

/// <summary>
/// Thin wrapper over the clocking causal gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class ClockingCausalRpc : IClockingCausalRpc
{
    private readonly ClockingCausalGrpcService.ClockingCausalGrpcServiceClient _clockingCausalClient;

    public ClockingCausalRpc(ClockingCausalGrpcService.ClockingCausalGrpcServiceClient clockingCausalClient)
    {
        _clockingCausalClient = clockingCausalClient;
    }

    public async Task<IEnumerable<ClockingCausal2>> GetClockingCausalsAsync(long idCompaniesGroup)
    {
        var response = await _clockingCausalClient
            .GetClockingCausalsAsync(new GetClockingCausalsRequest { IdCompaniesGroup = idCompaniesGroup });

        return response.ClockingCausals.ToEntities();
    }

    public async Task<ClockingCausal2> GetClockingCausalAsync(long id)
    {
        var response = await _clockingCausalClient
            .GetClockingCausalAsync(new GetClockingCausalRequest { Id = id });

        // Null when the response carries no clocking causal.
        return response.ClockingCausal?.ToEntity();
    }

    public async Task DeleteClockingCausalAsync(long id)
    {
        await _clockingCausalClient
            .DeleteClockingCausalAsync(new DeleteClockingCausalRequest { Id = id });
    }

    public async Task<ClockingCausal2> SaveClockingCausalAsync(ClockingCausal2 clockingCausal)
    {
        var response = await _clockingCausalClient
            .SaveClockingCausalAsync(new SaveClockingCausalRequest { ClockingCausal = clockingCausal.ToDto() });

        // Returns the entity as the server sent it back, not the argument passed in.
        return response.ClockingCausal.ToEntity();
    }

    /// <summary>
    /// The employee signs in with badge and password of the given domain; the server checks them.
    /// </summary>
    public async Task<GetEmployeeClockingCausalsResult> GetEmployeeClockingCausalsAsync(long idDomain, string badge, string password)
    {
        var response = await _clockingCausalClient
            .GetEmployeeClockingCausalsAsync(new GetEmployeeClockingCausalsRequest
            {
                IdDomain = idDomain,
                Badge = badge,
                Password = password
            });

        return new GetEmployeeClockingCausalsResult
        {
            AuthenticationFailed = response.AuthenticationFailed,
            ClockingCausals = response.ClockingCausals.ToEntities()
        };
    }
}
