/*
 * Modal dialog that edits a DayRoundingInterval2 through a wrapper model whose properties write
 * straight into that interval. Show clears the focus flag, calls IdProvider.Reset, wraps the given
 * interval, stores the callback and makes the dialog visible. After the next render, focus moves
 * once to the begin-interval input. Confirm closes with Saved only when validation passes. Cancel
 * closes at once if nothing was modified, and otherwise only after the user confirms discarding
 * changes. Both paths hide the dialog first, then hand the result and the wrapped interval to the
 * callback.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.DayRoundingIntervals;

public partial class DayRoundingIntervalEditDialog : ComponentBase {
    #region Borrar
    /// <summary>
    ///     Action that will be fired on dialog closing event
    /// </summary>
    Action<DialogClosedResult, DayRoundingInterval2>? _closedCallback;
    /// <summary>
    /// Starts false, so focus is also attempted after the first render, before any Show call.
    /// </summary>
    bool _defaultFocusSet;

    AsFluentValidator Validator { get; set; } = null!;

    [Inject]
    IAppCommonsService AppCommons { get; set; } = null!;
    [Inject]
    IdProviderService IdProvider { get; set; } = null!;
    [Inject]
    ICommonsJsInterop CommonsJs { get; set; } = null!;

    DayRoundingIntervalEditDialogModel Model { get; set; } = new ();

    bool IsVisible { get; set; }

    protected override void OnAfterRender(bool firstRender) {
        base.OnAfterRender(firstRender);

        // OnAfterRender runs after every render; the flag limits focusing to once per Show, so
        // later re-renders don't pull focus back to the begin field.
        if (_defaultFocusSet == false) {
            _defaultFocusSet = true;
            // Prefixing "#" turns the generated element id into a CSS id selector.
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("begin-interval"), true);
        }
    }

    void ConfirmDialog() {
        // On failed validation the dialog stays open and the callback is not invoked.
        if (!Validator.Context.Validate()) {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    void CancelDialog() {
        // Without changes it closes immediately; with changes it closes only inside the confirmed
        // callback, so declining leaves the dialog open with its edits.
        if (Validator.Context.IsModified() == false) {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(confirmed: () => {
            CloseAndNotify(DialogClosedResult.Cancel);
        });
    }

    void CloseAndNotify(DialogClosedResult result) {
        Hide();
        // The interval passed on is the same object given to Show, so it carries any edits even
        // when the result is Cancel; callers must check the result.
        _closedCallback?.Invoke(result, Model.DayRoundingInterval);
    }

    void Hide() {
        IsVisible = false;
        StateHasChanged();
    }

    public void Show(DayRoundingInterval2 dayRoundingInterval, Action<DialogClosedResult, DayRoundingInterval2>? closedCallback = null) {
        _defaultFocusSet = false;
        IdProvider.Reset();
        // The model wraps the passed instance rather than a copy, so edits land in the caller's
        // object.
        Model = new DayRoundingIntervalEditDialogModel(dayRoundingInterval);
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }
    #endregion
}

public class DayRoundingIntervalEditDialogModel {
    #region Borrar
    /// <summary>
    /// Translated labels for every ClockingRoundingType2 value, rebuilt for each new model and
    /// therefore on every Show.
    /// </summary>
    public IEnumerable<Zenrinia.Commons.Collections.TypedValueLabelItem<ClockingRoundingType2>> RoundingTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<ClockingRoundingType2>();

    public DayRoundingIntervalEditDialogModel() {
        DayRoundingInterval = new DayRoundingInterval2();
    }

    public DayRoundingIntervalEditDialogModel(DayRoundingInterval2 dayRoundingInterval) {
        DayRoundingInterval = dayRoundingInterval;
    }

    /// <summary>
    /// Zero and negative ids count as new; the grid component gives unsaved items ids -1, -2 and so
    /// on.
    /// </summary>
    public bool IsNewEntity => DayRoundingInterval.Id <= 0;

    public DayRoundingInterval2 DayRoundingInterval { get; set; }

    public DateTime BeginIntervalValue {
        get => DataModelHelper.GetDateForTimeEdit(DayRoundingInterval.BeginInterval);
        // Only the time of day is kept and added to UtilDateTime.ZeroDateTime, so the stored date
        // part is always that base date; e.g. an editor value at 08:30 stores ZeroDateTime plus 8
        // h 30 min.
        set => DayRoundingInterval.BeginInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
    }

    public DateTime EndIntervalValue {
        get => DataModelHelper.GetDateForTimeEdit(DayRoundingInterval.EndInterval);
        set => DayRoundingInterval.EndInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
    }

    /// <summary>
    /// Presents TimeToBeAssigned to the editor as whole minutes, converting both ways through
    /// DataModelHelper.
    /// </summary>
    public int TimeToBeAssignedValue {
        get => DataModelHelper.TimeMinutesFromDateTime(DayRoundingInterval.TimeToBeAssigned);
        set => DayRoundingInterval.TimeToBeAssigned = DataModelHelper.TimeMinutesToDateTime(value);
    }
    #endregion

}

#region Borrar
public class DayRoundingIntervalEditDialogModelValidator : FluentValidation.AbstractValidator<DayRoundingIntervalEditDialogModel> {
    public DayRoundingIntervalEditDialogModelValidator() {
    }
}
#endregion
