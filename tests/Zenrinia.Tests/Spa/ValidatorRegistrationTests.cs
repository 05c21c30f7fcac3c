/*
 * Checks that every validator class in the app's assemblies is registered in the server's service
 * collection, then checks the validators of several dialog models feature by feature.
 * ListScreenJob.IsValidAsync resolves and runs the validator for a model. Most checks pair a model
 * missing a required value, expected to fail, with the same model once that value is set, expected
 * to pass. Each test uses its own scope, and only the access test signs in and selects a company
 * first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Planning;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.Views.Components.Accesses.AccessClockingTerminals;
using Zenrinia.Spa.Views.Components.Accesses.AccessWeekModels;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.AbsenceRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.AvailabilityRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.CancellationRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.ClockingRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.FreeRequest;
using Zenrinia.Spa.Views.Components.Computation.RecalculationActions;
using Zenrinia.Spa.Views.Components.Computation.RecalculationConditions;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayResultsEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ReplaceResultsInSelection;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ResultEdit;
using Zenrinia.Spa.Views.Components.Planning.PlanningPositions;
using Zenrinia.Spa.Model.Reporting.CoursesPerformed;
using Zenrinia.Spa.Views.Components.Documents.DocumentsManagement.DocumentEdit;
using Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckAssign;
using Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckEdit;
using Zenrinia.Tests.Jobs;

namespace Zenrinia.Tests.Spa
{
    // A dialog validates through the validator dependency injection gives for its model: none registered, and the dialog
    // saves anything. Each feature's validators, resolved from the app's own registration.
    [Collection(StandInServerCollection.Name)]
    public class ValidatorRegistrationTests(StandInServer server) : IClassFixture<StandInServer>
    {
        [Fact]
        public void Every_validator_class_of_the_app_is_registered()
        {
            // Both assemblies are scanned for every non-abstract class that implements the
            // non-generic IValidator. If both types live in the same assembly, its classes are
            // listed twice, which does not change the outcome.
            var validators = new[] { typeof(ResultEditDialogModelValidator).Assembly, typeof(AccessWeekModelEditDialogModelValidator).Assembly }
                .SelectMany(o => o.GetTypes())
                .Where(o => !o.IsAbstract && typeof(IValidator).IsAssignableFrom(o));

            // A class counts as registered only if a descriptor's ImplementationType is that
            // class. A registration made through a factory or an instance leaves
            // ImplementationType null and would be reported. Class names are selected so a failure
            // lists the unregistered validators.
            Assert.Empty(validators.Where(o => !server.ServiceCollection.Any(d => d.ImplementationType == o)).Select(o => o.Name));
        }

        [Fact]
        public async Task Timesheet_results_need_a_voice()
        {
            using var scope = server.Services.CreateScope();
            // One voice with Id 7, which the models below can refer to.
            var voice = new BaseVoice2 { Id = 7, Code = "STR", ComputingType = VoiceUnitType2.AsHours };
            // Choosing the voice to replace (7) and deleting its results instead of replacing them
            // makes the selection complete.
            var replace = new ReplaceResultsInSelectionDialogModel([voice], [7]) { IdVoiceToReplace = 7, DeleteResultInsteadOfReplacingIt = true };

            // The same result of 60 fails without IdVoice and passes with voice 7.
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new ResultEditDialogModel(new CurrentResult2 { ResultValue = 60 }, [voice])));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new ResultEditDialogModel(new CurrentResult2 { IdVoice = 7, ResultValue = 60 }, [voice])));
            // The day-results dialog applies the same rule to each result in its list.
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new DayResultsEditDialogModel(1, DateTime.Today, null, [new CurrentResult2 { ResultValue = 60 }], [voice])));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new DayResultsEditDialogModel(1, DateTime.Today, null, [new CurrentResult2 { IdVoice = 7, ResultValue = 60 }], [voice])));
            // The bare model, with no voice chosen to replace, fails.
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new ReplaceResultsInSelectionDialogModel([voice], [7])));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, replace));
        }

        [Fact]
        public async Task Employee_requests_refuse_an_empty_request()
        {
            using var scope = server.Services.CreateScope();
            // Notes are made required for clocking, cancellation and availability requests, so
            // those requests fail until Notes is filled.
            var company = new Company2 { ClockingRequestNotesRequired = true, CancellationRequestNotesRequired = true, AvailabilityRequestNotesRequired = true };

            // An absence request needs a voice: Id 7 is enough, even though it is not checked
            // against any list.
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new AbsenceRequestModel(company)));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new AbsenceRequestModel(company) { IdVoice = 7 }));
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new ClockingRequestModel(company)));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new ClockingRequestModel(company) { Notes = "Forgot the badge" }));
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new CancellationRequestModel(company, new EmployeeRequest2())));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new CancellationRequestModel(company, new EmployeeRequest2()) { Notes = "Not needed" }));
            // An availability request without a start date fails; the default model with notes
            // passes, so it comes with a start date.
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new AvailabilityRequestModel(company) { DateStart = null }));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new AvailabilityRequestModel(company) { Notes = "On call" }));
            // The free request passes as constructed and fails only once its start date is
            // cleared.
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new FreeRequestModel(company) { DateStart = null }));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new FreeRequestModel(company)));
        }

        [Fact]
        public async Task Access_terminals_and_week_models_need_their_code_and_description()
        {
            using var scope = server.Services.CreateScope();
            // The access models are validated signed in as admin with a company selected.
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            await server.SelectCompanyAsync(scope.ServiceProvider);
            // An access terminal with its code, name and terminal id filled in.
            var terminal = new ClockingTerminal2 { TerminalType = ClockingTerminalType2.Access, Code = "GATE9", Name = "Gate nine", TerminalId = "09" };

            // The terminal type alone is not enough.
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new AccessClockingTerminalEditDialogModel(new ClockingTerminal2 { TerminalType = ClockingTerminalType2.Access })));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new AccessClockingTerminalEditDialogModel(terminal)));
            // The week model made by the parameterless constructor fails; one with a description
            // passes.
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new AccessWeekModelEditDialogModel()));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new AccessWeekModelEditDialogModel(new AccessWeekModel2 { Description = "Office week" })));
        }

        [Fact]
        public async Task Recalculation_conditions_and_actions_need_priority_and_description()
        {
            using var scope = server.Services.CreateScope();

            // Both conditions and actions fail when empty and pass with priority 1 and a
            // description.
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new RecalculationConditionEditDialogModel(new RecalculationCondition2())));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new RecalculationConditionEditDialogModel(new RecalculationCondition2 { Priority = 1, Description = "Night shift" })));
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new RecalculationActionEditDialogModel(new RecalculationAction2())));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new RecalculationActionEditDialogModel(new RecalculationAction2 { Priority = 1, Description = "Night bonus" })));
        }

        [Fact]
        public async Task Health_checks_need_their_date_and_the_courses_report_an_ordered_period()
        {
            using var scope = server.Services.CreateScope();
            var edit = new EmployeeHealthCheckEditDialogModel();
            var assign = new EmployeeHealthCheckAssignDialogModel();

            // Both health check models pass as created, so each starts with a date.
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, edit));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, assign));
            // Clearing the date alone turns each of them invalid.
            edit.EmployeeHealthCheck.Date = null;
            assign.EmployeeHealthCheck.Date = null;
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, edit));
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, assign));
            var period = new CoursesPerformedReportDialogModel();
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, period));
            // A period ending before it starts fails: with FromDate on the 10th, ToDate becomes
            // the 9th.
            period.ToDate = period.FromDate.AddDays(-1);
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, period));
        }

        [Fact]
        public async Task Documents_need_a_name()
        {
            using var scope = server.Services.CreateScope();

            // A new document has no name and fails; naming it is enough to pass.
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new DocumentEditDialogModel()));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new DocumentEditDialogModel { Name = "Contract.pdf" }));
        }

        [Fact]
        public async Task Planning_positions_need_a_name()
        {
            using var scope = server.Services.CreateScope();

            // The parameterless position model fails; a position named "Cashier" passes.
            Assert.False(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new PlanningPositionEditDialogModel()));
            Assert.True(await ListScreenJob.IsValidAsync(scope.ServiceProvider, new PlanningPositionEditDialogModel(new PlanningPosition2 { Name = "Cashier" })));
        }
    }
}
