using System;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Canteen;
using Gallerio.Zenrinia.DomainModel.Docs;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.DataViews.Canteen;
using Zenrinia.Spa.DataViews.Docs;
using Zenrinia.Spa.State.Canteen;
using Zenrinia.Spa.State.Docs;
using Zenrinia.Spa.Views.Components.Canteen.MealCategories;
using Zenrinia.Spa.Views.Components.Canteen.MealVoices;
using Zenrinia.Spa.Views.Components.Documents.DocumentCategories;
using Zenrinia.Spa.Views.Components.Documents.DocumentCategories.DocumentCategoryEdit;
using Zenrinia.Spa.Views.Components.Documents.DocumentRules;
using Zenrinia.Spa.Views.Components.Documents.DocumentRules.DocumentRuleEdit;

namespace Zenrinia.Tests.Jobs
{
    // The Canteen, Statistics and Documents jobs (M1-M3, ST1-ST4, D1-D4 of shared/JOBS.md), behind the licence check:
    // their screens' view models, state services and Rpc driven directly, for the seeded "Demo Company".
    [Collection(StandInServerCollection.Name)]
    public class CanteenStatisticsDocumentsJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        private async Task<IServiceProvider> SignInAsync(IServiceScope scope)
        {
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            await server.SelectCompanyAsync(scope.ServiceProvider);
            return scope.ServiceProvider;
        }

        [Fact]
        public async Task M1_meal_categories_list_screen()
        {
            using var scope = server.Services.CreateScope();
            await GatedListScreen.RunAsync<MealCategoriesComponentViewModel, MealCategoriesSharedStateService, MealCategoryDataView, MealCategory2>(
                await SignInAsync(scope), (o, text) => o.Name = text, o => o.Name, o => new MealCategoryEditDialogModel(o));
        }

        // A voice belongs to a meal category, whose name the grid shows beside it.
        [Fact]
        public async Task M2_meal_voices_list_screen()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);
            var category = await services.GetRequiredService<MealCategoriesSharedStateService>()
                .SaveEntityAsync(new MealCategory2 { IdCompaniesGroup = 1, Name = "Lunch" });

            await GatedListScreen.RunAsync<MealVoicesComponentViewModel, MealVoicesSharedStateService, MealVoiceDataView, MealVoice2>(
                services, (o, text) => (o.Name, o.IdMealCategory) = (text, category.Id), o => o.Name, o => new MealVoiceEditDialogModel(o));
            Assert.Equal("Lunch", MealVoiceDataView.MealCategoriesLabels[category.Id]);
        }

        [Fact]
        public async Task D1_document_categories_list_screen()
        {
            using var scope = server.Services.CreateScope();
            await GatedListScreen.RunAsync<DocumentCategoriesComponentViewModel, DocumentCategoriesSharedStateService, DocumentCategoryDataView, DocumentCategory2>(
                await SignInAsync(scope), (o, text) => o.Name = text, o => o.Name, o => new DocumentCategoryEditDialogModel(o));
        }

        [Fact]
        public async Task D2_document_rules_list_screen()
        {
            using var scope = server.Services.CreateScope();
            await GatedListScreen.RunAsync<DocumentRulesComponentViewModel, DocumentRulesSharedStateService, DocumentRuleDataView, DocumentRule2>(
                await SignInAsync(scope), (o, text) => o.Name = text, o => o.Name, o => new DocumentRuleEditDialogModel(o));
        }
    }
}
