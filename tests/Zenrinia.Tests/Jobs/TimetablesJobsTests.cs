using System;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Timetables;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Grpc.Shared.Extensions.Dto.Timetables;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.DataViews.Timetables;
using Zenrinia.Spa.Model.Companies.Dialogs;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.ViewModels.Attendance.BaseVoicesComponent;
using Zenrinia.Spa.Views.Components.Attendance.BaseVoices.BaseVoiceEdit;
using Zenrinia.Spa.Views.Components.Attendance.ClockingCausals;
using Zenrinia.Spa.Views.Components.Companies.ClockingTerminals;
using Zenrinia.Spa.Views.Components.Timetables.BandCausals;
using Zenrinia.Spa.Views.Components.Timetables.TimeProfiles;
using Zenrinia.Spa.Views.Components.Timetables.Timetables;
using Zenrinia.Spa.Views.Components.Timetables.TimetablesGroups;

namespace Zenrinia.Tests.Jobs
{
    // The jobs of the timetables ribbon tab, as admin on the seeded company (companies group 1).
    [Collection(StandInServerCollection.Name)]
    public class TimetablesJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        [Fact]
        public async Task TT1_clocking_causals_list_screen()
        {
            // The code is the text's first two characters, so the texts RunAsync passes must be at
            // least two long or the range throws. The other two dialog arguments are empty
            // collections.
            await ListScreenJob.RunAsync<ClockingCausalsComponentViewModel, ClockingCausalsSharedStateService, ClockingCausalDataView, ClockingCausal2>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => { o.Code = text[..2]; o.Description = text; },
                o => o.Description, o => new ClockingCausalEditDialogModel(o, [], []));
        }

        // Once the screen is closed, its view model no longer reloads the base voice and schema labels when those change.
        [Fact]
        public async Task TT1_clocking_causals_screen_closed_no_longer_follows_the_labels()
        {
            // The bUnit context below falls back to this signed-in scope, so the rendered screen
            // and the later resets share the same state services.
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            await using var browser = new Bunit.BunitContext();
            // Loose mode makes JS calls nobody set up return defaults instead of failing the
            // render.
            browser.JSInterop.Mode = Bunit.JSRuntimeMode.Loose;
            // These three interop services are registered in the bUnit context itself. Everything
            // else resolves from the signed-in scope.
            browser.Services.AddScoped<Zenrinia.Spa.Services.ICommonsJsInterop, Zenrinia.Spa.Services.CommonsJsInterop>();
            browser.Services.AddScoped<Zenrinia.Spa.Services.JsInterop.IModuleImporterInteropService, Zenrinia.Spa.Services.JsInterop.ShimModuleImporterInteropService>();
            browser.Services.AddScoped<Zenrinia.Spa.Services.JsInterop.IJsInteropObjectsFactoryService, Zenrinia.Spa.Services.JsInterop.JsInteropObjectsFactoryService>();
            browser.Services.AddFallbackServiceProvider(services);
            var screen = browser.Render<ClockingCausalsComponent>();
            // SpinUntil polls for up to 5000 ms and returns false on timeout, so the assert fails
            // if the grid never reports itself created.
            Assert.True(System.Threading.SpinWait.SpinUntil(() => Bunit.RenderedComponentExtensions.FindComponent<Zenrinia.Spa.Views.Bases.JsGrid.JsGridBase<ClockingCausalDataView>>(screen).Instance.JsGridCreated, 5000));
            // Disposing the components closes the screen before the labels' sources change, which
            // is the state under test.
            await browser.DisposeComponentsAsync();
            // The label collections are static on the data view, so the references are kept to
            // compare after the resets.
            var labels = (ClockingCausalDataView.BaseVoicesLabels, ClockingCausalDataView.ReclassificationSchemasLabels);

            // Resetting both shared states is the change an open screen would react to by
            // reloading its labels.
            await services.GetRequiredService<BaseVoicesSharedStateService>().ResetStateAsync();
            await services.GetRequiredService<ReclassificationSchemasSharedStateService>().ResetStateAsync();

            // Assert.Same checks reference identity, so any reassignment of the static labels
            // after the resets fails the test, even with equal contents.
            Assert.Same(labels.BaseVoicesLabels, ClockingCausalDataView.BaseVoicesLabels);
            Assert.Same(labels.ReclassificationSchemasLabels, ClockingCausalDataView.ReclassificationSchemasLabels);
        }

        [Fact]
        public async Task TT2_clocking_terminals_list_screen()
        {
            // The code is the first three characters and the terminal id comes from the text's
            // length, so a ten-character text gives "T10".
            await ListScreenJob.RunAsync<ClockingTerminalsComponentViewModel, ClockingTerminalsSharedStateService, ClockingTerminalDataView, ClockingTerminal2>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => { o.Code = text[..3]; o.Name = text; o.TerminalId = "T" + text.Length; },
                o => o.Name, o => new ClockingTerminalEditDialogModel(o));
        }

        // Clocking terminals and access terminals open in two tabs: a terminal added on the access screen stays off this list.
        [Fact]
        public async Task TT2_clocking_terminals_list_keeps_off_an_access_terminal_added_meanwhile()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            // The clocking screen is initialized before the access terminal exists, so its data is
            // what it holds when the other tab saves.
            var screen = services.GetRequiredService<ClockingTerminalsComponentViewModel>();
            await screen.InitAsync();
            // The new item comes from the access terminals' view model, so it carries whatever
            // that screen sets on new items.
            var access = services.GetRequiredService<Zenrinia.Spa.Views.Components.Accesses.AccessClockingTerminals.AccessClockingTerminalsComponentViewModel>().GetNewItemForEdit();
            (access.Code, access.Name, access.TerminalId) = ("GT2", "Gate two", "02");

            // It is saved through the clocking terminals' shared state service, the one the open
            // clocking screen was initialized from.
            var saved = await services.GetRequiredService<ClockingTerminalsSharedStateService>().SaveEntityAsync(access);

            // Only the new id is checked, so terminals already listed do not affect the result.
            Assert.DoesNotContain(saved.Id, screen.Data.DataItems.Select(o => o.Id));
        }

        [Fact]
        public async Task TT3_base_voices_list_screen()
        {
            // Three characters of code, so the texts must be at least three long.
            await ListScreenJob.RunAsync<BaseVoicesComponentViewModel, BaseVoicesSharedStateService, BaseVoiceDataView, BaseVoice2>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => { o.Code = text[..3]; o.Description = text; },
                o => o.Description, o => new BaseVoiceEditDialogModel(o));
        }

        // As BandCausalsDialog on OK: deleted bands first, then the new and changed ones; reopened from the server.
        [Fact]
        public async Task TT4_time_bands_daily_and_total_time_kept()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            var state = services.GetRequiredService<BandCausalsSharedStateService>();

            // Two daily bands and one daily total-time band, all in companies group 1.
            var morning = await state.SaveEntityAsync(new BandCausal2 { IdCompaniesGroup = 1, CausalType = BandCausalType2.Daily, Name = "Morning" });
            var evening = await state.SaveEntityAsync(new BandCausal2 { IdCompaniesGroup = 1, CausalType = BandCausalType2.Daily, Name = "Evening" });
            await state.SaveEntityAsync(new BandCausal2 { IdCompaniesGroup = 1, CausalType = BandCausalType2.DailyTotalTime, Name = "Over 8h" });
            // Evening is deleted and morning renamed before the state is reset, mirroring the
            // dialog's order of deletes, then saves.
            await state.DeleteEntityAsync(evening.Id);
            morning.Name = "Early morning";
            await state.SaveEntityAsync(morning);
            // The reset drops the state's copy, so the read that follows reflects what the server
            // stored.
            await state.ResetStateAsync();
            var bands = await state.GetEntitiesAsync();

            // The sequence comparison is order-sensitive. Evening must be gone and morning must
            // carry its new name.
            Assert.Equal([("Early morning", BandCausalType2.Daily), ("Over 8h", BandCausalType2.DailyTotalTime)], bands.Select(o => (o.Name, o.CausalType)));
            // The timetable's day intervals and daily total time intervals offer them.
            Assert.Equal(["Early morning"], (await state.GetDailyBandCausals()).Select(o => o.Name));
            Assert.Equal(["Over 8h"], (await state.GetDailyTimeBandCausals()).Select(o => o.Name));
            // A band with no fields set must fail the dialog's validation.
            Assert.False(await ListScreenJob.IsValidAsync(services, new BandCausalEditDialogModel(new BandCausal2())));
        }

        // As BandCausalsVoicesEditDialog on OK: a pairing of a daily band with a total-time band gets its base voice,
        // then another; the stored pairing is updated, not added again.
        [Fact]
        public async Task TT5_time_bands_to_base_voices_kept()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            var bands = services.GetRequiredService<BandCausalsSharedStateService>();
            var voices = services.GetRequiredService<BaseVoicesSharedStateService>();
            var state = services.GetRequiredService<BandCausalsVoicesSharedStateService>();
            var daily = await bands.SaveEntityAsync(new BandCausal2 { IdCompaniesGroup = 1, CausalType = BandCausalType2.Daily, Name = "Night" });
            var total = await bands.SaveEntityAsync(new BandCausal2 { IdCompaniesGroup = 1, CausalType = BandCausalType2.DailyTotalTime, Name = "Over 6h" });
            var ordinary = await voices.SaveEntityAsync(new BaseVoice2 { IdCompaniesGroup = 1, Code = "ORD", Description = "Ordinary" });
            var night = await voices.SaveEntityAsync(new BaseVoice2 { IdCompaniesGroup = 1, Code = "NGT", Description = "Night work" });

            // The pairing joins the daily band and the total-time band with the ordinary voice.
            // Its id is kept to prove the later save updates it.
            var pairing = await state.SaveEntityAsync(new BandCausalsVoice2 { IdCompaniesGroup = 1, IdDailyBandCausal = daily.Id, IdTotalTimeBandCausal = total.Id, IdBaseVoice = ordinary.Id });
            await state.ResetStateAsync();
            // Single needs exactly one pairing in the state. The shallow copy is edited so the
            // entity held by the state is left unchanged until the save.
            var changed = (await state.GetEntitiesAsync()).Single().ShallowCopy();
            changed.IdBaseVoice = night.Id;
            await state.SaveEntityAsync(changed);
            await state.ResetStateAsync();

            // One row with the original id and the night voice means the save replaced the voice
            // on the stored pairing rather than adding a second one.
            Assert.Equal([(pairing.Id, daily.Id, total.Id, night.Id)],
                (await state.GetEntitiesAsync()).Select(o => (o.Id, o.IdDailyBandCausal, o.IdTotalTimeBandCausal, o.IdBaseVoice)));
        }

        // As TimetableEditDialog on OK: the timetable with its data (intervals, roundings, pauses); Edit reads them again.
        [Fact]
        public async Task TT6_timetables_list_screen_keeps_intervals_roundings_pauses()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            // Timetables are saved together with their data, so the save delegate passes an empty
            // TimetableData.
            await ListScreenJob.RunAsync<TimetablesComponentViewModel, TimetablesSharedStateService, TimetableDataView, Timetable2>(
                services, (o, text) => { o.Code = text[..3]; o.Name = text; }, o => o.Name,
                o => new TimetableEditDialogModel(o, new TimetableData()), (state, o) => state.SaveEntityAsync(o, new TimetableData()));
            var screen = services.GetRequiredService<TimetablesComponentViewModel>();
            await screen.InitAsync();
            var timetable = screen.GetNewItemForEdit();
            timetable.Code = "T08";
            timetable.Name = "Eight hours";
            // One item of each kind, with values to recognise on the way back: priority 1,
            // rounding 15 with tolerance 5, a 30–60 lunch pause.
            var dialog = new TimetableEditDialogModel(timetable, new TimetableData
            {
                DayIntervals = [new DayInterval2 { PriorityForTotalTime = 1 }],
                DayRoundingIntervals = [new DayRoundingInterval2 { RoundingInterval = 15, Tolerance = 5 }],
                TimePauses = [new TimePause2 { Description = "Lunch", MinTime = 30, MaxTime = 60 }],
            });

            // The data goes to its DTO and back to an entity, then PrepareForSave runs, before it
            // is saved with the timetable.
            var data = dialog.TimetableData.ToDto().ToEntity();
            data.PrepareForSave();
            var saved = await services.GetRequiredService<TimetablesSharedStateService>().SaveEntityAsync(dialog.Timetable, data);
            // Read before the edit, so the first asserts check the first save alone.
            var reopened = await screen.GetTimetableDataAsync(saved.Id);
            // Edited: a pause added before the kept one, the rounding interval deleted.
            var edited = await screen.GetTimetableDataAsync(saved.Id);
            (edited.TimePauses, edited.DayRoundingIntervals) = ([new TimePause2 { Description = "Coffee" }, ..edited.TimePauses], []);
            // The same saved timetable is saved again with the edited data.
            await services.GetRequiredService<TimetablesSharedStateService>().SaveEntityAsync(saved, edited);
            edited = await screen.GetTimetableDataAsync(saved.Id);

            Assert.Equal([1], reopened.DayIntervals.Select(o => o.PriorityForTotalTime));
            Assert.Equal([(15, 5)], reopened.DayRoundingIntervals.Select(o => (o.RoundingInterval, o.Tolerance)));
            Assert.Equal([("Lunch", 30, 60)], reopened.TimePauses.Select(o => (o.Description, o.MinTime, o.MaxTime)));
            // The pauses are sorted before comparing, so only their contents are checked, not the
            // order they come back in.
            Assert.Equal(["Coffee", "Lunch"], edited.TimePauses.Select(o => o.Description).Order());
            Assert.Empty(edited.DayRoundingIntervals);

            // The grid is sent its rows when the screen's data first changes: the overtime voice's name shows by then.
            services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            // The timetable points to this voice, so its grid row must resolve the voice's label.
            var voice = await services.GetRequiredService<BaseVoicesSharedStateService>().SaveEntityAsync(new BaseVoice2 { IdCompaniesGroup = 1, Code = "OVT", Description = "Overtime" });
            await services.GetRequiredService<TimetablesSharedStateService>().SaveEntityAsync(new Timetable2 { IdCompaniesGroup = 1, Code = "N", Name = "Night", IdOvertimeVoice = voice.Id }, new TimetableData());
            screen = services.GetRequiredService<TimetablesComponentViewModel>();
            string[] shown = null;
            // The ??= keeps only the rows seen at the first DataChanged, the moment the grid is
            // sent its rows.
            screen.DataChanged += () => { shown ??= screen.Data.DataItems.Where(o => o.Name == "Night").Select(o => o.OvertimeVoiceLabel).ToArray(); return Task.CompletedTask; };
            await screen.InitAsync();
            // The label is the voice's code and description joined by " - ", so OVT and Overtime
            // give "OVT - Overtime".
            Assert.Equal(["OVT - Overtime"], shown);
        }

        [Fact]
        public async Task TT7_timetable_groups_list_screen()
        {
            // The name is the whole text. The dialog and the save both get an empty collection as
            // their second argument.
            await ListScreenJob.RunAsync<TimetablesGroupsComponentViewModel, TimetablesGroupsSharedStateService, TimetablesGroupDataView, TimetablesGroup2>(
                await server.SignInAsAdminAsync(server.Services.CreateScope()), (o, text) => o.Name = text,
                o => o.Name, o => new TimetablesGroupEditDialogModel(o, []), (state, o) => state.SaveEntityAsync(o, []));
        }

        // As TimeProfileEditDialog: the rows follow the type (seven for weekly, the turn days for rotating), each row's
        // chosen timetable becomes its day item; Edit reads the items again.
        [Fact]
        public async Task TT8_time_profiles_weekly_and_rotating_keep_their_day_items()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            // The setter uses a tuple assignment to set the name and the detection mode together.
            await ListScreenJob.RunAsync<TimeProfilesComponentViewModel, TimeProfilesSharedStateService, TimeProfileDataView, TimeProfile2>(
                // As the dialog sets a new profile: no night time detection.
                services, (o, text) => (o.Name, o.NightTimeDetectionMode) = (text, NightTimeDetectionMode2.DoNotDetect), o => o.Name,
                o => new TimeProfileEditDialogModel(o, []), (state, o) => state.SaveEntityAsync(o, []));
            // One timetable to choose for a day, referenced below by value 1.
            var timetable = await services.GetRequiredService<TimetablesSharedStateService>().SaveEntityAsync(
                new Timetable2 { IdCompaniesGroup = 1, Code = "DAY", Name = "Day" }, new TimetableData());
            var screen = services.GetRequiredService<TimeProfilesComponentViewModel>();
            await screen.InitAsync();
            // Builds a new profile of the given type and turn days, assigns the timetable to the
            // last row only, saves it and reads its items back.
            async Task<TimeProfileItem2[]> SaveAsync(TimeProfileType2 type, int turnDays)
            {
                // The single time item has value 1L and carries the timetable, so choosing 1 on a
                // row selects it.
                var dialog = new TimeProfileEditDialogModel(screen.GetNewItemForEdit(), [])
                {
                    TimeItems = [new ValueLabelItem(1L, "Day", timetable)],
                };
                dialog.TimeProfile.Name = type.ToString();
                // Rows are built before the type and turn days are set, as on a new profile, so
                // the type setters must rebuild them.
                dialog.UpdateProfileRowItemsByTurnDays();
                dialog.ProfileType = type;
                dialog.TurnDays = turnDays;
                // Only the last row gets item 1; every other row stays at 0.
                dialog.ProfileItemsDataRows.Last().IdTimeItemWorkingDay = 1;
                // The profile is saved with the items the dialog derives from its rows.
                var saved = await services.GetRequiredService<TimeProfilesSharedStateService>().SaveEntityAsync(dialog.TimeProfile, dialog.GetNewProfileItems());
                return await screen.GetProfileItemsAsync(saved.Id);
            }

            var weekly = await SaveAsync(TimeProfileType2.Weekly, 0);
            var rotating = await SaveAsync(TimeProfileType2.Turnation, 3);

            // Weekly gives seven items: six with no timetable (0) and the seventh with the
            // timetable's id.
            Assert.Equal([0, 0, 0, 0, 0, 0, timetable.Id], weekly.OrderBy(o => o.Number).Select(o => o.IdTimetableWorkingDay));
            // Rotating with three turn days gives three items, again only the last with the
            // timetable.
            Assert.Equal([0, 0, timetable.Id], rotating.OrderBy(o => o.Number).Select(o => o.IdTimetableWorkingDay));
        }

        // As TimeProfileEditDialog on a new profile: rotating with no turn days, then weekly again, shows the seven days.
        [Fact]
        public void TT8_time_profile_back_to_weekly_has_seven_days()
        {
            // A new profile with no time items, built without any server.
            var dialog = new TimeProfileEditDialogModel(new TimeProfile2(), []);
            dialog.UpdateProfileRowItemsByTurnDays();
            dialog.ProfileType = TimeProfileType2.Turnation;
            // Zero turn days while rotating is the edge case that leaves no rows.
            dialog.TurnDays = 0;
            dialog.ProfileType = TimeProfileType2.Weekly;

            // Switching back to weekly must rebuild the seven days, numbered 1 to 7, in order.
            Assert.Equal([1, 2, 3, 4, 5, 6, 7], dialog.ProfileItemsDataRows.Select(o => o.Number));
        }
    }
}
