/*
 * Shows a modal window with two JS grids, one of anomalous shifts and one of candidate employees,
 * where the user assigns or removes employees by hand or automatically and then saves or cancels.
 * Show loads the data through the view model inside the application's wait-and-catch wrapper,
 * raises a one-shot flag and makes the window visible. The next render creates the grids and
 * captures their references. OnAfterRenderAsync then sets up their columns and fills them.
 * Selection changes update view-model flags that enable the toolbar buttons, and every button
 * handler changes the view model and then refreshes both grids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts.RepairShiftAnomalies
{
    public sealed class RepairShiftAnomaliesDialog : ComponentBase
    {
        /// <summary>
        /// Stored by Show and invoked with Ok after a successful save or with Cancel; the
        /// null-conditional calls let Show be given no callback.
        /// </summary>
        private Action<DialogClosedEventArgs> _callback;

        /// <summary>
        /// One-shot flag set after the data load so that grid setup waits for a render in which the
        /// grid references have been captured.
        /// </summary>
        private bool _loadDataInGrid;

        #region PROPIEDADES INYECTADAS
        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private RepairShiftAnomaliesViewModel ViewModel { get; set; }
        #endregion


        #region PROPIEDADES LOCALES
        /// <summary>
        /// While false, BuildRenderTree emits nothing, so the grids leave the render tree and must
        /// be set up again on the next Show.
        /// </summary>
        private bool IsVisible { get; set; }
        #endregion


        #region PROPIEDADES DE "COMPONENTES"
        /// <summary>
        /// Assigned by AddComponentReferenceCapture during rendering; null until the window has
        /// rendered visibly at least once.
        /// </summary>
        private JsGridBase<AnomalousShiftRow> JsGridShifts { get; set; }
        private JsGridBase<ShiftCandidateEmployeeRow> JsGridEmployees { get; set; }
        #endregion

        #region EVENTOS DE COMPONENTE   
        /// <summary>
        /// Init runs before the DataChanged subscription, and that event refreshes both grids from
        /// the view model.
        /// </summary>
        protected override void OnInitialized()
        {
            ViewModel.Init();
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (_loadDataInGrid)
            {
                // The flag is cleared before the first await so that a render finishing during
                // setup cannot start a second setup.
                _loadDataInGrid = false;
                // Setup must come before SetDataSource so the columns exist when the rows arrive;
                // preserveSelection is false because freshly set-up grids have no selection to
                // keep.
                await SetupGridsAsync();

                if (JsGridShifts is not null)
                    JsGridShifts.SetDataSource(ViewModel.PlannedShiftsData.AnomalousShiftsDataSource.ToArray(), preserveSelection: false);

                if (JsGridEmployees is not null)
                    JsGridEmployees.SetDataSource(ViewModel.VisibleCandidateEmployeesDataSource.ToArray(), preserveSelection: false);
            }
        }
        #endregion

        #region EVENTOS DE INTERFAZ DE USUARIO

        /// <summary>
        /// The assignment runs synchronously inside the wrapper to get its processing indicator,
        /// and the grids are refreshed only after the wrapper returns.
        /// </summary>
        private async void HandleAutomaticAssignationButtonClicked()
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, () =>
            {
                ViewModel.AssignAutomaticallyEmployeesToAnomalousShifts();
                return Task.CompletedTask;
            });

            HandleViewModelDataChanged();
        }

        /// <summary>
        /// Assigns every selected shift to the single selected employee, one view-model call per
        /// shift. For example, shifts 5, 7 and 9 with employee 42 make three calls, followed by one
        /// refresh. The button is enabled only when a shift and exactly one employee are selected.
        /// </summary>
        private void HandleAssignButtonClicked()
        {
            long[] idShifts = JsGridShifts.GetSelectedIds();
            long idEmployee = JsGridEmployees.GetSingleSelectedId();

            foreach (long idShift in idShifts)
                ViewModel.AssignAnomalousShiftToEmployee(idShift, idEmployee);

            HandleViewModelDataChanged();
        }

        /// <summary>
        /// Mirrors the assign handler and takes the single selected employee as well, though the
        /// Remove button is enabled by shift selection alone.
        /// </summary>
        private void HandleRemoveButtonClicked()
        {
            long[] idShifts = JsGridShifts.GetSelectedIds();
            long idEmployee = JsGridEmployees.GetSingleSelectedId();

            foreach (long idShift in idShifts)
                ViewModel.RemoveAnomalousShiftFromEmployee(idShift, idEmployee);

            HandleViewModelDataChanged();
        }

        /// <summary>
        /// Needs no selection, so its button is never disabled.
        /// </summary>
        private void HandleRemoveAllButtonClicked()
        {
            ViewModel.RemoveAllEmployeesFromShifts();

            HandleViewModelDataChanged();
        }

        /// <summary>
        /// Columns created without a field keep their default width; field-backed employee columns
        /// are fixed at 100px.
        /// </summary>
        private void HandleGridEmployeesBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field is null)
                return;

            args.Column.Width = "100px";
        }

        /// <summary>
        /// Same width rule as the employee grid, applied to the shift grid's columns.
        /// </summary>
        private void HandleGridShiftsBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field is null)
                return;

            args.Column.Width = "100px";
        }

        /// <summary>
        /// Null-conditional because DataChanged can fire while the dialog is hidden and the grids
        /// are not captured. StateHasChanged re-renders the toolbars so their IsEnabled values
        /// follow the view-model flags.
        /// </summary>
        private Task HandleViewModelDataChanged()
        {
            JsGridShifts?.SetDataSource(ViewModel.PlannedShiftsData.AnomalousShiftsDataSource.ToArray());

            JsGridEmployees?.SetDataSource(ViewModel.VisibleCandidateEmployeesDataSource.ToArray());

            StateHasChanged();

            return Task.CompletedTask;
        }

        private void HandleJsGridShiftsSelectionChanged()
        {
            if (JsGridShifts is null)
                return;

            long[] selectedIds = JsGridShifts.GetSelectedIds();
            // The flag is updated on every selection change, even when the selected set is
            // unchanged.
            ViewModel.IsShiftSelected = JsGridShifts.HasSelection;

            // Compares the selection as a set. Previous {5, 7} against new [7, 5] has the same
            // length and every id is contained, so there is no refilter. New [5] differs in
            // length, so the employee list is filtered again for the new target shifts.
            if (selectedIds.Length != ViewModel.IdShiftsSelected.Length || selectedIds.Any(id => !ViewModel.IdShiftsSelected.Contains(id)))
            {
                ViewModel.IdShiftsSelected = selectedIds;
                ViewModel.FilterEmployeesByTargetShifts();
            }

            StateHasChanged();
        }

        private void HandleJsGridEmployeesSelectionChanged()
        {
            // True only for exactly one selected row, which matches the GetSingleSelectedId call
            // in the assign and remove handlers.
            ViewModel.IsEmployeeSelected = JsGridEmployees?.HasSingleSelection ?? false;

            StateHasChanged();
        }

        private async void ConfirmDialog()
        {
            // The callback and Hide come after the awaited save in the same lambda, so an
            // exception from SaveAssignedShiftsAsync skips both and the dialog stays open.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                await ViewModel.SaveAssignedShiftsAsync();

                _callback?.Invoke(new(DialogResult.Ok));
                Hide();
            });
        }

        private void CancelDialog()
        {
            // Nothing is saved; the caller is told Cancel and the window is removed.
            _callback?.Invoke(new(DialogResult.Cancel));
            Hide();
        }
        #endregion

        #region MÉTODOS PRIVADOS
        private void Hide()
        {
            IsVisible = false;
            // Re-renders so BuildRenderTree sees IsVisible false and emits nothing.
            StateHasChanged();
        }

        /// <summary>
        /// Uses the references captured during the last render, so it can only run from
        /// OnAfterRenderAsync after a visible render.
        /// </summary>
        private async Task SetupGridsAsync()
        {
            // Employees grid
            await JsGridEmployees.SetupAsync(new ShiftCandidateEmployeeRowDescriptor(), HandleGridEmployeesBaseColumnFromFieldCreated);

            // Shifts grid
            await JsGridShifts.SetupAsync(new AnomalousShiftRowDescriptor(), HandleGridShiftsBaseColumnFromFieldCreated);
        }
        #endregion


        #region MÉTODOS PÚBLICOS
        /// <summary>
        /// The callback is stored before loading. The grid flag is set inside the wrapper only once
        /// the load has completed, and the following StateHasChanged triggers the render that
        /// creates the grids and then OnAfterRenderAsync.
        /// </summary>
        public async void Show(long idPlanningUnit,
                               long? idPlanningSimulation,
                               DateTime periodStart,
                               DateTime periodEnd,
                               long idPlanningConfiguration,
                               IEnumerable<PlannedShift2> allPlannedShifts,
                               Action<DialogClosedEventArgs> callback)
        {
           _callback = callback;

            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                await ViewModel.InitDataAndLoadShiftRepairsData(idPlanningUnit, idPlanningSimulation, periodStart, periodEnd, idPlanningConfiguration);
                _loadDataInGrid = true;
            });

            IsVisible = true;
            StateHasChanged();
        }
        #endregion

        #region MARKUP DEL COMPONENTE
        /// <summary>
        /// Sequence numbers are written by hand and must stay unique and unchanged between renders
        /// for diffing to work. The window can set IsVisible through IsVisibleChanged, which hides
        /// it without invoking _callback.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!IsVisible)
                return;

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "ShowMaximize", true);
            builder.AddAttribute(3, "IsMaximized", false);
            builder.AddAttribute(4, "CssClass", "repair-band-shift-anomalies-dialog as-window-flex-content");
            builder.AddAttribute(5, "IsVisible", IsVisible);
            builder.AddAttribute(6, "IsVisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsVisible = value));
            builder.AddAttribute(7, "Title", (RenderFragment)(title => title.AddContent(8, MainStrings.RepairBandShiftAnomaliesDialog_Title)));
            builder.AddAttribute(9, "Content", (RenderFragment)BuildWindowContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// Lays out the instructions, then a shifts column and an employees column, each with a
        /// header, grid and footer, then the OK and Cancel buttons. Gaps in the numbering (36–45,
        /// 68–77) belong to the toolbar fragments rendered inside the grids.
        /// </summary>
        private void BuildWindowContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "repair-band-shift-anomalies-dialog__container");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "repair-band-shift-anomalies-dialog__instructions");
            builder.AddContent(14, MainStrings.RepairBandShiftAnomaliesDialog_Instructions);
            builder.CloseElement();

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "repair-band-shift-anomalies-dialog__grids");

            // Shifts grid
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "repair-band-shift-anomalies-dialog__shifts-grid-container");

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "repair-band-shift-anomalies-dialog__shifts-grid-header");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "repair-band-shift-anomalies-dialog__shifts-grid-header-title");
            builder.AddContent(24, AppStrings.Commons_UncoveredShifts);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "repair-band-shift-anomalies-dialog__shifts-grid as-grid__container");
            // No SingleSelection attribute is passed, so several shifts can be selected and
            // handled in one click.
            builder.OpenComponent<JsGridBase<AnomalousShiftRow>>(28);
            builder.AddAttribute(29, "GridId", "repair-band-shift-anomalies__shifts-grid");
            builder.AddAttribute(30, "ShowFilters", false);
            builder.AddAttribute(31, "ShowSelectColumn", false);
            builder.AddAttribute(32, "HideEditingToolBar", true);
            builder.AddAttribute(33, "SelectionChanged", HandleJsGridShiftsSelectionChanged);
            builder.AddAttribute(34, "ShowGroupCommand", false);
            builder.AddAttribute(35, "CustomLeftToolBarActions", (RenderFragment)BuildShiftsGridToolBar);
            // Captures the instance that SetupGridsAsync and every SetDataSource call go through.
            builder.AddComponentReferenceCapture(46, reference => JsGridShifts = (JsGridBase<AnomalousShiftRow>)reference);
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(47, "<div class=\"repair-band-shift-anomalies-dialog__shifts-grid-footer\"></div>");
            builder.CloseElement();

            // Employees grid
            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "repair-band-shift-anomalies-dialog__employees-grid-container");

            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "repair-band-shift-anomalies-dialog__employees-grid-header");
            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "repair-band-shift-anomalies-dialog__employees-grid-header-title");
            builder.AddContent(55, MainStrings.RepairBandShiftAnomaliesDialog_AssignableEmployees);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "repair-band-shift-anomalies-dialog__employees-grid as-grid__container");
            // SingleSelection keeps the employee grid to one row, which the single-id calls in the
            // handlers rely on.
            builder.OpenComponent<JsGridBase<ShiftCandidateEmployeeRow>>(59);
            builder.AddAttribute(60, "GridId", "repair-band-shift-anomalies__employees-grid");
            builder.AddAttribute(61, "ShowFilters", false);
            builder.AddAttribute(62, "SingleSelection", true);
            builder.AddAttribute(63, "ShowSelectColumn", false);
            builder.AddAttribute(64, "HideEditingToolBar", true);
            builder.AddAttribute(65, "SelectionChanged", HandleJsGridEmployeesSelectionChanged);
            builder.AddAttribute(66, "ShowGroupCommand", false);
            builder.AddAttribute(67, "CustomLeftToolBarActions", (RenderFragment)BuildEmployeesGridToolBar);
            builder.AddComponentReferenceCapture(78, reference => JsGridEmployees = (JsGridBase<ShiftCandidateEmployeeRow>)reference);
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(79, "<div class=\"repair-band-shift-anomalies-dialog__employees-grid-footer\"></div>");
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<DefaultWindowButtons>(81);
            builder.AddAttribute(82, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(83, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        /// <summary>
        /// Remove all is always enabled; Remove is enabled by ViewModel.IsShiftSelected, read on
        /// each render.
        /// </summary>
        private void BuildShiftsGridToolBar(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsButton>(36);
            builder.AddAttribute(37, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleRemoveAllButtonClicked));
            builder.AddAttribute(38, "ChildContent", (RenderFragment)(content => content.AddContent(39, AppStrings.Commons_RemoveAll)));
            builder.CloseComponent();

            builder.AddMarkupContent(40, " ");

            builder.OpenComponent<AsButton>(41);
            builder.AddAttribute(42, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleRemoveButtonClicked));
            builder.AddAttribute(43, "IsEnabled", ViewModel.IsShiftSelected);
            builder.AddAttribute(44, "ChildContent", (RenderFragment)(content => content.AddContent(45, AppStrings.Commons_Remove)));
            builder.CloseComponent();
        }

        /// <summary>
        /// Automatic assignment is always enabled; Assign needs a shift selection and exactly one
        /// selected employee.
        /// </summary>
        private void BuildEmployeesGridToolBar(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsButton>(68);
            builder.AddAttribute(69, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAutomaticAssignationButtonClicked));
            builder.AddAttribute(70, "ChildContent", (RenderFragment)(content => content.AddContent(71, AppStrings.Commons_AutomaticAssignment)));
            builder.CloseComponent();

            builder.AddMarkupContent(72, " ");

            builder.OpenComponent<AsButton>(73);
            builder.AddAttribute(74, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAssignButtonClicked));
            builder.AddAttribute(75, "IsEnabled", ViewModel.IsShiftSelected && ViewModel.IsEmployeeSelected);
            builder.AddAttribute(76, "ChildContent", (RenderFragment)(content => content.AddContent(77, AppStrings.Commons_Assign)));
            builder.CloseComponent();
        }
        #endregion
    }
}
