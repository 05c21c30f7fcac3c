/*
 * Dialog for editing one band shift model profile item. Show loads the band shift models of the
 * given planning unit, wraps the passed item in a new dialog model, stores the callback and makes
 * the dialog visible. On the next render, focus moves once to the band shift model input. Confirm
 * closes the dialog only after validation passes; Cancel closes it without validating. Both hide
 * the dialog and then pass the result and the item to the stored callback.
 */
namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModelProfileItems;

using Zenrinia.Spa.Views.Components.Dialogs;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Model;
using Services;
using Services.Application;
using State;
using State.Planning;
using State.PlanningWithBandShifts;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Validator = Zenrinia.Spa.Views.Bases.Validation.AsFluentValidator;

public sealed partial class BandShiftModelProfileItemEditDialog : ComponentBase
{
    private Action<DialogClosedResult, BandShiftModelProfileItem2> _closedCallback;
    /// <summary>
    /// Show clears this flag, so the first render after each opening focuses the input once and
    /// later renders leave the focus alone.
    /// </summary>
    private bool _defaultFocusSet;
    [Inject] private IdProviderService IdProvider { get; set; }
    [Inject] private ICommonsJsInterop CommonJs { get; set; }
    [Inject] public PlanningUnitsSharedStateService PlanningUnitsState { get; set; }
    [Inject] public BandShiftModelsSharedStateService BandShiftModelsSharedState { get; set; }
    [Inject] private IAppCommonsService AppCommons { get; set; }

    private bool IsVisible { get; set; }
    private Validator Validator { get; set; }
    private BandShiftModelProfileItemEditDialogModel Model { get; set; } = new BandShiftModelProfileItemEditDialogModel();

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!this._defaultFocusSet)
        {
            this._defaultFocusSet = true;
            this.CommonJs.FocusInputFromBlazor($"#{this.IdProvider.GetId("id-band-shift-model")}");
        }
    }

    private void ConfirmDialog()
    {
        // When validation fails, the dialog stays open and the callback is not called.
        if (this.Validator.Context.Validate() == false)
        {
            return;
        }

        this.CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {            
        this.CloseAndNotify(DialogClosedResult.Cancel);
    }

    private void Hide()
    {
        this.IsVisible = false;
        this.StateHasChanged();
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // The dialog is hidden before the callback runs, so the callback sees it already closed.
        this.Hide();
        // The callback gets the item instance that Show wrapped, with whatever the dialog's inputs
        // changed on it.
        this._closedCallback?.Invoke(result, this.Model.BandShiftModelProfileItem);
    }

    public async void Show(BandShiftModelProfileItem2 item, long idPlanningUnit, Action<DialogClosedResult, BandShiftModelProfileItem2> closedCallback = null)
    {
        this._defaultFocusSet = false;
        // The provider is reset on every opening, before OnAfterRender reads the id it uses for
        // focusing.
        this.IdProvider.Reset();
        BandShiftModel2[] bandShiftModels = [];
        // Only models whose IdPlanningUnit equals idPlanningUnit are offered; for example, with
        // idPlanningUnit 3, a model of unit 5 is dropped.
        var exception = await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            bandShiftModels = (await this.BandShiftModelsSharedState.GetEntitiesAsync()).Where(o => o.IdPlanningUnit == idPlanningUnit).ToArray());
        // If loading failed, the dialog stays hidden and the callback from this call is not
        // stored, so any earlier callback remains.
        if (exception != null)
        {
            return;
        }

        this.Model = new BandShiftModelProfileItemEditDialogModel(item)
        {
            BandShiftModelsForPlanningUnit = bandShiftModels.ToValueLabels()
        };

        this._closedCallback = closedCallback;

        this.IsVisible = true;

        this.StateHasChanged();
    }
}
