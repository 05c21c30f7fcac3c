/*
 * Hosts the timesheet on a tab page, together with the timetable and employee edit dialogs it
 * opens. Settings are filled from the user's authorizations before the first render. Employees are
 * loaded after the first render, because the timesheet component reference exists only once it has
 * rendered. Component messages arrive either live through a subscription or queued; queued ones
 * are read after the first render and after each render that follows ParentTabPageUpdated.
 * Employee state changes reload the list without reinitialising the timesheet, and Dispose removes
 * both subscriptions.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Model.Application.ComponentsMessageArgs.Attendance;
using Zenrinia.Spa.Services.Application.ComponentsMessaging;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels.Activities.TimesheetPageComponent;
using Zenrinia.Spa.Views.Components.Companies.Employees;
using Zenrinia.Spa.Views.Components.Layout.TabPages;
using Zenrinia.Spa.Views.Components.Timetables.Timetables;
using Gallerio.Zenrinia.Data.Application;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet
{
    public sealed class TimesheetPageComponent : ComponentBase, IDisposable, ITabPageComponent
    {
        /// <summary>
        /// Set by ParentTabPageUpdated so that the next OnAfterRenderAsync reads queued messages
        /// after the tab has been shown again.
        /// </summary>
        private bool _checkIncomingMessagerAfterNextRender;
        
        [Inject] private ILogger<TimesheetPageComponent> Logger { get; set; }
        [Inject] private LoggedInUserStateService LoggedInUserState { get; set; }
        [Inject] private EmployeesSharedStateService EmployeesState { get; set; }
        [Inject] private TimesheetPageComponentViewModel ViewModel { get; set; }
        [Inject] private IComponentsMessengerService ComponentsMessanger { get; set; }

        /// <summary>
        /// CanEdit starts as true here, and PopulateTimesheetSettings fills in the other
        /// permissions before this object is passed to the timesheet.
        /// </summary>
        private TimesheetSettings TimesheetSettings { get; set; } = new TimesheetSettings { CanEdit = true };
        private TimesheetComponent TimesheetComponent { get; set; }
        private TimetableEditDialog TimetableEditDialog { get; set; }
        private EmployeeEditDialog EmployeeEditDialog { get; set; }
        
        /// <summary>
        /// Runs before the first render, so the settings passed in BuildRenderTree already hold the
        /// user's permissions.
        /// </summary>
        protected override void OnInitialized()
        {
            PopulateTimesheetSettings();
            ComponentsMessanger.Subscribe(HandleComponentMessage, ComponentMessageType.ComponentLoadData);
            EmployeesState.Subscribe(HandleEmployeesStateChanged);
        }
        
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The load is skipped when the injected view model already reports that initialization
            // happened, and it is the only load that reinitialises the timesheet component.
            if (firstRender && !ViewModel.Initialized)
            {
                await LoadEmployeesAsync(reInitTimesheetComponent: true);
                ViewModel.Initialized = true;
            }

            // Queued messages are read only after a render, when TimesheetComponent has been
            // captured and can move to the requested employee.
            if (firstRender || _checkIncomingMessagerAfterNextRender)
            {
                ProcessIncomingComponentMessages();
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TimesheetComponent>(0);
            builder.AddAttribute(1, "Settings", TimesheetSettings);
            builder.AddAttribute(2, "OnOpenTimetable", new Action<long>(HandleOnOpenTimetable));
            builder.AddAttribute(3, "OnOpenEmployee", new Action<long>(HandleOnOpenEmployee));
            builder.AddComponentReferenceCapture(4, value => TimesheetComponent = (TimesheetComponent)value);
            builder.CloseComponent();

            builder.OpenComponent<TimetableEditDialog>(5);
            builder.AddComponentReferenceCapture(6, value => TimetableEditDialog = (TimetableEditDialog)value);
            builder.CloseComponent();

            builder.OpenComponent<EmployeeEditDialog>(7);
            builder.AddComponentReferenceCapture(8, value => EmployeeEditDialog = (EmployeeEditDialog)value);
            builder.CloseComponent();
        }

        private void HandleComponentMessage(ComponentMessageEventArgs args)
        {
            // The live result is written back to the event arguments, so the sender can tell that
            // this page acted on the message.
            args.Handled = ProcessComponentMessage(args.Message);   
        }

        private async Task HandleEmployeesStateChanged(StateChangedEventArgs args)
        {
            // Passes false, so a change to the employee list refreshes the data without resetting
            // the timesheet's current view.
            await LoadEmployeesAsync(reInitTimesheetComponent: false);
        }

        private void HandleOnOpenTimetable(long idTimetable)
        {
            // The dialog reference is null until its first render, so early clicks are ignored.
            TimetableEditDialog?.Show(idTimetable);
        }
        
        private void HandleOnOpenEmployee(long idEmployee)
        {
            EmployeeEditDialog?.Show(idEmployee);
        }
        
        private void PopulateTimesheetSettings()
        {
            var authorizations = LoggedInUserState.State.AuthorizationsCatalog;
            var tsSettings = TimesheetSettings;
            tsSettings.CanAddClockings = authorizations.HasAuthorization(AuthorizationsCatalog.Clockings.Id, AuthorizationsCatalog.Clockings.CanInsert);
            tsSettings.CanConfigureAttendances = authorizations.HasAuthorization(AuthorizationsCatalog.AttendanceConfiguration.Id, AuthorizationsCatalog.AttendanceConfiguration.HasAccess);
            tsSettings.CanDisableClockings = authorizations.HasAuthorization(AuthorizationsCatalog.Clockings.Id, AuthorizationsCatalog.Clockings.CanDisable);
            tsSettings.CanEditClockings = authorizations.HasAuthorization(AuthorizationsCatalog.Clockings.Id, AuthorizationsCatalog.Clockings.CanEdit);
            tsSettings.CanEditAttendanceResults = authorizations.HasAuthorization(AuthorizationsCatalog.AttendanceResults.Id, AuthorizationsCatalog.AttendanceResults.CanEdit);
            tsSettings.CanEditWorkingDays = authorizations.HasAuthorization(AuthorizationsCatalog.WorkingDays.Id, AuthorizationsCatalog.WorkingDays.CanEdit);
            // Editing an employee depends on company configuration access, not on an attendance
            // permission.
            tsSettings.CanEditEmployee = authorizations.HasAuthorization(AuthorizationsCatalog.CompanyConfiguration.Id, AuthorizationsCatalog.CompanyConfiguration.HasAccess);
        }
        
        private async Task LoadEmployeesAsync(bool reInitTimesheetComponent)
        {
            // Returns without loading while the timesheet has not yet rendered, so callers before
            // the first render have no effect.
            if (TimesheetComponent == null)
            {
                return;
            }
            
            var employees = await EmployeesState.GetEntitiesAsync();
            await TimesheetComponent.SetEmployeesAsync(employees, reInitTimesheetComponent);
        }

        private bool ProcessComponentMessage(ComponentMessage message)
        {
            switch (message.MessageType)
            {
                case ComponentMessageType.ComponentLoadData:
                {
                    var loadDataArgs = message.MessageArgs as TimesheetComponentLoadDataArgs;
                    if (loadDataArgs == null)
                    {
                        return false;
                    }

                    // Only the year and month of the date are used, so any day within a month
                    // opens that month's timesheet for the employee.
                    TimesheetComponent?.MoveToEmployeeAndPeriod(loadDataArgs.IdEmployee, loadDataArgs.Date.Year, loadDataArgs.Date.Month);
                    return true;
                }
                default:
                    return false;
            }
        }

        private void ProcessIncomingComponentMessages()
        {
            // Only the last queued message is applied, but every queued message for this page is
            // removed, so older requests are dropped.
            var message = ComponentsMessanger.GetAndRemoveMessagesFor<TimesheetPageComponent>().LastOrDefault();
            if (message != null)
            {
                ProcessComponentMessage(message);
            }
        }

        public void Dispose()
        {
            ComponentsMessanger.Unsubscribe(HandleComponentMessage);
            EmployeesState.Unsubscribe(HandleEmployeesStateChanged);
        }

        /// <summary>
        /// Does not process anything itself; it only marks that the next render should check the
        /// message queue.
        /// </summary>
        public void ParentTabPageUpdated()
        {
            try
            {
                Logger.LogInformation("Activated component TimesheetPageComponent: checking incoming messages.");
                _checkIncomingMessagerAfterNextRender = true;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Error processing incoming component messages");
            }
        }
    }
}
