/*
 * Wraps the employee events gRPC client so callers work with domain entities: each method builds a
 * request message from its arguments, awaits the matching remote call and converts the reply with
 * the shared ToEntity/ToEntities extensions.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Services.HR.EmployeeEvents;
using Zenrinia.Grpc.Shared.Extensions.Model.HR;
using Zenrinia.Spa.Commons;

namespace Zenrinia.Spa.Rpc.HR.EmployeeEvents;

public class EmployeeEventRpc : IEmployeeEventRpc
{
    private readonly EmployeeEventGrpcService.EmployeeEventGrpcServiceClient _eventClient;

    public EmployeeEventRpc(EmployeeEventGrpcService.EmployeeEventGrpcServiceClient eventClient)
    {
        _eventClient = eventClient;
    }

    public async Task<IEnumerable<EmployeeEvent2>> GetEmployeeEventsAsync(long idEmployee)
    {
        var response = await _eventClient
            .GetEmployeeEventsAsync(new GetEmployeeEventsRequest { IdEmployee = idEmployee });

        return response.EmployeeEvents.ToEntities();
    }

    public async Task<EmployeeEvent2> GetEmployeeEventAsync(long id)
    {
        var response = await _eventClient
            .GetEmployeeEventAsync(new GetEmployeeEventRequest { Id = id });

        // An unset message field reads as null in generated protobuf code, so a missing event
        // comes back as null instead of throwing.
        return response.EmployeeEvent?.ToEntity();
    }

    public async Task DeleteEmployeeEventAsync(long id)
    {
        await _eventClient
            .DeleteEmployeeEventAsync(new DeleteEmployeeEventRequest { Id = id });
    }

    public async Task<EmployeeEvent2> SaveEmployeeEventAsync(EmployeeEvent2 employeeEvent)
    {
        var response = await _eventClient
            .SaveEmployeeEventAsync(new SaveEmployeeEventRequest { EmployeeEvent = employeeEvent.ToDto() });

        // The returned entity is converted from the server's reply, not from the argument passed
        // in.
        return response.EmployeeEvent.ToEntity();
    }
}
