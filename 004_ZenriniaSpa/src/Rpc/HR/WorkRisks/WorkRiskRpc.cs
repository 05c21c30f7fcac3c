/*
 * Wraps the injected gRPC client for work risks. It covers both the work-risk catalogue of a
 * companies group and the risks linked to one employee. Each method fills a request message,
 * awaits the client and maps replies to WorkRisk2 or EmployeeWorkRisk2 through the shared
 * extension methods. The client is the only state.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Services.HR.WorkRisks;
using Zenrinia.Grpc.Shared.Extensions.Model.HR;

namespace Zenrinia.Spa.Rpc.HR.WorkRisks;

public class WorkRiskRpc : IWorkRiskRpc
{
    private readonly WorkRiskGrpcService.WorkRiskGrpcServiceClient _workRiskClient;

    public WorkRiskRpc(WorkRiskGrpcService.WorkRiskGrpcServiceClient workRiskClient)
    {
        _workRiskClient = workRiskClient;
    }

    
    public async Task<IEnumerable<EmployeeWorkRisk2>> GetEmployeeWorkRisksAsync(long idEmployee)
    {
        var request = new GetEmployeeWorkRisksRequest()
        {
            IdEmployee = idEmployee
        };

        var grpcResponse = await _workRiskClient.GetEmployeeWorkRisksAsync(request);

        return grpcResponse.EmployeeWorkRisks.ToEntities();
    }
    
    
    public async Task<IEnumerable<WorkRisk2>> GetWorkRisksAsync(long idCompaniesGroup)
    {
        var request = new GetWorkRisksRequest()
        {
            IdCompaniesGroup = idCompaniesGroup
        };

        var grpcResponse = await _workRiskClient.GetWorkRisksAsync(request);

        return grpcResponse.WorkRisks.ToEntities();
    }
    
    
    /// <summary>
    /// Yields null when the reply has no WorkRisk message set.
    /// </summary>
    public async Task<WorkRisk2?> GetWorkRiskAsync(long id)
    {
        var request = new GetWorkRiskRequest()
        {
            Id = id
        };

        var grpcResponse = await _workRiskClient.GetWorkRiskAsync(request);

        return grpcResponse.WorkRisk?.ToEntity();
    }


    public async Task DeleteWorkRiskAsync(long id)
    {
        var request = new DeleteWorkRiskRequest
        {
            Id = id
        };

        await _workRiskClient.DeleteWorkRiskAsync(request);
    }
    
    
    /// <summary>
    /// Sends the employee's whole list in one request. A repeated field on a generated protobuf
    /// message has no setter, so the items are added after the initializer with AddRange.
    /// </summary>
    public async Task SaveEmployeeWorkRisksAsync(long idEmployee, IEnumerable<EmployeeWorkRisk2> employeeWorkRisks)
    {
        var request = new SaveEmployeeWorkRisksRequest
        {
            IdEmployee = idEmployee
        };
        
        request.EmployeeWorkRisks.AddRange(employeeWorkRisks.ToDtos());

        await _workRiskClient.SaveEmployeeWorkRisksAsync(request);
    }
    
    
    /// <summary>
    /// Returns the entity mapped back from the reply rather than the instance passed in.
    /// </summary>
    public async Task<WorkRisk2> SaveWorkRiskAsync(WorkRisk2 workRisk)
    {
        var request = new SaveWorkRiskRequest
        {
            WorkRisk = workRisk.ToDto()
        };
        
        var grpcResponse = await _workRiskClient.SaveWorkRiskAsync(request);

        return grpcResponse.WorkRisk.ToEntity();
    }
}
