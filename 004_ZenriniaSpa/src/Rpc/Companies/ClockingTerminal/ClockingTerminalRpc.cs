/*
 * Exposes list, lookup, delete and save of clocking terminals over the generated gRPC client,
 * converting replies to ClockingTerminal2 entities. Reads and deletes await the client directly.
 * Save runs inside GrpcClientHelper.Call and passes its mapped result out through a captured
 * local.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.ClockingTerminal;
using Zenrinia.Grpc.Services.Companies.ClockingTerminal.Model;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;
using Zenrinia.Spa.Helpers;

namespace Zenrinia.Spa.Rpc.Companies.ClockingTerminal;

public class ClockingTerminalRpc : IClockingTerminalRpc
{
    private readonly ClockingTerminalGrpcService.ClockingTerminalGrpcServiceClient _clockingTerminalClient;

    public ClockingTerminalRpc(
        ClockingTerminalGrpcService.ClockingTerminalGrpcServiceClient ClockingTerminalClient)
    {
        _clockingTerminalClient = ClockingTerminalClient;
    }

    public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.ClockingTerminal2>> GetClockingTerminalsAsync(
        long idCompany)
    {
        var request = new GetClockingTerminalsRequest { IdCompany = idCompany };
        var reply = await _clockingTerminalClient.GetClockingTerminalsAsync(request);
        return reply.ClockingTerminals.ToEntities();
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Companies.ClockingTerminal2?> GetClockingTerminalAsync(long id)
    {
        var reply = await _clockingTerminalClient.GetClockingTerminalAsync(new GetClockingTerminalRequest { Id = id });
        // A reply without a ClockingTerminal gives null through the ?. operator.
        return reply.ClockingTerminal?.ToEntity();
    }

    public async Task DeleteClockingTerminalAsync(long id)
    {
        await _clockingTerminalClient.DeleteClockingTerminalAsync(new DeleteClockingTerminalRequest { Id = id });
    }

    public async Task<Gallerio.Zenrinia.DomainModel.Companies.ClockingTerminal2?> SaveClockingTerminalAsync(
        Gallerio.Zenrinia.DomainModel.Companies.ClockingTerminal2 entity)
    {
        // Starts as null and is set only by the lambda once a reply has been mapped; if the lambda
        // never reaches that assignment, the method returns null.
        Gallerio.Zenrinia.DomainModel.Companies.ClockingTerminal2 result = null;
        var request = new SaveClockingTerminalRequest { ClockingTerminal = entity.ToDto() };
        // The request is built before the wrapper, so the lambda only performs the call and the
        // mapping.
        await GrpcClientHelper.Call(async () =>
        {
            var reply =
                await _clockingTerminalClient.SaveClockingTerminalAsync(request);
            result = reply.ClockingTerminal.ToEntity();
        });
        return result;
    }
}
