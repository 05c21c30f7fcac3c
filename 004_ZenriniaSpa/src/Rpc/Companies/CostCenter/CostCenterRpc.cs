/*
 * Moves cost-center data between CostCenter2 domain objects and the generated gRPC client,
 * covering list by companies group, fetch, delete and save. Each method sends one request and maps
 * the reply with the shared conversion extensions. The class holds no state besides the injected
 * client.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.CostCenter;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;
using static Zenrinia.Grpc.Services.Companies.CostCenter.CostCenterGrpcService;

namespace Zenrinia.Spa.Rpc.Companies.CostCenter {
    public class CostCenterRpc : ICostCenterRpc {
        readonly CostCenterGrpcServiceClient _costCenterClient;

        public CostCenterRpc(CostCenterGrpcServiceClient costCenterClient) {
            _costCenterClient = costCenterClient;
        }

        public async Task<IEnumerable<CostCenter2>> GetCostCentersAsync(long idCompaniesGroup) {
            var response = await _costCenterClient.GetCostCentersAsync(new GetCostCentersRequest { IdCompaniesGroup = idCompaniesGroup });
            return response.CostCenters.ToEntities();
        }

        public async Task<CostCenter2?> GetCostCenterAsync(long id) {
            var response = await _costCenterClient.GetCostCenterAsync(new GetCostCenterRequest { Id = id });
            // Yields null rather than throwing when the reply holds no cost center.
            return response.CostCenter?.ToEntity();
        }

        public async Task DeleteCostCenterAsync(long id) {
            // Nothing is returned, so a failure shows only as an exception from the awaited call.
            await _costCenterClient.DeleteCostCenterAsync(new DeleteCostCenterRequest { Id = id });
        }

        public async Task<CostCenter2> SaveCostCenterAsync(CostCenter2 entity) {
            var response = await _costCenterClient.SaveCostCenterAsync(new SaveCostCenterRequest { CostCenter = entity.ToDto() });
            // The result is rebuilt from the reply, not taken from the argument.
            return response.CostCenter.ToEntity();
        }
    }
}
