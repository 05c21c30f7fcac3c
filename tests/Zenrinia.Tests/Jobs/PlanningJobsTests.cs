/*
 * Tests that drive the planning screens the way the user does, by calling each screen's view
 * model, shared state service and Rpc wrapper directly after an admin sign-in on the shared
 * StandInServer fixture. Plain list screens go through ListScreenJob.RunAsync, which is given how
 * to write and read an entity's text, how to build its edit dialog model and, where needed, a
 * custom save and a wrong value. The board and export tests build their Rpc over a SentRequests
 * client, so the last request of each type can be read back and its fields checked. Tests named
 * for an unreachable back end build the Rpc over StandInServer.Unreachable and check the error
 * shown instead. Each test opens its own scope and saves its own planning units under distinct
 * codes, so tests do not read each other's data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bunit;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.Util;
using Xunit;
using Gallerio.Zenrinia.Data.Planning;
using Zenrinia.Grpc.Services.Planning.PlannedShift;
using BandShifts = Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift;
using Zenrinia.Spa.DataViews.Planning;
using Zenrinia.Spa.DataViews.PlanningWithBandShifts;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Rpc.Planning.PlannedShift;
using Zenrinia.Spa.Rpc.Planning.PlanningRule;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftDemandRule;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlannedBandShift;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Planning.PlanningConfigurations;
using Zenrinia.Spa.Views.Components.Planning.PlanningConfigurations.PlanningConfigurationEdit;
using Zenrinia.Spa.Views.Components.Planning.PlanningPositions;
using Zenrinia.Spa.Views.Components.Planning.PlanningShifts;
using Zenrinia.Spa.Views.Components.Planning.PlanningShifts.RepairShiftAnomalies;
using Zenrinia.Spa.Views.Components.Planning.PlanningSimulations;
using Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitEdit;
using Zenrinia.Spa.Views.Components.Planning.ShiftModels;
using Zenrinia.Spa.Views.Components.Planning.ShiftModels.ShiftModelEdit;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModels;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModels.BandShiftModelEdit;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.RepairBandShiftAnomalies;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftDemandRules;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModelProfiles;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles.ProfileEditor;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.ShiftBands;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.ShiftBands.ShiftBandEdit;

namespace Zenrinia.Tests.Jobs
{
    // The Planning 1 and 2 jobs (P1-P8, Q1-Q7 of shared/JOBS.md), behind the licence check: their screens' view
    // models, state services and Rpc driven directly, for the seeded "Demo Company".
    [Collection(StandInServerCollection.Name)]
    public class PlanningJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        // A planning unit of the company, saved as the planning units screen saves it.
        private static Task<PlanningUnit2> SaveUnitAsync(IServiceProvider services, string code) =>
            services.GetRequiredService<PlanningUnitsSharedStateService>().SaveEntityAsync(new PlanningUnit2 { IdDomain = 1, IdCompany = 1, Code = code, Name = "Unit " + code });

        // As PlanningConfigurationEditDialog saves: the configuration, then its rules under the saved id; the dialog
        // reopened on the edited configuration loads its rule.
        [Fact]
        public async Task P1_planning_configurations_list_screen_with_rules()
        {
            // Every test opens its own scope; the provider returned by the sign-in is the one used
            // for all state services and view models below.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var rules = services.GetRequiredService<IPlanningRuleRpc>();
            // Stays 0 until the first configuration is saved. It limits the rule to that one
            // configuration, and it holds the id that the final assertion reads the rules from.
            long first = 0;

            // The generic arguments are the screen's view model, its state service, its row type
            // and the entity. The lambdas write and read the text the job types, build the dialog
            // model for an entity and replace the plain save with one that also stores a rule.
            await ListScreenJob.RunAsync<PlanningConfigurationsComponentViewModel, PlanningConfigurationsSharedStateService, PlanningConfigurationDataView, PlanningConfiguration2>(
                services, (o, text) => o.Name = text, o => o.Name, o => new PlanningConfigurationEditDialogModel(o), async (state, entity) =>
                {
                    // Saved first, so saved.Id exists for the rule's IdPlanningConfiguration.
                    var saved = await state.SaveEntityAsync(entity);
                    // Every later save the job makes skips this block, so only the first
                    // configuration gets a rule.
                    if (first == 0)
                    {
                        var rule = new PlanningRule2 { Id = -1, IdDomain = 1, IdPlanningConfiguration = saved.Id, Name = "Rest", Active = true, RuleType = PlanningRuleType.FreeAfterWorkedDays };
                        // As the new rule's panel keeps what is typed in it.
                        var setting = rule.GetConfiguration();
                        // The value 2 is what the final assertion expects back as freeDaysCount.
                        // The edited setting is handed back through SetConfiguration, so the rule
                        // carries it when it is saved.
                        setting["freeDaysCount"] = new(2);
                        rule.SetConfiguration(setting);
                        // The assignment inside the argument records the configuration's id in
                        // first and passes it in the same step.
                        await rules.SavePlanningConfigurationRulesAsync(first = saved.Id, [rule]);
                    }
                    return saved;
                });

            // Read back by the recorded id. Exactly one rule named Rest, with freeDaysCount 2,
            // proves that both the rule and its setting survived the round trip.
            Assert.Equal([("Rest", 2)], (await rules.GetPlanningRulesAsync(first)).Select(o => (o.Name, o.GetConfiguration()["freeDaysCount"].AsInt())));
        }

        // A saved configuration opened with the back end out of reach: the failed load of its rules is shown and the
        // dialog stays closed, not open with no rules, which OK would save over the stored ones.
        [Fact]
        public async Task P1_configuration_whose_rules_fail_to_load_is_not_opened()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The helper shows the dialog with its Rpc built over an unreachable channel. It
            // returns the type of the toast shown and the number of windows left open. The
            // non-zero Id makes the dialog try to load the stored rules.
            var (messageType, openWindows) = await StandInServer.ShowWithServiceUnreachableAsync<PlanningConfigurationEditDialog, IPlanningRuleRpc>(services,
                () => new PlanningRuleRpc(new Zenrinia.Grpc.Services.Planning.PlanningRule.PlanningRuleGrpcService.PlanningRuleGrpcServiceClient(StandInServer.Unreachable)),
                o => o.Show(new PlanningConfiguration2 { Id = 5, IdDomain = 1, Name = "Night" }));

            // An error toast, not an information or success one, must report the failed load.
            Assert.Equal(Zenrinia.Spa.Util.ToastMessageType.Error, messageType);
            // Zero open windows shows that the dialog did not open with an empty rule list.
            Assert.Equal(0, openWindows);
        }

        /// <summary>
        /// The positions screen needs only the four basic lambdas, so the job uses its default
        /// save.
        /// </summary>
        [Fact]
        public async Task P2_planning_positions_list_screen()
        {
            using var scope = server.Services.CreateScope();
            await ListScreenJob.RunAsync<PlanningPositionsComponentViewModel, PlanningPositionsSharedStateService, PlanningPositionDataView, PlanningPosition2>(
                await server.SignInAsAdminAsync(scope), (o, text) => o.Name = text, o => o.Name, o => new PlanningPositionEditDialogModel(o));
        }

        // The tree lists a unit and its child unit (a second unit with a code in use is refused); Change planning
        // unit makes an employee a member of the child; Availability hours keep the member's hours off.
        [Fact]
        public async Task P3_planning_units_tree_members_and_hours()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var units = services.GetRequiredService<PlanningUnitsSharedStateService>();
            var employees = services.GetRequiredService<EmployeesSharedStateService>();
            // As the tree's New branch on the company node makes a top-level unit: parent id 0.
            var parent = new PlanningUnit2 { IdDomain = 1, IdCompany = 1, IdParent = 0, Code = "P3", Name = "Warehouse" };
            // The dialog model's validator must accept the new top-level unit before it is saved.
            // The empty list is the second argument the dialog model takes.
            Assert.True(await ListScreenJob.IsValidAsync(services, new PlanningUnitEditDialogModel(parent, [])));
            // The saved entity replaces the local one, so parent.Id is set for the child's
            // IdParent.
            parent = await units.SaveEntityAsync(parent);
            // The child links to the stored parent through IdParent.
            var child = await units.SaveEntityAsync(new PlanningUnit2 { IdDomain = 1, IdCompany = 1, IdParent = parent.Id, Code = "P3A", Name = "Loading bay" });
            // Checked after the parent is stored, so code P3 is already in use. The result is
            // asserted false further down.
            var duplicate = await ListScreenJob.IsValidAsync(services, new PlanningUnitEditDialogModel(new PlanningUnit2 { IdCompany = 1, Code = "P3", Name = "Other" }, []));

            // Takes the first employee of the seeded data; First throws if there is none.
            var employee = (await employees.GetEntitiesAsync()).First();
            await services.GetRequiredService<IEmployeeRpc>().AssignToPlanningUnitAsync(1, [employee.Id], child.Id);
            // Reset before reading, so the lookup below sees the assignment. Single fails unless
            // exactly one employee is in the child unit.
            await employees.ResetStateAsync();
            var member = (await employees.GetEntitiesAsync()).Single(o => o.IdPlanningUnit == child.Id);
            // One entry per day index from 0 to 6, each an empty list of ranges, so every day has
            // an entry even when it has no band.
            var hours = Enumerable.Range(0, 7).ToDictionary(o => o, o => new List<DateTimeRange>());
            // Day 1 gets a single band from 8 to 12 hours.
            hours[1].Add(new DateTimeRange(TimeSpan.FromHours(8), TimeSpan.FromHours(12)));
            member.SetPlanningExclusionBands(hours);
            await employees.SaveEntityAsync(member);
            // Both states are reset, so the assertions read what was stored and not what is held
            // in memory.
            await units.ResetStateAsync();
            await employees.ResetStateAsync();

            // A second unit with code P3 must be refused.
            Assert.False(duplicate);
            Assert.Equal(parent.Id, (await units.GetEntityAsync(child.Id)).IdParent);
            // The tree's spaced items must include the child unit.
            Assert.Contains(await units.GetPlanningUnitsSpacedItemsAsync(), o => o.Value == child.Id);
            var reloaded = (await employees.GetEntitiesAsync()).Single(o => o.IdPlanningUnit == child.Id);
            // Day 1 read back holds one band whose start hour is 8 and end hour is 12, which
            // matches what was saved.
            Assert.Equal([(8, 12)], reloaded.GetPlanningExclusionBands()[1].Select(o => (o.Start.Hour, o.End.Hour)));
        }

        // The screen lists the selected planning unit's models; the edit dialog saves one (validator, state) and the
        // screen refreshes its list; Rename edits the selected model, Delete removes the selected one.
        [Fact]
        public async Task P4_shift_models_of_a_planning_unit()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var unit = await SaveUnitAsync(services, "P4");
            var state = services.GetRequiredService<ShiftModelsSharedStateService>();
            var screen = services.GetRequiredService<ShiftModelsComponentViewModel>();
            // Initialised before a unit is selected; the list update then reads the models of that
            // unit.
            await screen.InitAsync();
            screen.IdSelectedPlanningUnit = unit.Id;
            await screen.UpdateShiftModelsListAsync();

            // Names the model, checks that the edit dialog's validator accepts it, saves it and
            // refreshes the screen's list. The saved entity is returned so its Id can be selected
            // later.
            async Task<ShiftModel2> SaveAsync(ShiftModel2 model, string name)
            {
                model.Name = name;
                Assert.True(await ListScreenJob.IsValidAsync(services, new ShiftModelEditDialogModel(model)));
                model = await state.SaveEntityAsync(model);
                await screen.UpdateShiftModelsListAsync();
                return model;
            }

            // Two models are saved under the same unit, so Rename and Delete each have their own
            // target.
            var morning = await SaveAsync(new ShiftModel2 { IdDomain = 1, IdPlanningUnit = unit.Id }, "Morning");
            var evening = await SaveAsync(new ShiftModel2 { IdDomain = 1, IdPlanningUnit = unit.Id }, "Evening");
            // Sorted, so the assertion does not depend on the order the screen lists them in.
            var listed = screen.SelectedUnitShiftModels.Select(o => o.Label).Order().ToArray();
            screen.IdSelectedShiftModel = morning.Id;
            // Renames the selected model's own entity, so morning becomes Early instead of a third
            // model being added.
            await SaveAsync(screen.GetSelectedShiftModel(), "Early");
            screen.IdSelectedShiftModel = evening.Id;
            // Deletes evening, the model selected just before.
            await screen.DeleteSelectedShiftModelAsync();
            // No name and no IdDomain, so the validator is expected to refuse it.
            var refused = !await ListScreenJob.IsValidAsync(services, new ShiftModelEditDialogModel(new ShiftModel2 { IdPlanningUnit = unit.Id }));
            // State is reset, and a view model resolved after that is initialised and pointed at
            // the unit the same way, to list what was stored.
            await state.ResetStateAsync();
            var reopened = services.GetRequiredService<ShiftModelsComponentViewModel>();
            await reopened.InitAsync();
            reopened.IdSelectedPlanningUnit = unit.Id;
            await reopened.UpdateShiftModelsListAsync();
            // A cell of "Early" given times and saved, then cleared and saved.
            var cell = screen.CascadeData.GetOrCreateShiftModelItem(1, 1, 1);
            (cell.FromTime, cell.ToTime) = (new DateTime(2026, 1, 5, 8, 0, 0), new DateTime(2026, 1, 5, 12, 0, 0));
            // Save, then load, so the count below reflects what the back end kept.
            await screen.SaveShiftModelItemsAsync();
            await screen.LoadShiftModelItemsAsync();
            // Exactly one stored cell is expected after the save.
            var cells = screen.CascadeData.ShiftModelItems.Count();
            // The cell is fetched again after the reload instead of reusing the earlier reference.
            cell = screen.CascadeData.GetOrCreateShiftModelItem(1, 1, 1);
            (cell.FromTime, cell.ToTime) = (cell.FromTime.Date, cell.ToTime.Date);
            await screen.SaveShiftModelItemsAsync();
            await screen.LoadShiftModelItemsAsync();

            // Both names were listed before the rename and the delete.
            Assert.Equal(["Evening", "Morning"], listed);
            Assert.Equal(["Early"], screen.SelectedUnitShiftModels.Select(o => o.Label));
            // The view model opened after the reset lists only the renamed model, so both the
            // rename and the delete were stored.
            Assert.Equal(["Early"], reopened.SelectedUnitShiftModels.Select(o => o.Label));
            Assert.True(refused);
            Assert.Equal(1, cells);
            Assert.Empty(screen.CascadeData.ShiftModelItems);
        }

        /// <summary>
        /// Follows the same steps as the shift model test, with band shift models and without the
        /// item cells.
        /// </summary>
        [Fact]
        public async Task Q3_band_shift_models_of_a_planning_unit()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var unit = await SaveUnitAsync(services, "Q3");
            var state = services.GetRequiredService<BandShiftModelsSharedStateService>();
            var screen = services.GetRequiredService<BandShiftModelsComponentViewModel>();
            await screen.InitAsync();
            screen.IdSelectedPlanningUnit = unit.Id;
            await screen.UpdateBandShiftModelsListAsync();

            // Names the model, checks it with the edit dialog's validator, saves it and refreshes
            // the screen, then returns the saved entity with its Id.
            async Task<BandShiftModel2> SaveAsync(BandShiftModel2 model, string name)
            {
                model.Name = name;
                Assert.True(await ListScreenJob.IsValidAsync(services, new BandShiftModelEditDialogModel(model)));
                model = await state.SaveEntityAsync(model);
                await screen.UpdateBandShiftModelsListAsync();
                return model;
            }

            var morning = await SaveAsync(new BandShiftModel2 { IdDomain = 1, IdPlanningUnit = unit.Id }, "Morning");
            var evening = await SaveAsync(new BandShiftModel2 { IdDomain = 1, IdPlanningUnit = unit.Id }, "Evening");
            var listed = screen.SelectedUnitBandShiftModels.Select(o => o.Label).Order().ToArray();
            screen.IdSelectedBandShiftModel = morning.Id;
            // Renames the selected morning model in place to Early.
            await SaveAsync(screen.GetSelectedBandShiftModel(), "Early");
            screen.IdSelectedBandShiftModel = evening.Id;
            await screen.DeleteSelectedBandShiftModelAsync();
            // A model with no name and no IdDomain must be refused by the validator.
            var refused = !await ListScreenJob.IsValidAsync(services, new BandShiftModelEditDialogModel(new BandShiftModel2 { IdPlanningUnit = unit.Id }));
            // A view model resolved after the reset lists what the back end stored.
            await state.ResetStateAsync();
            var reopened = services.GetRequiredService<BandShiftModelsComponentViewModel>();
            await reopened.InitAsync();
            reopened.IdSelectedPlanningUnit = unit.Id;
            await reopened.UpdateBandShiftModelsListAsync();

            // Both models were listed before the rename and the delete.
            Assert.Equal(["Evening", "Morning"], listed);
            Assert.Equal(["Early"], screen.SelectedUnitBandShiftModels.Select(o => o.Label));
            Assert.Equal(["Early"], reopened.SelectedUnitBandShiftModels.Select(o => o.Label));
            Assert.True(refused);
        }

        // The planning board of a unit, this month. Generate asks the back end for the month with the chosen
        // configuration and shift model; a shift the user sets on a day is saved with the month's planning and shown
        // again on the reopened board; Repair anomalies asks the back end for the month's anomalous shifts.
        [Fact]
        public async Task P6_planning_board_generate_edit_and_repair()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var unit = await SaveUnitAsync(services, "P6");
            // Records every request sent through the client it builds; Last of a request type
            // gives the most recent one for the assertions.
            var sent = new SentRequests();
            // The board, the repair view model and the direct calls all share this Rpc, so all
            // their requests are recorded.
            var rpc = new PlannedShiftRpc(sent.Client<PlannedShiftGrpcService.PlannedShiftGrpcServiceClient>(services));

            // Builds a new board each time. The recording Rpc is passed explicitly in place of the
            // one from the container.
            async Task<PlanningDashboardViewModel> OpenBoardAsync()
            {
                var board = ActivatorUtilities.CreateInstance<PlanningDashboardViewModel>(services, (IPlannedShiftRpc)rpc);
                await board.InitAsync();
                // As the unit picker does; the board loads the month's shifts in the background (a new load cycle).
                var cycle = board.CascadeData.LoadCycleId;
                board.SetIdSelectedPlanningUnit(unit.Id);
                // Polls every 20 ms up to 100 times, about two seconds. It returns after that even
                // if the cycle id has not changed.
                for (var i = 0; i < 100 && board.CascadeData.LoadCycleId == cycle; i++)
                    await Task.Delay(20);
                return board;
            }

            var board = await OpenBoardAsync();
            // The board's own month is the period used for every request and query below.
            var (start, end) = (board.CascadeData.StartPeriod, board.CascadeData.EndPeriod);
            // Ids 7 and 8 are checked below as the configuration and the shift model sent. The
            // returned IdTask is waited on next.
            var generated = await rpc.GenerateRealTimePlanningAsync(1, start, end, null, unit.Id, 7, 8);
            // As the board waits for the generation task, done at the first check: its completion message alone shows,
            // without the wait window over it, and its Close reports the task completed.
            bool? completed = null;
            // A bUnit context renders the two dialogs. Loose JS interop answers JS calls that were
            // not set up instead of failing on them.
            await using (var browser = new BunitContext())
            {
                browser.JSInterop.Mode = JSRuntimeMode.Loose;
                // Components resolve their services from the signed-in scope, so the dialogs share
                // its global dialog state.
                browser.Services.AddFallbackServiceProvider(services);
                // Rendered first, so the completion message from the wait dialog has a component
                // to show it.
                var messages = browser.Render<GlobalDialogsComponent>();
                var wait = browser.Render<TaskCompletionWaitDialog>();
                // Show runs on the renderer's dispatcher; the callback stores the completion flag
                // it receives.
                await wait.InvokeAsync(() => wait.Instance.Show(generated.IdTask, o => completed = o));
                messages.WaitForAssertion(() => Assert.Contains("Elaborazione completata.", messages.Find(".as-message-dialog").TextContent));
                // An empty dispatch lets work already queued on the renderer run before the check
                // that follows.
                await wait.InvokeAsync(() => { });
                // The wait window is gone and only the message shows.
                Assert.Empty(wait.FindAll(".task-completion-wait-dialog"));
                // Clicking the message's button closes it; afterwards no Kendo window may remain.
                messages.Find(".as-message-dialog button").Click();
                messages.WaitForAssertion(() => Assert.Empty(messages.FindAll(".k-window")));
            }
            var day = start.AddDays(2);
            // No planning unit is set on the shift. The assertion below shows that it comes back
            // with the board's unit.
            board.CascadeData.PlanningData.GetOrCreateDayPlanningData(day).AddPlannedShift(1, new PlannedShift2 { IdEmployee = 1, FromDateTime = day.AddHours(8), ToDateTime = day.AddHours(16) });
            // Saves the month's planning with the added shift.
            await board.SavePlannedShiftsAsync();
            // A new board loads from the back end, so the shift shown there proves the save.
            var reopened = await OpenBoardAsync();
            var repair = ActivatorUtilities.CreateInstance<RepairShiftAnomaliesViewModel>(services, (IPlannedShiftRpc)rpc);
            // The arguments are the unit, no second filter, the month and configuration 7, as
            // checked on the recorded request.
            await repair.InitDataAndLoadShiftRepairsData(unit.Id, null, start, end, 7);
            // Delete planned shifts of this month keeps a shift of the next month, which this month's load leaves out.
            var next = end.AddDays(1);
            // Stored directly through the Rpc for the day after the period's end, so it falls in
            // the next month.
            await rpc.SavePlannedShiftAsync(new PlannedShift2 { IdPlanningUnit = unit.Id, IdEmployee = 1, FromDateTime = next.AddHours(8), ToDateTime = next.AddHours(16) });
            // Deletes the planning of the reopened board's month.
            await reopened.DeleteCurrentPlanningAsync();
            var month = await rpc.GetPlannedShiftsDataAsync(1, unit.Id, null, start, end, []);
            // The next month is queried from its first day to its end, separately from this month.
            var nextMonth = await rpc.GetPlannedShiftsDataAsync(1, unit.Id, null, next, next.GetEndOfMonth(), []);

            Assert.True(completed);
            var generate = sent.Last<GenerateRealTimePlanningRequest>();
            // The tuple compares company, unit, period, configuration and shift model in a single
            // assertion.
            Assert.Equal((1, unit.Id, start, end, 7, 8), (generate.IdCompany, generate.IdPlanningUnit, generate.FromDate.ToDateTime(), generate.ToDate.ToDateTime(), generate.IdPlanningConfiguration, generate.IdShiftModel));
            // Single fails if the day holds no shift or more than one.
            var shift = Assert.Single(reopened.CascadeData.PlanningData.GetOrCreateDayPlanningData(day).GetPlannedShifts(1));
            Assert.Equal((day.AddHours(8), day.AddHours(16), unit.Id), (shift.FromDateTime, shift.ToDateTime, shift.IdPlanningUnit));
            // The unit's own shift must not be counted among external shifts.
            Assert.Empty(reopened.CascadeData.PlanningData.ExternalShiftsByDate);
            // The month is empty after the delete, while the next month keeps its shift.
            Assert.Empty(month.Shifts);
            Assert.Equal([next.AddHours(8)], nextMonth.Shifts.Select(o => o.FromDateTime));
            var anomalies = sent.Last<GetAnomalousShiftsRepairDataRequest>();
            Assert.Equal((unit.Id, start, end, 7), (anomalies.IdPlanningUnit, anomalies.FromDate.ToDateTime(), anomalies.ToDate.ToDateTime(), anomalies.IdPlanningConfiguration));
        }

        // Save on the board with the back end out of reach: the failure is shown and the user's shift stays on the
        // board, unsaved, not cleared by a reload.
        [Fact]
        public async Task P6_failed_save_keeps_the_edits_on_the_board()
        {
            // Non-public instance members, reached by reflection because the component's view
            // model and save handler are not public.
            const System.Reflection.BindingFlags Private = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var unit = await SaveUnitAsync(services, "P6S");
            // The board's Rpc is built over an unreachable channel, so both the load and the save
            // fail.
            var board = ActivatorUtilities.CreateInstance<PlanningDashboardViewModel>(services, (IPlannedShiftRpc)new PlannedShiftRpc(
                new PlannedShiftGrpcService.PlannedShiftGrpcServiceClient(StandInServer.Unreachable)));
            await board.InitAsync();
            // The unit's month, which loads nothing (its failure shown), then the user's shift on a day of it.
            board.SetIdSelectedPlanningUnit(unit.Id);
            // The toast state shown after the failed load; the same object is polled below for the
            // save's message.
            var toast = await StandInServer.ToastShownAsync(services);
            var day = board.CascadeData.StartPeriod.AddDays(2);
            // The user's unsaved shift, added after the failed load.
            board.CascadeData.PlanningData.GetOrCreateDayPlanningData(day).AddPlannedShift(1, new PlannedShift2 { FromDateTime = day.AddHours(8), ToDateTime = day.AddHours(16) });
            var component = CompanyJobsTests.Dialog<PlanningDashboardComponent>(services);
            // The component is made to use this board instead of its own view model.
            typeof(PlanningDashboardComponent).GetProperty("ViewModel", Private)!.SetValue(component, board);

            // Invoke returns without waiting for the work the handler starts, so the result is
            // polled for below.
            typeof(PlanningDashboardComponent).GetMethod("HandleSaveButtonClicked", Private)!.Invoke(component, null);
            // Polls every 20 ms up to 250 times, about five seconds, until the toast shows the
            // operation-failed text.
            for (var i = 0; i < 250 && toast.State.MessageText != Zenrinia.Spa.Resources.AppStrings.Error_OperationFailed; i++)
                await Task.Delay(20);

            // The board still reports unsaved changes after the failure.
            Assert.True(board.HasChanges());
            // The shift is still on its day, so no reload cleared it.
            Assert.Single(board.CascadeData.PlanningData.GetOrCreateDayPlanningData(day).GetPlannedShifts(1));
        }

        // Create processing request (which reloads the board) with a shift unsaved on the board asks first whether to
        // drop it, as the board's other functions do.
        [Fact]
        public async Task P6_processing_request_with_unsaved_edits_asks_first()
        {
            const System.Reflection.BindingFlags Private = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The component is built with its own view model, which is read back by reflection.
            var component = CompanyJobsTests.Dialog<PlanningDashboardComponent>(services);
            var board = (PlanningDashboardViewModel)typeof(PlanningDashboardComponent).GetProperty("ViewModel", Private)!.GetValue(component);
            var day = board.CascadeData.StartPeriod.AddDays(2);
            // A shift added and not saved, so the board has unsaved changes.
            board.CascadeData.PlanningData.GetOrCreateDayPlanningData(day).AddPlannedShift(1, new PlannedShift2 { FromDateTime = day.AddHours(8), ToDateTime = day.AddHours(16) });

            // Calls the non-public handler behind Create processing request.
            typeof(PlanningDashboardComponent).GetMethod("CreateProcessingRequest", Private)!.Invoke(component, null);

            // The confirmation question must be set on the global dialog state before any reload
            // happens.
            Assert.Equal(Zenrinia.Spa.Resources.AppStrings.Confirm_DiscardUnsavedChanges,
                services.GetRequiredService<Zenrinia.Spa.State.Application.GlobalDialogsStateService>().State.ConfirmDialogMessage);
        }

        // Asked for the selected units and month, as ExportPlanningDialog asks it; the answer's file is downloaded.
        [Fact]
        public async Task P7_export_planning_asked_for_the_selected_units()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var sent = new SentRequests();
            var rpc = new PlannedShiftRpc(sent.Client<PlannedShiftGrpcService.PlannedShiftGrpcServiceClient>(services));

            // The arguments are company 1, no second filter, the period, units 3 and 5, then two
            // flags. The first flag is checked below as ExportExternalShifts.
            var file = await rpc.ExportPlanningToExcelAsync(1, null, new DateTime(2026, 4, 1), new DateTime(2026, 4, 30), [3, 5], true, false);

            // The last export request recorded is the one sent by this call.
            var request = sent.Last<ExportPlanningToExcelRequest>();
            Assert.Equal((1, new DateTime(2026, 4, 1), new DateTime(2026, 4, 30), true), (request.IdCompany, request.FromDate.ToDateTime(), request.ToDate.ToDateTime(), request.ExportExternalShifts));
            Assert.Equal([3, 5], request.IdPlanningUnits);
            // The call must return a file for the download.
            Assert.NotNull(file);
        }

        [Fact]
        public async Task P8_export_planned_time_distribution_asked_for_the_employees()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var sent = new SentRequests();
            var rpc = new PlannedShiftRpc(sent.Client<PlannedShiftGrpcService.PlannedShiftGrpcServiceClient>(services));

            // The arguments are the company, the file name, the period, employees 1 and 2, the
            // ActualWorkedTime criterion and a flag.
            var file = await rpc.ExportPlanningTimeDistributionAsync(1, "hours.txt", new DateTime(2026, 4, 1), new DateTime(2026, 4, 30), [1, 2],
                PlannedTimeForAttendanceProportionCriteria.ActualWorkedTime, false);

            // The file name and the period must reach the request unchanged.
            var request = sent.Last<ExportPlanningTimeDistributionRequest>();
            Assert.Equal(("hours.txt", new DateTime(2026, 4, 1), new DateTime(2026, 4, 30)), (request.FileName, request.FromDate.ToDateTime(), request.ToDate.ToDateTime()));
            Assert.Equal([1, 2], request.IdEmployees);
            Assert.NotNull(file);
        }

        // The mistake: a period that ends before it starts.
        [Fact]
        public async Task P5_planning_simulations_list_screen()
        {
            using var scope = server.Services.CreateScope();
            // Each text also sets a valid month-long period, so only the mistake lambda gives the
            // entity a wrong period.
            await ListScreenJob.RunAsync<PlanningSimulationsComponentViewModel, PlanningSimulationsSharedStateService, PlanningSimulationDataView, PlanningSimulation2>(
                await server.SignInAsAdminAsync(scope), (o, text) => (o.Name, o.FromDate, o.ToDate) = (text, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31)),
                o => o.Name, o => new PlanningSimulationsEditDialogModel(o),
                mistake: o => (o.Name, o.FromDate, o.ToDate) = ("Backwards", new DateTime(2026, 3, 31), new DateTime(2026, 3, 1)));
        }

        [Fact]
        public async Task Q1_shift_bands_list_screen()
        {
            using var scope = server.Services.CreateScope();
            // Shift bands are told apart by Code, so the job types and reads their code instead of
            // a name.
            await ListScreenJob.RunAsync<ShiftBandsComponentViewModel, ShiftBandsSharedStateService, ShiftBandDataView, ShiftBand2>(
                await server.SignInAsAdminAsync(scope), (o, text) => o.Code = text, o => o.Code, o => new ShiftBandEditDialogModel(o));
        }

        // Rules are listed for the planning unit the screen selects (the first); a rule has no name, its priority
        // tells them apart. The mistake: a start date before the application's first date.
        [Fact]
        public async Task Q2_band_shift_demand_rules_list_screen()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var unit = await SaveUnitAsync(services, "Q2");
            // A text is stored as its index plus one, so First is priority 1, Second 2 and First
            // edited 3. The read-back lambda maps the priority back to the text, which holds only
            // for these three texts.
            string[] texts = ["First", "Second", "First edited"];

            // The save passes an empty list as its second argument. The last lambda sets the wrong
            // FromDate.
            await ListScreenJob.RunAsync<BandShiftDemandRulesComponentViewModel, BandShiftDemandRulesSharedStateService, BandShiftDemandRuleDataView, BandShiftDemandRule2>(
                services, (o, text) => o.Priority = Array.IndexOf(texts, text) + 1, o => texts[o.Priority - 1],
                o => new BandShiftDemandRuleEditDialogModel(o, []), (state, o) => state.SaveEntityAsync(o, []), o => o.FromDate = new DateTime(1999, 12, 31));
        }

        // Edit on a stored rule whose items cannot be loaded (the back end out of reach): the error is shown and the
        // dialog stays closed, so OK cannot save the rule without its items.
        [Fact]
        public async Task Q2_demand_rule_dialog_stays_closed_when_its_items_cannot_be_loaded()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // As for configurations: the rule's Rpc is built over an unreachable channel, and the
            // non-zero Id makes the dialog try to load the stored items.
            var (messageType, openWindows) = await StandInServer.ShowWithServiceUnreachableAsync<BandShiftDemandRuleEditDialog, IBandShiftDemandRuleRpc>(services,
                () => new BandShiftDemandRuleRpc(
                    new Zenrinia.Grpc.Services.PlanningWithBandShifts.BandShiftDemandRule.BandShiftDemandRuleGrpcService.BandShiftDemandRuleGrpcServiceClient(StandInServer.Unreachable)),
                o => o.Show(new BandShiftDemandRule2 { Id = 5, IdDomain = 1, Priority = 1 }, null));

            // Only an error toast and zero open windows pass.
            Assert.Equal(Zenrinia.Spa.Util.ToastMessageType.Error, messageType);
            Assert.Equal(0, openWindows);
        }

        // Profiles are listed for the planning unit the screen selects (the first), not those of another unit.
        [Fact]
        public async Task Q4_shift_model_profiles_list_screen()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // Saved first, so the screen has a unit of this test to select.
            await SaveUnitAsync(services, "Q4");

            // The dialog model and the save each take an empty list as their second argument.
            await ListScreenJob.RunAsync<BandShiftModelProfilesComponentViewModel, BandShiftModelProfilesSharedStateService, BandShiftModelProfileDataView, BandShiftModelProfile2>(
                services, (o, text) => o.Name = text, o => o.Name, o => new BandShiftModelProfileEditDialogModel(o, []), (state, o) => state.SaveEntityAsync(o, []));
            var other = await SaveUnitAsync(services, "Q4 other");
            // A profile stored for another unit, saved after the job has finished.
            await services.GetRequiredService<BandShiftModelProfilesSharedStateService>().SaveEntityAsync(
                new BandShiftModelProfile2 { IdDomain = 1, IdPlanningUnit = other.Id, Name = "Other unit's", StartDate = new DateTime(2026, 1, 1) }, []);
            var screen = services.GetRequiredService<BandShiftModelProfilesComponentViewModel>();
            // The new screen selects the first unit on init, which is not the other unit.
            await screen.InitAsync();

            // No listed row may carry the other unit's id.
            Assert.DoesNotContain(screen.Data.DataItems, o => o.IdPlanningUnit == other.Id);
        }

        [Fact]
        public async Task Q5_rotation_profiles_list_screen()
        {
            using var scope = server.Services.CreateScope();
            // The dialog model and the save take an empty list as their second argument.
            await ListScreenJob.RunAsync<PlanningRotationProfilesComponentViewModel, PlanningRotationProfilesSharedStateService, PlanningRotationProfileDataView, PlanningRotationProfile2>(
                await server.SignInAsAdminAsync(scope), (o, text) => o.Name = text, o => o.Name, o => new PlanningRotationProfileEditDialogModel(o, []), (state, o) => state.SaveEntityAsync(o, []));
        }

        // The per-band board of a unit, this month: Generate asks the back end for the month with the chosen
        // configuration and shift-model profile; a band the user sets for an employee on a day is saved with the
        // month's planning and shown again on the reopened board; Repair asks the back end for the month's anomalies.
        [Fact]
        public async Task Q6_per_band_shift_planning_generate_edit_and_repair()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var unit = await SaveUnitAsync(services, "Q6");
            // A stored band, so planned band shifts have an IdShiftBand to point to.
            var band = await services.GetRequiredService<ShiftBandsSharedStateService>().SaveEntityAsync(new ShiftBand2 { IdDomain = 1, IdCompany = 1, Code = "Q6" });
            var sent = new SentRequests();
            // A recording client, so the generate and repair requests can be checked.
            var rpc = new PlannedBandShiftRpc(sent.Client<BandShifts.PlannedBandShiftGrpcService.PlannedBandShiftGrpcServiceClient>(services));

            async Task<BandShiftsPlanningsViewModel> OpenBoardAsync()
            {
                // A new board each call, with the recording Rpc passed in place of the
                // container's.
                var board = ActivatorUtilities.CreateInstance<BandShiftsPlanningsViewModel>(services, (IPlannedBandShiftRpc)rpc);
                await board.InitAsync();
                // As the unit picker does; the board loads the month's shifts in the background, then tells the view.
                var loaded = new TaskCompletionSource();
                // TrySetResult lets later DataChanged events pass without throwing once the source
                // is complete.
                board.DataChanged += () => { loaded.TrySetResult(); return Task.CompletedTask; };
                board.SetIdSelectedPlanningUnit(unit.Id);
                // WaitAsync throws TimeoutException if no DataChanged arrives within five seconds.
                await loaded.Task.WaitAsync(TimeSpan.FromSeconds(5));
                return board;
            }

            var board = await OpenBoardAsync();
            var (start, end) = (board.CascadeData.StartPeriod, board.CascadeData.EndPeriod);
            // Ids 7 and 9 are checked below as the configuration and the shift model profile.
            await rpc.GeneratePlannedBandShiftsAsync(1, unit.Id, null, 7, 9, start, end);
            // The fourth day of the period, so the day after it is still in the same month.
            var day = start.AddDays(3);
            // Stored before: band shifts of the next day, this employee's and another's, saved again with the new one.
            foreach (var idEmployee in new long[] { 2, 1 })
                await rpc.SavePlannedBandShiftAsync(new PlannedBandShift2 { IdPlanningUnit = unit.Id, IdEmployee = idEmployee, IdShiftBand = band.Id, DayDate = day.AddDays(1) });
            // Reopened, so the stored next-day shifts are loaded before the edit and are saved
            // again with it.
            board = await OpenBoardAsync();
            // Employee 2 must already be on the board; AllEmployeesById throws for a missing key.
            board.CascadeData.PlanningData.GetOrCreateEmployeePlanningData(board.AllEmployeesById[2])
                .AddPlannedBandShift(day, new PlannedBandShift2 { IdEmployee = 2, IdShiftBand = band.Id, DayDate = day });
            // Saves the month's planning, which includes the added band shift.
            await board.SaveAllDataAsync();
            // The reopened board loads from the back end, so the band shift found there proves the
            // save.
            var reopened = await OpenBoardAsync();
            var repair = ActivatorUtilities.CreateInstance<RepairBandShiftAnomaliesViewModel>(services, (IPlannedBandShiftRpc)rpc);
            // The arguments are the unit, no second filter, the month and configuration 7, as
            // checked on the recorded request.
            await repair.InitDataAndLoadShiftRepairsData(unit.Id, null, start, end, 7);
            // Delete planned shifts of this month keeps a band shift of the next month, which this month's load leaves out.
            var next = end.AddDays(1);
            // Stored for the day after the period's end, in the next month.
            await rpc.SavePlannedBandShiftAsync(new PlannedBandShift2 { IdPlanningUnit = unit.Id, IdEmployee = 2, IdShiftBand = band.Id, DayDate = next });
            // Deletes the reopened board's month, including the next-day shifts stored inside it.
            await reopened.DeleteCurrentPlanningAsync();
            var month = await rpc.GetPlannedBandShiftsAsync(1, unit.Id, null, start, end);
            var nextMonth = await rpc.GetPlannedBandShiftsAsync(1, unit.Id, null, next, next.GetEndOfMonth());

            var generate = sent.Last<BandShifts.GeneratePlannedBandShiftsRequest>();
            Assert.Equal((unit.Id, start, end, 7, 9), (generate.IdPlanningUnit, generate.FromDate.ToDateTime(), generate.ToDate.ToDateTime(), generate.IdPlanningConfiguration, generate.IdShiftModelProfile));
            // Single fails unless employee 2 has exactly one band shift on that day.
            var shift = Assert.Single(reopened.CascadeData.PlanningData.PlanningDataByIdEmployee[2].GetPlannedBandShifts(day));
            // The saved band shift takes the board's unit.
            Assert.Equal((band.Id, unit.Id), (shift.IdShiftBand, shift.IdPlanningUnit));
            Assert.Empty(month.PlannedBandShifts);
            // Only the next month's band shift remains.
            Assert.Equal([next], nextMonth.PlannedBandShifts.Select(o => o.DayDate));
            var anomalies = sent.Last<BandShifts.GetAnomalousShiftRepairDataRequest>();
            Assert.Equal((unit.Id, start, end, 7), (anomalies.IdPlanningUnit, anomalies.FromDate.ToDateTime(), anomalies.ToDate.ToDateTime(), anomalies.IdPlanningConfiguration));
        }

        // Add external employee on the per-band board: the employee's band shifts of the month come with the new row,
        // and the row shows each day's first band shift as EmployeeRow renders it.
        [Fact]
        public async Task Q6_external_employee_added_to_the_per_band_board_shows_their_band_shifts()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var unit = await SaveUnitAsync(services, "Q6X");
            var band = await services.GetRequiredService<ShiftBandsSharedStateService>().SaveEntityAsync(new ShiftBand2 { IdDomain = 1, IdCompany = 1, Code = "Q6X" });
            // The container's Rpc, the same one the board below resolves, because no Rpc is passed
            // to it.
            var rpc = services.GetRequiredService<IPlannedBandShiftRpc>();
            var board = ActivatorUtilities.CreateInstance<BandShiftsPlanningsViewModel>(services);
            await board.InitAsync();
            var loaded = new TaskCompletionSource();
            board.DataChanged += () => { loaded.TrySetResult(); return Task.CompletedTask; };
            board.SetIdSelectedPlanningUnit(unit.Id);
            // Throws TimeoutException if the board's load does not raise DataChanged within five
            // seconds.
            await loaded.Task.WaitAsync(TimeSpan.FromSeconds(5));
            var day = board.CascadeData.StartPeriod.AddDays(4);
            // Stored after the board has loaded, for employee 3, who is not yet on the board.
            await rpc.SavePlannedBandShiftAsync(new PlannedBandShift2 { IdPlanningUnit = unit.Id, IdEmployee = 3, IdShiftBand = band.Id, DayDate = day });

            var added = new TaskCompletionSource();
            // A second source for the add. The first handler stays subscribed, but its source is
            // already complete.
            board.DataChanged += () => { added.TrySetResult(); return Task.CompletedTask; };
            // Adding employee 3 loads their band shifts for the month and raises DataChanged.
            board.AddExternalEmployee(3);
            await added.Task.WaitAsync(TimeSpan.FromSeconds(5));

            // The first band shift of the day, as the row shows it, must be the stored one.
            var shift = board.CascadeData.PlanningData.PlanningDataByIdEmployee[3].GetOrCreateFirstPlannedBandShift(day);
            Assert.Equal(band.Id, shift.IdShiftBand);
        }

        // Asked for the selected units and month, as ExportBandShiftsPlanningDialog asks it.
        [Fact]
        public async Task Q7_export_band_shift_planning_asked_for_the_selected_units()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var sent = new SentRequests();
            var rpc = new PlannedBandShiftRpc(sent.Client<BandShifts.PlannedBandShiftGrpcService.PlannedBandShiftGrpcServiceClient>(services));

            // The arguments are company 1, no second filter, the period and units 4 and 6.
            var file = await rpc.ExportPlanningToExcelAsync(1, null, new DateTime(2026, 5, 1), new DateTime(2026, 5, 31), [4, 6]);

            // The last recorded export request of the per-band service is the one sent by this
            // call.
            var request = sent.Last<BandShifts.ExportPlanningToExcelRequest>();
            Assert.Equal((1, new DateTime(2026, 5, 1), new DateTime(2026, 5, 31)), (request.IdCompany, request.FromDate.ToDateTime(), request.ToDate.ToDateTime()));
            Assert.Equal([4, 6], request.IdPlanningUnits);
            // The call must return a file.
            Assert.NotNull(file);
        }
    }
}
