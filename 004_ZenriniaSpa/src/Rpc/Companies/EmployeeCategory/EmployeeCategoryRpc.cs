/*
 * Gives the SPA employee-category lookups at two scopes, by domain id and by company id, plus
 * fetch, delete and save by category id, all through one injected gRPC client. Replies are mapped
 * to EmployeeCategory2 with the shared extensions. Only the delete is routed through
 * GrpcClientHelper.Call, so whatever that helper adds applies to deletes alone.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.EmployeeCategory;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;
using Zenrinia.Spa.Helpers;
using static Zenrinia.Grpc.Services.Companies.EmployeeCategory.EmployeeCategoryGrpcService;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeCategory {
    public class EmployeeCategoryRpc : IEmployeeCategoryRpc {
        readonly EmployeeCategoryGrpcServiceClient _employeeCategoryClient;

        public EmployeeCategoryRpc(EmployeeCategoryGrpcServiceClient employeeCategoryClient) {
            _employeeCategoryClient = employeeCategoryClient;
        }

        /// <summary>
        /// Uses the domain-wide request, which is separate from the company-scoped list below,
        /// though both read the same EmployeeCategories reply field.
        /// </summary>
        public async Task<IEnumerable<EmployeeCategory2>> GetDomainEmployeeCategoriesAsync(long idDomain) {
            var request = new GetDomainEmployeeCategoriesRequest() { IdDomain = idDomain };
            var response = await _employeeCategoryClient.GetDomainEmployeeCategoriesAsync(request);
            return response.EmployeeCategories.ToEntities();
        }

        public async Task<IEnumerable<EmployeeCategory2>> GetEmployeeCategoriesAsync(long idCompany) {
            var response = await _employeeCategoryClient.GetEmployeeCategoriesAsync(new GetEmployeeCategoriesRequest { IdCompany = idCompany });
            return response.EmployeeCategories.ToEntities();
        }

        public async Task<EmployeeCategory2?> GetEmployeeCategoryAsync(long id) {
            var request = new GetEmployeeCategoryRequest() { Id = id };
            var response = await _employeeCategoryClient.GetEmployeeCategoryAsync(request);
            // Null when the reply holds no category.
            return response.EmployeeCategory?.ToEntity();
        }

        public async Task DeleteEmployeeCategoryAsync(long id) {
            // The call is passed to GrpcClientHelper.Call as a lambda instead of being awaited
            // directly as in the other methods of this class.
            await GrpcClientHelper.Call(async () => await _employeeCategoryClient.DeleteEmployeeCategoryAsync(new DeleteEmployeeCategoryRequest { Id = id }));
        }

        public async Task<EmployeeCategory2> SaveEmployeeCategoryAsync(EmployeeCategory2 entity) {
            var reques = new SaveEmployeeCategoryRequest { EmployeeCategory = entity.ToDto() };
            var response = await _employeeCategoryClient.SaveEmployeeCategoryAsync(reques);
            // Returns the saved category as converted back from the reply.
            return response.EmployeeCategory.ToEntity();
        }
    }
}
