/*
 * Backs a modal dialog for creating or editing a recalculation action. Show resets the focus flag
 * and the id provider, wraps the given action in a new model with base voice labels loaded from
 * shared state, stores the close callback and makes the dialog visible. Confirming validates
 * through the form component and saves through the shared state service inside the application
 * facade's wait-and-catch wrapper. Only a successful save hides the dialog and reports Saved to
 * the callback. Cancelling asks for confirmation when the form reports changes, and the formula
 * button opens a nested formula dialog whose saved result replaces the action's operand.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Computation.Formulas;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Views.Components.Computation.RecalculationActions;

/// <summary>
/// State the edit form binds to: the action being edited, the selectable options, and nullable
/// views of the voice ids.
/// </summary>
public class RecalculationActionEditDialogModel
{
    public RecalculationActionEditDialogModel()
    {
        RecalculationAction = new RecalculationAction2();
    }

    public RecalculationActionEditDialogModel(RecalculationAction2 recalculationAction)
    {
        RecalculationAction = recalculationAction;
    }


    /// <summary>
    /// The picker offers only these two action types, with translated labels.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<RecalculationActionType2>> ActionTypes { get; } =
        UtilAppLocalization.GetEnumTranslationLabels(new[]
        {
            RecalculationActionType2.InputTempusForwardAnalysis,
            RecalculationActionType2.InputTempusDirectAnalysis
        });

    public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();


    public RecalculationAction2 RecalculationAction { get; set; }

    /// <summary>
    /// An Id of 0 marks an action that has not been saved yet.
    /// </summary>
    public bool IsNewEntity => RecalculationAction.Id == 0;



    /// <summary>
    /// Converts between the entity's zero-means-unset id and null for the picker. An IdInputVoice
    /// of 0 reads as null, and setting null stores 0.
    /// </summary>
    public long? IdInputVoiceValue
    {
        get => UtilNumber.NullIfZero(RecalculationAction.IdInputVoice);
        set => RecalculationAction.IdInputVoice = UtilNumber.ZeroIfNull(value);
    }

    public long? IdOutputVoiceValue
    {
        get => UtilNumber.NullIfZero(RecalculationAction.IdOutputVoice);
        set => RecalculationAction.IdOutputVoice = UtilNumber.ZeroIfNull(value);
    }
}

public partial class RecalculationActionEditDialog
{
    private Action<DialogClosedResult, RecalculationAction2>? _closedCallback;
    private bool _defaultFocusSet;


    [Inject]
    private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = default!;

    [Inject]
    private IdProviderService IdProvider { get; set; } = default!;

    [Inject]
    private RecalculationActionsSharedStateService RecalculationActionsState { get; set; } = default!;

    [Inject]
    private GlobalDialogsStateService GlobalDialogsState { get; set; } = default!;

    [Inject]
    private BaseVoicesSharedStateService BaseVoicesState { get; set; } = default!;

    private RecalculationActionEditDialogModel Model { get; set; } = new();

    private bool IsVisible { get; set; }

    private RecalculationActionFormComponent EditForm { get; set; } = default!;


    private FormulaEditDialog FormulaEditDialog { get; set; } = default!;


    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // Show clears this flag, so default focus is set once on the first render after each
        // opening rather than on every re-render.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            EditForm?.SetDefaultFocus();
        }
    }

    private void HandleOnEditFormulaClicked()
    {
        // Only a Saved close writes the result into Operand. StateHasChanged re-renders this
        // dialog so it shows the new operand.
        this.FormulaEditDialog?.Show(Model.RecalculationAction.Operand, RecalculationFormulaResultType.NumericResult, default(FormulaVariableCategory?), (dlg, result) =>
        {
            if (dlg == DialogClosedResult.Saved)
            {
                Model.RecalculationAction.Operand = result;
                StateHasChanged();
            }
        });
    }

    private async void ConfirmDialog()
    {
        // A failed validation or a missing form stops here, and the dialog stays open.
        if (EditForm?.Validate() != true)
        {
            return;
        }

        var error = await ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () =>
            {
                // The action returned by the save replaces the model's action, so the close
                // callback receives the returned instance.
                Model.RecalculationAction = await RecalculationActionsState.SaveEntityAndReorderActionsAsync(Model.RecalculationAction);
            }
        );

        // A non-null error means the save failed, so the dialog stays open and keeps the user's
        // edits.
        if (error != null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // An unmodified or missing form closes at once. Otherwise the dialog closes only after the
        // user confirms discarding the changes.
        if (EditForm?.IsModified() != true)
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        });
    }



    /// <summary>
    /// Hides the dialog first, then passes the model's current action to the callback along with
    /// the result.
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        _closedCallback?.Invoke(result, Model.RecalculationAction);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// The base voices are awaited before the model is replaced, so the dialog becomes visible only
    /// after they have loaded.
    /// </summary>
    public async void Show(RecalculationAction2 recalculationAction, Action<DialogClosedResult, RecalculationAction2>? closedCallback = null)
    {
        _defaultFocusSet = false;
        IdProvider.Reset();

        Model = new RecalculationActionEditDialogModel(recalculationAction)
        {
            BaseVoices = (await this.BaseVoicesState.GetEntitiesAsync()).ToValueLabels(false)
        };

        _closedCallback = closedCallback;
        IsVisible = true;

        StateHasChanged();
    }
}
