/*
 * Code-behind for a Blazor band-shift planning view. The component hands loading, navigation and
 * edits to an injected view model and re-renders whenever the view model raises DataChanged.
 * Period, unit and simulation changes, and most functions-menu actions, first pass through
 * CanLeaveAsync, which asks before unsaved changes are left behind. Two Telerik context menus
 * carry the commands: a per-cell menu for external shifts and a functions menu. Each item's
 * integer CommandType is matched against the nested enums to pick the dialog or view-model call to
 * run.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Helpers;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Views.Components.Planning.Controls;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.ExternalEmployeeSelection;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningConfigurationSelection;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.PlannedShiftsGeneration;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.RepairBandShiftAnomalies;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings
{
    public partial class BandShiftsPlanningsComponent : Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Shared application services: the operation wrapper used for loading and processing, and
        /// the global confirm dialogs.
        /// </summary>
        [Inject]
        private IAppCommonsService AppCommons { get; set; }
        /// <summary>
        /// Used only to measure the functions button so its menu can be placed under it.
        /// </summary>
        [Inject]
        private ICommonsJsInterop JsInterop { get; set; }
        /// <summary>
        /// Holds the planning data, the selection state and every data operation this component
        /// triggers.
        /// </summary>
        [Inject]
        private BandShiftsPlanningsViewModel ViewModel { get; set; }

        /// <summary>
        /// Menu shown on right-click of an external shift cell; its one item's text is rewritten
        /// before each show.
        /// </summary>
        TelerikContextMenu<ContextMenuItemModel> CellContextMenu { get; set; }
        TelerikContextMenu<ContextMenuItemModel> FunctionsContextMenu { get; set; }
        
        /// <summary>
        /// Dialog references are called with ?. where they are opened, so a null reference silently
        /// skips the action.
        /// </summary>
        PlannedShiftsGenerationDialog PlannedShiftsGenerationDialog { get; set; }
        ExternalEmployeeSelectionDialog ExternalEmployeeSelectionDialog { get; set; }
        PlanningConfigurationSelectionDialog PlanningConfigurationSelectionDialog { get; set; }
        RepairBandShiftAnomaliesDialog RepairBandShiftAnomaliesDialog { get; set; }

        /// <summary>
        /// Both menus start empty so the markup can render before OnInitializedAsync builds the
        /// real items.
        /// </summary>
        private IEnumerable<ContextMenuItemModel> FunctionsMenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();
        private IEnumerable<ContextMenuItemModel> CellMenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();
        
        /// <summary>
        /// Runs before OnInitializedAsync, so the view model is initialised and subscribed before
        /// its async load starts.
        /// </summary>
        protected override void OnInitialized()
        {
            ViewModel.Init();
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        /// <summary>
        /// The load runs inside RunWaitAndCatchAsync under the LoadingData operation type, and the
        /// menus are built only after it has completed.
        /// </summary>
        protected override async Task OnInitializedAsync() {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () => {
                await ViewModel.InitAsync();
            });

            SetupCellMenuItems();
            SetupFunctionMenuItems();
        }

        /// <summary>
        /// If the chosen year equals SelectedYear, the handler returns before any prompt; otherwise
        /// it asks about unsaved changes and moves only when the user agrees.
        /// </summary>
        private async void HandleYearChanged(int year)
        {
            //Si no hay cambios, devolver el control
            if (ViewModel.SelectedYear == year)
                return;
            //Si hay cambios sin guardar preguntar y condicionar la ejecución
            if (!await CanLeaveAsync())
                return;
            //Ejecutar la operación
            AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                // Runs inside the LoadingData wrapper, like the other period moves.
                await ViewModel.MoveToYearAsync(year);
            });
        }
        /// <summary>
        /// Same flow as the year handler, compared against SelectedMonth.
        /// </summary>
        private async void HandleMonthChanged(int month)
        {
            //Si no hay cambios, devolver el control
            if (ViewModel.SelectedMonth == month)
                return;
            //Si hay cambios sin guardar preguntar y condicionar la ejecución
            if (!await CanLeaveAsync())
                return;
            //Ejecutar la operación
            AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                await ViewModel.MoveToMonthAsync(month);
            });
        }
        /// <summary>
        /// There is no equality shortcut here, so every click goes through the unsaved-changes
        /// check; the view-model method is passed as a method group.
        /// </summary>
        private async void HandlePreviousMonthClick()
        {
            //Si hay cambios sin guardar preguntar y condicionar la ejecución
            if (!await CanLeaveAsync())
                return;
            //Ejecutar la operación
            AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.MoveToPreviousMonthAsync);
        }
        private async void HandleNextMonthClick()
        {
            //Si hay cambios sin guardar preguntar y condicionar la ejecución
            if (!await CanLeaveAsync())
                return;
            //Ejecutar la operación
            AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.MoveToNextMonthAsync);
        }

        /// <summary>
        /// Pregunta al usuario en caso de cambios sin guardar y devuelve el resultado en función de la decisión del mismo.
        /// </summary>
        private async Task<bool> CanLeaveAsync()
        {
            //Si no hay cambios, devolver que puedo seguir
            if (!ViewModel.HasChanges())
                return true;
            //Preguntar al usuario si quiere abandonar la página sin guardar.
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            // On confirm, AcceptChanges is called on the planning data before the task completes,
            // so it has run by the time the awaiting caller resumes and moves on.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
            {
                //Aceptar los cambios
                ViewModel.CascadeData.PlanningData.AcceptChanges();
                tcs.SetResult(true);
            }, () =>
            {
                //Cancelar la operación
                tcs.SetResult(false);
            });
            //Esperar la respuesta
            return await tcs.Task;
        }

        /// <summary>
        /// Handles DataChanged; StateHasChanged only schedules a re-render, so the handler returns
        /// an already completed task.
        /// </summary>
        private Task HandleViewModelDataChanged()
        {
            StateHasChanged();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Saving uses the Processing operation type rather than LoadingData.
        /// </summary>
        private async void HandleSaveButtonClicked()
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, ViewModel.SaveAllDataAsync);
        }

        /// <summary>
        /// Unit and simulation changes skip the prompt when the id is unchanged; a null id is
        /// compared the same way. The unit is set synchronously, while the simulation change below
        /// is awaited.
        /// </summary>
        private async void HandleIdSelectedPlanningUnitChanged(long? idPlanningUnit)
        {
            //Comprobar si hubo cambio
            if (idPlanningUnit == ViewModel.IdSelectedPlanningUnit)
                return;
            //Comprobar si hay datos cambiados y no se han guardado. Y preguntar en ese caso.
            if (!await CanLeaveAsync())
                return;
            //Ejecutar la acción (si el usuario ha confirmado)
            ViewModel.SetIdSelectedPlanningUnit(idPlanningUnit);
        }

        private async void HandleIdSelectedPlanningSimulationChanged(long? idPlanningSimulation)
        {
            //Comprobar si hubo cambio
            if (idPlanningSimulation == ViewModel.IdSelectedPlanningSimulation)
                return;
            //Comprobar si hay datos cambiados y no se han guardado. Y preguntar en ese caso.
            if (!await CanLeaveAsync())
                return;
            //Ejecutar la acción (si el usuario ha confirmado)
            await ViewModel.SetIdSelectedPlanningSimulationAsync(idPlanningSimulation);
        }

        /// <summary>
        /// Holds the external shift whose context menu is currently open; DeleteExternalShift reads
        /// it.
        /// </summary>
        private PlannedBandShift2 _lastClickedExternalPlannedBandShift;
        /// <summary>
        /// The field is cleared first, so a right-click on an empty or non-external cell leaves it
        /// null and opens no menu.
        /// </summary>
        public void HandleCellContextMenuRequested(MouseEventArgs args, PlannedBandShift2 plannedBandShift, bool isExternalShift)
        {
            //Quitar cualquier asociado
            _lastClickedExternalPlannedBandShift = null;

            //Si no hay, salir
            if (plannedBandShift == null)
                return;

            //Si no es shift externo, no hay menú aún
            if (!isExternalShift)
                return;

            // The info lookup supplies the shift band code and planning unit. They are written
            // into the shared delete item's text, which is the same object held in CellMenuItems,
            // so the menu shows them when it opens.
            _lastClickedExternalPlannedBandShift = plannedBandShift;
            ExternalBandShiftInfo info = ViewModel.GetBandShiftInfo(plannedBandShift);
            //Actualizar el menú
            _deleteExternalShiftMenuItem.Text = string.Format(MainStrings.PlanningFunctions_DeleteExternalShiftOnUnit, info.ShiftBandCode, info.PlanningUnit);
            //mostrar el menú
            CellContextMenu.ShowAsync(args.ClientX, args.ClientY);
        }

        /// <summary>
        /// The menu opens at the button's bottom-left corner; for a button at Y 40 with Height 30,
        /// the menu's top is at 70.
        /// </summary>
        private void HandleFunctionsButtonClicked()
        {
            var rectCoords = JsInterop.GetBoundingClientRect("band-shifts-planning__functions-button");
            FunctionsContextMenu.ShowAsync(rectCoords.X, rectCoords.Y + rectCoords.Height);
        }

        /// <summary>
        /// The integer CommandType is compared with the CellMenuItemType values; only
        /// DeleteExternalShift triggers an action.
        /// </summary>
        private void HandleCellContextMenuClicked(ContextMenuItemModel item)
        {
            //Por ahora sólo está este elemento
            if (item.CommandType == (int)CellMenuItemType.DeleteExternalShift)
                DeleteExternalShift();
        }

        /// <summary>
        /// Each check is independent, but the enum values are distinct, so an item triggers at most
        /// one action. A separator or a None item matches none.
        /// </summary>
        private void HandleFunctionsContextMenuClicked(ContextMenuItemModel item)
        {
            if (item.CommandType == (int)FunctionsMenuItemType.AddExternalEmployee)
                AddExternalEmployee();

            if (item.CommandType == (int)FunctionsMenuItemType.AnomaliesCorrection)
                ShowAnomaliesCorrection();

            if (item.CommandType == (int)FunctionsMenuItemType.DeletePlannedBandShifts)
                DeletePlannedBandShifts();

            if (item.CommandType == (int)FunctionsMenuItemType.ExportToExcel)
                ExportToExcel();

            if (item.CommandType == (int)FunctionsMenuItemType.PlannedBandShiftsGeneration)
                GeneratePlannedBandShifts();
        }
        /// <summary>
        /// Returns quietly if no external shift was recorded by the last context-menu request.
        /// </summary>
        private void DeleteExternalShift()
        {
            if (_lastClickedExternalPlannedBandShift == null)
                return;

            PlannedBandShift2 plannedBandShift = _lastClickedExternalPlannedBandShift;
            ExternalBandShiftInfo info = ViewModel.GetBandShiftInfo(plannedBandShift);
            // The confirm text takes the band code, the planning unit and the employee name, in
            // that order.
            string dialogText = string.Format(MainStrings.BandShiftsPlanning_ConfirmDeleteExternalShift, info.ShiftBandCode, info.PlanningUnit, info.EmployeeName);
            AppCommons.GlobalDialogsState.ShowConfirm(dialogText,
                async () =>
                {
                    // The shift is captured when the confirm is shown, so a later right-click
                    // before confirming does not change which shift is removed.
                    await ViewModel.DeleteOrRemoveExternalBandShiftAsync(plannedBandShift);
                    // The view model's DataChanged is not relied on here; the component re-renders
                    // itself after the delete.
                    StateHasChanged();
                });
        }

        private async void ExportToExcel()
        {
            //Preguntar si se pueden guardar los datos
            if (!await CanLeaveAsync())
                return;
        }

        /// <summary>
        /// Anomaly correction takes two dialogs: first choose a planning configuration, preselected
        /// with the selected unit's default, and then open the repair dialog for the current
        /// period.
        /// </summary>
        private async void ShowAnomaliesCorrection()
        {
            //Preguntar si se pueden guardar los datos
            if (!await CanLeaveAsync())
                return;

            //Previamente debe elegirse una configuración
            long? idDefaultPlanningConfiguration = ViewModel.CascadeData.PlanningUnits.Where(o => o.Key == ViewModel.IdSelectedPlanningUnit).Select(o => o.Value.IdDefaultPlanningConfiguration).SingleOrDefault();
            // The default configuration comes from the PlanningUnits entry whose Key matches the
            // selected unit. SingleOrDefault gives null when no entry matches, so the dialog opens
            // with no preselection.
            PlanningConfigurationSelectionDialog?.Show(MainStrings.Planning_AnomaliesCorrection, idDefaultPlanningConfiguration, (dlg, idPlanningConfiguration) =>
            {
                // The chain stops unless the first dialog returned Ok and a unit is still
                // selected. The repair dialog then receives the unit, the simulation, the period
                // bounds, the chosen configuration and all planned band shifts.
                if (dlg.Result != DialogResult.Ok || ViewModel.IdSelectedPlanningUnit == null)
                    return;
                //Invocar el cálculo
                RepairBandShiftAnomaliesDialog?.Show(ViewModel.IdSelectedPlanningUnit.Value, ViewModel.IdSelectedPlanningSimulation, ViewModel.CascadeData.StartPeriod, ViewModel.CascadeData.EndPeriod, idPlanningConfiguration.Value, ViewModel.GetAllPlannedBandShifts(), dlg => {
                    // Data is reloaded only when the repair dialog returns Ok.
                    if (dlg.Result == DialogResult.Ok)
                        ViewModel.ReloadDataAsync();
                });
            });
        }

        /// <summary>
        /// Opens external-employee selection for the selected year and month. The employee is added
        /// to the view model only on Ok with a non-null id.
        /// </summary>
        private async void AddExternalEmployee()
        {
            //Preguntar si se pueden guardar los datos
            if (!await CanLeaveAsync())
                return;
            //Invocar el mantenimiento
            ExternalEmployeeSelectionDialog?.Show(ViewModel.SelectedYear, ViewModel.SelectedMonth, (r, idSelectedEmployee) =>
            {
                //Si se ha confirmado, agregar el empleado a la lista de personalizaciones.
                if (r.Result == DialogResult.Ok && idSelectedEmployee != null)
                    ViewModel.AddExternalEmployee((long)idSelectedEmployee);
            });
        }
        /// <summary>
        /// Generation needs a selected unit. If there is none, the method returns after the
        /// unsaved-changes prompt without opening the dialog.
        /// </summary>
        private async void GeneratePlannedBandShifts()
        {
            //Preguntar si se pueden guardar los datos
            if (!await CanLeaveAsync())
                return;

            if (ViewModel.IdSelectedPlanningUnit == null)
                return;

            //Invocar el cálculo
            PlannedShiftsGenerationDialog?.Show(ViewModel.IdSelectedPlanningUnit.Value, ViewModel.IdSelectedPlanningSimulation, ViewModel.SelectedYear, ViewModel.SelectedMonth, dlg =>
            {
                // Only Cancel skips the reload, so Ok or any other result reloads the data.
                if (dlg.Result == DialogResult.Cancel)
                    return;

                ViewModel.ReloadDataAsync();
            });
        }

        /// <summary>
        /// After the user confirms, the current planning is deleted under the Processing wrapper,
        /// and the reload starts once that awaited call finishes.
        /// </summary>
        private void DeletePlannedBandShifts()
        {
            AppCommons.GlobalDialogsState.ShowConfirm(MainStrings.Planning_ConfirmShiftsDeletion, async () =>
            {
                await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => 
                {
                    await ViewModel.DeleteCurrentPlanningAsync();
                });
                //Recargar los datos
                ViewModel.ReloadDataAsync();
            });
        }

        /// <summary>
        /// List order is display order: generation, anomaly correction, external employee, delete,
        /// a separator, then export. The export item is created with Disabled set.
        /// </summary>
        private void SetupFunctionMenuItems()
        {
            var addExternalEmployeeMenuItem = new ContextMenuItemModel() { CommandType = (int)FunctionsMenuItemType.AddExternalEmployee, IconClass = CssClasses.Success("fas fa-plus"), Text = MainStrings.PlanningFunctions_AddExternalEmployee };
            var anomaliesCorrectionMenuItem = new ContextMenuItemModel() { CommandType = (int) FunctionsMenuItemType.AnomaliesCorrection, IconClass = CssClasses.Warning("fas fa-wrench"), Text = MainStrings.PlanningFunctions_AnomaliesCorrection };
            var deletePlannedShifts = new ContextMenuItemModel() { CommandType = (int)FunctionsMenuItemType.DeletePlannedBandShifts, IconClass = CssClasses.Danger("fas fa-trash-alt"), Text = MainStrings.PlanningFunctions_DeletePlannedShifts };
            var exportToExcelMenuItem = new ContextMenuItemModel() { CommandType = (int)FunctionsMenuItemType.ExportToExcel, IconClass = CssClasses.Success("fas fa-file-excel"), Text = MainStrings.BandShiftsPlanningFunctions_ExportToExcel, Disabled = true};
            var plannedShiftsGenerationMenuItem = new ContextMenuItemModel() { CommandType = (int)FunctionsMenuItemType.PlannedBandShiftsGeneration, IconClass = CssClasses.Info("fas fa-cog"), Text = MainStrings.PlanningFunctions_PlanningShiftsGeneration };
            
            var data = new List<ContextMenuItemModel>()
            {
                plannedShiftsGenerationMenuItem,
                anomaliesCorrectionMenuItem,
                addExternalEmployeeMenuItem,
                deletePlannedShifts,
                ContextMenuItemModel.CreateSeparator(),
                exportToExcelMenuItem
            };

            // The null filter and identity Select leave the items unchanged; ToArray stores a
            // fixed array for the menu to bind to.
            FunctionsMenuItems = data.Where(o => o != null).Select(o => o).ToArray();
        }

        private void SetupCellMenuItems()
        {
            // The item starts with "?" placeholders. HandleCellContextMenuRequested replaces the
            // text with the real band code and unit before the menu is shown.
            _deleteExternalShiftMenuItem = new ContextMenuItemModel() { CommandType = (int)CellMenuItemType.DeleteExternalShift, IconClass = "fas fa-trash-alt as-color-danger", Text = string.Format(MainStrings.PlanningFunctions_DeleteExternalShiftOnUnit, "?", "?") };

            var data = new List<ContextMenuItemModel>()
            {
                _deleteExternalShiftMenuItem,
            };

            CellMenuItems = data.Where(o => o != null).Select(o => o).ToArray();
        }

        /// <summary>
        /// Builds a row key from the employee id and a "1"/"0" flag for whether that employee is
        /// the selected group employee. For id 42 this gives "42_1" when selected and "42_0"
        /// otherwise, so the key changes whenever the selection moves to or away from that row.
        /// </summary>
        private string GetGroupRowKey(long idEmployee)
        {
            var groupSelectedFlag = idEmployee == ViewModel.CascadeData.IdEmployeeGroupSelected ? "1" : "0";
            return idEmployee.ToString() + "_" + groupSelectedFlag;
        }

#region Private methods

        /// <summary>
        /// Kept as a field so that the context-menu handler can change the text of the same object
        /// the cell menu displays.
        /// </summary>
        private ContextMenuItemModel _deleteExternalShiftMenuItem;

#endregion Private methods

        /// <summary>
        /// These values are cast to int for ContextMenuItemModel.CommandType; None (0) matches no
        /// handler.
        /// </summary>
        enum CellMenuItemType
        {
            None = 0,
            DeleteExternalShift = 1,
        }

        /// <summary>
        /// Each value maps to one branch of HandleFunctionsContextMenuClicked.
        /// </summary>
        enum FunctionsMenuItemType
        {
            None = 0,
            PlannedBandShiftsGeneration = 1,
            AnomaliesCorrection = 2,
            AddExternalEmployee = 3,
            ExportToExcel = 4,
            DeletePlannedBandShifts = 5
        }
    }
}
