using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Data.Reporting;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Components.Export.Attendance;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Model.JsInterop;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Model.Dialogs;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsenceProofsCreation;
using Zenrinia.Spa.Views.Components.Attendance.Totalizers;
using Zenrinia.Spa.Views.Components.Companies.Dialogs;
using Zenrinia.Spa.Views.Components.Companies.Employees.Dialogs.ApplySettings;
using Zenrinia.Spa.Views.Components.Companies.Employees.Dialogs.AddTags;
using Zenrinia.Spa.Views.Components.Companies.Employees.Dialogs.RemoveTags;
using Zenrinia.Spa.Views.Components.Companies.EmployeesTags;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Dialogs.ConfirmWithTextPhrase;
using Zenrinia.Spa.Views.Components.HR.DueDates;
using Zenrinia.Spa.Views.Components.HR.EmployeeCourses;
using Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseAssign;
using Zenrinia.Spa.Views.Components.HR.EmployeeEvents;
using Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks;
using Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckAssign;
using Zenrinia.Spa.Views.Components.HR.EmployeeRisksAndDevices;
using Zenrinia.Spa.Views.Components.HR.EmployeeRisksAndDevices.DevicesDeliveryReport;
using Zenrinia.Spa.Views.Components.HR.PaymentBatches.Creation;
using Zenrinia.Spa.Views.Components.Companies.EmployeeHistories;
using Zenrinia.Spa.Views.Components.Application.UserMessages;

namespace Zenrinia.Spa.Views.Components.Companies.Employees
{
    /// <summary>
    ///     Componente que muestra (visualiza y permite editar) el grid de empleados.
    /// </summary>
    public sealed partial class EmployeesGridComponent : ComponentBase, IDisposable
    {
        [Inject] private Services.ICommonsJsInterop JsInterop { get; set; }

        [Inject] private Services.Application.IAppCommonsService AppCommons { get; set; }

        [Inject] private EmployeesGridComponentViewModel ViewModel { get; set; }

        [Inject] private State.Companies.EmployeesSharedStateService EmployeesState { get; set; }
        [Inject] private State.Application.LoggedInUserStateService LoggedInUserState { get; set; }
        [Inject] private State.Companies.EmployeesTreeNodesSharedStateService EmployeesTreeNodesState { get; set; }

        [Inject] private Rpc.Companies.Employee.IEmployeeRpc EmployeeRpc { get; set; }
        [Inject] private Rpc.Reporting.HRReport.IHRReportRpc HRReportRpc { get; set; }
        [Inject] private Services.Application.IUrlService UrlService { get; set; }

        [Parameter] public string GridId { get; set; } = "employees";

        /// <summary>
        ///     Si TRUE, oculta las opciones de edición de registros del grid, en todas sus variantes.
        ///     Afecta a: forzar visualización y la barra de opciones de edición.
        /// </summary>
        [Parameter] public bool HideEditingToolBar { get; set; }

        /// <summary>
        ///     Delegado para realizar un filtrado personalizado de los datos que devuelve el mecanismo estándar de obtención de los datos de empleados.
        ///     <para>
        ///         <value>v.Cancelled</value>
        ///         Si TRUE, se cancela la carga automática de datos estándar del grid.
        ///     </para>
        ///     <para>
        ///         <value>v.FilteredData</value>
        ///         Los datos personalizados que se quieren "filtrar" y, que, por tanto, es una parte de los datos estándar mostrados en el grid.
        ///     </para>
        /// </summary>
        [Parameter]
        public Action<OnLoadDataEventArgs<Employee2>> CustomFilterOnLoad { get => ViewModel.CustomFilterOnLoad; set => ViewModel.CustomFilterOnLoad = value; }

        /// <summary>
        ///     El identificador de la categoría de empleado para la que filtrar la información del grid.
        /// </summary>
        public long? IdEmployeeCategoryFilter
        {
            get => ViewModel.ShowIdEmployeeCategoryOnly;
            // Not a component parameter; set from code. Assigning the same value returns early to
            // avoid a reload. Any change reloads the grid after 200 ms with no entity refresh.
            set
            {
                if (value == ViewModel.ShowIdEmployeeCategoryOnly) { return; }
                ViewModel.ShowIdEmployeeCategoryOnly = value;
                StartTimedGridDataReload();
            }
        }

        /// <summary>
        ///     Mensajes personalizados para mostrar más a la izquierda en la barra de herramientas.
        /// </summary>
        [Parameter] public RenderFragment CustomLeftToolBarAdditionalActions { get; set; }

        /// <summary>
        ///     Mensajes personalizados para mostrar más a la derecha en la barra de herramientas.
        /// </summary>
        [Parameter] public RenderFragment CustomRightToolBarAdditionalActions { get; set; }

        /// <summary>
        ///     Barra de herramientas con mensajes personalizados.
        /// </summary>
        [Parameter] public RenderFragment CustomToolBarAdditionalActions { get; set; }

        private DevicesDeliveryReportDialog DevicesDeliveryReportDialog { get; set; }

        private AbsenceProofsCreationDialog AbsenceProofsCreationDialog { get; set; }

        private TelerikContextMenu<ContextMenuItemModel> FunctionsContextMenu { get; set; }

        private TelerikContextMenu<ContextMenuItemModel> HRFunctionsContextMenu { get; set; }

        private JsGridBase<EmployeeDataView> JsGrid { get; set; }

        private EmployeesTimesPlanningExcelCreateDialog ExcelCreateDialog { get; set; }

        private Export.Attendance.EmployeesTimesPlanningExcelReport.EmployeesTimesPlanningExcelReportDialog TimesPlanningExcelReportDialog { get; set; }

        private EmployeeEditDialog EditDialog { get; set; }

        private EmployeesApplySettingsDialog EmployeesApplySettingsDialog { get; set; }

        private EmployeeCategorySelectionDialog EmployeeCategorySelectionDialog { get; set; }

        private SimpleClosingDateEditDialog SimpleClosingDateEditDialog { get; set; }

        private AssignedTotalizerEditDialog AssignedTotalizerEditDialog { get; set; }

        private EmployeeCourseAssignDialog EmployeeCourseAssignDialog { get; set; }

        private EmployeeRisksAndDevicesEditDialog EmployeeRisksAndDevicesEditDialog { get; set; }

        private EmployeeCoursesDialog EmployeeCoursesDialog { get; set; }

        private EmployeeEventsDialog EmployeeEventsDialog { get; set; }

        private EmployeeDueDatesDialog EmployeeDueDatesDialog { get; set; }

        private EmployeeHealthChecksDialog EmployeeHealthChecksDialog { get; set; }

        private EmployeeHealthCheckAssignDialog EmployeeHealthCheckAssignDialog { get; set; }

        private UserMessageEditDialog UserMessageEditDialog { get; set; }

        private ConfirmWithTextPhraseDialog ConfirmWithTextPhraseDialog { get; set; }

        private PaymentBatchCreationDialog PaymentBatchCreationDialog { get; set; }

        private AddEmployeesTagsDialog AddEmployeesTagsDialog { get; set; }

        private RemoveEmployeesTagsDialog RemoveEmployeesTagsDialog { get; set; }

        private EmployeeHistoriesDialog EmployeeHistoriesDialog { get; set; }

        /// <summary>
        ///     Controlador de tiempos.
        /// </summary>
        private readonly Helpers.TimerHelper _timer = new(800);

        /// <summary>
        ///     El indicador que controla la operación pendiente del control de tiempo.
        /// </summary>
        private TimerOperation _timerOperation;

        /// <summary>
        ///     Indicador de si mostrar un mensaje de confirmación de que se ha acabado de aplicar una operación.
        /// </summary>
        private bool _showToastOperationComplete;

        /// <summary>
        ///     Los elementos del menú de funciones del botón "Funciones".
        /// </summary>
        private IEnumerable<ContextMenuItemModel> FunctionsMenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();

        /// <summary>
        ///     Los elementos del menú de funciones del botón "Funciones RRHH".
        /// </summary>
        private IEnumerable<ContextMenuItemModel> HRFunctionsMenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();

        /// <summary>
        ///     Indica si la licencia incluye el módulo de RRHH y el usuario tiene autorización para acceder a él.
        /// </summary>
        private bool CanAccessHrModule
        {
            get
            {
                var auth = LoggedInUserState.State.AuthorizationsCatalog;
                return AppCommons.AppContext.License.HasHRModule && auth.HasAuthorization(47, 48);
            }
        }

        /// <summary>
        ///     Indica si el usuario tiene autorización para acceder a la empresa.
        /// </summary>
        private bool CanAccessCompany => LoggedInUserState.State.AuthorizationsCatalog.HasAuthorization(31, 32);

        /// <summary>
        /// The grid reference exists only after the first render, so column setup and the initial
        /// data push happen here. The first push passes loadChanges false, while later pushes from
        /// DataChanged pass true.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await SetupGridAsync();
                JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
            }
        }

        /// <summary>
        /// Handlers are attached before InitAsync runs. DataChanged may then fire before the grid
        /// is rendered, which is why HandleViewModelDataChanged uses JsGrid?. and
        /// OnAfterRenderAsync pushes the current data afterwards.
        /// </summary>
        protected override void OnInitialized()
        {
            ViewModel.Init();

            ViewModel.DataChanged += HandleViewModelDataChanged;
            ViewModel.BeforeDeleteItemsCallback += HandleBeforeDeleteItemsCallback;
            _timer.Elapsed += HandleTimerElapsed;
        }

        protected override async Task OnInitializedAsync()
        {
            AppCommons.ApplicationStateFacade.ShowSpinner();
            try
            {
                await ViewModel.InitAsync();
                SetupFunctionMenuItems();
                SetupHRFunctionMenuItems();
            }
            catch (Exception ex)
            {
                AppCommons.ApplicationStateFacade.ShowToastError(AppStrings.Error_LoadDataError);
            }
            finally
            {
                // The spinner is hidden through the timer even when initialization fails, so it
                // never stays up after an error toast.
                _timerOperation = TimerOperation.HideSpinner;
                _timer.StartOrReset(800);
            }
        }

        /// <summary>
        /// Makes the delete wait for the user. The returned task completes only when the phrase
        /// dialog closes. Any result other than Accept sets Cancelled on the event args before
        /// completing.
        /// </summary>
        private Task HandleBeforeDeleteItemsCallback(OnDeleteItemsEventArgs<EmployeeDataView> args)
        {
            if (ConfirmWithTextPhraseDialog is null) { return Task.CompletedTask; }

            var detail = "";
            // Builds one HTML line per entity. For example, ids 5 and 7 give "A [ID 5]<br/>B [ID
            // 7]<br/>", which is then placed into the confirmation message format.
            args.EntitiesToBeDeleted.ForEach(o => detail += $"{o.GetEntityDescription()} [ID {o.Id}]<br/>");

            detail = string.Format(MainStrings.EmployeesGridComponent_DeletionStrongConfirmMessage, detail);
            var tcs = new TaskCompletionSource();
            ConfirmWithTextPhraseDialog.Show(
                MainStrings.EmployeesGridComponent_DeleteEmployeeKeyPhrase,
                MainStrings.EmployeesGridComponent_FinalDeletionWarning,
                detail,
                dlg =>
                {
                    if (dlg != DialogResult.Ok) { args.Cancelled = true; }
                    tcs.SetResult();
                });

            return tcs.Task;
        }

        private void HandleCourseAssignDialogClosed(Zenrinia.Spa.Views.Components.Dialogs.DialogClosedResult result, IEnumerable<EmployeeCourse2> employeeCourse)
        {
            // Only an accepted dialog shows the saved toast. The grid is not reloaded.
            if (result != Zenrinia.Spa.Views.Components.Dialogs.DialogClosedResult.Saved) return;
            AppCommons.ApplicationStateFacade.ShowToastDataSaved();
        }

        private void HandleFunctionsButtonClicked()
        {
            // The element id must match the Id of the button in the markup. The menu opens under
            // the button: for X=20, Y=100, Height=32 it appears at (20, 132).
            BoundingClientRect clientRect = JsInterop.GetBoundingClientRect("as-employees__functions-button");
            FunctionsContextMenu.ShowAsync(clientRect.X, clientRect.Y + clientRect.Height);
        }

        private void HandleHRFunctionsButtonClicked()
        {
            BoundingClientRect clientRect = JsInterop.GetBoundingClientRect("as-employees__hr-functions-button");
            HRFunctionsContextMenu.ShowAsync(clientRect.X, clientRect.Y + clientRect.Height);
        }

        private void HandleFunctionsContextMenuClicked(ContextMenuItemModel item)
        {
            // CommandType is cast straight to the enum, so the values set in
            // SetupFunctionMenuItems must match these cases. Unmatched values, including None, do
            // nothing.
            var optionType = (FunctionsMenuItemType)item.CommandType;

            switch (optionType)
            {
                case FunctionsMenuItemType.AddTags:
                    AddEmployeeTags();
                    break;
                case FunctionsMenuItemType.CreateImportEmployeesTimesExcel:
                    EmployeesTimesPlanningExcelCreate();
                    break;
                case FunctionsMenuItemType.CreateEmployeesTimesPlanningReportExcel:
                    EmployeesTimesPlanningExcelReportCreate();
                    break;
                case FunctionsMenuItemType.ApplySettings:
                    EmployeeApplySettings();
                    break;
                case FunctionsMenuItemType.AssignAbsenceProof:
                    AssignAbcenseProofsToSelectedEmployees();
                    break;
                case FunctionsMenuItemType.AssignTotalizer:
                    AssignTotalizers();
                    break;
                case FunctionsMenuItemType.AssignExpensesClosingDate:
                    AssignExpensesClosingDate();
                    break;
                case FunctionsMenuItemType.AssignToEmployeeCategory:
                    AssignToEmployeeCategory();
                    break;
                case FunctionsMenuItemType.RemoveTags:
                    RemoveEmployeeTags();
                    break;
                case FunctionsMenuItemType.ShowEmployeeHistory:
                    ShowEmployeeHistory();
                    break;
                case FunctionsMenuItemType.SendUserMessage:
                    SendUserMessage();
                    break;
            }
        }

        private void HandleHRFunctionsContextMenuClicked(ContextMenuItemModel item)
        {
            // Same cast as the general menu; values come from SetupHRFunctionMenuItems, and
            // unmatched values are ignored.
            var optionType = (HRFunctionsMenuItemType)item.CommandType;

            switch (optionType)
            {
                case HRFunctionsMenuItemType.AssignNewEmployeeCourse:
                    AssignNewEmployeeCourse();
                    break;
                case HRFunctionsMenuItemType.AssignNewEmployeeHealthCheck:
                    AssignNewEmployeeHealthCheck();
                    break;
                case HRFunctionsMenuItemType.EmployeeCourses:
                    OpenEmployeeCourses();
                    break;
                case HRFunctionsMenuItemType.EmployeeDueDates:
                    OpenEmployeeDueDates();
                    break;
                case HRFunctionsMenuItemType.EmployeeEvents:
                    OpenEmployeeEvents();
                    break;
                case HRFunctionsMenuItemType.EmployeeHealthChecks:
                    OpenEmployeeHealthChecks();
                    break;
                case HRFunctionsMenuItemType.GeneratePayments:
                    GeneratePayments();
                    break;
                case HRFunctionsMenuItemType.WorkRisksAndProtectionDevices:
                    ShowWorkRisksAndProtectionDevices();
                    break;
                case HRFunctionsMenuItemType.PrintEmployeesCourses:
                    PrintEmployeesCourses();
                    break;
                case HRFunctionsMenuItemType.PrintProtectionDevicesDeliveryReport:
                    PrintProtectionDevicesDeliveryReport();
                    break;
            }
        }

        /// <summary>
        ///     Muestra el diálogo de generación de archivo Excel de fichajes laborales para los  empleados seleccionados.
        /// </summary>
        private void EmployeesTimesPlanningExcelCreate()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees)) { return; }
            ExcelCreateDialog?.Show(idEmployees);
        }

        private void EmployeesTimesPlanningExcelReportCreate()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees)) { return; }
            TimesPlanningExcelReportDialog?.Show(idEmployees, closedCallback: null);
        }

        /// <summary>
        /// Runs on every tick of the shared timer. The pending operation is copied and reset before
        /// any await, so each scheduled operation runs on one tick only. A reload schedules
        /// HideSpinner for a later tick from its finally block, so the spinner stays up about 800
        /// ms after the data is in.
        /// </summary>
        private async void HandleTimerElapsed()
        {
            var operation = _timerOperation;
            _timerOperation = TimerOperation.None;

            switch (operation)
            {
                case TimerOperation.ReloadGridData:
                    await ReloadGridDataAndHideSpinnerAsync();
                    break;
                case TimerOperation.HideSpinner:
                    AppCommons.ApplicationStateFacade.HideSpinner();
                    break;
            }

            // The completion toast fires on the first tick after the flag is set. For the bulk
            // actions that is the reload tick, after the data load has finished and before the
            // spinner is hidden.
            if (_showToastOperationComplete)
            {
                _showToastOperationComplete = false;
                AppCommons.ApplicationStateFacade.ShowToastOperationComplete();
            }
        }

        /// <summary>
        /// Reloads only when the value actually changes.
        /// </summary>
        private void HandleShowDismissedEmployeesCheckChanged(AsCheckBox a, bool value)
        {
            if (ViewModel.ShowDismissedEmployees != value)
            {
                ViewModel.ShowDismissedEmployees = value;
                StartReloadGridData();
            }
        }

        /// <summary>
        ///     Se lanza cuando se cambia el tipo de filtro por fecha.
        /// </summary>
        private void HandleDateFilterChanged(EmployeesDateFilter? dateFilter)
        {
            // No reload here. The dropdown and pickers are editable only while the date filter is
            // inactive, and the values take effect when the switch turns the filter on.
            if (ViewModel.DateFilterSelected != dateFilter)
            {
                ViewModel.DateFilterSelected = dateFilter;
            }
        }

        /// Se lanza cuando se cambia la fecha desde.
        private void HandleDateFilterFromChanged(DateTime? dateFrom)
        {
            if (ViewModel.DateFilterFrom != dateFrom)
            {
                ViewModel.DateFilterFrom = dateFrom;
            }
        }

        /// <summary>
        ///     Se lanza cuando se cambia la fecha hasta.
        /// </summary>
        private void HandleDateFilterToChanged(DateTime? dateTo)
        {
            if (ViewModel.DateFilterTo != dateTo)
            {
                ViewModel.DateFilterTo = dateTo;
            }
        }

        /// <summary>
        /// Turning the filter on requires a date filter type. While the filter is active, the type
        /// dropdown and the clear button are disabled, so the type still has a value when the user
        /// switches the filter off.
        /// </summary>
        private void HandleDateFilterActiveSwitchChanged(bool active)
        {
            if (ViewModel.DateFilterActive != active)
            {
                if (!ViewModel.DateFilterSelected.HasValue)
                {
                    AppCommons.ApplicationStateFacade.ShowToastInfo(MainStrings.EmployeesGridComponent_SelectDateFilterTypeAlert);
                }
                else
                {
                    ViewModel.DateFilterActive = active;
                    StartReloadGridData();
                }
            }
        }

        /// <summary>
        /// Always reloads, even when the tag selection is the same as before.
        /// </summary>
        private void HandleOnTagsSelectionChanged(IEnumerable<string> tags)
        {
            ViewModel.TagsFilter = tags;
            StartReloadGridData();
        }

        /// <summary>
        /// Needs no reload: the button is enabled only while the date filter is inactive, so the
        /// cleared values are not yet applied to the data.
        /// </summary>
        private void HandleClearFilterButtonClick()
        {
            ViewModel.DateFilterFrom = null;
            ViewModel.DateFilterTo = null;
            ViewModel.DateFilterSelected = null;
        }

        /// <summary>
        ///     Muestra el spinner y programa la recarga de los datos del grid, ocultando el spinner de operación en progreso al finalizar.
        /// </summary>
        private void StartReloadGridData()
        {
            AppCommons.ApplicationStateFacade.ShowSpinner();
            _timerOperation = TimerOperation.ReloadGridData;
            // Only one timer and one pending operation exist. Each call resets the 300 ms wait and
            // overwrites the pending operation, so bursts of filter changes collapse into one
            // reload. For example, three changes 100 ms apart give one reload about 300 ms after
            // the last change.
            _timer.StartOrReset(300);
        }

        /// <summary>
        /// Edit and Copy act on the single selected id. Delete passes every selected id, and the
        /// confirmation comes from HandleBeforeDeleteItemsCallback, subscribed on the view model.
        /// Exceptions from any branch go through RunAndCatch.
        /// </summary>
        private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            AppCommons.ApplicationStateFacade.RunAndCatch(() =>
            {
                switch (args.CommandType)
                {
                    case GridCommandType.Edit:
                        var idForEdit = JsGrid.GetSingleSelectedId();
                        var toEdit = ViewModel.GetItemForEdit(idForEdit);
                        OpenEditingWindow(toEdit);
                        break;
                    case GridCommandType.Copy:
                        var idForCopy = JsGrid.GetSingleSelectedId();
                        var toCopy = ViewModel.GetItemAsCopy(idForCopy);
                        OpenEditingWindow(toCopy);
                        break;
                    case GridCommandType.Add:
                        OpenEditingWindow(ViewModel.GetNewItemForEdit());
                        break;
                    case GridCommandType.Delete:
                        var idToDelete = JsGrid.GetSelectedIds();
                        ViewModel.DeleteItems(idToDelete);
                        break;
                }
            });
        }

        /// <summary>
        ///     Al crear cada columna. Realiza un ajuste manual de columnas (lo cual no evita el resto de ajustes generales del componente)
        /// </summary>
        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field is null) return;
            var field = args.Field;
            var column = args.Column;

            // Field names are the table descriptor's property names, matched with their first letter lowered. Any
            // field not listed gets 150px.
            column.Width = UtilFormat.ToLowerFirst(field.Name) switch
            {
                "id" => "70px",
                "badge1" or "code" => "100px",
                "dismissalDate" or
                        "idTimeProfile" or
                        "hiringDate" or
                        "idAccessProfile" or
                        "idAccessProfileTmc" or
                        "idCostCenter" or
                        "idRecalculationProfile"
                    => "140px",
                "firstName" or "lastName" => "200px",
                _ => "150px"
            };
        }

        /// <summary>
        ///     Al modificarse los datos del grid, vuelve a renderizarse.
        /// </summary>
        private Task HandleViewModelDataChanged()
        {
            // Pushes the full item array on every change. StateHasChanged then refreshes the
            // toolbar controls bound to the view model.
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
            StateHasChanged();
            return Task.CompletedTask;
        }

        /// <summary>
        ///     Recarga el estado de los empleados y muestra una operación de espera hasta que finalice renderizando de nuevo el grid y ocultando el spinner de operación en progreso.
        /// </summary>
        private async void StartTimedGridDataReload(IEnumerable<long> idEmployees = null)
        {
            AppCommons.ApplicationStateFacade.ShowSpinner();
            if (idEmployees is not null)
            {
                await EmployeesState.RefreshEntitiesAsync(idEmployees);
            }

            _timerOperation = TimerOperation.ReloadGridData;
            _timer.StartOrReset(200);
        }

        private void EmployeeApplySettings()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees)) { return; }
            EmployeesApplySettingsDialog?.Show(idEmployees, res =>
            {
                if (res != DialogClosedResult.Saved) { return; }
                StartTimedGridDataReload(idEmployees);
                // The flag is set synchronously after StartTimedGridDataReload returns at its
                // first await. The timer has not yet fired at that point, so the reload tick shows
                // the toast.
                _showToastOperationComplete = true;
            });
        }

        /// <summary>
        ///     Muestra el diálogo para asignar Justificantes de ausiencia a los empleados seleccionados
        /// </summary>
        private void AssignAbcenseProofsToSelectedEmployees()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees)) { return; }
            AbsenceProofsCreationDialog.ShowAsync(AppCommons.AppContext.IdCompany, idEmployees);
        }

        /// <summary>
        ///     Muestra el diálogo de edición masiva de totalizadores.
        /// </summary>
        private void AssignTotalizers()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees)) { return; }

            AssignedTotalizerEditDialog?.Show(idEmployees);
        }

        /// <summary>
        ///     Diálogo para establecer la fecha hasta la que no se permite la edición de gastos de empleado, o eliminar la misma.
        /// </summary>
        private void AssignExpensesClosingDate()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees)) { return; }

            SimpleClosingDateEditDialog?.Show(AppStrings.EmployeesGridComponent_ExpensesClosingDate, AppStrings.EmployeesGridComponent_ExpensesClosingDateWarnChanging, async (DialogClosedResult res, SimpleClosingDateEditDialogModel model) =>
            {
                if (res != DialogClosedResult.Saved) { return; }

                // ClosingDate is dereferenced with !, so an accepted model without a date throws
                // InvalidOperationException here.
                await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(State.RequestedOperationType.Processing,
                    async () =>
                    {
                        await EmployeeRpc.SetEmployeesExpensesLockingDateAsync(AppCommons.AppContext.IdCompany, idEmployees, model.ClosingDate!.Value, model.ForcePreviousDate);
                        _showToastOperationComplete = true;
                    });
                StartTimedGridDataReload(idEmployees);
            });
        }

        /// <summary>
        ///     Abre el diálogo para enviar un mensaje de usuario a los empleados seleccionados.
        /// </summary>
        private void SendUserMessage()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees)) { return; }
            UserMessageEditDialog?.Show(idEmployees, (res, entity) =>
            {
                if (res != DialogClosedResult.Saved) { return; }
                // The sent toast appears only when the dialog returns an entity with a positive
                // id; a null entity shows nothing.
                if (entity?.Id > 0)
                {
                    AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Commons_MessageSent, ToastMessageType.Success);
                }
            });
        }

        /// <summary>
        ///     Muestra el histórico de empleado.
        /// </summary>
        private async void ShowEmployeeHistory()
        {
            if (!TryGetSingleEmployeeSelectedOrShowToast(out var idEmployee)) { return; }

            var employee = await EmployeesState.GetEntityAsync(idEmployee, false);
            // Returns without a message when the employee is not in the shared state.
            if (employee is null) return;

            EmployeeHistoriesDialog?.Show(employee);
        }

        /// <summary>
        ///     Muestra el diálogo para eliminar etiquetas de empleado.
        /// </summary>
        private void RemoveEmployeeTags()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees))
            {
                return;
            }

            // Tag changes reload from state without refreshing the selected entities first, unlike
            // the settings and category actions.
            RemoveEmployeesTagsDialog?.Show(idEmployees, dlg =>
            {
                if (dlg == DialogClosedResult.Saved)
                {
                    StartReloadGridData();
                }
            });
        }

        /// <summary>
        ///     Muestra el diálogo para añadir etiquetas de empleado.
        /// </summary>
        private void AddEmployeeTags()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees))
            {
                return;
            }

            AddEmployeesTagsDialog?.Show(idEmployees, dlg =>
            {
                if (dlg == DialogClosedResult.Saved)
                {
                    StartReloadGridData();
                }
            });
        }

        /// <summary>
        ///     Muestra el diálogo de selección de categoría de empleado para asginar una categoría a múltiples empleados.
        /// </summary>
        private void AssignToEmployeeCategory()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees)) { return; }

            EmployeeCategorySelectionDialog?.Show(AppStrings.EmployeeGridComponent_AssignToCategory, false, async (res, model) =>
            {
                // Only Cancel stops here; every other dialog result proceeds with the assignment.
                if (res == DialogResult.Cancel) { return; }

                await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(State.RequestedOperationType.Processing,
                    async () =>
                    {
                        await EmployeeRpc.AssignToEmployeeCategoryAsync(AppCommons.AppContext.IdCompany, idEmployees, model.IdEmployeeCategory);

                        // Mirrors the server change in the cached employees so the tree nodes
                        // cache matches without a full refetch. A null category is stored as 0
                        // through GetValueOrDefault.
                        var employees = await EmployeesState.GetEntitiesAsync();
                        employees = employees.Where(o => idEmployees.Contains(o.Id)).ToList();
                        foreach (var employee in employees)
                        {
                            employee.IdEmployeeCategory = model.IdEmployeeCategory.GetValueOrDefault();
                        }

                        await EmployeesTreeNodesState.AddOrUpdateEmployeesInCacheAsync(employees);
                        // The toast flag is set only when the whole wrapped block completed.
                        _showToastOperationComplete = true;
                    });

                // Outside the wrapped block, so the selected employees are refreshed and the grid
                // reloaded after the wrapped operation returns, whatever its outcome.
                StartTimedGridDataReload(idEmployees);
            });
        }

        /// <summary>
        ///     Muestra el diálogo para asignar una revisión de salud a los empleados seleccionados.
        /// </summary>
        private void AssignNewEmployeeHealthCheck()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees)) { return; }
            // The new health check defaults to today in the current domain, with no attributes.
            var healthCheck = new EmployeeHealthCheck2 { Date = DateTime.Today, IdDomain = AppCommons.AppContext.IdDomain };
            EmployeeHealthCheckAssignDialog?.Show(idEmployees, healthCheck, Enumerable.Empty<EmployeeHealthCheckAttribute2>());
        }

        /// <summary>
        ///     Muestra el diálogo para asignar un curso de formación a los empleados seleccionados.
        /// </summary>
        private void AssignNewEmployeeCourse()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees)) { return; }
            EmployeeCourseAssignDialog?.Show(idEmployees);
        }

        private async void OpenEmployeeCourses()
        {
            if (!TryGetSingleEmployeeSelectedOrShowToast(out var idEmployee)) { return; };
            var employee = await EmployeesState.GetEntityAsync(idEmployee, false);
            EmployeeCoursesDialog?.Show(employee);
        }

        private async void OpenEmployeeDueDates()
        {
            if (!TryGetSingleEmployeeSelectedOrShowToast(out var idEmployee)) { return; };
            var employee = await EmployeesState.GetEntityAsync(idEmployee, false);
            EmployeeDueDatesDialog?.Show(employee);
        }

        private async void OpenEmployeeEvents()
        {
            if (!TryGetSingleEmployeeSelectedOrShowToast(out var idEmployee)) { return; };
            var employee = await EmployeesState.GetEntityAsync(idEmployee, false);
            EmployeeEventsDialog?.Show(employee);
        }

        private async void OpenEmployeeHealthChecks()
        {
            if (!TryGetSingleEmployeeSelectedOrShowToast(out var idEmployee)) { return; };
            var employee = await EmployeesState.GetEntityAsync(idEmployee, false);
            EmployeeHealthChecksDialog?.Show(employee);
        }

        /// <summary>
        ///     Muestra el diálogo de generación de lote de pagos.
        /// </summary>
        private void GeneratePayments()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees)) { return; }
            PaymentBatchCreationDialog?.Show(idEmployees);
        }

        /// <summary>
        ///     Genera e imprime el informe de cursos de los empleados seleccionados.
        /// </summary>
        private async void PrintEmployeesCourses()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees)) { return; }

            // The report id returned by the server opens the report window; failures are left to
            // RunWaitAndCatchAsync.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(State.RequestedOperationType.Processing, async () =>
            {
                ReportCreationResult result = await HRReportRpc.PrintEmployeesCoursesReportAsync(AppCommons.AppContext.IdCompany, idEmployees);
                UrlService.OpenReportWindow(result.ReportId);
            });
        }

        /// <summary>
        ///     Genera e imprime el informe de entrega de equipos de protección de los empleados seleccionados.
        /// </summary>
        private void PrintProtectionDevicesDeliveryReport()
        {
            if (!TryGetEmployeesSelectedOrShowToast(out var idEmployees)) { return; }
            DevicesDeliveryReportDialog?.Show(idEmployees);
        }

        /// <summary>
        ///     Muestra el editor riesgos y equipos del único empleado seleccionado.
        /// </summary>
        private void ShowWorkRisksAndProtectionDevices()
        {
            if (!TryGetSingleEmployeeSelectedOrShowToast(out var idEmployee)) { return; }
            EmployeeRisksAndDevicesEditDialog?.Show(idEmployee);
        }

        /// <summary>
        ///     Prepara los botones de la barra de herramientas de las funciones.
        /// </summary>
        private void SetupFunctionMenuItems()
        {
            var menuEmployeesTimesPlanningExcelCreate = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.CreateImportEmployeesTimesExcel,
                IconClass = CssClasses.Info("fas fa-download"),
                Text = AppStrings.EmployeesFunctionsMenuItemType_GenerateImportEmployeesTimesExcel
            };

            var menuEmployeesTimesPlanningReportExcelCreate = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.CreateEmployeesTimesPlanningReportExcel,
                IconClass = CssClasses.Info("fas fa-download"),
                Text = AppStrings.EmployeesFunctionsMenuItemType_ExportEmployeesTimesPlanningReportExcel
            };

            var menuSendUserMessage = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.SendUserMessage,
                IconClass = CssClasses.Info("fas fa-envelope"),
                Text = AppStrings.EmployeesFunctionsMenuItemType_SendUserMessage
            };

            var menuAssignToEmployeeCategory = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.AssignToEmployeeCategory,
                IconImage = CommonsIcons.Switch16,
                Text = AppStrings.EmployeesFunctionsMenuItemType_AssignToEmployeeCategory
            };

            var menuAddTags = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.AddTags,
                IconClass = CssClasses.Info("fas fa-tags"),
                Text = AppStrings.Commons_AddTags
            };

            var menuRemoveTags = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.RemoveTags,
                IconClass = CssClasses.Danger("fas fa-tags"),
                Text = AppStrings.Commons_RemoveTags
            };

            var menuEmployeeSettings = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.ApplySettings,
                IconImage = CommonsIcons.Settings16,
                Text = AppStrings.EmployeesFunctionsMenuItemType_ApplySettings
            };

            var menuAssignAbsentProof = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.AssignAbsenceProof,
                IconImage = CommonsIcons.Calendar16,
                Text = AppStrings.EmployeesFunctionsMenuItemType_AssignAbsenceProof
            };

            var menuExpensesClosingDate = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.AssignExpensesClosingDate,
                Text = AppStrings.EmployeesFunctionsMenuItemType_AssignExpensesClosingDate,
                IconImage = CommonsIcons.Lock16
            };

            var menuAssignTotalizers = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.AssignTotalizer,
                IconImage = CommonsIcons.Totalizer16,
                Text = AppStrings.EmployeesFunctionsMenuItemType_AssignTotalizer
            };

            var menuShowHistory = new ContextMenuItemModel
            {
                CommandType = (int)FunctionsMenuItemType.ShowEmployeeHistory,
                IconClass = "fas fa-history",
                Text = AppStrings.Commons_ShowChangeHistory
            };

            // A null entry hides that option. The expenses closing date entry exists only when the
            // license has the job module.
            var menus = new List<ContextMenuItemModel>
            {
                menuAssignAbsentProof,
                menuAssignTotalizers,
                menuSendUserMessage,
                ContextMenuItemModel.CreateSeparator(),

                menuAssignToEmployeeCategory,
                menuEmployeeSettings,
                AppCommons.AppContext.License.HasJobModule ? menuExpensesClosingDate : null,
                ContextMenuItemModel.CreateSeparator(),

                // Tags:
                menuAddTags,
                menuRemoveTags,

                // Otros
                menuShowHistory,

                // Tiempos y Excel:
                ContextMenuItemModel.CreateSeparator(),
                menuEmployeesTimesPlanningExcelCreate,
                menuEmployeesTimesPlanningReportExcelCreate,
            };

            // quitamos nulos: null significa no mostrar la opción al usuario 
            FunctionsMenuItems = menus.Where(o => o is not null).Select(o => o).ToArray();
        }

        /// <summary>
        ///     Prepara los botones de la barra de herramientas de las funciones con RRHH.
        /// </summary>
        private void SetupHRFunctionMenuItems()
        {
            // HR entries are disabled, not removed, when the user lacks the matching
            // authorization. Due dates and events carry no authorization check here.
            var auth = LoggedInUserState.State.AuthorizationsCatalog;
            var canViewEmployeeCourses = auth.HasAuthorization(57, 58);
            var canViewPayments = auth.HasAuthorization(63, 64);
            var canViewEmployeesHealthChecks = auth.HasAuthorization(53, 54);
            var canViewProtectionDevicesCatalog = auth.HasAuthorization(55, 56);

            var menuAssignNewEmployeeCourse = new ContextMenuItemModel
            {
                CommandType = (int)HRFunctionsMenuItemType.AssignNewEmployeeCourse,
                IconClass = CssClasses.Success("fas fa-plus-square"),
                Text = MainStrings.HREmployeesFunctionsMenuItemType_AssignNewEmployeeCourse,
                Disabled = !canViewEmployeeCourses
            };

            var menuAssignNewEmployeeHealthCheck = new ContextMenuItemModel
            {
                CommandType = (int)HRFunctionsMenuItemType.AssignNewEmployeeHealthCheck,
                IconClass = CssClasses.Success("fas fa-plus-square"),
                Text = MainStrings.HREmployeesFunctionsMenuItemType_AssignNewEmployeeHealthCheck,
                Disabled = !canViewEmployeesHealthChecks
            };

            var menuGeneratePayments = new ContextMenuItemModel
            {
                CommandType = (int)HRFunctionsMenuItemType.GeneratePayments,
                IconClass = CssClasses.Success("fas fa-money-check"),
                Text = MainStrings.HREmployeesFunctionsMenuItemType_GeneratePayments,
                Disabled = !canViewPayments
            };

            var menuEmployeeCourses = new ContextMenuItemModel
            {
                CommandType = (int)HRFunctionsMenuItemType.EmployeeCourses,
                IconClass = "fas fa-user-graduate",
                Text = MainStrings.HREmployeesFunctionsMenuItemType_EmployeeCourses,
                Disabled = !canViewEmployeeCourses
            };

            var menuEmployeeHealthChecks = new ContextMenuItemModel
            {
                CommandType = (int)HRFunctionsMenuItemType.EmployeeHealthChecks,
                IconClass = "fas fa-notes-medical",
                Text = MainStrings.HREmployeesFunctionsMenuItemType_EmployeeHealthChecks,
                Disabled = !canViewEmployeesHealthChecks
            };

            var menuEmployeeDueDates = new ContextMenuItemModel
            {
                CommandType = (int)HRFunctionsMenuItemType.EmployeeDueDates,
                IconClass = "fas fa-calendar-check",
                Text = MainStrings.HREmployeesFunctionsMenuItemType_DueDates,
            };

            var menuEmployeeEvents = new ContextMenuItemModel
            {
                CommandType = (int)HRFunctionsMenuItemType.EmployeeEvents,
                IconClass = "fas fa-calendar-day",
                Text = MainStrings.HREmployeesFunctionsMenuItemType_EmployeeEvents,
            };

            var menuRisksAndProtectionDevices = new ContextMenuItemModel
            {
                CommandType = (int)HRFunctionsMenuItemType.WorkRisksAndProtectionDevices,
                IconClass = "fas fa-user-shield",
                Text = MainStrings.HREmployeesFunctionsMenuItemType_WorkRisksAndProtectionDevices,
                Disabled = !canViewProtectionDevicesCatalog
            };

            var menuPrintEmployeesCourses = new ContextMenuItemModel
            {
                CommandType = (int)HRFunctionsMenuItemType.PrintEmployeesCourses,
                IconClass = "fas fa-print",
                Text = MainStrings.EmployeesGridComponent_EmployeesCoursesReport,
                Disabled = !canViewEmployeeCourses
            };

            var menuPrintProtectionDevicesDeliveryReport = new ContextMenuItemModel
            {
                CommandType = (int)HRFunctionsMenuItemType.PrintProtectionDevicesDeliveryReport,
                IconClass = "fas fa-print",
                Text = MainStrings.EmployeesGridComponent_PpeDeliveryForm,
                Disabled = !canViewProtectionDevicesCatalog
            };

            // Parent entry with no CommandType of its own; only its child items trigger actions.
            var menuPrints = new ContextMenuItemModel
            {
                Text = AppStrings.Commons_PrintsMenu,
                IconClass = "fas fa-print",
                Items = new List<ContextMenuItemModel>
                {
                    menuPrintEmployeesCourses,
                    menuPrintProtectionDevicesDeliveryReport
                }
            };

            var menus = new List<ContextMenuItemModel>
            {
                menuAssignNewEmployeeCourse,
                menuAssignNewEmployeeHealthCheck,
                menuGeneratePayments,
                ContextMenuItemModel.CreateSeparator(),

                menuEmployeeCourses,
                menuEmployeeHealthChecks,
                menuEmployeeEvents,
                menuEmployeeDueDates,
                menuRisksAndProtectionDevices,
                ContextMenuItemModel.CreateSeparator(),

                menuPrints,
            };

            // quitamos nulos: null significa no mostrar la opción al usuario 
            HRFunctionsMenuItems = menus.Where(o => o is not null).Select(o => o).ToArray();
        }

        /// <summary>
        ///     Abre la ventana de edición de un empleado.
        /// </summary>
        private void OpenEditingWindow(Employee2 entity)
        {
            EditDialog?.Show(entity);
        }

        /// <summary>
        /// Column widths are adjusted per field through HandleGridBaseColumnFromFieldCreated during
        /// setup.
        /// </summary>
        private async Task SetupGridAsync()
        {
            var grid = JsGrid;
            var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(typeof(EmployeeDataView));

            await grid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
        }

        private async Task ReloadGridDataAndHideSpinnerAsync()
        {
            try
            {
                await ViewModel.LoadDataFromStateAsync();
            }
            catch (Exception ex)
            {
                AppCommons.ApplicationStateFacade.ShowToastError(AppStrings.Error_LoadDataError);
            }
            finally
            {
                // Runs on success and on failure. The spinner is always scheduled to hide 800 ms
                // later.
                _timerOperation = TimerOperation.HideSpinner;
                _timer.StartOrReset(800);
            }
        }

        /// <summary>
        ///     Saca identificadores de los empleados seleccionados.
        ///     Si no hay ninguno seleccionado y se indica, muestra el toast que no hay ninguno sleccionado.
        /// </summary>
        /// <param name="idEmployees">Los identificadores de empleado que están seleccionados; vacío si no hay ninguno.</param>
        /// <param name="showToast">Indica si se muestra el toast.</param>
        /// <returns>TRUE si encuentra alguno. FALSE si no hay ninguno y se muestra el toast.</returns>
        public bool TryGetEmployeesSelectedOrShowToast(out IEnumerable<long> idEmployees, bool showToast = true)
        {
            idEmployees = Array.Empty<long>();
            var idSelected = GetIdSelectedEmployees();

            // With showToast false, an empty selection still returns true with an empty list, so
            // callers passing false must handle zero ids themselves. With showToast true, an empty
            // selection shows the toast and returns false.
            if (!idSelected.Any() & showToast)
            {
                AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Alert_Employees_SelectAtLeastOneEmployee);
                return false;
            }

            idEmployees = idSelected;
            return true;
        }

        /// <summary>
        ///     Saca identificadores de los empleados seleccionados.
        ///     Si no hay exactamente uno seleccionado, muestra un toast informando del error.
        /// </summary>
        /// <param name="idEmployee">El identificador de empleado, si está seleccionado sólo uno.</param>
        /// <returns>TRUE si únicamente hay un único empleado seleccionado, FALSE en caso contrario.</returns>
        public bool TryGetSingleEmployeeSelectedOrShowToast(out long idEmployee)
        {
            // Returns false with id 0 for both zero and several selected rows, each case with its
            // own toast.
            idEmployee = 0;

            var idSelected = GetIdSelectedEmployees();
            if (!idSelected.Any())
            {
                AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Alert_Employees_SelectAtLeastOneEmployee);
                return false;
            }
            else if (idSelected.Count() > 1)
            {
                AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Alert_Employees_SelectOnlyOneEmployee);
                return false;
            }

            idEmployee = idSelected.Single();
            return true;
        }

        /// <summary>
        ///     Devuelve los identificadores de los empleados seleccionados.
        /// </summary>
        public IEnumerable<long> GetIdSelectedEmployees() => JsGrid.GetSelectedIds();

        /// <summary>
        ///     Fuerza la recarga de los datos del grid.
        /// </summary>
        public void RequiredReloadData() => StartReloadGridData();

        /// <summary>
        ///     Libera los recursos utilizados.
        /// </summary>
        public void Dispose()
        {
            // Detaches handlers so the view model and timer no longer call into this component.
            // Elapsed is removed before the timer is disposed, so a pending tick cannot reach a
            // disposed component.
            ViewModel.DataChanged -= HandleViewModelDataChanged;
            ViewModel.Dispose();

            JsGrid?.Dispose();

            _timer.Elapsed -= HandleTimerElapsed;
            _timer.Dispose();
        }

        /// <summary>
        ///     Operaciones pendientes que el componente puede realizar cuando se dispara el timer.
        /// </summary>
        private enum TimerOperation
        {
            /// <summary>
            ///     El valor no especificado
            /// </summary>
            None = 0,

            /// <summary>
            ///     Ocultar el spinner en breves instantes
            /// </summary>
            HideSpinner = 1,

            /// <summary>
            ///     Recargar todos los datos del grid con un spinner y ocualtarlo al final
            /// </summary>
            ReloadGridData = 2,
        }

        /// <summary>
        ///     Los tipos de funciones que pueden aplicar sobre empleados.
        /// </summary>
        private enum FunctionsMenuItemType
        {
            /// <summary>
            /// Value 0 has no case in the menu handler, so clicks on items carrying it are ignored.
            /// </summary>
            None = 0,

            /// <summary>
            ///     Crear Excel para los fichajes laborales de los empleados seleccionados.
            /// </summary>
            CreateImportEmployeesTimesExcel = 1,

            AssignToEmployeeCategory = 2,

            /// <summary>
            ///     Asignar justificantes de ausencia a los empleados seleccionados 
            /// </summary>
            AssignAbsenceProof = 3,

            /// <summary>
            ///     Asignar totalizadores a los empleados seleccionados 
            /// </summary>
            AssignTotalizer = 4,

            /// <summary>
            ///     Asignar los parámetros a los empleados seleccionados.
            /// </summary>
            ApplySettings = 5,

            /// <summary>
            ///     Establecer la fecha de antigüedad de liquidación de gastos
            /// </summary>
            AssignExpensesClosingDate = 6,

            /// <summary>
            ///     Crear Excel de planificaciones de fichajes aplicado sobre los empleados seleccionados.
            /// </summary>
            CreateEmployeesTimesPlanningReportExcel = 7,

            /// <summary>
            ///     Enviar un mensaje de usuario al empleado.
            /// </summary>
            SendUserMessage = 8,

            /// <summary>
            ///     Añadir etiquetas.
            /// </summary>
            AddTags = 9,

            /// <summary>
            ///     Borrar etiqueta.
            /// </summary>
            RemoveTags = 10,

            /// <summary>
            ///     Mostrar el histórico del empleado.
            /// </summary>
            ShowEmployeeHistory = 11
        }

        /// <summary>
        ///     Los tipos de funciones que pueden aplicar sobre empleados con RRHH.
        /// </summary>
        private enum HRFunctionsMenuItemType
        {
            /// <summary>
            /// Value 0 has no case in the HR menu handler, so clicks on items carrying it are
            /// ignored.
            /// </summary>
            None = 0,

            /// <summary>
            ///     Asignar un curso para los empleados seleccionados.
            /// </summary>
            AssignNewEmployeeCourse = 1,

            /// <summary>
            ///     Generar lote de pagos.
            /// </summary>
            GeneratePayments = 2,

            /// <summary>
            ///     Entra a editar los cursos del empleado. Sólo disponible para un único empleado.
            /// </summary>
            EmployeeCourses = 3,

            /// <summary>
            ///     Entra a editar las revisiones de salud del empleado. Sólo disponible para un único empleado.
            /// </summary>
            EmployeeHealthChecks = 4,

            /// <summary>
            ///     Entra a editar los riesgos y los equipos de protección individual del empleado. Sólo disponible para un único empleado.
            /// </summary>
            WorkRisksAndProtectionDevices = 5,

            /// <summary>
            ///     Muestra el editor de eventos personales.
            /// </summary>
            EmployeeEvents = 6,

            /// <summary>
            ///     Muestra el editor de vencimientos de fechas.
            /// </summary>
            EmployeeDueDates = 7,

            /// <summary>
            ///     Imprime el informe de cursos de empleado para los seleccionados.
            /// </summary>
            PrintEmployeesCourses = 8,

            /// <summary>
            ///     Imprime el informe de entrega de equipos de protección para los seleccionados.
            /// </summary>
            PrintProtectionDevicesDeliveryReport = 9,

            /// <summary>
            ///     Asignar una revisión de salud a los empleados seleccionados.
            /// </summary>
            AssignNewEmployeeHealthCheck = 10,
        }
    }
}
