/*
 * Looks up domain data over gRPC: portal information selected by domain and company identifiers,
 * and the domain of the current user.
 */
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Grpc.Services.Application.Domain;
using Zenrinia.Grpc.Shared.Extensions.Model.Application;
using Zenrinia.Spa.Rpc.Application.Data;

namespace Zenrinia.Spa.Rpc.Application;

public class DomainRpc : IDomainRpc
{
    private readonly DomainGrpcService.DomainGrpcServiceClient _domainClient;

    public DomainRpc(DomainGrpcService.DomainGrpcServiceClient domainClient)
    {
        _domainClient = domainClient;
    }

    public async Task<PortalInfoDto> GetDomainPortalInfoAsync(GetDomainPortalInfoArgs args)
    {
        var request = new GetDomainPortalInfoRequest
        {
            DomainGuid = args.DomainGuid ?? string.Empty,
            Name = args.DomainName ?? string.Empty,
            CompanyCode1 = args.CompanyCode1 ?? string.Empty,
            CompanyCode2 = args.CompanyCode2 ?? string.Empty,
            CompanyTerminalCode = args.CompanyTerminalCode ?? string.Empty
        };

        var response = await _domainClient.GetDomainPortalInfoAsync(request);
        // The portal info DTO is returned exactly as received, with no mapping to a domain entity.
        return response.PortalInfo;
    }

    public async Task<Domain2?> GetCurrentUserDomainAsync()
    {
        var request = new Empty();
        var response = await _domainClient.GetCurrentUserDomainAsync(request);
        var entity = response.Domain.ToEntity();

        return entity;
    }
}
