/*
 * Shows a modal editor for a planning position and reports back through a callback when it closes.
 * Show resets the element ids and the focus flag, builds a fresh model from the given position and
 * fills the competence choices from the shared employee-competence state; only after that does it
 * store the callback and make the dialog visible. The user adds competences to the required and
 * incompatible grids through the model's selected-id fields and removes them through each grid's
 * selected row. Confirm and cancel both copy the grid lists back into the model first, then
 * confirm validates and saves while cancel asks before dropping modified data.
 */
#nullable enable
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningPositions;

public partial class PlanningPositionEditDialog : ComponentBase
{
    #region Construct

    private Action<DialogClosedResult, PlanningPosition2?>? _closedCallback;
    /// <summary>
    /// Cleared on each Show, so the first render after opening moves focus to the name input once
    /// and later renders leave focus alone.
    /// </summary>
    private bool _defaultFocusSet;

    #endregion
    #region Injects

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private IdProviderService IdProvider { get; set; } = null!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;
    [Inject] private PlanningPositionsSharedStateService PlanningPositionsState { get; set; } = null!;
    [Inject] private EmployeeCompetencesSharedStateService EmployeeCompetencesState { get; set; } = null!;

    #endregion
    #region State

    private PlanningPositionEditDialogModel Model { get; set; } = new();
    private bool IsVisible { get; set; }

    #endregion
    #region Refs

    private AsFluentValidator Validator { get; set; } = null!;

    private AsSimpleGrid<LongValueLabel> RequiredCompetencesGrid { get; set; } = null!;
    private AsSimpleGrid<LongValueLabel> IncompatibleCompetencesGrid { get; set; } = null!;

    #endregion
    #region Component

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
        }
    }

    #endregion
    #region Events

    private async void ConfirmDialog()
    {
        // The grid lists are copied into the position before validation, so the validator and the
        // save see the current competences.
        Model.UpdateCompetencesFromLists();

        if (!Validator.Context.Validate())
        {
            return;
        }

        var error =
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing,
                async () =>
                {
                    await PlanningPositionsState.SaveEntityAsync(Model.PlanningPosition);
                });

        // A non-null error means the save did not finish, so the dialog stays open with the user's
        // edits and the callback is not called.
        if (error != null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        Model.UpdateCompetencesFromLists();

        // With no changes the dialog closes at once; otherwise it closes only if the user confirms
        // discarding the changes.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
            () => CloseAndNotify(DialogClosedResult.Cancel));
    }

    private void HandleAddRequiredCompetenceButtonClicked()
    {
        if (Model.IdSelectedRequiredCompetence is not { } idEmployeeCompetence)
        {
            return;
        }

        // The picker is cleared before the duplicate check, so choosing a competence that is
        // already listed just resets the picker.
        Model.IdSelectedRequiredCompetence = null;

        if (RequiredCompetencesGrid.Items.Any(o => o.Value == idEmployeeCompetence))
        {
            return;
        }

        // Single throws unless the id appears exactly once in Competences. The list is rebuilt
        // sorted by label, so adding "Audit" to ["Billing"] gives ["Audit", "Billing"].
        var item = Model.Competences.Where(o => o.Value == idEmployeeCompetence).Single();
        var competences = Model.SelectedRequiredCompetences.ToList();
        competences.Add(item);

        Model.SelectedRequiredCompetences = competences.OrderBy(o => o.Label).ToArray();
    }

    private void HandleAddIncompatibleCompetenceButtonClicked()
    {
        if (Model.IdSelectedIncompatibleCompetence is not { } idEmployeeCompetence)
        {
            return;
        }

        Model.IdSelectedIncompatibleCompetence = null;

        if (IncompatibleCompetencesGrid.Items.Any(o => o.Value == idEmployeeCompetence))
        {
            return;
        }

        // Same steps as for the required list; the two lists are not checked against each other.
        var item = Model.Competences.Where(o => o.Value == idEmployeeCompetence).Single();
        var competences = Model.SelectedIncompatibleCompetences.ToList();
        competences.Add(item);

        Model.SelectedIncompatibleCompetences = competences.OrderBy(o => o.Label).ToArray();
    }

    private void HandleDeleteRequiredCompetenceButtonClicked()
    {
        // Nothing happens when no row is selected.
        if (RequiredCompetencesGrid.SelectedItem is { } item)
        {
            RequiredCompetencesGrid.RemoveItem(item);
        }
    }

    private void HandleDeleteIncompatibleCompetenceButtonClicked()
    {
        if (IncompatibleCompetencesGrid.SelectedItem is { } item)
        {
            IncompatibleCompetencesGrid.RemoveItem(item);
        }
    }

    #endregion
    #region Methods

    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        // Both Saved and Cancel pass the model's position, so the caller must look at the result
        // to tell them apart.
        _closedCallback?.Invoke(result, Model.PlanningPosition);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    private async Task LoadModelDataAsync(PlanningPosition2 planningPosition)
    {
        // A new model on every Show, so nothing from the previous opening carries over.
        Model = new PlanningPositionEditDialogModel(planningPosition);

        var employeeCompetences = await EmployeeCompetencesState.GetEntitiesAsync();
        Model.Competences = employeeCompetences.ToValueLabels();

        // Only positions with a positive id load their competence lists; positions with id zero or
        // below skip this step.
        if (planningPosition.Id > 0)
        {
            Model.LoadCompetencesLists();
        }
    }

    public async void Show(
        PlanningPosition2 planningPosition,
        Action<DialogClosedResult, PlanningPosition2?>? closedCallback = null)
    {
        _defaultFocusSet = false;
        IdProvider.Reset();

        // The callback and visibility are set only after loading finishes. Because Show is async
        // void, the caller cannot await it and gets control back before the dialog appears.
        await LoadModelDataAsync(planningPosition);

        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }

    #endregion
}
