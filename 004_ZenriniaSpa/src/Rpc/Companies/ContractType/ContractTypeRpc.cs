/*
 * Wraps the generated gRPC contract-type client so that callers work with ContractType2 domain
 * objects instead of request and response messages. Each method builds one request, awaits a
 * single call and converts the reply with the shared ToEntities, ToEntity and ToDto extensions.
 * The class keeps no state beyond the injected client.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.ContractType;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;
using static Zenrinia.Grpc.Services.Companies.ContractType.ContractTypeGrpcService;

namespace Zenrinia.Spa.Rpc.Companies.ContractType {
    public class ContractTypeRpc : IContractTypeRpc {
        readonly ContractTypeGrpcServiceClient _contractTypeClient;

        public ContractTypeRpc(ContractTypeGrpcServiceClient contractTypeClient) {
            _contractTypeClient = contractTypeClient;
        }

        /// <summary>
        /// Lists contract types by companies-group id rather than by company.
        /// </summary>
        public async Task<IEnumerable<ContractType2>> GetContractTypesAsync(long idCompaniesGroup) {
            var response = await _contractTypeClient.GetContractTypesAsync(new GetContractTypesRequest { IdCompaniesGroup = idCompaniesGroup });
            return response.ContractTypes.ToEntities();
        }

        public async Task<ContractType2?> GetContractTypeAsync(long id) {
            var response = await _contractTypeClient.GetContractTypeAsync(new GetContractTypeRequest { Id = id });
            // The null-conditional yields null when the reply carries no contract type, so callers
            // must check before use.
            return response.ContractType?.ToEntity();
        }

        public async Task DeleteContractTypeAsync(long id) {
            await _contractTypeClient.DeleteContractTypeAsync(new DeleteContractTypeRequest { Id = id });
        }

        /// <summary>
        /// The returned entity is built from the server's reply rather than from the argument, so
        /// callers should keep the returned object.
        /// </summary>
        public async Task<ContractType2> SaveContractTypeAsync(ContractType2 entity) {
            var response = await _contractTypeClient.SaveContractTypeAsync(new SaveContractTypeRequest { ContractType = entity.ToDto() });
            return response.ContractType.ToEntity();
        }
    }
}
