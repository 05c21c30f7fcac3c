using Bunit;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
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

            // Picked in a parent that does not pass the pick back (as the category selection dialog's window): it is told,
            // and the list keeps showing it.
            await using var browser = new BunitContext();
            browser.JSInterop.Mode = JSRuntimeMode.Loose;
            browser.Services.AddFallbackServiceProvider(scope.ServiceProvider);
            long? picked = null;
            var list = browser.Render<EmployeeCategoriesDropDownList>(o => o.Add(c => c.IdSelectedEmployeeCategoryChanged, value => picked = value));
            list.Find("button.k-input-inner").Click();
            list.WaitForElements(".k-list-item").Single(o => o.TextContent.Trim() == "- Office").Click();
            var html = list.Markup;

            Assert.Equal(office.Id, picked);
            Assert.Contains("<span style=\"margin-left: 0px;\">- Office</span>", html);
            Assert.DoesNotContain("&lt;span", html);
        }
    }
}
