/*
 * Wraps the injected gRPC client for sanitary attributes. Each method builds a request message
 * from its arguments, awaits the matching client call and maps the reply to SanitaryAttribute2
 * entities through the ToEntity, ToEntities and ToDto extensions. The client stored at
 * construction is the only state, and all four calls share it with no required order.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Services.HR.SanitaryAttributes;
using Zenrinia.Grpc.Shared.Extensions.Model.HR;

namespace Zenrinia.Spa.Rpc.HR.SanitaryAttributes;

public class SanitaryAttributeRpc : ISanitaryAttributeRpc
{
    private readonly SanitaryAttributeGrpcService.SanitaryAttributeGrpcServiceClient _sanitaryAttributeClient;

    public SanitaryAttributeRpc(SanitaryAttributeGrpcService.SanitaryAttributeGrpcServiceClient sanitaryAttributeClient)
    {
        _sanitaryAttributeClient = sanitaryAttributeClient;
    }

    
    public async Task<IEnumerable<SanitaryAttribute2>> GetSanitaryAttributesAsync(long idCompaniesGroup)
    {
        var request = new GetSanitaryAttributesRequest()
        {
            IdCompaniesGroup = idCompaniesGroup
        };

        var grpcResponse = await _sanitaryAttributeClient.GetSanitaryAttributesAsync(request);

        return grpcResponse.SanitaryAttributes.ToEntities();
    }
    
    
    /// <summary>
    /// Returns null when the reply carries no SanitaryAttribute message, because generated protobuf
    /// code reads an unset message field as null.
    /// </summary>
    public async Task<SanitaryAttribute2?> GetSanitaryAttributeAsync(long id)
    {
        var request = new GetSanitaryAttributeRequest()
        {
            Id = id
        };

        var grpcResponse = await _sanitaryAttributeClient.GetSanitaryAttributeAsync(request);

        return grpcResponse.SanitaryAttribute?.ToEntity();
    }


    public async Task DeleteSanitaryAttributeAsync(long id)
    {
        var request = new DeleteSanitaryAttributeRequest
        {
            Id = id
        };

        await _sanitaryAttributeClient.DeleteSanitaryAttributeAsync(request);
    }
    
    
    /// <summary>
    /// The result is rebuilt from the reply, not from the argument, so values the server filled in
    /// appear only on the returned object.
    /// </summary>
    public async Task<SanitaryAttribute2> SaveSanitaryAttributeAsync(SanitaryAttribute2 sanitaryAttribute)
    {
        var request = new SaveSanitaryAttributeRequest
        {
            SanitaryAttribute = sanitaryAttribute.ToDto()
        };
        
        var grpcResponse = await _sanitaryAttributeClient.SaveSanitaryAttributeAsync(request);

        return grpcResponse.SanitaryAttribute.ToEntity();
    }
}
