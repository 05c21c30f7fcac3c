/*
 * Runs a modal window where the user repairs band-shift anomalies: an injected view model supplies
 * the anomalous shifts and the candidate employees, and two script-backed grids show them side by
 * side. Show stores the close callback, loads data under a loading wait and makes the window
 * visible. The render that follows creates the grids, and OnAfterRenderAsync then configures and
 * fills them. The assign and remove buttons change the view model and then refresh both grids
 * through HandleViewModelDataChanged. Ok saves and reports Ok to the callback, Cancel reports
 * Cancel, and both hide the window.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.RepairBandShiftAnomalies
{
    public sealed class RepairBandShiftAnomaliesDialog:ComponentBase
    {
        #region Fields

        /// <summary>
        /// Set by Show and invoked once, on confirm or cancel, with the dialog result; when it is
        /// null, closing only hides the window.
        /// </summary>
        private Action<DialogClosedEventArgs> _callback;
        /// <summary>
        /// One-shot flag that Show sets after loading; OnAfterRenderAsync consumes it so the grids
        /// are set up only after a render has created them and captured their references.
        /// </summary>
        private bool _loadDataInGrid;

        #endregion

        #region Properties

        [Inject] private IAppCommonsService AppCommons { get; set; }

        [Inject] private RepairBandShiftAnomaliesViewModel ViewModel { get; set; }

        /// <summary>
        /// While false, BuildRenderTree emits nothing, so neither the window nor its grids exist.
        /// </summary>
        private bool IsVisible { get; set; }

        /// <summary>
        /// Assigned by the reference capture in BuildContent and null until the first visible
        /// render, which is why most uses go through null-conditional access.
        /// </summary>
        private JsGridBase<AnomalousBandShiftRow> JsGridShifts { get; set; }

        private JsGridBase<CandidateEmployeeRow> JsGridEmployees { get; set; }

        #endregion

        #region IndividualMethods

        /// <summary>
        /// Init runs before the subscription, so the view model can later push a grid refresh
        /// through DataChanged.
        /// </summary>
        protected override void OnInitialized()
        {
            ViewModel.Init();
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        /// <summary>
        /// firstRender is ignored; the flag marks the one render after Show whose grids still need
        /// setup and data.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (_loadDataInGrid)
            {
                // Cleared before awaiting, so renders that happen during setup do not start the
                // setup again.
                _loadDataInGrid = false;

                await SetupGridsAsync();

                // The first fill passes false as the second argument, where refreshes in
                // HandleViewModelDataChanged pass true.
                JsGridShifts?.SetDataSource(ViewModel.PlannedBandShiftsData.AnomalousBandShiftsDataSource.ToArray(), false);
                JsGridEmployees?.SetDataSource(ViewModel.VisibleCandidateEmployeesDataSource.ToArray(), false);      
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!IsVisible) return;

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "ShowMaximize", true);
            builder.AddAttribute(3, "IsMaximized", false);
            builder.AddAttribute(4, "CssClass", "repair-band-shift-anomalies-dialog as-window-flex-content");
            builder.AddAttribute(5, "IsVisible", IsVisible);
            // Two-way binding: if the window hides itself this way, IsVisible becomes false
            // without the callback being invoked.
            builder.AddAttribute(6, "IsVisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsVisible = value));
            builder.AddAttribute(7, "Title", (RenderFragment)(title => title.AddContent(0, MainStrings.RepairBandShiftAnomaliesDialog_Title)));
            builder.AddAttribute(8, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds the instruction text, the shifts grid and the employees grid, each with its own
        /// header, toolbar and footer, followed by the Ok and Cancel buttons.
        /// </summary>
        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "repair-band-shift-anomalies-dialog__container");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "repair-band-shift-anomalies-dialog__instructions");
            builder.AddContent(4, MainStrings.RepairBandShiftAnomaliesDialog_Instructions);
            builder.CloseElement();

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "repair-band-shift-anomalies-dialog__grids");

            // Uncovered shifts
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "repair-band-shift-anomalies-dialog__shifts-grid-container");

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "repair-band-shift-anomalies-dialog__shifts-grid-header");
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "repair-band-shift-anomalies-dialog__shifts-grid-header-title");
            builder.AddContent(13, AppStrings.Commons_UncoveredShifts);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "repair-band-shift-anomalies-dialog__shifts-grid as-grid__container");
            builder.OpenComponent<JsGridBase<AnomalousBandShiftRow>>(16);
            builder.AddAttribute(17, "GridId", "repair-band-shift-anomalies__shifts-grid");
            builder.AddAttribute(18, "ShowFilters", false);
            builder.AddAttribute(19, "ShowSelectColumn", false);
            builder.AddAttribute(20, "HideEditingToolBar", true);
            // Changing the shift selection refilters the employee list in the view model.
            builder.AddAttribute(21, "SelectionChanged", HandleJsGridShiftsSelectionChanged);
            builder.AddAttribute(22, "ShowGroupCommand", false);
            builder.AddAttribute(23, "CustomLeftToolBarActions", (RenderFragment)BuildShiftsToolBar);
            // Stores the rendered grid instance so that setup, data loading and selection queries
            // can reach it.
            builder.AddComponentReferenceCapture(24, value => JsGridShifts = (JsGridBase<AnomalousBandShiftRow>)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(25, "<div class=\"repair-band-shift-anomalies-dialog__shifts-grid-footer\"></div>");
            builder.CloseElement();

            // Assignable employees
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "repair-band-shift-anomalies-dialog__employees-grid-container");

            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "repair-band-shift-anomalies-dialog__employees-grid-header");
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "repair-band-shift-anomalies-dialog__employees-grid-header-title");
            builder.AddContent(32, MainStrings.RepairBandShiftAnomaliesDialog_AssignableEmployees);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "repair-band-shift-anomalies-dialog__employees-grid as-grid__container");
            builder.OpenComponent<JsGridBase<CandidateEmployeeRow>>(35);
            builder.AddAttribute(36, "GridId", "repair-band-shift-anomalies__employees-grid");
            builder.AddAttribute(37, "ShowFilters", false);
            // Only one employee can be selected, matching the GetSingleSelectedId calls in the
            // assign and remove handlers.
            builder.AddAttribute(38, "SingleSelection", true);
            builder.AddAttribute(39, "ShowSelectColumn", false);
            builder.AddAttribute(40, "HideEditingToolBar", true);
            builder.AddAttribute(41, "SelectionChanged", HandleJsGridEmployeesSelectionChanged);
            builder.AddAttribute(42, "ShowGroupCommand", false);
            builder.AddAttribute(43, "CustomLeftToolBarActions", (RenderFragment)BuildEmployeesToolBar);
            builder.AddComponentReferenceCapture(44, value => JsGridEmployees = (JsGridBase<CandidateEmployeeRow>)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(45, "<div class=\"repair-band-shift-anomalies-dialog__employees-grid-footer\"></div>");
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<DefaultWindowButtons>(46);
            builder.AddAttribute(47, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(48, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        /// <summary>
        /// Toolbar state is read at render time. Remove All is always enabled, while Remove is
        /// enabled only when a shift is selected; the selection handlers call StateHasChanged so
        /// this is re-evaluated.
        /// </summary>
        private void BuildShiftsToolBar(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsButton>(0);
            builder.AddAttribute(1, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleRemoveAllButtonClicked));
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(content => content.AddContent(0, AppStrings.Commons_RemoveAll)));
            builder.CloseComponent();

            builder.OpenComponent<AsButton>(3);
            builder.AddAttribute(4, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleRemoveButtonClicked));
            builder.AddAttribute(5, "IsEnabled", ViewModel.IsShiftSelected);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(content => content.AddContent(0, AppStrings.Commons_Remove)));
            builder.CloseComponent();
        }

        private void BuildEmployeesToolBar(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsButton>(0);
            builder.AddAttribute(1, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAutomaticAssignationButtonClicked));
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(content => content.AddContent(0, AppStrings.Commons_AutomaticAssignment)));
            builder.CloseComponent();

            builder.OpenComponent<AsButton>(3);
            builder.AddAttribute(4, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAssignButtonClicked));
            // Assign needs both a shift and an employee selected.
            builder.AddAttribute(5, "IsEnabled", ViewModel.IsShiftSelected && ViewModel.IsEmployeeSelected);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(content => content.AddContent(0, AppStrings.Commons_Assign)));
            builder.CloseComponent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The automatic assignment runs synchronously inside the processing wait, and the grids
        /// are refreshed once the wrapper has returned.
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

        private void HandleAssignButtonClicked()
        {
            // Every selected shift goes to the same single employee; for example, shifts 7 and 9
            // with employee 3 give the calls (7,3) and (9,3).
            var idAnomalousShifts = JsGridShifts.GetSelectedIds();
            var idEmployee = JsGridEmployees.GetSingleSelectedId();

            foreach (var idAnomalousShift in idAnomalousShifts)
                ViewModel.AssignAnomalousShiftToEmployee(idAnomalousShift, idEmployee);

            HandleViewModelDataChanged();
        }
        
        private void HandleRemoveButtonClicked()
        {
            // This button is enabled with only a shift selected, so idEmployee is whatever
            // GetSingleSelectedId returns when no employee is selected.
            var idAnomalousShifts = JsGridShifts.GetSelectedIds();
            var idEmployee = JsGridEmployees.GetSingleSelectedId();

            foreach (var idAnomalousShift in idAnomalousShifts)
                ViewModel.RemoveAnomalousShiftFromEmployee(idAnomalousShift, idEmployee);

            HandleViewModelDataChanged();
        }

        private void HandleRemoveAllButtonClicked()
        {
            // Ignores both grid selections and acts on every shift.
            ViewModel.RemoveAllEmployeesFromShifts();

            HandleViewModelDataChanged();
        }
        
        /// <summary>
        /// Gives each column built from a field a width of 100px; columns without a field keep
        /// their default width.
        /// </summary>
        private void HandleGridEmployeesBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field == null) return;

            const string customWidth = "100px";
            
            args.Column.Width = customWidth;
        }

        /// <summary>
        /// Same width rule as the employees grid, applied to the shifts grid.
        /// </summary>
        private void HandleGridShiftsBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field == null) return;

            const string customWidth = "100px";

            args.Column.Width = customWidth;
        }
        /// <summary>
        /// Returns early when the value is unchanged, which avoids an unneeded refilter; the grids
        /// are not refreshed from here.
        /// </summary>
        private void HandleIncludeAllEmployeesValueChanged(bool includeAllEmployees)
        {
            if (includeAllEmployees == ViewModel.IncludeAllEmployees) return;

            ViewModel.IncludeAllEmployees = includeAllEmployees;
            ViewModel.FilterEmployeesByTargetShifts();
        }
        /// <summary>
        /// Reloads both grids from the current view model data and rerenders, so the toolbar
        /// enabled states follow. It returns a completed task so the same method can serve as the
        /// DataChanged handler.
        /// </summary>
        private Task HandleViewModelDataChanged()
        {
            JsGridShifts?.SetDataSource(ViewModel.PlannedBandShiftsData.AnomalousBandShiftsDataSource.ToArray(), true);
            JsGridEmployees?.SetDataSource(ViewModel.VisibleCandidateEmployeesDataSource.ToArray(), true);
            
            StateHasChanged();

            return Task.CompletedTask;
        }
        /// <summary>
        /// Returns early if the grid has not been captured yet.
        /// </summary>
        private void HandleJsGridShiftsSelectionChanged()
        {
            if (JsGridShifts == null)
                return;

            var selectedIds = JsGridShifts.GetSelectedIds();

            // Always updated, even when the set of selected ids is the same.
            ViewModel.IsShiftSelected = JsGridShifts.HasSelection;

            // Compares the ids as sets. Previous [4,5] and new [5,4] have the same length and all
            // ids are contained, so there is no refilter; new [4] differs in length, so it
            // refilters.
            if (selectedIds.Length != ViewModel.IdShiftsSelected.Length ||
                selectedIds.Any(id => !ViewModel.IdShiftsSelected.Contains(id)))
            {
                ViewModel.IdShiftsSelected = selectedIds;

                ViewModel.FilterEmployeesByTargetShifts();
            }

            StateHasChanged();
        }

        private void HandleJsGridEmployeesSelectionChanged()
        {
            // False while the employees grid has not been captured.
            ViewModel.IsEmployeeSelected = JsGridEmployees?.HasSingleSelection ?? false;
            StateHasChanged();
        }

        /// <summary>
        /// Save, the Ok callback and Hide run in that order inside the wait. If saving throws, the
        /// callback and Hide are skipped and the window stays open.
        /// </summary>
        private async void ConfirmDialog() => await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing, async () =>
            {
                await ViewModel.SaveAssignedShiftsAsync();
                _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Ok));

                Hide();
            });

        /// <summary>
        /// Nothing is saved; the caller receives Cancel and the window closes.
        /// </summary>
        private void CancelDialog()
        {
            _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Cancel));
            Hide();
        }

        /// <summary>
        /// Only visibility changes; the view model keeps its loaded data and assignments.
        /// </summary>
        private void Hide()
        {
            IsVisible = false;

            StateHasChanged();
        }
        #endregion
        
        /// <summary>
        /// The employees grid is set up before the shifts grid. Each grid gets its row descriptor
        /// and the column handler that sets the widths.
        /// </summary>
        private async Task SetupGridsAsync()
        {
            await JsGridEmployees.SetupAsync(new CandidateEmployeeRowDescriptor(), HandleGridEmployeesBaseColumnFromFieldCreated);
            await JsGridShifts.SetupAsync(new AnomalousBandShiftRowDescriptor(), HandleGridShiftsBaseColumnFromFieldCreated);
        }
        
        /// <summary>
        /// The callback is stored before loading starts, so it is in place even if the load fails.
        /// </summary>
        public async void Show(long idPlanningUnit, long? idPlanningSimulation, DateTime periodStart, DateTime periodEnd, 
            long idPlanningConfiguration, IEnumerable<PlannedBandShift2> allPlannedBandShift, Action<DialogClosedEventArgs> callback)
        {
            _callback = callback;

            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                await ViewModel.InitDataAndLoadShiftRepairsData(idPlanningUnit, idPlanningSimulation, periodStart, periodEnd,
                    idPlanningConfiguration);

                // Reached only when loading finishes inside the lambda, so the grids are filled
                // only after a successful load.
                _loadDataInGrid = true;
            });
            
            // Set after the wait wrapper returns, whether or not the load reached the flag; the
            // rerender then creates the grids for OnAfterRenderAsync.
            IsVisible = true;

            StateHasChanged();
        }
    }
}
