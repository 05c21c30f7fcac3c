/*
 * Calls a gRPC service for protection devices. It covers both the devices defined for a companies
 * group and the devices assigned to a single employee. Each method turns its arguments into a
 * request, awaits the remote call and converts replies with the shared extension methods. Employee
 * assignments are saved as a whole list for one employee id, while group devices are saved one at
 * a time and returned as the server sends them back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Services.HR.ProtectionDevices;
using Zenrinia.Grpc.Shared.Extensions.Model.HR;
using Zenrinia.Spa.Commons;

namespace Zenrinia.Spa.Rpc.HR.ProtectionDevices;

public class ProtectionDeviceRpc : IProtectionDeviceRpc
{
    private readonly ProtectionDeviceGrpcService.ProtectionDeviceGrpcServiceClient _protectionDeviceClient;

    public ProtectionDeviceRpc(ProtectionDeviceGrpcService.ProtectionDeviceGrpcServiceClient protectionDeviceClient)
    {
        _protectionDeviceClient = protectionDeviceClient;
    }

    public async Task<IEnumerable<EmployeeProtectionDevice2>> GetEmployeeProtectionDevicesAsync(long idEmployee)
    {
        var response = await _protectionDeviceClient
            .GetEmployeeProtectionDevicesAsync(new GetEmployeeProtectionDevicesRequest { IdEmployee = idEmployee });

        return response.EmployeeProtectionDevices.ToEntities();
    }

    public async Task<IEnumerable<ProtectionDevice2>> GetProtectionDevicesAsync(long idCompaniesGroup)
    {
        var response = await _protectionDeviceClient
            .GetProtectionDevicesAsync(new GetProtectionDevicesRequest { IdCompaniesGroup = idCompaniesGroup });
        
        return response.ProtectionDevices.ToEntities();
    }

    public async Task<ProtectionDevice2> GetProtectionDeviceAsync(long id)
    {
        var response = await _protectionDeviceClient
            .GetProtectionDeviceAsync(new GetProtectionDeviceRequest { Id = id });

        // Null when the reply carries no device.
        return response.ProtectionDevice?.ToEntity();
    }

    public async Task DeleteProtectionDeviceAsync(long id)
    {
        await _protectionDeviceClient
            .DeleteProtectionDeviceAsync(new DeleteProtectionDeviceRequest { Id = id });
    }

    /// <summary>
    /// The whole list for one employee goes in a single request, and no reply data is returned to
    /// the caller.
    /// </summary>
    public async Task SaveEmployeeProtectionDevicesAsync(long idEmployee, IEnumerable<EmployeeProtectionDevice2> employeeProtectionDevices)
    {
        var request = new SaveEmployeeProtectionDevicesRequest { IdEmployee = idEmployee };
        // AddRange appends to the read-only repeated field; an empty sequence still sends the
        // request, with no devices listed.
        request.EmployeeProtectionDevices.AddRange(employeeProtectionDevices.ToDtos());

        await _protectionDeviceClient.SaveEmployeeProtectionDevicesAsync(request);
    }

    public async Task<ProtectionDevice2> SaveProtectionDeviceAsync(ProtectionDevice2 protectionDevice)
    {
        var response = await _protectionDeviceClient
            .SaveProtectionDeviceAsync(new SaveProtectionDeviceRequest { ProtectionDevice = protectionDevice.ToDto() });

        return response.ProtectionDevice.ToEntity();
    }
}
