/*
 * Declares two domain queries: portal info built from GetDomainPortalInfoArgs, and the current
 * user's Domain2, which takes no argument.
 */
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Application.Domain;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Rpc.Application.Data;

namespace Zenrinia.Spa.Rpc.Application
{
    public interface IDomainRpc
    {
        Task<PortalInfoDto> GetDomainPortalInfoAsync(GetDomainPortalInfoArgs args);
        Task<Domain2> GetCurrentUserDomainAsync();
    }
}
