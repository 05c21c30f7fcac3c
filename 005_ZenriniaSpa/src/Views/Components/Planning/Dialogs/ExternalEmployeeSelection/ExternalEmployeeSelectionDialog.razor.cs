/*
 * Drives a modal that picks one employee for a given month. Show stores the caller's callback,
 * then loads planning units and employees through the application's wait-and-catch wrapper and
 * builds a fresh model from them. It then resets the focus flag and makes the dialog visible, so
 * the next render focuses the search box once. Confirm runs the validator and passes the selected
 * employee id to the callback; Cancel passes null; both then hide the dialog.
 */
using Microsoft.AspNetCore.Components;

using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Planning;

using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.ExternalEmployeeSelection;

public partial class ExternalEmployeeSelectionDialog : ComponentBase
{
    [Inject] private IAppCommonsService AppCommons { get; set; }
    [Inject] private IdProviderService IdProvider { get; set; }
    [Inject] private PlanningUnitsSharedStateService PlanningUnitsState { get; set; }
    [Inject] private EmployeesSharedStateService EmployeesState { get; set; }
    [Inject] private ICommonsJsInterop CommonsJs { get; set; }

    /// <summary>
    /// Set by every Show call and invoked at most once per opening, by Confirm or Cancel.
    /// </summary>
    private Action<DialogClosedEventArgs, long?> _callback;
    /// <summary>
    /// Makes OnAfterRender move focus only once per opening instead of on every re-render while
    /// typing.
    /// </summary>
    private bool _defaultFocusSet;

    private bool IsVisible { get; set; }

    private ExternalEmployeeSelectionModel Model { get; set; } = new();

    private Bases.Validation.AsFluentValidator Validator { get; set; }

    /// <summary>
    /// False whenever the model's filters have cleared the selection.
    /// </summary>
    private bool CanConfirm => Model.SelectedEmployeeItem != null;

    #region InternalLogic

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("search-filter")}", false);
        }
    }

    private void ConfirmDialog()
    {
        // A failed validation leaves the dialog open and the callback untouched.
        if (!Validator.Context.Validate())
        {
            return;
        }

        _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Ok), Model.SelectedEmployeeItem?.Value);
        Hide();
    }

    private void CancelDialog()
    {
        _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Cancel), null);
        Hide();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// The employee list is built with ToValueLabels(false) while planning units use the default
    /// overload; the model keeps year and month to filter employees by activity in that month.
    /// </summary>
    private async Task SetupModelAsync(int year, int month)
    {
        var planningUnits = await PlanningUnitsState.GetEntitiesAsync();
        var allEmployees = await EmployeesState.GetEntitiesAsync();
        Model = new ExternalEmployeeSelectionModel(allEmployees.ToValueLabels(false), planningUnits.ToValueLabels(), year, month);
    }

    #endregion InternalLogic

    /// <summary>
    /// The method is async void, so callers cannot await it and only learn the outcome through the
    /// callback.
    /// </summary>
    public async void Show(int year, int month, Action<DialogClosedEventArgs, long?> callback)
    {
        _callback = callback;

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                                                                     async () =>
                                                                     {
                                                                         await SetupModelAsync(year, month);
                                                                     });

        // Cleared after loading so the newly shown dialog gets focus on its next render.
        _defaultFocusSet = false;

        IsVisible = true;
        StateHasChanged();
    }
}
