/*
 * Maps customer list, lookup, delete and save operations for a company onto the injected gRPC
 * client. Customer2 entities and gRPC messages are converted with the Jobs extension methods, and
 * the client set in the constructor is the only state.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Services.Jobs.Customer;
using Zenrinia.Grpc.Shared.Extensions.Model.Jobs;

namespace Zenrinia.Spa.Rpc.Jobs.Customers;

public class CustomerRpc : ICustomerRpc
{
    private readonly CustomerGrpcService.CustomerGrpcServiceClient _customerClient;

    public CustomerRpc(CustomerGrpcService.CustomerGrpcServiceClient customerClient)
    {
        _customerClient = customerClient;
    }


    public async Task<IEnumerable<Customer2>> GetCustomersAsync(long idCompany)
    {
        var request = new GetCustomersRequest
        {
            IdCompany = idCompany
        };

        var grpcResponse = await _customerClient.GetCustomersAsync(request);

        return grpcResponse.Customers.ToEntities();
   
    }
    
    
    /// <summary>
    /// Yields null when the reply's Customer message is unset, since generated protobuf code reads
    /// absent message fields as null.
    /// </summary>
    public async Task<Customer2?> GetCustomerAsync(long id)
    {
        var request = new GetCustomerRequest
        {
            Id = id
        };

        var grpcResponse = await _customerClient.GetCustomerAsync(request);

        return grpcResponse.Customer?.ToEntity();
    }


    public async Task DeleteCustomerAsync(long id)
    {
        var request = new DeleteCustomerRequest
        {
            Id = id
        };

        await _customerClient.DeleteCustomerAsync(request);
    }
    
    
    /// <summary>
    /// Callers should keep the returned Customer2, which is built from the server's reply rather
    /// than from the argument.
    /// </summary>
    public async Task<Customer2> SaveCustomerAsync(Customer2 entity)
    {
        var request = new SaveCustomerRequest
        {
            Customer = entity.ToDto()
        };
        
        var grpcResponse = await _customerClient.SaveCustomerAsync(request);

        return grpcResponse.Customer.ToEntity();
    }
}
