/*
 * Lets the SPA manage an employee's family members through the generated gRPC client. The list is
 * fetched by employee id and single records by their own id. Each method awaits one call and maps
 * between EmployeeFamilyMember2 and the message types with the shared extensions. The class holds
 * only the injected client.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.EmployeeFamilyMember;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;
using static Zenrinia.Grpc.Services.Companies.EmployeeFamilyMember.EmployeeFamilyMemberGrpcService;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeFamilyMember {
    public class EmployeeFamilyMemberRpc : IEmployeeFamilyMemberRpc {
        /// <summary>
        /// The only state, shared by all four methods.
        /// </summary>
        readonly EmployeeFamilyMemberGrpcServiceClient _employeeEmployeeFamilyMemberClient;

        public EmployeeFamilyMemberRpc(EmployeeFamilyMemberGrpcServiceClient employeeEmployeeFamilyMemberClient) {
            _employeeEmployeeFamilyMemberClient = employeeEmployeeFamilyMemberClient;
        }

        /// <summary>
        /// Scoped by employee id, unlike the company-group lists in the sibling classes.
        /// </summary>
        public async Task<IEnumerable<EmployeeFamilyMember2>> GetEmployeeFamilyMembersAsync(long idEmployee) {
            var response = await _employeeEmployeeFamilyMemberClient.GetEmployeeFamilyMembersAsync(new GetEmployeeFamilyMembersRequest { IdEmployee = idEmployee });
            return response.EmployeeFamilyMembers.ToEntities();
        }

        public async Task<EmployeeFamilyMember2?> GetEmployeeFamilyMemberAsync(long id) {
            var response = await _employeeEmployeeFamilyMemberClient.GetEmployeeFamilyMemberAsync(new GetEmployeeFamilyMemberRequest { Id = id });
            // Null when no family member comes back in the reply.
            return response.EmployeeFamilyMember?.ToEntity();
        }

        public async Task DeleteEmployeeFamilyMemberAsync(long id) {
            // Returns nothing, so a failed delete shows only as an exception from the awaited
            // call.
            await _employeeEmployeeFamilyMemberClient.DeleteEmployeeFamilyMemberAsync(new DeleteEmployeeFamilyMemberRequest { Id = id });
        }

        public async Task<EmployeeFamilyMember2> SaveEmployeeFamilyMemberAsync(EmployeeFamilyMember2 entity) {
            var response = await _employeeEmployeeFamilyMemberClient.SaveEmployeeFamilyMemberAsync(new SaveEmployeeFamilyMemberRequest { EmployeeFamilyMember = entity.ToDto() });
            // The returned member is rebuilt from the reply rather than taken from the argument.
            return response.EmployeeFamilyMember.ToEntity();
        }
    }
}
