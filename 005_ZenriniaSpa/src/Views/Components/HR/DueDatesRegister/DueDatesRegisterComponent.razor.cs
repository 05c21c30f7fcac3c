/*
 * Shows employees' due dates (course validity expiries, sanitary checks, employee due dates and
 * other types) in a JS grid and lets the user search, archive, open the underlying record or renew
 * it. Startup runs in three steps: the view model is initialised and its DataChanged event
 * subscribed, its asynchronous init runs under the facade's loading-data operation, and the grid
 * is set up after the first render. Every action reads the selection from the grid as row Ids and
 * looks each row up in ViewModel.DataItems. Each action that can change data (a confirmed archive,
 * a saved dialog, a non-cancelled course assignment) reruns the search through
 * PerformSearchAndManageResultAsync, which pushes the fresh DataItems back into the grid. Dispose
 * undoes the subscription and releases the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data.HR;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Extensions;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.HR.EmployeeCourses;
using Zenrinia.Spa.Rpc.HR.EmployeeHealthChecks;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Companies.Employees;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.HR.DueDates;
using Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseAssign;
using Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseEdit;
using Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckAssign;
using Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckEdit;
using Zenrinia.Spa.Views.Components.Layout.TabPages;

namespace Zenrinia.Spa.Views.Components.HR.DueDatesRegister
{
    public sealed partial class DueDatesRegisterComponent
        : ComponentBase, IDisposable, ITabPageComponent
    {
        #region Injected

        /// <summary>
        /// Gives access to the application state facade (loading-data wrapper and info toasts) and
        /// to the global confirmation dialogs.
        /// </summary>
        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private DueDatesRegisterComponentViewModel ViewModel { get; set; }

        [Inject]
        private DueDatesSharedStateService DueDatesState { get; set; }

        [Inject]
        private CoursesSharedStateService CoursesState { get; set; }

        [Inject]
        private EmployeeCoursesSharedStateService EmployeeCoursesState { get; set; }

        [Inject]
        private EmployeeHealthChecksSharedStateService EmployeeHealthChecksState { get; set; }

        [Inject]
        private EmployeesSharedStateService EmployeesState { get; set; }

        [Inject]
        private IEmployeeHealthCheckRpc EmployeeHealthCheckRpc { get; set; }

        [Inject]
        private IEmployeeCourseRpc EmployeeCourseRpc { get; set; }

        #endregion

        #region Components

        /// <summary>
        /// Rows are keyed by DueDateResultDataView.Id; GetSelectedIds returns those row ids, not
        /// due-date or entity ids.
        /// </summary>
        private JsGridBase<DueDateResultDataView> JsGrid { get; set; }

        /// <summary>
        /// Supplies the employee ids that restrict each search.
        /// </summary>
        private EmployeesTree EmployeesTree { get; set; }

        private AsFluentValidator Validator { get; set; }

        private EmployeeCourseAssignDialog EmployeeCourseAssignDialog { get; set; }

        private EmployeeDueDateEditDialog EmployeeDueDateEditDialog { get; set; }

        private EmployeeHealthCheckEditDialog EmployeeHealthCheckEditDialog { get; set; }

        private EmployeeEditDialog EmployeeEditDialog { get; set; }

        private EmployeeCourseEditDialog EmployeeCourseEditDialog { get; set; }

        #endregion

        #region Component life cycle

        /// <summary>
        /// Setup happens once, on the first render, because Blazor only sets component references
        /// after rendering has happened.
        /// </summary>
        protected override async Task OnAfterRenderAsync(Boolean firstRender)
        {
            if (firstRender)
            {
                await SetupGridAsync();
            }
        }
        #endregion

        #region Component lifecycle

        /// <summary>
        /// Init runs before the handler is attached; Dispose detaches the same handler.
        /// </summary>
        protected override void OnInitialized()
        {
            ViewModel.Init();
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            // The view model's asynchronous init runs inside the facade's loading-data operation,
            // like every search in this component.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.LoadingData,
                ViewModel.InitAsync);
        }

        #endregion

        #region Event handlers

        #region Archive button

        /// <summary>
        /// Archives only rows that carry an IdDueDate. For example, three selected rows where one
        /// has no IdDueDate give two ids and the count message with 2. If no selected row has an
        /// IdDueDate, the method returns without any message.
        /// </summary>
        private void HandleArchiveDueDatesButtonClicked()
        {
            var idsSelected = GetSelectedOrShowToast();

            if (!idsSelected.Any()) return;

            var idDueDatesToArchive = ViewModel
                .DataItems
                .Where(o => idsSelected.Contains(o.Id) && o.IdDueDate.HasValue)
                .Select(o => o.IdDueDate!.Value)
                .ToArray();

            if (!idDueDatesToArchive.Any()) return;

            // A single id uses the singular confirmation text; otherwise the count is formatted
            // into the plural text.
            var confirmationMessage = idDueDatesToArchive.Length == 1
                    ? MainStrings.DueDatesRegisterPage_ConfirmArchiveSingleDueDates
                    : String.Format(MainStrings.DueDatesRegisterPage_ConfirmArchiveDueDatesCount,
                        idDueDatesToArchive.Length);
            
            // Archiving and the follow-up search run only if the user confirms, and the search
            // waits for the archive to finish.
            AppCommons.GlobalDialogsState.ShowConfirm(
                confirmationMessage,
                async () => 
                {
                    await ViewModel.ArchiveDueDatesAsync(idDueDatesToArchive);
                    await PerformSearchAndManageResultAsync();
                });
        }

        #endregion

        #region Open button

        /// <summary>
        /// Needs exactly one selected row. Single throws if the selected id is no longer in
        /// DataItems, for example after the grid and the view model fall out of step.
        /// </summary>
        private void HandleOpenSelectedButtonClicked()
        {
            var idSelected = GetSingleSelectedOrShowToast();

            if (!idSelected.HasValue) return;

            var dueDate = ViewModel
                .DataItems
                .Single(o => o.Id == idSelected);

            switch (dueDate.DueDateType)
            {
                // Course and sanitary-check rows carry the source record's id in IdEntity, while
                // employee due-date rows are opened by IdDueDate, which the code assumes is
                // present.
                case DueDateTypeForSearch.CourseValidityExpiry:
                    OpenEmployeeCourseEditor(dueDate.IdEntity);
                    break;
                case DueDateTypeForSearch.SanitaryCheck:
                    OpenEmployeeHealthCheckEditor(dueDate.IdEntity);
                    break;
                case DueDateTypeForSearch.EmployeeDueDate:
                    OpenEmployeeDueDateEditor(dueDate.IdDueDate!.Value);
                    break;
                // Any other due-date type opens the employee's own record instead.
                default:
                    OpenEmployeeEditor(dueDate.IdEmployee);
                    break;
            }
        }

        /// <summary>
        /// async void, so the button handler returns before the employee is loaded. A missing
        /// employee ends silently, and only a Saved close reruns the search.
        /// </summary>
        private async void OpenEmployeeEditor(Int64 idEmployee)
        {
            var employee = await EmployeesState.GetEntityAsync(idEmployee);

            if (employee == null) return;

            EmployeeEditDialog?.Show(
                employee,
                async (DialogClosedResult res, Employee2 result) => {

                    if (res == DialogClosedResult.Saved)
                        await PerformSearchAndManageResultAsync();

                });
        }

        /// <summary>
        /// Loads the health check and its attributes inside the loading-data operation. The null
        /// third argument is the slot where a renewal passes the id of the check being renewed.
        /// </summary>
        private async void OpenEmployeeHealthCheckEditor(Int64 idEmployeeHealthCheck)
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                var employeeHealthCheck = await EmployeeHealthChecksState.GetEntityAsync(idEmployeeHealthCheck);

                if (employeeHealthCheck == null) return;

                var attributes = await EmployeeHealthCheckRpc.GetEmployeeHealthCheckAttributesAsync(idEmployeeHealthCheck);

                EmployeeHealthCheckEditDialog?.Show(
                    employeeHealthCheck,
                    attributes,
                    null,
                    async (result, _) =>
                    {
                        if (result == DialogClosedResult.Saved)
                            await PerformSearchAndManageResultAsync();
                    });
            });
        }

        /// <summary>
        /// Loads the course and its sessions before opening the editor. Unlike the health-check
        /// path, these loads are not wrapped in the loading-data operation.
        /// </summary>
        private async void OpenEmployeeCourseEditor(Int64 idEmployeeCourse)
        {
            var employeeCourse  = await EmployeeCoursesState.GetEntityAsync(idEmployeeCourse);

            if (employeeCourse == null) return;

            var sessions = await EmployeeCourseRpc.GetEmployeeCourseSessionsAsync(idEmployeeCourse);
            
            EmployeeCourseEditDialog?.Show(
                employeeCourse,
                sessions,
                async (result, _) =>
                {
                    if (result == DialogClosedResult.Saved)
                        await PerformSearchAndManageResultAsync();
                });
        }

        /// <summary>
        /// The null second argument marks a plain edit. RenewEmployeeDueDate passes the id of the
        /// due date being renewed in that slot.
        /// </summary>
        private async void OpenEmployeeDueDateEditor(Int64 idEmployeeDueDate)
        {
            var employeeDueDate = await DueDatesState.GetEntityAsync(idEmployeeDueDate);

            if (employeeDueDate == null) return;

            EmployeeDueDateEditDialog?.Show(
                employeeDueDate,
                null,
                async (DialogClosedResult res, DueDate _) =>
                {

                    if (res == DialogClosedResult.Saved)
                        await PerformSearchAndManageResultAsync();
                });
        }

        #endregion

        #region Renew button

        /// <summary>
        /// Dispatches renewal by due-date type. Course rows are first checked for a renewal mode
        /// that allows manual renewal, and unsupported types only get an info toast.
        /// </summary>
        private async void HandleRenewDueDateButtonClicked()
        {
            var idSelected = GetSingleSelectedOrShowToast();

            if (!idSelected.HasValue) return;

            var dueDate = ViewModel
                .DataItems
                .Single(o => o.Id == idSelected);

            switch (dueDate.DueDateType)
            {
                case DueDateTypeForSearch.EmployeeDueDate:
                    RenewEmployeeDueDate(dueDate.IdDueDate!.Value);
                    break;
                case DueDateTypeForSearch.CourseValidityExpiry:
                    // Courses whose source course uses the TrainingTime renewal mode are refused
                    // with a toast, and no dialog opens.
                    if (!(await CanManuallyRenewEmployeeCourseAsync(dueDate.IdEntity)))
                    {
                        AppCommons.ApplicationStateFacade.ShowToastInfo(
                            MainStrings.DueDatesRegisterPage_CourseWithUnsupportedManualRenew);

                        return;
                    }
                    RenewEmployeeCourse(dueDate.IdDueDate!.Value, dueDate.IdEntity);
                    break;

                case DueDateTypeForSearch.SanitaryCheck:
                    RenewEmployeeHealthCheck(dueDate.IdDueDate!.Value, dueDate.IdEntity);
                    break;

                default:
                    AppCommons.ApplicationStateFacade.ShowToastInfo(
                        MainStrings.DueDatesRegisterPage_UnsupportedRenewForDueDateType);
                    break;
            }
        }

        /// <summary>
        /// Refuses due dates that already have IdRenewedByDueDate set. Otherwise it opens the
        /// editor on a copy prepared as a new record and passes the original id alongside it.
        /// </summary>
        private async void RenewEmployeeDueDate(Int64 idEmployeeDueDateToRenew)
        {
            var dueDateToRenew = await DueDatesState.GetEntityAsync(idEmployeeDueDateToRenew);

            if (dueDateToRenew == null) return;

            if (dueDateToRenew.IdRenewedByDueDate.HasValue)
            {
                AppCommons.ApplicationStateFacade.ShowToastInfo(
                    MainStrings.DueDatesRegisterPage_DueDateAlreadyRenewed);

                return;
            }

            // The copy keeps the descriptive fields; the resets below give it no id, no expiry
            // date, no renewal link and a non-archived state.
            var newDueDate = dueDateToRenew.ShallowCopy();

            newDueDate.Id = default;
            newDueDate.ArchivedDateTime = default;
            newDueDate.ExpiryDate = default;
            newDueDate.IdRenewedByDueDate = default;
            newDueDate.IdUserArchived = default;
            newDueDate.IsArchived = false;

            EmployeeDueDateEditDialog?.Show(
                newDueDate,
                idEmployeeDueDateToRenew,
                (DialogClosedResult res, DueDate _) =>
                {

                    // The search is started but not awaited, so the callback returns before the
                    // grid is refreshed.
                    if (res == DialogClosedResult.Saved)
                        PerformSearchAndManageResultAsync();
                });
        }

        /// <summary>
        /// Returns true when the employee course is not found or has no source course. Otherwise
        /// the answer depends only on the source course's RenewalMode.
        /// </summary>
        private async Task<Boolean>CanManuallyRenewEmployeeCourseAsync(Int64 idEmployeeCourseToRenew)
        {
            var employeeCourseToRenew = await EmployeeCoursesState.GetEntityAsync(idEmployeeCourseToRenew, false);

            if (employeeCourseToRenew?.IdSourceCourse == null) return true;

            var course = await CoursesState.GetEntityAsync(employeeCourseToRenew.IdSourceCourse.Value, false);

            return course.RenewalMode != CourseRenewalMode.TrainingTime;
        }

        /// <summary>
        /// After the same already-renewed check, opens the assign dialog for this employee together
        /// with the id of the course being renewed. No close callback is passed here; the refresh
        /// goes through HandleEmployeeCourseAssignDialogClosed.
        /// </summary>
        private async void RenewEmployeeCourse(Int64 idDueDate, Int64 idEmployeeCourseToRenew)
        {
            var employeeCourseToRenew = await EmployeeCoursesState.GetEntityAsync(idEmployeeCourseToRenew);
            var dueDateToRenew = await DueDatesState.GetEntityAsync(idDueDate);

            if (employeeCourseToRenew == null || dueDateToRenew == null) return;

            if (dueDateToRenew.IdRenewedByDueDate.HasValue)
            {
                AppCommons.ApplicationStateFacade.ShowToastInfo(
                    MainStrings.DueDatesRegisterPage_DueDateAlreadyRenewed);

                return;
            }

            EmployeeCourseAssignDialog?.Show(
                new[] { employeeCourseToRenew.IdEmployee },
                idEmployeeCourseToRenew);
        }

        /// <summary>
        /// Builds the next health check from the current one. The old NextVisitDate becomes the new
        /// Date, the next visit is cleared and the id is reset. The dialog gets an empty attribute
        /// list and the id of the check being renewed.
        /// </summary>
        private async void RenewEmployeeHealthCheck(Int64 idDueDate, Int64 idEmployeeHealthCheckToRenew)
        {
            var employeeHealthCheckToRenew = await EmployeeHealthChecksState.GetEntityAsync(idEmployeeHealthCheckToRenew);
            var dueDateToRenew = await DueDatesState.GetEntityAsync(idDueDate);

            if (employeeHealthCheckToRenew == null || dueDateToRenew == null) return;

            if (dueDateToRenew.IdRenewedByDueDate.HasValue)
            {
                AppCommons.ApplicationStateFacade.ShowToastInfo(
                    MainStrings.DueDatesRegisterPage_DueDateAlreadyRenewed);

                return;
            }

            var newEmployeeHealthCheck = employeeHealthCheckToRenew.ShallowCopy();

            newEmployeeHealthCheck.Id = default;
            newEmployeeHealthCheck.NextVisitDate = default;
            newEmployeeHealthCheck.Date = employeeHealthCheckToRenew.NextVisitDate;

            EmployeeHealthCheckEditDialog?.Show(
                newEmployeeHealthCheck,
                Enumerable.Empty<EmployeeHealthCheckAttribute2>(),
                idEmployeeHealthCheckToRenew,
                (res, _) =>
                {
                    if (res == DialogClosedResult.Saved)
                        PerformSearchAndManageResultAsync();
                });

        }

        /// <summary>
        /// Any result other than Cancel reruns the search, whatever courses were assigned.
        /// </summary>
        private void HandleEmployeeCourseAssignDialogClosed(DialogClosedResult result,
            IEnumerable<EmployeeCourse2> assignedCourses)
        {
            if (result == DialogClosedResult.Cancel) return;

            PerformSearchAndManageResultAsync();
        }

        #endregion

        #region Other Event handlers

        /// <summary>
        /// Re-renders whenever the view model reports changed data.
        /// </summary>
        private Task HandleViewModelDataChanged()
        {
            StateHasChanged();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The explicit re-render follows the search so the page reflects the new results even
        /// without a DataChanged event.
        /// </summary>
        private async Task HandleSearchButtonClicked()
        {
            await PerformSearchAndManageResultAsync();
            StateHasChanged();
        }
        /// <summary>
        /// Called for each column the grid builds from the table descriptor. Employee and
        /// description columns get 200px, Date gets 80px, type and state get 150px, and the Id
        /// column cannot be hidden. Columns without a field are left unchanged.
        /// </summary>
        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field == null)
                return;

            var field = args.Field;
            var column = args.Column;

            switch (field.Name)
            {
                case nameof(DueDateResultDataView.IdEmployee):
                case nameof(DueDateResultDataView.EntityDescription):
                    column.Width = "200px";
                    break;

                case nameof(DueDateResultDataView.Date):
                case nameof(DueDateResultDataView.DueDateType):
                case nameof(DueDateResultDataView.DueDateState):
                    column.Width = field.Name == nameof(DueDateResultDataView.Date)
                        ? "80px"
                        : "150px";
                    break;

                case nameof(DueDateResultDataView.Id):
                    column.CanShowHide = false;
                    break;
            }
        }

        #endregion

        #endregion

        #region Internal methods

        /// <summary>
        /// Returns null either when nothing is selected (the toast has already been shown) or when
        /// more than one row is selected. For example, two selected rows show the "only one" toast
        /// and give null.
        /// </summary>
        private Int64? GetSingleSelectedOrShowToast()
        {
            var selectedIds = GetSelectedOrShowToast();

            if (!selectedIds.Any()) return null;

            if (selectedIds.Length > 1)
            {
                AppCommons
                    .ApplicationStateFacade
                    .ShowToastInfo(AppStrings.Alert_DueDates_SelectOnlyOneDueDate);
                return null;
            }

            return selectedIds.First();
        }

        /// <summary>
        /// The grid's array is returned even when it is empty, after the toast, so callers must
        /// test it with Any.
        /// </summary>
        private Int64[] GetSelectedOrShowToast()
        {
            var idsSelected = JsGrid.GetSelectedIds();

            if (!idsSelected.Any())
            {
                AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Alert_DueDates_SelectAtLeastOneDueDate);
                return idsSelected;
            }

            return idsSelected;
        }

        /// <summary>
        /// Columns come from the static descriptor for DueDateResultDataView, and
        /// HandleGridBaseColumnFromFieldCreated adjusts each one as it is created.
        /// </summary>
        private async Task SetupGridAsync()
        {
            var dueDateTableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<DueDateResultDataView>();

            await JsGrid.SetupAsync(
                dueDateTableDescriptor,
                HandleGridBaseColumnFromFieldCreated);
        }

        /// <summary>
        /// Queries the tree, runs the view model search and rebinds the grid to the new DataItems,
        /// all in that order inside a single loading-data operation. The grid is rebound only after
        /// the search completes.
        /// </summary>
        private async Task PerformSearchAndManageResultAsync()
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.LoadingData,
                async () =>
                {
                    var employeesIds = EmployeesTree.GetCheckedOrAllEmployeesIds();
                    await ViewModel.PerformSearchAsync(employeesIds);
                    JsGrid?.SetDataSource(ViewModel.DataItems);
                });
        }
        
        /// <summary>
        /// Re-renders when the hosting tab page reports an update.
        /// </summary>
        public void ParentTabPageUpdated()
        {
            StateHasChanged();
        }

        #endregion

        /// <summary>
        /// Releases the grid and removes the handler added in OnInitialized, so the view model no
        /// longer calls back into a discarded component.
        /// </summary>
        public void Dispose()
        {
            JsGrid?.Dispose();
            ViewModel.DataChanged -= HandleViewModelDataChanged;
        }
    }
}
