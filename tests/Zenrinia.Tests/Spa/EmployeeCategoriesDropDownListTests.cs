using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Xunit;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Tests.Jobs;

namespace Zenrinia.Tests.Spa
{
    // The category pickers of planned times, timesheets and the category selection dialog: the categories are offered
    // indented by level, so the chosen one shows as its name, not as the markup that indents it.
    [Collection(StandInServerCollection.Name)]
    public class EmployeeCategoriesDropDownListTests(StandInServer server) : IClassFixture<StandInServer>
    {
        [Fact]
        public async Task Chosen_category_shows_its_name_not_markup()
        {
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            await server.SelectCompanyAsync(scope.ServiceProvider);
            var office = (await scope.ServiceProvider.GetRequiredService<EmployeeCategoriesSharedStateService>().GetEntitiesAsync())
                .Single(o => o.Name == "Office");

            await using var renderer = new HtmlRenderer(scope.ServiceProvider, scope.ServiceProvider.GetRequiredService<ILoggerFactory>());
            var html = await renderer.Dispatcher.InvokeAsync(async () =>
                (await renderer.RenderComponentAsync<EmployeeCategoriesDropDownList>(ParameterView.FromDictionary(
                    new Dictionary<string, object> { ["IdSelectedEmployeeCategory"] = (long?)office.Id }))).ToHtmlString());

            Assert.Contains("<span style=\"margin-left: 0px;\">- Office</span>", html);
            Assert.DoesNotContain("&lt;span", html);
        }
    }
}
