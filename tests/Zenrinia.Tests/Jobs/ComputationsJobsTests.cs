using System;
using System.Linq;
using System.Threading.Tasks;
using Bunit;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa;
using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.DataViews.Calculation;
using Zenrinia.Spa.DataViews.Recalculations;
using Zenrinia.Spa.DataViews.Timetables;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application.Variables;
using Zenrinia.Spa.Rpc.Timetables.CustomComputationProfiles;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Views.Components.Application.Variables;
using Zenrinia.Spa.Views.Components.Application.VariableValues;
using Zenrinia.Spa.Views.Components.Attendance.ComputedVoices;
using Zenrinia.Spa.Views.Components.Attendance.ReclassificationSchemas;
using Zenrinia.Spa.Views.Components.Computation.Recalculations;
using Zenrinia.Spa.Views.Components.Computation.RecalculationProfiles;
using Zenrinia.Spa.Views.Components.Computation.TotalizerDefinitions;
using Zenrinia.Spa.Views.Components.Timetables.CustomComputationProfileItems;
using Zenrinia.Spa.Views.Components.Timetables.CustomComputationProfiles;

namespace Zenrinia.Tests.Jobs
{
    // The jobs of the computations ribbon tab, as admin on the seeded company (companies group 1).
    [Collection(StandInServerCollection.Name)]
    public class ComputationsJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        [Fact]
        public async Task K1_variable_definitions_list_screen()
        {
            // Name comes from the text with spaces turned into underscores, so "Night shift" gives
            // the name "Night_shift" and the description "Night shift". No save delegate is passed
            // here, unlike the other list-screen tests, which save with an empty second argument.
            await ListScreenJob.RunAsync<VariablesComponentViewModel, VariablesSharedStateService, VariableDataView, Variable2>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => { o.Name = text.Replace(" ", "_"); o.Description = text; },
                o => o.Description, o => new VariableEditDialogModel(o));
        }

        // As VariableValuesEditDialog: its model over the stored variables, validities and values; OK sends the changes.
        [Fact]
        public async Task K2_variable_values_dates_added_and_deleted()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            var rpc = services.GetRequiredService<IVariableRpc>();
            // The variable is stored in group 1 with IdDomain 1, the same pair later passed to the
            // dialog model's constructor.
            var variable = await services.GetRequiredService<VariablesSharedStateService>().SaveEntityAsync(
                new Variable2 { IdDomain = 1, IdCompaniesGroup = 1, Name = "HOURS", Description = "Hours" });
            // Builds a new model from the server each time, so every check reads what was actually
            // saved rather than the earlier model's memory. Validities are fetched from the
            // default minimum date through 31 December of the default maximum year.
            async Task<VariableValuesEditDialogModel> OpenAsync()
            {
                var validities = await rpc.GetVariablesValiditiesAsync(1, StaticSettings.DefaultMinimumDate, new DateTime(StaticSettings.DefaultMaximumYear, 12, 31));
                var values = await rpc.GetVariableValuesAsync(1, validities.Select(o => o.Id).ToArray());
                // SelectedYear is set to 2026 so the model lists the 2026 validities added below.
                return new VariableValuesEditDialogModel(1, 1, [variable], validities, values) { SelectedYear = 2026 };
            }
            async Task SaveAsync(VariableValuesEditDialogModel model)
            {
                // GetChanges splits the edits into validity ids to delete, validities to create
                // and values to save, which go to the server in one call.
                var changes = model.GetChanges();
                await rpc.SaveVariablesChangesAsync(changes.IdVariablesValiditiesToDelete, changes.VariablesValiditiesToCreate, changes.VariableValuesToSave);
            }

            var dialog = await OpenAsync();
            // With one variable in the model, the new validity shows exactly one value row, so
            // Single below holds.
            dialog.AddValidity(new DateTime(2026, 3, 1));
            dialog.SelectedValiditySortedVariableValues.Single().Value = 7.5m;
            // The June validity gets no value set, so only the March one carries 7.5.
            dialog.AddValidity(new DateTime(2026, 6, 1));
            await SaveAsync(dialog);
            var reopened = await OpenAsync();
            // Captured before any deletion; each row's tag holds the stored validity, from which
            // ValidFrom is read.
            var saved = reopened.SelectedYearSortedVariableValidities.Select(o => o.GetTag<VariablesValidity2>().ValidFrom).ToArray();
            // Deletes whichever validity the reopened model selects; the final asserts need that
            // to be the June one, leaving March with its 7.5.
            reopened.DeleteSelectedValidity();
            await SaveAsync(reopened);
            var last = await OpenAsync();

            Assert.Equal([new DateTime(2026, 3, 1), new DateTime(2026, 6, 1)], saved);
            Assert.Equal([new DateTime(2026, 3, 1)], last.SelectedYearSortedVariableValidities.Select(o => o.GetTag<VariablesValidity2>().ValidFrom));
            Assert.Equal([7.5m], last.SelectedValiditySortedVariableValues.Select(o => o.Value));
        }

        [Fact]
        public async Task K3_computed_voices_list_screen()
        {
            // Code takes the first three characters of the text, so every text the job supplies
            // must have at least three characters or the slice throws.
            await ListScreenJob.RunAsync<ComputedVoicesComponentViewModel, ComputedVoicesSharedStateService, ComputedVoiceDataView, ComputedVoice2>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => { o.Code = text[..3]; o.Description = text; },
                o => o.Description, o => new ComputedVoiceEditDialogModel(o, []), (state, o) => state.SaveEntityAsync(o, []));
        }

        // The recalculation, its formula, and the formula's condition and action, each saved by its dialog, then
        // listed by the screen as the user selects the recalculation and the formula.
        [Fact]
        public async Task K4_recalculations_with_conditions_actions_formulas()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            // Each child is saved with its parent's new id: recalculation, then formula, then the
            // condition and the action under that formula.
            var recalculation = await services.GetRequiredService<RecalculationsSharedStateService>().SaveEntityAsync(
                new Recalculation2 { IdCompaniesGroup = 1, Description = "Overtime to bank" });
            var formula = await services.GetRequiredService<RecalculationFormulasSharedStateService>().SaveEntityAndReorderFormulasAsync(
                new RecalculationFormula2 { IdRecalculation = recalculation.Id, Description = "Over 8 hours" });
            await services.GetRequiredService<RecalculationConditionsSharedStateService>().SaveEntityAndReorderConditionsAsync(
                new RecalculationCondition2 { IdRecalculationFormula = formula.Id, Description = "Weekday", Condition = "DAY<6" });
            await services.GetRequiredService<RecalculationActionsSharedStateService>().SaveEntityAndReorderActionsAsync(
                new RecalculationAction2 { IdRecalculationFormula = formula.Id, Description = "Move", Operand = "60" });
            var screen = services.GetRequiredService<RecalculationsManagementComponentViewModel>();

            // The loads run in this order because each one reads the selection set just before it:
            // formulas need SelectedRecalculation, and conditions and actions need
            // SelectedRecalculationFormula.
            await screen.InitAsync();
            screen.SelectedRecalculation = screen.Recalculations.Single(o => o.Id == recalculation.Id);
            await screen.LoadCurrentRecalculationFormulasAsync();
            // Single holds because the new recalculation has only the one formula saved above.
            screen.SelectedRecalculationFormula = screen.CurrentRecalculationFormulas.Single();
            await screen.LoadCurrentRecalculationConditionsAndActionsAsync();

            Assert.Equal(["Over 8 hours"], screen.CurrentRecalculationFormulas.Select(o => o.Description));
            Assert.Equal(["DAY<6"], screen.CurrentRecalculationConditions.Select(o => o.Condition));
            Assert.Equal(["60"], screen.CurrentRecalculationActions.Select(o => o.Operand));
            // After deletion the screen's own list must no longer contain the recalculation.
            await screen.DeleteRecalculationAsync(recalculation.Id);
            Assert.DoesNotContain(screen.Recalculations, o => o.Id == recalculation.Id);
            // A dialog model over a blank recalculation must fail validation.
            Assert.False(await ListScreenJob.IsValidAsync(services, new RecalculationEditDialogModel(new Recalculation2())));
        }

        [Fact]
        public async Task K5_custom_computation_profiles_list_screen()
        {
            // ExternalReference is set to an empty string rather than left at its default.
            await ListScreenJob.RunAsync<CustomComputationProfilesComponentViewModel, CustomComputationProfilesSharedStateService, CustomComputationProfileDataView, CustomComputationProfile>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => { o.Name = text; o.ExternalReference = string.Empty; },
                o => o.Name, o => new CustomComputationProfileEditDialogModel(o, []), (state, o) => state.SaveEntityAsync(o, []));
        }

        // A new profile copied from one with two items: one copied item edited in its grid and OK'd, then the copy saved.
        [Fact]
        public async Task K5_custom_computation_profile_copy_with_an_item_edited()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            var state = services.GetRequiredService<CustomComputationProfilesSharedStateService>();
            var recalculation = await services.GetRequiredService<RecalculationsSharedStateService>().SaveEntityAsync(new Recalculation2 { IdCompaniesGroup = 1, Description = "Round up" });
            // The source profile has two items, priorities 1 and 2, both pointing to the same
            // recalculation.
            var source = await state.SaveEntityAsync(new CustomComputationProfile { IdCompaniesGroup = 1, Name = "Source", ExternalReference = string.Empty },
                [new CustomComputationProfileItem { Priority = 1, IdRecalculation = recalculation.Id }, new CustomComputationProfileItem { Priority = 2, IdRecalculation = recalculation.Id }]);
            // Loose JS interop lets the dialog's JavaScript calls return defaults instead of
            // failing on calls no setup exists for.
            await using var browser = new BunitContext();
            browser.JSInterop.Mode = JSRuntimeMode.Loose;
            browser.Services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
            // Services not registered in the render context are resolved from the signed-in scope.
            browser.Services.AddFallbackServiceProvider(services);
            // Both validators are forwarded from the signed-in scope as transient registrations.
            browser.Services.AddTransient(_ => services.GetRequiredService<IValidator<CustomComputationProfileEditDialogModel>>());
            browser.Services.AddTransient(_ => services.GetRequiredService<IValidator<CustomComputationProfileItemEditDialogModel>>());
            var page = browser.Render<DialogHost<CustomComputationProfileEditDialog>>();
            CustomComputationProfile closed = null;
            // Shows the dialog for a new profile named "Copy" with the source id, and the close
            // callback records the profile it receives.
            await page.InvokeAsync(() => DialogHost<CustomComputationProfileEditDialog>.Dialog.ShowAsync(
                new CustomComputationProfile { IdCompaniesGroup = 1, Name = "Copy", ExternalReference = string.Empty }, source.Id, (_, o) => closed = o));

            // Selects the last row of the dialog's tables, one of the items shown for the copy.
            await page.InvokeAsync(() => page.FindAll(".k-window tr").Last().Click());
            await page.InvokeAsync(() => page.Find($".k-window button[title='{AppStrings.Commons_Edit}']").Click());
            // The item dialog opens as a window inside the profile dialog's window, so the nested
            // selector waits for it.
            page.WaitForElement(".k-window .k-window");
            // Confirms the item dialog, the innermost window.
            await page.InvokeAsync(() => page.FindAll(".k-window .k-window button").First(o => o.TextContent.Trim() == AppStrings.Commons_OK).Click());
            // Confirms the profile dialog, whose close callback should then set closed.
            await page.InvokeAsync(() => page.FindAll(".k-window button").First(o => o.TextContent.Trim() == AppStrings.Commons_OK).Click());
            // Polls at most 250 times every 20 ms, about five seconds, since saving and closing
            // finish asynchronously.
            for (var i = 0; i < 250 && closed == null; i++)
                await Task.Delay(20);

            Assert.NotNull(closed);
            // The copy is found by its name among all stored profiles.
            var copy = (await state.GetEntitiesAsync()).Single(o => o.Name == "Copy");
            // The copy must hold both items, priorities 1 and 2, including the edited one.
            Assert.Equal([1, 2], (await services.GetRequiredService<ICustomComputationProfileRpc>().GetCustomComputationProfileItemsAsync(copy.Id)).Select(o => o.Priority).Order());
            // The source must keep its two items after the copy is saved.
            Assert.Equal(2, (await services.GetRequiredService<ICustomComputationProfileRpc>().GetCustomComputationProfileItemsAsync(source.Id)).Count());
        }

        [Fact]
        public async Task K6_reclassification_schemas_list_screen()
        {
            // Only the description is filled; the schema is saved with an empty second argument.
            await ListScreenJob.RunAsync<ReclassificationSchemasComponentViewModel, ReclassificationSchemasSharedStateService, ReclassificationSchemaDataView, ReclassificationSchema2>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => o.Description = text,
                o => o.Description, o => new ReclassificationSchemaEditDialogModel(o, []), (state, o) => state.SaveEntityAsync(o, []));
        }

        [Fact]
        public async Task K7_recalculation_profiles_list_screen()
        {
            // Same shape as the schemas test: description only, saved with an empty second
            // argument.
            await ListScreenJob.RunAsync<RecalculationProfilesComponentViewModel, RecalculationProfilesSharedStateService, RecalculationProfileDataView, RecalculationProfile2>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => o.Description = text,
                o => o.Description, o => new RecalculationProfileEditDialogModel(o, []), (state, o) => state.SaveEntityAsync(o, []));
        }

        [Fact]
        public async Task K8_totalizer_definitions_list_screen()
        {
            // Like the computed voices test, the code is the text's first three characters, so
            // shorter texts would throw.
            await ListScreenJob.RunAsync<TotalizerDefinitionsComponentViewModel, TotalizerDefinitionsSharedStateService, TotalizerDefinitionDataView, TotalizerDefinition2>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => { o.Code = text[..3]; o.Description = text; },
                o => o.Description, o => new TotalizerDefinitionEditDialogModel(o), (state, o) => state.SaveEntityAsync(o, []));
        }
    }
}
