/*
 * Forwards TMC access profile operations to the TMC profile gRPC service and maps its messages to
 * TmcAccessProfile domain entities. Each method awaits one unary call, and the injected client is
 * the only state. The domain type is written with its full namespace because the enclosing
 * namespace ends in a segment also named TmcAccessProfile, so inside this file the bare name would
 * resolve to that namespace, not the class.
 */
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.AccessesTmc.TmcAccessProfile;
using Zenrinia.Grpc.Shared.Extensions.Model.AccessesTmc;

namespace Zenrinia.Spa.Rpc.AccessesTmc.TmcAccessProfile
{
    public class TmcAccessProfileRpc : ITmcAccessProfileRpc
    {
        private readonly TmcAccessProfileGrpcService.TmcAccessProfileGrpcServiceClient _tmcAccessProfileClient;

        public TmcAccessProfileRpc(TmcAccessProfileGrpcService.TmcAccessProfileGrpcServiceClient tmcAccessProfileClient)
        {
            _tmcAccessProfileClient = tmcAccessProfileClient;
        }

        public async Task DeleteTmcAccessProfileAsync(long id)
        {
            await _tmcAccessProfileClient.DeleteTmcAccessProfileAsync(new DeleteTmcAccessProfileRequest { Id = id });
        }

        /// <summary>
        /// The fully qualified return type avoids the namespace-versus-type clash. The list is
        /// fetched by company id.
        /// </summary>
        public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessProfile>> GetTmcAccessProfilesAsync(long idCompany)
        {
            var result = await _tmcAccessProfileClient.GetTmcAccessProfilesAsync(new GetTmcAccessProfilesRequest { IdCompany = idCompany });

            return result.TmcAccessProfiles.ToEntities();
        }

        public async Task<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessProfile> GetTmcAccessProfileAsync(long id)
        {
            var result = await _tmcAccessProfileClient.GetTmcAccessProfileAsync(new GetTmcAccessProfileRequest { Id = id });

            // When the reply carries no profile message, the field is null and the method returns
            // null.
            return result.TmcAccessProfile?.ToEntity();
        }

        public async Task<Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessProfile> SaveTmcAccessProfileAsync(Gallerio.Zenrinia.DomainModel.AccessesTmc.TmcAccessProfile entity)
        {
            var result = await _tmcAccessProfileClient.SaveTmcAccessProfileAsync(new SaveTmcAccessProfileRequest { TmcAccessProfile = entity.ToDto() });

            // The returned entity is built from the server's reply, not from the argument passed
            // in.
            return result.TmcAccessProfile.ToEntity();
        }
    }
}
