/*
 * Code-behind for an authorized Blazor page that manages recalculations and their formulas,
 * conditions and actions as a parent-to-child hierarchy whose data and current selections live in
 * the injected view model. Four grid command handlers route Add, Delete, Edit and Copy to
 * per-level methods, which open edit dialogs or confirm prompts and then reload the affected list
 * through the view model. New formulas need a selected recalculation, and new conditions or
 * actions need a selected formula. Copy, toggle, move and initial-load calls run through
 * RunWaitAndCatchAsync with LoadingData. The page re-renders whenever the view model raises
 * DataChanged, which it subscribes to at initialization and releases in Dispose.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.Computation.Recalculations;

[Authorize]
public sealed partial class RecalculationsManagementComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Holds one column built from an empty string; the property is initialized once, so every read
    /// returns the same array instance.
    /// </summary>
    private Zenrinia.Spa.Views.Bases.SimpleGrid.AsSimpleColumn[] GridEmptyColumns { get; } = new[]
    {
        new Zenrinia.Spa.Views.Bases.SimpleGrid.AsSimpleColumn(string.Empty)
    };

    /// <summary>
    /// Gives access to the application state facade, the application context (for the companies
    /// group id) and the global dialogs state.
    /// </summary>
    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    /// <summary>
    /// Owns the loaded lists, the selected item at each level and all load, delete, copy, toggle
    /// and move operations used below.
    /// </summary>
    [Inject] private RecalculationsManagementComponentViewModel ViewModel { get; set; } = null!;
    /// <summary>
    /// Starts as ConditionPreview, the enum's first value, and is changed only by the condition and
    /// action grid item click handlers.
    /// </summary>
    public PreviewType ShowPreviewType { get; set; }
    /// <summary>
    /// The null-forgiving initializers only silence nullable warnings; the Show calls below use ?.,
    /// so if a dialog reference is null, the add or edit action does nothing.
    /// </summary>
    private RecalculationEditDialog RecalculationEditDialog { get; set; } = null!;
    private Zenrinia.Spa.Views.Components.Computation.RecalculationFormulas.RecalculationFormulaEditDialog RecalculationFormulaEditDialog { get; set; } = null!;
    private Zenrinia.Spa.Views.Components.Computation.RecalculationConditions.RecalculationConditionEditDialog RecalculationConditionEditDialog { get; set; } = null!;
    private Zenrinia.Spa.Views.Components.Computation.RecalculationActions.RecalculationActionEditDialog RecalculationActionEditDialog { get; set; } = null!;

    /// <summary>
    /// Subscribes before calling Init, so any DataChanged raised during Init already triggers a
    /// render.
    /// </summary>
    protected override void OnInitialized()
    {
        ViewModel.DataChanged += ViewModel_DataChanged;
        ViewModel.Init();
    }

    /// <summary>
    /// Blazor runs this after OnInitialized, so the DataChanged subscription is already in place
    /// when InitAsync loads data; exceptions and the waiting state are handled by the facade.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);
    }

    /// <summary>
    /// Returns a completed task to match the event's task-returning handler signature;
    /// StateHasChanged only queues a re-render of this component.
    /// </summary>
    private Task ViewModel_DataChanged()
    {
        StateHasChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Maps the recalculations grid command to its operation; command types without a case are
    /// ignored because the switch has no default branch.
    /// </summary>
    private void HandleRecalculationsCommandButtonClicked(Zenrinia.Spa.Views.Bases.Grid.GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Add:
                AddNewRecalculation();
                break;
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Delete:
                DeleteSelectedRecalculation();
                break;
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Edit:
                EditSelectedRecalculation();
                break;
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Copy:
                CopySelectedRecalculation();
                break;
        }
    }

    /// <summary>
    /// Same routing as the recalculations handler, applied to the formulas grid.
    /// </summary>
    private void HandleFormulasCommandButtonClicked(Zenrinia.Spa.Views.Bases.Grid.GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Add:
                AddNewRecalculationFormula();
                break;
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Delete:
                DeleteSelectedRecalculationFormula();
                break;
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Edit:
                EditSelectedRecalculationFormula();
                break;
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Copy:
                CopySelectedRecalculationFormula();
                break;
        }
    }

    /// <summary>
    /// Same routing, applied to the conditions grid.
    /// </summary>
    private void HandleConditionsCommandButtonClicked(Zenrinia.Spa.Views.Bases.Grid.GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Add:
                AddNewRecalculationCondition();
                break;
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Delete:
                DeleteSelectedRecalculationCondition();
                break;
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Edit:
                EditSelectedRecalculationCondition();
                break;
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Copy:
                CopySelectedRecalculationCondition();
                break;
        }
    }

    /// <summary>
    /// Same routing, applied to the actions grid.
    /// </summary>
    private void HandleActionsCommandButtonClicked(Zenrinia.Spa.Views.Bases.Grid.GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Add:
                AddNewRecalculationAction();
                break;
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Delete:
                DeleteSelectedRecalculationAction();
                break;
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Edit:
                EditSelectedRecalculationAction();
                break;
            case Zenrinia.Spa.Views.Bases.Grid.GridCommandType.Copy:
                CopySelectedRecalculationAction();
                break;
        }
    }

    /// <summary>
    /// The clicked condition isn't used; the click only switches the preview to conditions and
    /// requests a render.
    /// </summary>
    private void HandleConditionsGridItemClicked(Gallerio.Zenrinia.DomainModel.Recalculations.RecalculationCondition2 recalculationCondition)
    {
        ShowPreviewType = PreviewType.ConditionPreview;
        StateHasChanged();
    }


    /// <summary>
    /// The clicked action isn't used; the click only switches the preview to actions and requests a
    /// render.
    /// </summary>
    private void HandleActionsGridItemClicked(Gallerio.Zenrinia.DomainModel.Recalculations.RecalculationAction2 recalculationAction)
    {
        ShowPreviewType = PreviewType.ActionPreview;
        StateHasChanged();
    }

    /// <summary>
    /// Does nothing without a selected formula. Otherwise it toggles the formula through the view
    /// model and then reloads the formula list with false. The returned task is discarded, so the
    /// click handler returns before the work finishes.
    /// </summary>
    private void HandleToggleFormulaEnabledButtonClicked(Zenrinia.Spa.Views.Bases.Buttons.CommandButtonEventArgs args)
    {
        if (ViewModel.SelectedRecalculationFormula == null) return;

        _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.CurrentRecalculationFormulaToggleDisabledAsync();
            await ViewModel.LoadCurrentRecalculationFormulasAsync(false);
        });
    }

    /// <summary>
    /// Reordering is left entirely to the view model; the wrapper supplies the loading state and
    /// catches exceptions.
    /// </summary>
    private void HandleFormulaMoveUpButtonClicked(Zenrinia.Spa.Views.Bases.Buttons.CommandButtonEventArgs args)
    {
        _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.CurrentRecalculationFormulaMoveUpAsync();
        });
    }

    private void HandleFormulaMoveDownButtonClicked(Zenrinia.Spa.Views.Bases.Buttons.CommandButtonEventArgs args)
    {
        _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.CurrentRecalculationFormulaMoveDownAsync();
        });
    }

    private void HandleConditionMoveUpButtonClicked(Zenrinia.Spa.Views.Bases.Buttons.CommandButtonEventArgs args)
    {
        _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.CurrentRecalculationConditionMoveUpAsync();
        });
    }

    private void HandleConditionMoveDownButtonClicked(Zenrinia.Spa.Views.Bases.Buttons.CommandButtonEventArgs args)
    {
        _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.CurrentRecalculationConditionMoveDownAsync();
        });
    }

    /// <summary>
    /// Does nothing without a selected action; otherwise it toggles the action and then reloads the
    /// action list with false, in the same order as the formula toggle.
    /// </summary>
    private void HandleToggleActionEnabledButtonClicked(Zenrinia.Spa.Views.Bases.Buttons.CommandButtonEventArgs args)
    {
        if (ViewModel.SelectedRecalculationAction == null) return;

        _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.CurrentRecalculationActionToggleDisableAsync();
            await ViewModel.LoadCurrentRecalculationActionsAsync(false);
        });
    }

    private void HandleActionMoveUpButtonClicked(Zenrinia.Spa.Views.Bases.Buttons.CommandButtonEventArgs args)
    {
        _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.CurrentRecalculationActionMoveUpAsync();
        });
    }

    private void HandleActionMoveDownButtonClicked(Zenrinia.Spa.Views.Bases.Buttons.CommandButtonEventArgs args)
    {
        _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.CurrentRecalculationActionMoveDownAsync();
        });
    }

    /// <summary>
    /// Creates a blank recalculation tied to the current companies group from the application
    /// context. On Saved, the list is reloaded before the saved entity is selected, so the
    /// selection is set against the refreshed list.
    /// </summary>
    private void AddNewRecalculation()
    {
        var item = new Gallerio.Zenrinia.DomainModel.Recalculations.Recalculation2()
        {
            IdCompaniesGroup = AppCommons.AppContext.IdCompaniesGroup
        };

        RecalculationEditDialog?.Show(item, async (dlg, entity) =>
        {
            if (dlg == Zenrinia.Spa.Views.Components.Dialogs.DialogClosedResult.Saved)
            {
                await ViewModel.LoadRecalculationsAsync();
                ViewModel.SelectedRecalculation = entity;
            }
        });
    }

    /// <summary>
    /// Captures the selected item before the prompt opens, so the id deleted is the one shown, even
    /// if the selection changes while the prompt is open. For example, an item with Id 42 is shown
    /// as its description followed by [42].
    /// </summary>
    private void DeleteSelectedRecalculation()
    {
        if (ViewModel.SelectedRecalculation == null) return;
        var item = ViewModel.SelectedRecalculation;
        var entityDescription = $"{item.GetEntityDescription()} [{item.Id}]";

        AppCommons.GlobalDialogsState.ShowConfirmDelete(new[] { entityDescription }, async confirmed =>
        {
            if (confirmed)
            {
                await ViewModel.DeleteRecalculationAsync(item.Id);
            }
        });
    }

    /// <summary>
    /// Hands the dialog a shallow copy, so edits to top-level fields don't touch the selected
    /// instance unless the dialog saves. On Saved, the entity is selected first, and then the list
    /// reload is started without awaiting it.
    /// </summary>
    private void EditSelectedRecalculation()
    {
        if (ViewModel.SelectedRecalculation == null) return;
        var entity = ViewModel.SelectedRecalculation.ShallowCopy();
        RecalculationEditDialog?.Show(entity, (dlg, entity) =>
        {
            if (dlg == Zenrinia.Spa.Views.Components.Dialogs.DialogClosedResult.Saved)
            {
                ViewModel.SelectedRecalculation = entity;
                _ = ViewModel.LoadRecalculationsAsync();
            }
        });
    }

    /// <summary>
    /// What gets copied, and any check that something is selected, is left to the view model's
    /// CopySelectedRecalculationAsync.
    /// </summary>
    private void CopySelectedRecalculation()
    {
        _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, () =>
        {
            return ViewModel.CopySelectedRecalculationAsync();
        });
    }

    /// <summary>
    /// Needs a selected formula to link the action to. The new priority is one above the current
    /// highest, or 1 when the list is empty; for example, existing priorities 1, 2 and 5 give 6.
    /// </summary>
    private void AddNewRecalculationAction()
    {
        if (ViewModel.SelectedRecalculationFormula == null) return;

        var item = new Gallerio.Zenrinia.DomainModel.Recalculations.RecalculationAction2()
        {
            IdRecalculationFormula = ViewModel.SelectedRecalculationFormula.Id,
            Priority = ViewModel.CurrentRecalculationActions.Count == 0 ? 1 : ViewModel.CurrentRecalculationActions.Max(o => o.Priority) + 1
        };

        // On Saved, the action list is reloaded with true before the saved entity is selected.
        RecalculationActionEditDialog?.Show(item, async (dlg, entity) =>
        {
            if (dlg == Zenrinia.Spa.Views.Components.Dialogs.DialogClosedResult.Saved)
            {
                await ViewModel.LoadCurrentRecalculationActionsAsync(true);
                ViewModel.SelectedRecalculationAction = entity;
            }
        });
    }

    /// <summary>
    /// Captures the selected action before prompting. The confirm callback starts the deletion
    /// without awaiting it, so it returns before the deletion completes.
    /// </summary>
    private void DeleteSelectedRecalculationAction()
    {
        if (ViewModel.SelectedRecalculationAction == null) return;
        var item = ViewModel.SelectedRecalculationAction;
        var entityDescription = $"{item.GetEntityDescription()} [{item.Id}]";

        AppCommons.GlobalDialogsState.ShowConfirmDelete(new[] { entityDescription }, confirmed =>
        {
            if (confirmed)
            {
                ViewModel.DeleteRecalculationActionAsync(item.Id);
            }
        });
    }

    /// <summary>
    /// Edits a shallow copy of the selected action. On Saved, the entity is selected and the action
    /// list reload with true is started without awaiting it.
    /// </summary>
    private void EditSelectedRecalculationAction()
    {
        if (ViewModel.SelectedRecalculationAction == null) return;
        var entity = ViewModel.SelectedRecalculationAction.ShallowCopy();
        RecalculationActionEditDialog?.Show(entity, (dlg, entity) =>
        {
            if (dlg == Zenrinia.Spa.Views.Components.Dialogs.DialogClosedResult.Saved)
            {
                ViewModel.SelectedRecalculationAction = entity;
                _ = ViewModel.LoadCurrentRecalculationActionsAsync(true);
            }
        });
    }

    /// <summary>
    /// Copying the selected action is delegated to the view model, inside the loading wrapper.
    /// </summary>
    private void CopySelectedRecalculationAction()
    {
        _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, () =>
        {
            return ViewModel.CopySelectedRecalculationActionAsync();
        });
    }

    /// <summary>
    /// Requires a selected formula as the parent. The priority rule matches actions: max existing
    /// priority plus one, or 1 when there are no conditions yet.
    /// </summary>
    private void AddNewRecalculationCondition()
    {
        if (ViewModel.SelectedRecalculationFormula == null) return;

        var item = new Gallerio.Zenrinia.DomainModel.Recalculations.RecalculationCondition2()
        {
            IdRecalculationFormula = ViewModel.SelectedRecalculationFormula.Id,
            Priority = ViewModel.CurrentRecalculationConditions.Count == 0 ? 1 : ViewModel.CurrentRecalculationConditions.Max(o => o.Priority) + 1
        };

        // On Saved, the condition list is reloaded with true before the saved entity is selected.
        RecalculationConditionEditDialog?.Show(item, async (dlg, entity) =>
        {
            if (dlg == Zenrinia.Spa.Views.Components.Dialogs.DialogClosedResult.Saved)
            {
                await ViewModel.LoadCurrentRecalculationConditionsAsync(true);
                ViewModel.SelectedRecalculationCondition = entity;
            }
        });
    }

    /// <summary>
    /// Captures the selected condition before prompting; confirming starts the deletion without
    /// awaiting it.
    /// </summary>
    private void DeleteSelectedRecalculationCondition()
    {
        if (ViewModel.SelectedRecalculationCondition == null) return;
        var item = ViewModel.SelectedRecalculationCondition;
        var entityDescription = $"{item.GetEntityDescription()} [{item.Id}]";

        AppCommons.GlobalDialogsState.ShowConfirmDelete(new[] { entityDescription }, confirmed =>
        {
            if (confirmed)
            {
                ViewModel.DeleteRecalculationConditionAsync(item.Id);
            }
        });
    }

    /// <summary>
    /// Works like the action edit: a shallow copy goes to the dialog, and Saved selects the entity
    /// and then starts the condition reload with true.
    /// </summary>
    private void EditSelectedRecalculationCondition()
    {
        if (ViewModel.SelectedRecalculationCondition == null) return;
        var entity = ViewModel.SelectedRecalculationCondition.ShallowCopy();
        RecalculationConditionEditDialog?.Show(entity, (dlg, entity) =>
        {
            if (dlg == Zenrinia.Spa.Views.Components.Dialogs.DialogClosedResult.Saved)
            {
                ViewModel.SelectedRecalculationCondition = entity;
                _ = ViewModel.LoadCurrentRecalculationConditionsAsync(true);
            }
        });
    }

    /// <summary>
    /// Copying the selected condition is delegated to the view model, inside the loading wrapper.
    /// </summary>
    private void CopySelectedRecalculationCondition()
    {
        _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, () =>
        {
            return ViewModel.CopySelectedRecalculationConditionAsync();
        });
    }

    /// <summary>
    /// Requires a selected recalculation as the parent. The priority is max existing plus one, or 1
    /// for an empty list; for example, a single formula with priority 3 gives 4.
    /// </summary>
    private void AddNewRecalculationFormula()
    {
        if (ViewModel.SelectedRecalculation == null) return;

        var item = new Gallerio.Zenrinia.DomainModel.Recalculations.RecalculationFormula2()
        {
            IdRecalculation = ViewModel.SelectedRecalculation.Id,
            Priority = ViewModel.CurrentRecalculationFormulas.Count == 0 ? 1 : ViewModel.CurrentRecalculationFormulas.Max(o => o.Priority) + 1
        };

        // On Saved, the formula list is reloaded with true before the saved entity is selected.
        RecalculationFormulaEditDialog?.Show(item, async (dlg, entity) =>
        {
            if (dlg == Zenrinia.Spa.Views.Components.Dialogs.DialogClosedResult.Saved)
            {
                await ViewModel.LoadCurrentRecalculationFormulasAsync(true);
                ViewModel.SelectedRecalculationFormula = entity;
            }
        });
    }

    /// <summary>
    /// Captures the selected formula before prompting; confirming starts the deletion without
    /// awaiting it.
    /// </summary>
    private void DeleteSelectedRecalculationFormula()
    {
        if (ViewModel.SelectedRecalculationFormula == null) return;
        var item = ViewModel.SelectedRecalculationFormula;
        var entityDescription = $"{item.GetEntityDescription()} [{item.Id}]";

        AppCommons.GlobalDialogsState.ShowConfirmDelete(new[] { entityDescription }, confirmed =>
        {
            if (confirmed)
            {
                ViewModel.DeleteRecalculationFormulaAsync(item.Id);
            }
        });
    }

    /// <summary>
    /// Edits a shallow copy. Unlike the condition and action edits, the reload after Saved passes
    /// false rather than true.
    /// </summary>
    private void EditSelectedRecalculationFormula()
    {
        if (ViewModel.SelectedRecalculationFormula == null) return;
        var entity = ViewModel.SelectedRecalculationFormula.ShallowCopy();
        RecalculationFormulaEditDialog?.Show(entity, (dlg, entity) =>
        {
            if (dlg == Zenrinia.Spa.Views.Components.Dialogs.DialogClosedResult.Saved)
            {
                ViewModel.SelectedRecalculationFormula = entity;
                _ = ViewModel.LoadCurrentRecalculationFormulasAsync(false);
            }
        });
    }

    /// <summary>
    /// Copying the selected formula is delegated to the view model, inside the loading wrapper.
    /// </summary>
    private void CopySelectedRecalculationFormula()
    {
        _ = AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, () =>
        {
            return ViewModel.CopySelectedRecalculationFormulaAsync();
        });
    }

    /// <summary>
    /// Removes the DataChanged handler, so the view model no longer holds this component or calls
    /// StateHasChanged on it after disposal.
    /// </summary>
    public void Dispose()
    {
        ViewModel.DataChanged -= ViewModel_DataChanged;
    }

    /// <summary>
    /// Selects which preview the page shows; grid item clicks set it, and it has no value for the
    /// formula or recalculation levels.
    /// </summary>
    public enum PreviewType
    {
        ConditionPreview,
        ActionPreview
    }
}
