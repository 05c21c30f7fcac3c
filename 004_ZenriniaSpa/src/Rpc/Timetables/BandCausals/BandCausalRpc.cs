/*
 * Gives the SPA access to band causals through a band causal gRPC client. Each method wraps a
 * single id in a request, awaits the call and converts the matching reply member. Save first turns
 * the entity into a DTO, then returns the entity rebuilt from the reply rather than its argument.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Services.Timetables.BandCausal;
using Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

namespace Zenrinia.Spa.Rpc.Timetables.BandCausals {
    public class BandCausalRpc : IBandCausalRpc {
        private readonly BandCausalGrpcService.BandCausalGrpcServiceClient _bandCausalClient;

        public BandCausalRpc(BandCausalGrpcService.BandCausalGrpcServiceClient bandCausalClient) {
            _bandCausalClient = bandCausalClient;
        }

        public async Task<IEnumerable<BandCausal2>?> GetBandCausalsAsync(long idCompaniesGroup) {
            var result = await _bandCausalClient.GetBandCausalsAsync(new GetBandCausalsRequest {
                    IdCompaniesGroup = idCompaniesGroup,
            });

            // The whole repeated BandCausals field of the reply is converted in one ToEntities
            // call.
            return result.BandCausals.ToEntities();
        }

        public async Task<BandCausal2?> GetBandCausalAsync(long id) {
            var result = await _bandCausalClient.GetBandCausalAsync(new GetBandCausalRequest {
                    Id = id
            });

            return result.BandCausal.ToEntity();
        }

        /// <summary>
        /// The reply is discarded; when the awaited task completes, the call has finished, and a
        /// failed gRPC call surfaces as an exception from this await.
        /// </summary>
        public async Task DeleteBandCausalAsync(long id) {
            await _bandCausalClient.DeleteBandCausalAsync(new DeleteBandCausalRequest {
                    Id = id
            });
        }

        /// <summary>
        /// Callers should use the returned object, because it comes from the reply and not from the
        /// bandCausal that was passed in.
        /// </summary>
        public async Task<BandCausal2> SaveBandCausalAsync(BandCausal2 bandCausal) {
            var result = await _bandCausalClient.SaveBandCausalAsync(
                    new SaveBandCausalRequest {
                            BandCausal = bandCausal.ToDto()
                    });

            return result.BandCausal.ToEntity();
        }
    }
}
