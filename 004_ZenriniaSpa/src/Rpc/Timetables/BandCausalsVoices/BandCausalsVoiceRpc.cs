/*
 * Gives access to band causals voices through their gRPC client, using the same list, read, delete
 * and save pattern. Every method builds a one-field request, awaits the call and maps the reply.
 * The single read yields null when the reply carries no voice. Save returns the entity rebuilt
 * from the reply.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Services.Timetables.BandCausalsVoice;
using Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

namespace Zenrinia.Spa.Rpc.Timetables.BandCausalsVoices {
    public class BandCausalsVoiceRpc : IBandCausalsVoiceRpc {
        private readonly BandCausalsVoiceGrpcService.BandCausalsVoiceGrpcServiceClient _bandCausalsVoiceClient;

        public BandCausalsVoiceRpc(
                BandCausalsVoiceGrpcService.BandCausalsVoiceGrpcServiceClient bandCausalsVoiceClient) {
            _bandCausalsVoiceClient = bandCausalsVoiceClient;
        }

        public async Task<IEnumerable<BandCausalsVoice2>?> GetBandCausalsVoicesAsync(long idCompaniesGroup) {
            // Only the BandCausalsVoices member of the reply is kept before it is converted.
            var result = (await _bandCausalsVoiceClient.GetBandCausalsVoicesAsync(
                    new GetBandCausalsVoicesRequest {
                            IdCompaniesGroup = idCompaniesGroup
                    })).BandCausalsVoices;

            return result.ToEntities();
        }

        public async Task<BandCausalsVoice2?> GetBandCausalsVoiceAsync(long id) {
            // An unset message field in a C# protobuf reply is null, and ?. then returns null
            // instead of calling ToEntity.
            return (await _bandCausalsVoiceClient.GetBandCausalsVoiceAsync(
                    new GetBandCausalsVoiceRequest {
                            Id = id
                    })).BandCausalsVoice?.ToEntity();
        }

        public async Task DeleteBandCausalsVoiceAsync(long id) {
            await _bandCausalsVoiceClient.DeleteBandCausalsVoiceAsync(new DeleteBandCausalsVoiceRequest {
                    Id = id
            });
        }

        /// <summary>
        /// The argument is sent as a DTO, and the result comes from the reply's BandCausalsVoice,
        /// so values set by the server reach the caller.
        /// </summary>
        public async Task<BandCausalsVoice2> SaveBandCausalsVoiceAsync(BandCausalsVoice2 bandCausalsVoice) {
            return (await _bandCausalsVoiceClient.SaveBandCausalsVoiceAsync(
                    new SaveBandCausalsVoiceRequest {
                            BandCausalsVoice = bandCausalsVoice.ToDto()
                    })).BandCausalsVoice.ToEntity();
        }
    }
}
