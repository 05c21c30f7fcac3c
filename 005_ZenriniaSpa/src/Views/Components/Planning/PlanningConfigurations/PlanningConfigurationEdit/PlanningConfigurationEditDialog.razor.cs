/*
 * Edits a planning configuration together with its planning rules, keeping every rule change in a
 * local model until the user confirms. Show resets focus and element ids, loads the configuration
 * and, for an existing one, its rules, then opens the dialog and stores the close callback.
 * Adding, editing and deleting rules from the grid only changes Model.PlanningRules in memory,
 * working on copies so a cancelled rule edit leaves the list untouched. Confirm validates, saves
 * the configuration, stamps its id on every rule and saves the rules in one call. Cancel asks
 * before discarding when the form was modified.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;
using System;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Planning.PlanningRule;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningRuleTypeSelection;
using Zenrinia.Spa.Views.Components.Planning.PlanningRules;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningConfigurations.PlanningConfigurationEdit
{
    public partial class PlanningConfigurationEditDialog : ComponentBase
    {
        [Inject] private IAppCommonsService AppCommons { get; set; }

        [Inject] private IdProviderService IdProvider { get; set; }

        [Inject] private ICommonsJsInterop CommonsJs { get; set; }

        [Inject] private PlanningConfigurationsSharedStateService PlanningConfigurationsState { get; set; }

        [Inject] private IPlanningRuleRpc PlanningRuleRpc { get; set; }

        /// <summary>
        /// Gives rules created here an Id so EditPlanningRule, OpenEditDialog and
        /// DeletePlanningRule, which all look rules up by Id, can find them before they are saved.
        /// </summary>
        private readonly TemporaryIdProvider _temporaryIdProvider = new();

        private AsFluentValidator Validator { get; set; }

        private AsSimpleGrid<PlanningRule2> PlanningRulesGrid { get; set; }

        private PlanningConfigurationEditDialogModel Model { get; set; } = new();

        private bool IsVisible { get; set; }

        /// <summary>
        /// Show clears this flag, so the name input gets focus once after each opening rather than
        /// on every render.
        /// </summary>
        private bool _defaultFocusSet;

        private PlanningRuleTypeSelectionDialog PlanningRuleTypeSelectionDialog { get; set; }

        private PlanningRuleEditDialog PlanningRuleEditDialog { get; set; }

        private Action<DialogClosedResult, PlanningConfiguration2> _closedCallback;

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (_defaultFocusSet)
                return;

            _defaultFocusSet = true;
            // The selector is built from IdProvider, whose ids are reset in Show before the dialog
            // renders.
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
        }

        private async void ConfirmDialog()
        {
            // An invalid form stops here and the dialog stays open for corrections.
            if (!await Validator.ValidateAsync())
                return;

            var state = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing, async () =>
                {
                    // The configuration is saved first because the rules need its Id, which a new
                    // configuration only has after saving.
                    var planningConfiguration = await PlanningConfigurationsState.SaveEntityAsync(Model.PlanningConfiguration);

                    foreach (var rule in Model.PlanningRules)
                        rule.IdPlanningConfiguration = planningConfiguration.Id;

                    // The whole current rule list is sent in one call, not individual additions or
                    // deletions.
                    await PlanningRuleRpc.SavePlanningConfigurationRulesAsync(
                        idPlanningConfiguration: planningConfiguration.Id,
                        rules: Model.PlanningRules);
                });

            // A non-null state means the facade caught and reported a failure, so the dialog stays
            // open with the user's edits intact.
            if (state is not null) return;
            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // An unchanged form closes immediately; otherwise the close waits for the user to
            // confirm discarding changes.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
        }

        private void HandleRulesGridCommandButtonClicked(GridBaseCommandArgs args)
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    AddPlanningRule();
                    break;
                case GridCommandType.Edit:
                    // Edit and Delete need a selected row; with none the command is ignored.
                    if (PlanningRulesGrid?.SelectedItem is null)
                        return;
                    EditPlanningRule(PlanningRulesGrid.SelectedItem.Id);
                    break;
                case GridCommandType.Delete:
                    if (PlanningRulesGrid?.SelectedItem is null)
                        return;
                    DeletePlanningRule(PlanningRulesGrid.SelectedItem.Id);
                    break;
            }
        }

        private void AddPlanningRule()
        {
            // The chosen value is cast to a rule type, and the new rule reaches the list only if
            // the edit dialog later closes as Saved.
            PlanningRuleTypeSelectionDialog?.Show(null, (res, value) =>
            {
                if (res.Result != DialogResult.Ok) return;
                
                var ruleType = (PlanningRuleType)value;
                var item = new PlanningRule2
                {
                    Id = _temporaryIdProvider.GetNextId(),
                    IdDomain = AppCommons.AppContext.IdDomain,
                    Active = true,
                    RuleType = ruleType,
                };
                
                OpenEditDialog(item);
            });
        }

        private void EditPlanningRule(long id)
        {
            // Single throws when the Id is missing or duplicated, so rule Ids in the model must
            // stay unique.
            var item = Model.PlanningRules.Where(o => o.Id == id).Single();
            OpenEditDialog(item);
        }

        private void OpenEditDialog(PlanningRule2 planningRule)
        {
            // The edit dialog works on a copy, so cancelling leaves the rule in the list
            // unchanged.
            var copy = planningRule.ShallowCopy(false);

            PlanningRuleEditDialog?.Show(copy, (res, entity) =>
            {
                if (res != DialogClosedResult.Saved)
                    return;

                // No match means the rule came from AddPlanningRule: it is appended and the list
                // re-sorted by Name. A match means an edit: values are copied into the existing
                // instance, which keeps its position.
                var local = Model.PlanningRules.Where(o => o.Id == entity.Id).SingleOrDefault();

                if (local is null)
                {
                    local = entity.ShallowCopy(false);

                    var list = Model.PlanningRules.ToList();
                    list.Add(local);
                    Model.PlanningRules = list.OrderBy(o => o.Name).ToArray();
                }
                else
                {
                    UtilReflection.ShallowCopy(entity, local, false);
                }

                StateHasChanged();
            });
        }

        private void DeletePlanningRule(long id)
        {
            var item = Model.PlanningRules.Where(o => o.Id == id).Single();

            AppCommons.GlobalDialogsState.ShowConfirmDelete(new[] { item.Name }, (res) =>
            {
                if (res is false)
                    return;

                // Rebuilds the array without the deleted rule, sorted by Name, and assigns a new
                // array rather than modifying the old one.
                Model.PlanningRules = Model.PlanningRules.OrderBy(o => o.Name).Where(o => o.Id != id).ToArray();
                StateHasChanged();
            });
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            // The callback receives the model's configuration on both Saved and Cancel results.
            _closedCallback?.Invoke(result, Model.PlanningConfiguration);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        private async Task LoadModelDataAsync(PlanningConfiguration2 planningConfiguration)
        {
            Model = new PlanningConfigurationEditDialogModel(planningConfiguration);

            // Only an Id above zero is treated as an existing configuration; for a new one the
            // rule list keeps the model's initial value.
            if (planningConfiguration.Id > 0)
            {
                var planningRules = await PlanningRuleRpc.GetPlanningRulesAsync(planningConfiguration.Id);
                Model.PlanningRules = planningRules.OrderBy(o => o.Name).ToArray();
            }
        }

        private static string GetPlanningRuleTypeDescription(PlanningRule2 rule)
        {
            return UtilAppLocalization.GetEnumLabel(rule.RuleType);
        }

        public async void Show(
            PlanningConfiguration2 planningConfiguration,
            Action<DialogClosedResult, PlanningConfiguration2> closedCallback = null)
        {
            // Clearing the flag and resetting ids makes OnAfterRender focus the name input again
            // for this opening.
            _defaultFocusSet = false;
            IdProvider.Reset();

            var state = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                await LoadModelDataAsync(planningConfiguration);
            });

            // The callback and visibility are set after loading so the dialog never shows a
            // half-loaded model; a failed load (shown by the facade) leaves it closed.
            if (state is not null) return;
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }
}
