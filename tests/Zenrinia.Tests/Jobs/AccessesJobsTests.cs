using System;
using System.Linq;
using System.Threading.Tasks;
using Bunit;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Gallerio.Zenrinia.DomainModel.Companies;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Xunit;
using Zenrinia.Spa.DataViews.Accesses;
using Zenrinia.Spa.DataViews.AccessesTmc;
using Zenrinia.Spa.Rpc.Reporting.AccessesReport;
using Zenrinia.Spa.Rpc.Reporting.AccessesReport.Data;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.State.AccessesTmc;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Components.Accesses.AccessClockingTerminals;
using Zenrinia.Spa.Views.Components.Accesses.AccessConfigurations;
using Zenrinia.Spa.Views.Components.Accesses.AccessDayModels;
using Zenrinia.Spa.Views.Components.Accesses.AccessProfiles;
using Zenrinia.Spa.Views.Components.Accesses.AccessWeekModels;
using Zenrinia.Spa.Views.Components.Accesses.AssignedWeekModels;
using Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessAuthGroups;
using Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessProfiles;
using Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels;
using Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels.TmcAccessWeekModelEdit;

namespace Zenrinia.Tests.Jobs
{
    // The jobs of the accesses ribbon tab, as admin on the seeded company.
    [Collection(StandInServerCollection.Name)]
    public class AccessesJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        // As CompanyAccessesConfigurationEditDialog: the stored configuration, or a new one for the company the first time.
        [Fact]
        public async Task X1_company_access_configuration_is_kept_also_the_first_time()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            var state = services.GetRequiredService<CompanyAccessesConfigurationSharedStateService>();
            var context = services.GetRequiredService<IApplicationContextProvider>();

            // SingleOrDefault gives null when the company has no configuration yet. The new entity
            // then carries the company and domain of the signed-in context, so the first save
            // stores it under them.
            var configuration = (await state.GetEntitiesAsync()).SingleOrDefault()
                                ?? new CompanyAccessesConfiguration { IdCompany = context.IdCompany, IdDomain = context.IdDomain };
            configuration.TmcTerminalsOnRS485 = true;
            await state.SaveEntityAsync(configuration);
            // Single fails unless exactly one configuration exists after the first save. That
            // single record is flipped back to false and saved again.
            var reopened = (await state.GetEntitiesAsync()).Single();
            Assert.True(reopened.TmcTerminalsOnRS485);
            reopened.TmcTerminalsOnRS485 = false;
            await state.SaveEntityAsync(reopened);
            // The state is reset before the last reads, so they reflect what was stored rather
            // than the objects just saved. The matching id shows that the second save updated the
            // same record instead of adding one.
            await state.ResetStateAsync();

            Assert.False((await state.GetEntitiesAsync()).Single().TmcTerminalsOnRS485);
            Assert.Equal(reopened.Id, (await state.GetEntitiesAsync()).Single().Id);
        }

        [Fact]
        public async Task X2_access_terminals_list_screen()
        {
            // The fill lambda takes the first three characters of the text as Code, so the text
            // must be at least three characters long or the range throws. TerminalId is "T" plus
            // the text's length: a five-character text gives "T5".
            await ListScreenJob.RunAsync<AccessClockingTerminalsComponentViewModel, ClockingTerminalsSharedStateService, AccessClockingTerminalDataView, ClockingTerminal2>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => { o.Code = text[..3]; o.Name = text; o.TerminalId = "T" + text.Length; },
                o => o.Name, o => new AccessClockingTerminalEditDialogModel(o));
        }

        // Access terminals and clocking terminals open in two tabs: a terminal added on the clocking terminals screen stays off this list.
        [Fact]
        public async Task X2_access_terminals_list_keeps_off_a_clocking_terminal_added_meanwhile()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            var screen = services.GetRequiredService<AccessClockingTerminalsComponentViewModel>();
            // The screen loads its list before the terminal is saved. The check therefore covers a
            // save that happens while the screen is already open.
            await screen.InitAsync();
            // The terminal is built by the clocking terminals screen's own new-item factory, as
            // that screen would create it.
            var clocking = services.GetRequiredService<Zenrinia.Spa.Views.Components.Companies.ClockingTerminals.ClockingTerminalsComponentViewModel>().GetNewItemForEdit();
            (clocking.Code, clocking.Name, clocking.TerminalId) = ("RC2", "Reception two", "12");

            var saved = await services.GetRequiredService<ClockingTerminalsSharedStateService>().SaveEntityAsync(clocking);

            // Ids are compared because the new terminal's id is only known once the save returns
            // it.
            Assert.DoesNotContain(saved.Id, screen.Data.DataItems.Select(o => o.Id));
        }

        [Fact]
        public async Task X3_terminal_access_configurations_list_screen()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            // The same provider serves both the list job and the check below, so the check reads
            // through the state the job saved with.
            await ListScreenJob.RunAsync<AccessConfigurationsComponentViewModel, AccessConfigurationsSharedStateService, AccessConfigurationDataView, AccessConfiguration2>(
                services, (o, text) => { o.Description = text; o.TerminalIds = "1,2"; },
                o => o.Description, o => new AccessConfigurationEditDialogModel(o));

            // The terminal ids typed in the dialog are kept.
            var stored = await services.GetRequiredService<AccessConfigurationsSharedStateService>().GetEntitiesAsync();
            // "First edited" is the description the list job leaves on the row it edited. Single
            // fails if no row, or more than one row, carries it.
            Assert.Equal("1,2", stored.Single(o => o.Description == "First edited").TerminalIds);
        }

        // The edit dialog opened on a stored configuration shows its texts and leaves them as they are.
        [Fact]
        public async Task Access_configuration_dialog_keeps_the_texts_it_shows()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            var configuration = new AccessConfiguration2 { Id = 7, Description = "Main door", RelExt = "R1", TerminalIds = "1,2" };
            // Rendering and Show run inside the renderer's dispatcher, because components may only
            // be touched on their renderer's dispatcher.
            await using var renderer = new HtmlRenderer(services, services.GetRequiredService<ILoggerFactory>());

            var html = await renderer.Dispatcher.InvokeAsync(async () =>
            {
                var page = await renderer.RenderComponentAsync<DialogHost<AccessConfigurationEditDialog>>();
                // Dialog holds the instance captured during the host's render, so Show works only
                // after RenderComponentAsync has run.
                DialogHost<AccessConfigurationEditDialog>.Dialog.Show(configuration);
                // The markup is taken after Show, so it holds the dialog's inputs filled from the
                // configuration.
                return page.ToHtmlString();
            });

            // The texts are compared as one tuple, so a change to any of the three fails the test.
            Assert.Equal(("Main door", "R1", "1,2"), (configuration.Description, configuration.RelExt, configuration.TerminalIds));
            Assert.Contains("value=\"Main door\"", html);
        }

        // OK on a new configuration named as a stored one: the uniqueness rule (asynchronous) refuses it, nothing is saved.
        [Fact]
        public async Task Access_configuration_dialog_refuses_a_description_in_use()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            var state = services.GetRequiredService<AccessConfigurationsSharedStateService>();
            // This stored configuration is the one the new configuration's description collides
            // with.
            await state.SaveEntityAsync(new AccessConfiguration2 { IdCompany = 1, Description = "Side door", TerminalIds = "1" });
            await using var browser = new BunitContext();
            // In loose mode, JavaScript calls the page makes without any setup return default
            // values instead of failing.
            browser.JSInterop.Mode = JSRuntimeMode.Loose;
            browser.Services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
            // Services that the bUnit container lacks are resolved from the signed-in provider.
            browser.Services.AddFallbackServiceProvider(services);
            // The validator is registered directly in the bUnit container, as in the schedule grid
            // test below.
            browser.Services.AddTransient(_ => services.GetRequiredService<IValidator<AccessConfigurationEditDialogModel>>());
            var page = browser.Render<DialogHost<AccessConfigurationEditDialog>>();
            // The entity is shown with no Id and with the stored description, so it is a new
            // entity named like an existing one.
            await page.InvokeAsync(() => DialogHost<AccessConfigurationEditDialog>.Dialog.Show(new AccessConfiguration2 { IdCompany = 1, Description = "Side door" }));

            // OK is found by its localized text among the window's buttons.
            await page.InvokeAsync(() => page.FindAll(".k-window button").First(o => o.TextContent.Trim() == AppStrings.Commons_OK).Click());

            // WaitForAssertion retries until the asynchronous rule has written its message into
            // the markup.
            page.WaitForAssertion(() => Assert.Contains(AppStrings.Validation_DescriptionAlreadyInUse, page.Markup));
            // Exactly one "Side door" remains, so the refused dialog saved nothing.
            Assert.Single(await state.GetEntitiesAsync(), o => o.Description == "Side door");
        }

        [Fact]
        public async Task X4_day_models_list_screen()
        {
            await ListScreenJob.RunAsync<AccessDayModelsComponentViewModel, AccessDayModelsSharedStateService, AccessDayModelDataView, AccessDayModel2>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => o.Description = text,
                o => o.Description, o => new AccessDayModelEditDialogModel(o, []), (state, o) => state.SaveEntityAsync(o, []));
        }

        [Fact]
        public async Task X5_week_models_list_screen()
        {
            await ListScreenJob.RunAsync<AccessWeekModelsComponentViewModel, AccessWeekModelsSharedStateService, AccessWeekModelDataView, AccessWeekModel2>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => o.Description = text,
                o => o.Description, o => new AccessWeekModelEditDialogModel(o));
        }

        // New row on week models while the day models for its lists can't be fetched (the back end out of reach): the
        // error is shown and no dialog opens, instead of the failure escaping Show and ending the app.
        [Fact]
        public async Task X5_week_model_dialog_opened_with_the_day_models_unreachable_shows_the_error()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The day models held by this scope are cleared, so the dialog has to fetch them and
            // runs into the unreachable client.
            await services.GetRequiredService<AccessDayModelsSharedStateService>().ResetStateAsync();
            // The factory builds a day models state over a gRPC client on the unreachable channel.
            // The helper returns the toast type shown and the number of windows left open.
            var (messageType, openWindows) = await StandInServer.ShowWithServiceUnreachableAsync<AccessWeekModelEditDialog, AccessDayModelsSharedStateService>(services,
                () => ActivatorUtilities.CreateInstance<AccessDayModelsSharedStateService>(services, new Zenrinia.Spa.Rpc.Accesses.AccessDayModel.AccessDayModelRpc(
                    new Zenrinia.Grpc.Services.Accesses.AccessDayModel.AccessDayModelGrpcService.AccessDayModelGrpcServiceClient(StandInServer.Unreachable))),
                o => o.Show(new AccessWeekModel2()));

            Assert.Equal(Zenrinia.Spa.Util.ToastMessageType.Error, messageType);
            // Zero open windows shows that Show gave up without opening the dialog.
            Assert.Equal(0, openWindows);
        }

        [Fact]
        public async Task X6_access_profiles_list_screen()
        {
            // As with day models, both the dialog model and the save take an extra list, passed
            // here as empty.
            await ListScreenJob.RunAsync<AccessProfilesComponentViewModel, AccessProfilesSharedStateService, AccessProfileDataView, AccessProfile2>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => o.Description = text,
                o => o.Description, o => new AccessProfileEditDialogModel(o), (state, o) => state.SaveEntityAsync(o, []));
        }

        // The profile dialog's weekly schedules grid: a row edited and OK'd with its own number unchanged is accepted.
        [Fact]
        public async Task Access_profile_schedule_row_keeps_its_own_number_when_edited()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            await using var browser = new BunitContext();
            browser.JSInterop.Mode = JSRuntimeMode.Loose;
            browser.Services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
            browser.Services.AddFallbackServiceProvider(services);
            // The form's validator finds the app's validator through the container it is given, which the fallback is not.
            browser.Services.AddTransient(_ => services.GetRequiredService<IValidator<AssignedWeekModelEditDialogModel>>());
            // The two rows share one week model and are numbered 1 and 2. Row 2, edited with its
            // number left at 2, must not count as a clash with itself.
            var grid = browser.Render<AssignedWeekModelsSimpleGrid>(o => o.Add(c => c.Entities,
                [new AssignedWeekModel2 { Id = 1, Number = 1, IdAccessWeekModel = 1 }, new AssignedWeekModel2 { Id = 2, Number = 2, IdAccessWeekModel = 1 }]));

            // The second row selected, then Edit.
            await grid.InvokeAsync(() => grid.FindAll("tr").Last().Click());
            await grid.InvokeAsync(() => grid.Find($"button[title='{AppStrings.Commons_Edit}']").Click());
            // The edit window must be open before its OK button can be looked up.
            grid.WaitForElement(".k-window");
            await grid.InvokeAsync(() => grid.FindAll(".k-window button").First(o => o.TextContent.Trim() == AppStrings.Commons_OK).Click());

            // The window closing shows that the row was accepted. A refused number would keep the
            // window open.
            grid.WaitForAssertion(() => Assert.Empty(grid.FindAll(".k-window")));
        }

        [Fact]
        public async Task X7_tmc_week_models_list_screen()
        {
            await ListScreenJob.RunAsync<TmcAccessWeekModelsComponentViewModel, TmcAccessWeekModelsSharedStateService, TmcAccessWeekModelDataView, TmcAccessWeekModel>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => o.Name = text,
                o => o.Name, o => new TmcAccessWeekModelEditDialogModel(o));
        }

        [Fact]
        public async Task X8_tmc_authorisation_groups_list_screen()
        {
            await ListScreenJob.RunAsync<TmcAccessAuthGroupsComponentViewModel, TmcAccessAuthGroupsSharedStateService, TmcAccessAuthGroupDataView, TmcAccessAuthGroup>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => o.Name = text,
                o => o.Name, o => new TmcAccessAuthGroupEditDialogModel(o));

            // The grid is sent its rows when the screen's data first changes: the terminal's name shows by then.
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            // The terminal is saved first, so its id is available for the group to reference.
            var terminal = await services.GetRequiredService<ClockingTerminalsSharedStateService>().SaveEntityAsync(new ClockingTerminal2 { IdCompany = 1, Code = "GAT", Name = "Gate" });
            await services.GetRequiredService<TmcAccessAuthGroupsSharedStateService>().SaveEntityAsync(new TmcAccessAuthGroup { IdCompany = 1, Name = "Gate group", IdClockingTerminal = terminal.Id });
            var screen = services.GetRequiredService<TmcAccessAuthGroupsComponentViewModel>();
            string[] shown = null;
            // The ??= keeps only the labels from the first notification. If DataChanged never
            // fires, shown stays null and the assertion fails.
            screen.DataChanged += () => { shown ??= screen.Data.DataItems.Where(o => o.Name == "Gate group").Select(o => o.ClockingTerminalLabel).ToArray(); return Task.CompletedTask; };
            await screen.InitAsync();
            Assert.Equal(["Gate"], shown);
        }

        // The profile dialog keeps the groups chosen in its slots; Edit reads them from the listed row.
        [Fact]
        public async Task X9_tmc_access_profiles_list_screen_keeps_the_groups()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            await ListScreenJob.RunAsync<TmcAccessProfilesComponentViewModel, TmcAccessProfilesSharedStateService, TmcAccessProfileDataView, TmcAccessProfile>(
                services, (o, text) => o.Name = text, o => o.Name, o => new TmcAccessProfileEditDialogModel(o));
            var group = await services.GetRequiredService<TmcAccessAuthGroupsSharedStateService>().SaveEntityAsync(new TmcAccessAuthGroup { IdCompany = 1, Name = "Main door" });
            var state = services.GetRequiredService<TmcAccessProfilesSharedStateService>();
            var screen = services.GetRequiredService<TmcAccessProfilesComponentViewModel>();
            await screen.InitAsync();

            // The dialog model built from a new item offers group slots. Only the second slot is
            // given the group.
            var dialog = new TmcAccessProfileEditDialogModel(screen.GetNewItemForEdit());
            dialog.TmcAccessProfile.Name = "Staff";
            dialog.Items.ElementAt(1).IdTmcAccessAuthGroup = group.Id;
            // Only slots whose group id is above zero are kept on the entity, so exactly one item
            // is saved.
            dialog.TmcAccessProfile.Items = dialog.Items.Where(o => o.IdTmcAccessAuthGroup > 0).ToList();
            var saved = await state.SaveEntityAsync(dialog.TmcAccessProfile);
            // The state is reset and the screen reloaded, so Edit reads the items as they were
            // stored rather than the objects just built.
            await state.ResetStateAsync();
            await screen.LoadDataFromStateAsync();

            Assert.Equal([group.Id], screen.GetAccessProfileForEdit(saved.Id).Items.Select(o => o.IdTmcAccessAuthGroup));
        }

        // As AccessesReportDialog on OK: the period and the chosen employees go to the report, the answer names it.
        [Fact]
        public async Task X10_accesses_report_is_printed()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());

            // The report is limited to employees 1 and 2 and to accesses in the Denied state, over
            // one month.
            var result = await services.GetRequiredService<IAccessesReportRpc>().PrintAccessesReportAsync(new PrintAccessesReportArgs
            {
                IdCompany = 1, FromDate = new DateTime(2026, 11, 1), ToDate = new DateTime(2026, 11, 30),
                LimitToIdEmployees = [1, 2], IncludeStates = [AccessState2.Denied],
            });

            Assert.NotNull(result);
        }
    }

    // The page a dialog sits on: it renders the dialog and keeps it for the screen's Show.
    internal sealed class DialogHost<TDialog> : ComponentBase where TDialog : IComponent
    {
        /// <summary>
        /// The property is static, so it holds the dialog from the most recent render of a host for
        /// each TDialog type. It stays null until a host has rendered.
        /// </summary>
        public static TDialog Dialog { get; private set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TDialog>(0);
            // The reference capture assigns Dialog during the render, which is why tests can use
            // it right after rendering.
            builder.AddComponentReferenceCapture(1, o => Dialog = (TDialog)o);
            builder.CloseComponent();
        }
    }
}
