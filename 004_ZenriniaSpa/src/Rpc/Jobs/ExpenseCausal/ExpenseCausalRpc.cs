/*
 * Passes expense causal queries and changes to the injected gRPC client: listing by companies
 * group, fetching or deleting by id, and saving an entity. Requests are built from the arguments,
 * and replies are mapped to ExpenseCausal2 through the Jobs extension methods. The client held
 * from construction is the only state.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Services.Jobs.ExpenseCausal;
using Zenrinia.Grpc.Shared.Extensions.Model.Jobs;

namespace Zenrinia.Spa.Rpc.Jobs.ExpenseCausal;

public class ExpenseCausalRpc : IExpenseCausalRpc
{
    private readonly ExpenseCausalGrpcService.ExpenseCausalGrpcServiceClient _expenseCausalClient;

    public ExpenseCausalRpc(ExpenseCausalGrpcService.ExpenseCausalGrpcServiceClient expenseCausalClient)
    {
        _expenseCausalClient = expenseCausalClient;
    }


    public async Task<IEnumerable<ExpenseCausal2>> GetExpenseCausalsAsync(long idCompaniesGroup)
    {
        var request = new GetExpenseCausalsRequest
        {
            IdCompaniesGroup = idCompaniesGroup
        };

        var grpcResponse = await _expenseCausalClient.GetExpenseCausalsAsync(request);

        return grpcResponse.ExpenseCausals.ToEntities();
   
    }
    
    
    /// <summary>
    /// Returns null when the reply has no ExpenseCausal message, since an unset message field reads
    /// as null.
    /// </summary>
    public async Task<ExpenseCausal2?> GetExpenseCausalAsync(long id)
    {
        var request = new GetExpenseCausalRequest
        {
            Id = id
        };

        var grpcResponse = await _expenseCausalClient.GetExpenseCausalAsync(request);

        return grpcResponse.ExpenseCausal?.ToEntity();
    }


    public async Task DeleteExpenseCausalAsync(long id)
    {
        var request = new DeleteExpenseCausalRequest
        {
            Id = id
        };

        await _expenseCausalClient.DeleteExpenseCausalAsync(request);
    }
    
    
    /// <summary>
    /// The saved entity is rebuilt from the reply, so values set by the server show only on the
    /// returned object.
    /// </summary>
    public async Task<ExpenseCausal2> SaveExpenseCausalAsync(ExpenseCausal2 entity)
    {
        var request = new SaveExpenseCausalRequest
        {
            ExpenseCausal = entity.ToDto()
        };
        
        var grpcResponse = await _expenseCausalClient.SaveExpenseCausalAsync(request);

        return grpcResponse.ExpenseCausal.ToEntity();
    }
}
