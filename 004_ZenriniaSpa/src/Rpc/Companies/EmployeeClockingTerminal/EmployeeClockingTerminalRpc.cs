/*
 * Reads and writes the set of clocking terminals linked to one employee through the generated gRPC
 * client. A save sends the employee id together with the list of terminal ids in one request. A
 * read maps the reply to EmployeeClockingTerminal2 objects with the shared extensions.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.EmployeeClockingTerminal;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;
using static Zenrinia.Grpc.Services.Companies.EmployeeClockingTerminal.EmployeeClockingTerminalGrpcService;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeClockingTerminal
{
    public class EmployeeClockingTerminalRpc : IEmployeeClockingTerminalRpc
    {
        readonly EmployeeClockingTerminalGrpcServiceClient _employeeClockingTerminalClient;

        public EmployeeClockingTerminalRpc(EmployeeClockingTerminalGrpcServiceClient employeeClockingTerminalClient) {
            _employeeClockingTerminalClient = employeeClockingTerminalClient;
        }

        /// <summary>
        /// Sends the employee's whole list of terminal ids in a single request and returns nothing.
        /// </summary>
        public async Task SaveEmployeeClockingTerminalsAsync(long idEmployee, IEnumerable<long> idClockinTerminals)
        {
            var request = new SaveEmployeeClockingTerminalsRequest { IdEmployee = idEmployee };
            // Protobuf repeated fields are read-only properties, so the ids are appended with
            // AddRange instead of being set in the initializer. An empty sequence sends an empty
            // list.
            request.IdClockingTerminals.AddRange(idClockinTerminals);
            await _employeeClockingTerminalClient.SaveEmployeeClockingTerminalsAsync(request);
        }

        public async Task<IEnumerable<EmployeeClockingTerminal2>> GetEmployeeClockingTerminalsAsync(long idEmployee)
        {
            var response = await _employeeClockingTerminalClient.GetEmployeeClockingTerminalsAsync(new GetEmployeeClockingTerminalsRequest { IdEmployee = idEmployee });
            return response.EmployeeClockingTerminals.ToEntities();
        }
    }
}
