/*
 * Translates shift-band get, list, save and delete calls between ShiftBand2 entities and the gRPC
 * shift-band client. Each method makes one unary call through the injected client, which is its
 * only state.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Grpc.Core;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.ShiftBand;
using Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

namespace Zenrinia.Spa.Rpc.PlanningWithBandShifts.ShiftBand
{
    public class ShiftBandRpc : IShiftBandRpc
    {
        private readonly ShiftBandGrpcService.ShiftBandGrpcServiceClient _shiftBandClient;

        public ShiftBandRpc(ShiftBandGrpcService.ShiftBandGrpcServiceClient shiftBandClient)
        {
            _shiftBandClient = shiftBandClient;
        }

        public async Task<IEnumerable<ShiftBand2>> GetShiftBandsAsync(long idCompany)
        {
            var response = await _shiftBandClient.GetShiftBandsAsync(new GetShiftBandsRequest()
            {
                IdCompany = idCompany
            }); 
            // The company's bands arrive in one reply and are converted with ToEntities.
            return response.ShiftBands.ToEntities();
        }
        public async Task<ShiftBand2?> GetShiftBandAsync(long id)
        {
            var response = await _shiftBandClient.GetShiftBandAsync(new GetShiftBandRequest()
            {
                Id = id
            });

            // When the reply carries no shift band, the method returns null instead of calling
            // ToEntity on a missing message.
            return response.ShiftBand?.ToEntity();
        }

        public async Task DeleteShiftBandAsync(long id)
        {
            // Only the id is sent, and the empty reply is discarded.
            await _shiftBandClient.DeleteShiftBandAsync(new DeleteShiftBandRequest() {
                Id = id
            });
        }

        public async Task<ShiftBand2> SaveShiftBandAsync(ShiftBand2 entity)
        {
            var response = await _shiftBandClient.SaveShiftBandAsync(new SaveShiftBandRequest() {
                ShiftBand = entity.ToDto()
            });
            // The method returns the entity built from the server's reply rather than the instance
            // passed in.
            return response.ShiftBand.ToEntity();
        }
    }
}
