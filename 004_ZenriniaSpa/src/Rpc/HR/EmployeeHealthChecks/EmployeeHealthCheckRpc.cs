/*
 * Connects the health check features to a remote gRPC service: each method copies its arguments
 * into a request message, awaits the client call and maps the reply to domain or data types.
 * Health checks travel with their attribute lists, both when assigned to many employees at once
 * and when saved singly. Attributes can also be fetched on their own by health check id. The info
 * query takes a filter object and returns summary rows instead of full entities.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.HR;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Services.HR.EmployeeHealthChecks;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.HR;
using Zenrinia.Spa.Commons;
using Zenrinia.Spa.Rpc.HR.Data;

namespace Zenrinia.Spa.Rpc.HR.EmployeeHealthChecks;

public class EmployeeHealthCheckRpc : IEmployeeHealthCheckRpc
{
    private readonly EmployeeHealthCheckGrpcService.EmployeeHealthCheckGrpcServiceClient _healthCheckClient;

    public EmployeeHealthCheckRpc(EmployeeHealthCheckGrpcService.EmployeeHealthCheckGrpcServiceClient healthCheckClient)
    {
        _healthCheckClient = healthCheckClient;
    }

    /// <summary>
    /// One model health check and one attribute set are sent once alongside the whole employee id
    /// list, and the health checks in the reply are what the method returns.
    /// </summary>
    public async Task<IEnumerable<EmployeeHealthCheck2>> AssignEmployeesHealthChecksAsync(IEnumerable<long> idEmployees, EmployeeHealthCheck2 healthCheckModel, IEnumerable<EmployeeHealthCheckAttribute2> attributeModels)
    {
        var request = new AssignEmployeeHealthChecksRequest { ModelHealthCheck = healthCheckModel.ToDto() };
        // Repeated protobuf fields are read-only properties, so lists are appended with AddRange;
        // a null sequence here throws before any call is made.
        request.IdEmployees.AddRange(idEmployees);
        request.ModelAttributes.AddRange(attributeModels.ToDtos());

        var response = await _healthCheckClient.AssignEmployeeHealthChecksAsync(request);

        return response.EmployeeHealthChecks.ToEntities();
    }

    public async Task<IEnumerable<EmployeeHealthCheck2>> GetEmployeeHealthChecksAsync(long idEmployee)
    {
        var response = await _healthCheckClient
            .GetEmployeeHealthChecksAsync(new GetEmployeeHealthChecksRequest { IdEmployee = idEmployee });

        return response.EmployeeHealthChecks.ToEntities();
    }

    public async Task<EmployeeHealthCheck2> GetEmployeeHealthCheckAsync(long id)
    {
        var response = await _healthCheckClient
            .GetEmployeeHealthCheckAsync(new GetEmployeeHealthCheckRequest { Id = id });

        return response.EmployeeHealthCheck?.ToEntity();
    }

    public async Task<IEnumerable<EmployeeHealthCheckInfoData>> GetEmployeeHealthChecksInfoAsync(GetEmployeeHealthChecksInfoArgs args)
    {
        // Every filter in the args object is copied field by field; the employee id list is added
        // afterwards because the repeated field can only be appended to.
        var request = new GetEmployeeHealthChecksInfoRequest { 
            FilterByNextVisitDate = args.FilterByNextVisitDate, 
            FromDate = args.FromDate.AsTimestampNoUtc(),
            ToDate = args.ToDate.AsTimestampNoUtc(),
            IdCompany = args.IdCompany,
            NotSuitableOnly = args.NotSuitableOnly,
            WithLimitationsOnly = args.WithLimitationsOnly,
            WithPrescriptionsOnly = args.WithPrescriptionsOnly,
        };
        request.IdEmployeesFilter.AddRange(args.IdEmployees);

        var response = await _healthCheckClient.GetEmployeeHealthChecksInfoAsync(request);
        return response.EntriesInfo.ToEntities();
    }

    public async Task<IEnumerable<EmployeeHealthCheckAttribute2>> GetEmployeeHealthCheckAttributesAsync(long idEmployeeHealthCheck)
    {
        var response = await _healthCheckClient.GetEmployeeHealthChecksAttributesAsync(new GetEmployeeHealthChecksAttributesRequest { IdEmployeeHealthCheck = idEmployeeHealthCheck });

        return response.EmployeeHealthChecksAttributes.ToEntities();
    }

    public async Task DeleteEmployeeHealthCheckAsync(long id)
    {
        await _healthCheckClient.DeleteEmployeeHealthCheckAsync(new DeleteEmployeeHealthCheckRequest { Id = id });
    }

    public async Task<EmployeeHealthCheck2> SaveEmployeeHealthCheckAsync(EmployeeHealthCheck2 employeeHealthCheck, IEnumerable<EmployeeHealthCheckAttribute2> attributes, long? idEmployeeHealthCheckToRenew)
    {
        // Passing null for idEmployeeHealthCheckToRenew leaves that request field unset; the
        // attributes go in the same request as the health check, so both reach the server in one
        // call.
        var request = new SaveEmployeeHealthCheckRequest { EmployeeHealthCheck = employeeHealthCheck.ToDto(), IdEmployeeHealthCheckToRenew = idEmployeeHealthCheckToRenew };
        request.Attributes.AddRange(attributes.ToDtos());

        var response = await _healthCheckClient.SaveEmployeeHealthCheckAsync(request);

        return response.EmployeeHealthCheck.ToEntity();
    }
}
