using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Companies;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.Rpc.Companies.EmployeeCategory;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Application.Authorizations;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;

namespace Zenrinia.Tests.Jobs
{
    // The jobs of a signed-in user on the seeded company "Demo Company" (id 1, companies group 1).
    [Collection(StandInServerCollection.Name)]
    public class CompanyJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        // A user who is not an administrator, with an assignment to the company.
        [Fact]
        public async Task Company_selection_lists_the_seeded_company_and_selects_it()
        {
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "mario@demo", "mario");

            var company = await server.SelectCompanyAsync(scope.ServiceProvider);

            Assert.Equal("Demo Company", company.Name);
            Assert.Equal(1, scope.ServiceProvider.GetRequiredService<IApplicationContextProvider>().IdCompany);
            Assert.Equal(1, scope.ServiceProvider.GetRequiredService<IApplicationContextProvider>().IdCompaniesGroup);
        }

        [Fact]
        public async Task Employees_screen_lists_the_seeded_employees()
        {
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            await server.SelectCompanyAsync(scope.ServiceProvider);

            var employees = await scope.ServiceProvider.GetRequiredService<EmployeesSharedStateService>().GetEntitiesAsync();

            Assert.Equal(["Mario Rossi", "Giulia Bianchi", "Luca Verdi", "Sara Russo"], employees.Select(o => o.GetFullName()));
        }

        [Fact]
        public async Task Saved_employee_category_is_stored_until_deleted()
        {
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            await server.SelectCompanyAsync(scope.ServiceProvider);
            var categoriesState = scope.ServiceProvider.GetRequiredService<EmployeeCategoriesSharedStateService>();
            var employeeCategoryRpc = scope.ServiceProvider.GetRequiredService<IEmployeeCategoryRpc>();

            var saved = await categoriesState.SaveEntityAsync(new EmployeeCategory2 { IdCompany = 1, Name = "Warehouse", PayCode = "WRH" });
            var stored = await employeeCategoryRpc.GetEmployeeCategoriesAsync(1);
            await categoriesState.DeleteEntityAsync(saved.Id);
            var afterDelete = await employeeCategoryRpc.GetEmployeeCategoriesAsync(1);

            Assert.Contains(stored, o => o.Id == saved.Id && o.Name == "Warehouse" && o.PayCode == "WRH");
            Assert.Equal(["Office", "Production"], afterDelete.Select(o => o.Name));
            Assert.DoesNotContain(await categoriesState.GetEntitiesAsync(), o => o.Id == saved.Id);
        }

        // The licence service refuses: no module tab, no licence or API button; what needs no licence stays.
        [Fact]
        public async Task Refused_licence_hides_the_module_tabs()
        {
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            await server.SelectCompanyAsync(scope.ServiceProvider);

            var menu = scope.ServiceProvider.GetRequiredService<IMainMenuAuthorizationsService>().GetAuthorizations();

            Assert.Equal(["activities", "accesses", "company", "timetables", "computations", "admin"],
                menu.TabPages.Where(o => o.Value).Select(o => o.Key));
            Assert.False(menu.Buttons["license"] || menu.Buttons["api-applications"]);
        }
    }
}
