/*
 * Edits one band-shift demand rule item in a Blazor dialog. Show loads the shift bands from shared
 * state, wraps the given item in a new model, stores the callback and makes the dialog visible.
 * After that, the next render moves focus to the shift-band input. Confirm closes with Saved only
 * when validation passes, while Cancel closes at once. Either way the dialog hides first and then
 * hands the model's item, the same object passed to Show, to the callback.
 */
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Extensions;
using Zenrinia.Grpc.Model.PlanningWithBandShifts;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftDemandRuleItems;

public partial class BandShiftDemandRuleItemEditDialog : ComponentBase
{
    #region injections

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; }

    [Inject]
    private ShiftBandsSharedStateService ShiftBandsState { get; set; }

    #endregion
    #region fields and properties

    private BandShiftDemandRuleItemEditDialogModel Model { get; set; } = new BandShiftDemandRuleItemEditDialogModel();

    private bool IsVisible { get; set; }

    private AsFluentValidator Validator { get; set; }

    private Action<DialogClosedResult, BandShiftDemandRuleItem2> _closedCallback;
    private bool _defaultFocusSet = false;

    #endregion
    #region lifecycle

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // The flag limits focusing to the first render after each Show, so later re-renders do not
        // steal focus while the user types.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;

            // The selector is a "#" followed by the id IdProvider gives for the shift-band key.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("id-shift-band")}", true);
        }
    }

    private async Task LoadModelDataAsync(BandShiftDemandRuleItem2 item)
    {
        var bands = await ShiftBandsState.GetEntitiesAsync();

        Model = new BandShiftDemandRuleItemEditDialogModel(item)
        {
            ShiftBands = bands.ToValueLabels(),
        };
    }

    #endregion
    #region public methods

    /// <summary>
    /// Being async void, callers cannot await this method, and the dialog appears only after the
    /// bands have loaded. With no callback, closing notifies no one.
    /// </summary>
    public async void Show(BandShiftDemandRuleItem2 item, Action<DialogClosedResult, BandShiftDemandRuleItem2> closedCallback = null)
    {
        _defaultFocusSet = false;

        IdProvider.Reset();

        await LoadModelDataAsync(item);

        _closedCallback = closedCallback;

        IsVisible = true;

        // A re-render is requested explicitly because this runs outside the component's own event
        // handling.
        StateHasChanged();
    }

    #endregion
    #region private methods

    private void ConfirmDialog()
    {
        // On failure the dialog stays open and the callback is not called.
        if (!Validator.Context.Validate())
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        CloseAndNotify(DialogClosedResult.Cancel);
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();

        // On Cancel the callback gets the same item object back, with no copy restored.
        _closedCallback?.Invoke(result, Model.BandShiftDemandRuleItem);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    #endregion
};

#region model/validator

public class BandShiftDemandRuleItemEditDialogModel
{
    #region fields

    public IEnumerable<LongValueLabel> ShiftBands { get; set; } = Enumerable.Empty<LongValueLabel>();
    /// <summary>
    /// The translated list of sign values is built once for each model instance.
    /// </summary>
    public List<TypedValueLabelItem<Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts.RuleFlexibilitySign>> RuleFlexibilitySigns { get; } = UtilAppLocalization.GetEnumTranslations<Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts.RuleFlexibilitySign>().AsTypedValueLabelItems().ToList();

    #endregion
    #region properties

    public BandShiftDemandRuleItem2 BandShiftDemandRuleItem { get; set; }

    /// <summary>
    /// Zero or a negative Id counts as a new entity.
    /// </summary>
    public bool IsNewEntity => BandShiftDemandRuleItem.Id <= 0;

    #endregion
    #region constructors

    public BandShiftDemandRuleItemEditDialogModel()
    {
        // Starting with an empty item keeps IsNewEntity and the validator rules from reaching a
        // null item before Show runs.
        BandShiftDemandRuleItem = new BandShiftDemandRuleItem2();
    }

    public BandShiftDemandRuleItemEditDialogModel(BandShiftDemandRuleItem2 item)
    {
        BandShiftDemandRuleItem = item;
    }

    #endregion
}

public class BandShiftDemandRuleItemEditDialogModelValidator : AbstractValidator<BandShiftDemandRuleItemEditDialogModel>
{
    #region constructors

    public BandShiftDemandRuleItemEditDialogModelValidator()
    {
        RuleFor(data => data.BandShiftDemandRuleItem.IdShiftBand).NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);
        // A Quantity of 0 fails and 1 passes, matching the minimum of 1 named in the message.
        RuleFor(data => data.BandShiftDemandRuleItem.Quantity).GreaterThan(0).WithMessage(string.Format(AppStrings.Validation_MinimumValue, 1));
    }

    #endregion
}

#endregion;
