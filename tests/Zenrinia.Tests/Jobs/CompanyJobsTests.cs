using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Companies;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.Rpc.Application.Licenses;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Rpc.Companies.EmployeeCategory;
using Zenrinia.Spa.State.Companies;

namespace Zenrinia.Tests.Jobs
{
    // The jobs of a signed-in user on the seeded company "Demo Company" (id 1, companies group 1).
    [Collection(StandInServerCollection.Name)]
    public class CompanyJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        // As CompanySelectionDialog does for a user who is not an administrator: the user's companies, then the
        // user's assignment to the chosen one.
        [Fact]
        public async Task Company_selection_lists_the_seeded_company_and_the_users_assignment()
        {
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "mario@demo", "mario");

            var companies = await scope.ServiceProvider.GetRequiredService<CompaniesSharedStateService>().GetEntitiesAsync();
            var company = Assert.Single(companies);
            var assignments = await scope.ServiceProvider.GetRequiredService<UserAssignedCompanySharedStateService>()
                .GetForUserAndCompanyAsync(2, company.Id);

            Assert.Equal("Demo Company", company.Name);
            Assert.Equal(1, company.IdCompaniesGroup);
            Assert.Single(assignments);
        }

        [Fact]
        public async Task Employees_screen_lists_the_seeded_employees()
        {
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");

            var employees = await scope.ServiceProvider.GetRequiredService<IEmployeeRpc>().GetEmployeesAsync(1);

            Assert.Equal(["Mario Rossi", "Giulia Bianchi", "Luca Verdi", "Sara Russo"], employees.Select(o => o.GetFullName()));
        }

        [Fact]
        public async Task Saved_employee_category_is_listed_until_deleted()
        {
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            var employeeCategoryRpc = scope.ServiceProvider.GetRequiredService<IEmployeeCategoryRpc>();

            var saved = await employeeCategoryRpc.SaveEmployeeCategoryAsync(new EmployeeCategory2 { IdCompany = 1, Name = "Warehouse", PayCode = "WRH" });
            var listed = await employeeCategoryRpc.GetEmployeeCategoriesAsync(1);
            await employeeCategoryRpc.DeleteEmployeeCategoryAsync(saved.Id);
            var afterDelete = await employeeCategoryRpc.GetEmployeeCategoriesAsync(1);

            Assert.NotEqual(0, saved.Id);
            Assert.Contains(listed, o => o.Id == saved.Id && o.Name == "Warehouse" && o.PayCode == "WRH");
            Assert.DoesNotContain(afterDelete, o => o.Id == saved.Id);
            Assert.Equal(2, afterDelete.Count());
        }

        [Fact]
        public async Task Licence_grants_no_module_and_no_administrative_licence()
        {
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");

            var (systemLicense, license) = await scope.ServiceProvider.GetRequiredService<ILicenseRpc>().GetApplicableLicenseAsync(1);

            Assert.False(systemLicense.IsAdministrativeLicense);
            Assert.False(license.HasJobModule || license.HasHRModule || license.HasCanteenModule || license.HasStatsModule
                         || license.HasDocsModule || license.HasPlanningModule || license.HasWebApiAccess);
        }
    }
}
