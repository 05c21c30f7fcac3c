/*
 * Wraps the generated gRPC client for employee competences and exchanges EmployeeCompetence2
 * domain objects with the server. Listing is keyed by companies-group id, while fetch and delete
 * take the competence id. Each method sends one request and maps the reply with the shared
 * ToEntities, ToEntity and ToDto extensions, and the class keeps only the injected client.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.EmployeeCompetence;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;
using static Zenrinia.Grpc.Services.Companies.EmployeeCompetence.EmployeeCompetenceGrpcService;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeCompetence {
    public class EmployeeCompetenceRpc : IEmployeeCompetenceRpc {
        readonly EmployeeCompetenceGrpcServiceClient _employeeCompetenceClient;

        public EmployeeCompetenceRpc(EmployeeCompetenceGrpcServiceClient employeeCompetenceClient) {
            _employeeCompetenceClient = employeeCompetenceClient;
        }

        /// <summary>
        /// Scoped by companies group, not by employee or company.
        /// </summary>
        public async Task<IEnumerable<EmployeeCompetence2>> GetEmployeeCompetencesAsync(long idCompaniesGroup) {
            var response = await _employeeCompetenceClient.GetEmployeeCompetencesAsync(new GetEmployeeCompetencesRequest { IdCompaniesGroup = idCompaniesGroup });
            return response.EmployeeCompetences.ToEntities();
        }

        public async Task<EmployeeCompetence2?> GetEmployeeCompetenceAsync(long id) {
            var response = await _employeeCompetenceClient.GetEmployeeCompetenceAsync(new GetEmployeeCompetenceRequest { Id = id });
            // Returns null if the reply has no competence.
            return response.EmployeeCompetence?.ToEntity();
        }

        public async Task DeleteEmployeeCompetenceAsync(long id) {
            await _employeeCompetenceClient.DeleteEmployeeCompetenceAsync(new DeleteEmployeeCompetenceRequest { Id = id });
        }

        public async Task<EmployeeCompetence2> SaveEmployeeCompetenceAsync(EmployeeCompetence2 entity) {
            // The entity is converted to its message form with ToDto before sending, and the
            // reply's copy is converted back and returned in its place.
            var response = await _employeeCompetenceClient.SaveEmployeeCompetenceAsync(new SaveEmployeeCompetenceRequest { EmployeeCompetence = entity.ToDto() });
            return response.EmployeeCompetence.ToEntity();
        }
    }
}
