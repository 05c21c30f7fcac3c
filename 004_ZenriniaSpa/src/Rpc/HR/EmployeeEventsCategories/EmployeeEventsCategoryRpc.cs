/*
 * Forwards create, read, update and delete calls for employee event categories to a gRPC service,
 * translating between domain entities and generated messages. It keeps no state beyond the
 * injected client, so every call is a network round trip, and any failure surfaces from the
 * awaited call because nothing here catches it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Services.HR.EmployeeEventsCategories;
using Zenrinia.Grpc.Shared.Extensions.Model.HR;
using Zenrinia.Spa.Commons;

namespace Zenrinia.Spa.Rpc.HR.EmployeeEventsCategories;

public class EmployeeEventsCategoryRpc : IEmployeeEventsCategoryRpc
{
    private readonly EmployeeEventsCategoryGrpcService.EmployeeEventsCategoryGrpcServiceClient _employeeEventsCategoryClient;

    public EmployeeEventsCategoryRpc(EmployeeEventsCategoryGrpcService.EmployeeEventsCategoryGrpcServiceClient employeeEventsCategoryClient)
    {
        _employeeEventsCategoryClient = employeeEventsCategoryClient;
    }

    /// <summary>
    /// Categories are listed per companies group, not per company or employee.
    /// </summary>
    public async Task<IEnumerable<EmployeeEventsCategory2>> GetEmployeeEventsCategoriesAsync(long idCompaniesGroup)
    {
        var response = await _employeeEventsCategoryClient
            .GetEmployeeEventsCategoriesAsync(new GetEmployeeEventsCategoriesRequest { IdCompaniesGroup = idCompaniesGroup });

        return response.EmployeeEventsCategories.ToEntities();
    }

    public async Task<EmployeeEventsCategory2> GetEmployeeEventsCategoryAsync(long id)
    {
        var response = await _employeeEventsCategoryClient
            .GetEmployeeEventsCategoryAsync(new GetEmployeeEventsCategoryRequest { Id = id });

        // Returns null when the reply has no category set, since the generated message field is
        // then null.
        return response.EmployeeEventsCategory?.ToEntity();
    }

    public async Task DeleteEmployeeEventsCategoryAsync(long id)
    {
        // Nothing from the reply is used; completing the await only means the call returned
        // without error.
        await _employeeEventsCategoryClient
            .DeleteEmployeeEventsCategoryAsync(new DeleteEmployeeEventsCategoryRequest { Id = id });
    }

    public async Task<EmployeeEventsCategory2> SaveEmployeeEventsCategoryAsync(EmployeeEventsCategory2 employeeEventsCategory)
    {
        var response = await _employeeEventsCategoryClient
            .SaveEmployeeEventsCategoryAsync(new SaveEmployeeEventsCategoryRequest { EmployeeEventsCategory = employeeEventsCategory.ToDto() });

        return response.EmployeeEventsCategory.ToEntity();
    }
}
