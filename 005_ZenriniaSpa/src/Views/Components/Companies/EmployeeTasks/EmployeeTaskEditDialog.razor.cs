/*
 * Edits one employee task in a modal dialog. Show loads work risks and protection devices from
 * shared state, builds a fresh model holding the task's current selections, and then makes the
 * dialog visible. The user adds entries from a picker into two grids or removes the selected rows.
 * Confirming validates the form, copies the grid selections onto the task, saves it through the
 * shared tasks state and keeps the returned id. Confirming and cancelling both hide the dialog and
 * pass the result and the task to the callback given to Show.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeTasks;

public partial class EmployeeTaskEditDialog : ComponentBase
{
    [Inject]
    IAppCommonsService AppCommons { get; set; } = default!;

    [Inject]
    IdProviderService IdProvider { get; set; } = default!;

    [Inject]
    ICommonsJsInterop CommonsJs { get; set; } = default!;

    [Inject]
    ProtectionDevicesSharedStateService ProtectionDevicesState { get; set; } = default!;

    [Inject]
    WorkRisksSharedStateService WorkRisksState { get; set; } = default!;

    [Inject]
    EmployeeTasksSharedStateService EmployeeTasksState { get; set; } = default!;

    Action<DialogClosedResult, EmployeeTask2>? _closedCallback;

    bool IsVisible { get; set; }
    EmployeeTaskEditDialogModel Model { get; set; } = new();
    AsFluentValidator Validator { get; set; } = default!;
    AsSimpleGrid<LongValueLabel>? WorkRisksGrid { get; set; } = default;
    AsSimpleGrid<LongValueLabel>? ProtectionDevicesGrid { get; set; } = default;

    bool _defaultFocusSet;

    /// <summary>
    /// Focus moves to the "code" input once after each Show, because Show clears _defaultFocusSet
    /// and later renders skip this step.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("code")}", true);
        }
    }

    void HandleDeleteWorkRiskButtonClicked()
    {
        var selectedItem = WorkRisksGrid.SelectedItem;
        if (selectedItem is not null)
        {
            WorkRisksGrid.RemoveItem(selectedItem);
        }
    }

    /// <summary>
    /// The picker is cleared even when the risk is already in the grid, so picking a duplicate only
    /// resets the picker. Single throws unless the id occurs exactly once in Model.WorkRisks. The
    /// list is rebuilt sorted by label: adding "Noise" to ["Dust","Heat"] gives
    /// ["Dust","Heat","Noise"].
    /// </summary>
    void HandleAddWorkRiskButtonClicked()
    {
        if (Model.IdSelectedWorkRisk is not {} idTimetable)
        {
            return;
        }

        Model.IdSelectedWorkRisk = null;

        if (WorkRisksGrid.Items.Any(o => o.Value == idTimetable))
        {
            return;
        }

        var element = Model.WorkRisks.Where(o => o.Value == idTimetable).Single();
        var allItems = Model.SelectedWorkRisks.ToList();

        allItems.Add(element);

        Model.SelectedWorkRisks = allItems.OrderBy(o => o.Label).ToArray();
    }

    void HandleDeleteProtectionDeviceButtonClicked()
    {
        var selectedItem = ProtectionDevicesGrid.SelectedItem;
        if (selectedItem is not null)
        {
            ProtectionDevicesGrid.RemoveItem(selectedItem);
        }
    }

    /// <summary>
    /// Follows the same flow as adding a work risk: clear the picker, skip ids already in the grid,
    /// then rebuild the selection sorted by label.
    /// </summary>
    void HandleAddProtectionDeviceButtonClicked()
    {
        if (Model.IdSelectedProtectionDevice is not {} idTimetable)
        {
            return;
        }

        Model.IdSelectedProtectionDevice = null;

        if (ProtectionDevicesGrid.Items.Any(o => o.Value == idTimetable))
        {
            return;
        }

        var element = Model.ProtectionDevices.Where(o => o.Value == idTimetable).Single();
        var allItems = Model.SelectedProtectionDevices.ToList();

        allItems.Add(element);

        Model.SelectedProtectionDevices = allItems.OrderBy(o => o.Label).ToArray();
    }

    /// <summary>
    /// Failed validation or a non-null error from the wrapped save leaves the dialog open, so only
    /// a successful save closes it with Saved.
    /// </summary>
    async void ConfirmDialog()
    {
        if (!await Validator.ValidateAsync())
        {
            return;
        }

        var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
            async () => await SaveEmployeeTaskAsync()
        );

        if (error is not null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    /// <summary>
    /// An untouched form closes at once. Otherwise the dialog closes only if the user accepts the
    /// unsaved-changes prompt.
    /// </summary>
    void CancelDialog()
    {
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);

            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
            () => CloseAndNotify(DialogClosedResult.Cancel)
        );
    }

    async Task SaveEmployeeTaskAsync()
    {
        // The ids are ordered by label, so the stored order matches the grid order. Value! assumes
        // that every selected item carries a value.
        long[] selectedWorkRisks = Model.SelectedWorkRisks.OrderBy(o => o.Label).Select(o => o.Value!.Value).ToArray();
        long[] selectedProtectionDevices = Model.SelectedProtectionDevices.OrderBy(o => o.Label).Select(o => o.Value!.Value).ToArray();

        Model.EmployeeTask.SetWorkRisks(selectedWorkRisks);
        Model.EmployeeTask.SetProtectionDevices(selectedProtectionDevices);

        var savedEntity = await EmployeeTasksState.SaveEntityAsync(Model.EmployeeTask);

        // Copying the id back means the callback receives the id produced by the save.
        Model.EmployeeTask.Id = savedEntity.Id;
    }

    void CloseAndNotify(DialogClosedResult result)
    {
        // Hiding comes first, so the dialog is already closed when the callback runs.
        Hide();

        _closedCallback?.Invoke(result, Model.EmployeeTask);
    }

    void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    async Task LoadModelDataAsync(EmployeeTask2 employeeTask)
    {
        var workRisks = await WorkRisksState.GetEntitiesAsync();
        var protectionDevices = await ProtectionDevicesState.GetEntitiesAsync();

        // Replacing the whole model discards any edits left over from an earlier Show.
        Model = new EmployeeTaskEditDialogModel(employeeTask)
        {
            ProtectionDevices = protectionDevices.ToValueLabels(),
            WorkRisks = workRisks.ToValueLabels()
        };
        var idSelectedWorkRisks = employeeTask.GetWorkRisks();
        var idSelectedProtectionDevices = employeeTask.GetProtectionDevices();

        // Selections are found by filtering the loaded lists. Task ids missing from those lists
        // are dropped, and the order follows the loaded lists.
        Model.SelectedProtectionDevices = Model.ProtectionDevices.Where(o => idSelectedProtectionDevices.Contains(o.Value!.Value)).ToArray();
        Model.SelectedWorkRisks = Model.WorkRisks.Where(o => idSelectedWorkRisks.Contains(o.Value!.Value)).ToArray();
    }

    /// <summary>
    /// The callback and visibility are set only after loading finishes. Because the method is async
    /// void, callers cannot await it.
    /// </summary>
    public async void Show(EmployeeTask2 employeeTask, Action<DialogClosedResult, EmployeeTask2>? closedCallback = null)
    {
        _defaultFocusSet = false;
        IdProvider.Reset();

        await LoadModelDataAsync(employeeTask);

        _closedCallback = closedCallback;
        IsVisible = true;

        StateHasChanged();
    }
}
