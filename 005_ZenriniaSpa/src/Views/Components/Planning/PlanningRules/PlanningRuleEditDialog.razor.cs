/*
 * Code-behind for a Blazor dialog that edits one planning rule. Show loads the shared employee
 * competences, builds a fresh model around the rule and makes the dialog visible. The body renders
 * a rule-type-specific panel through a DynamicComponent chosen from a lookup table. Confirm checks
 * the form validator and then the panel before the panel saves its settings, while cancel asks for
 * confirmation only when the form was modified. Both paths hide the dialog and pass the result and
 * the rule to the callback given to Show.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Planning;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules {
    public partial class PlanningRuleEditDialog {
        /// <summary>
        /// Maps each rule type to the panel component rendered for it; RulePanelComponentType
        /// indexes this directly, so a rule type without an entry throws KeyNotFoundException when
        /// the body renders.
        /// </summary>
        private static readonly Dictionary<PlanningRuleType, Type> ComponentTypeByRuleType = new() {
            [PlanningRuleType.AlternateShifts] = typeof(RulePanelAlternateShifts),
            [PlanningRuleType.FreeAfterWorkedDays] = typeof(RulePanelFreeAfterWorkedDays),
            [PlanningRuleType.FreeBirthday] = typeof(RulePanelFreeBirthday),
            [PlanningRuleType.FreeDayFrequence] = typeof(RulePanelFreeDayFrequence),
            [PlanningRuleType.FreeDaysSequence] = typeof(RulePanelFreeDaysSequence),
            [PlanningRuleType.FreeDaysSequencesInPeriod] = typeof(RulePanelFreeDaysSequencesInPeriod),
            [PlanningRuleType.FreeTimeForWorkedDay] = typeof(RulePanelFreeTimeForWorkedDay),
            [PlanningRuleType.IncompatibleWorkers] = typeof(RulePanelIncompatibleWorkers),
            [PlanningRuleType.LimitHoursAsByContract] = typeof(RulePanelLimitHoursAsByContract),
            [PlanningRuleType.MinimumShiftsDistanceMinutes] = typeof(RulePanelMinimumShiftsDistanceMinutes),
            [PlanningRuleType.WeekDayFreeFrequence] = typeof(RulePanelWeekDayFreeFrequence),
            [PlanningRuleType.WeekendFreeFrequence] = typeof(RulePanelWeekendFreeFrequence),
            [PlanningRuleType.WeekendFreeInPeriod] = typeof(RulePanelWeekendFreeInPeriod),
            [PlanningRuleType.WorkedDays] = typeof(RulePanelWorkedDays)
        };

        private PlanningRuleEditDialogModel Model { get; set; } = new();
        private Action<DialogClosedResult, PlanningRule2> _closedCallback;
        private bool _defaultFocusSet;
        [Inject] private IAppCommonsService AppCommons { get; set; }
        [Inject] private IdProviderService IdProvider { get; set; }
        [Inject] private ICommonsJsInterop CommonsJs { get; set; }
        [Inject] private EmployeeCompetencesSharedStateService EmployeeCompetencesState { get; set; }
        private bool IsVisible { get; set; }
        private AsFluentValidator Validator { get; set; }
        private Type RulePanelComponentType => ComponentTypeByRuleType[Model.PlanningRule.RuleType];
        private DynamicComponent RulePanelDynamicComponent { get; set; }

        /// <summary>
        /// Null until the DynamicComponent has rendered, or when its instance does not implement
        /// the interface; callers use ?. so a missing panel skips the panel's own validation and
        /// save.
        /// </summary>
        private IPlanningRulePanel RulePanel => RulePanelDynamicComponent?.Instance as IPlanningRulePanel;

        private AsSimpleGrid<LongValueLabel> RequiredCompetencesGrid { get; set; }

        private AsSimpleGrid<LongValueLabel> IncompatibleCompetencesGrid { get; set; }

        protected override void OnAfterRender(bool firstRender) {
            base.OnAfterRender(firstRender);
            // The flag limits focusing to the first render after Show clears it, so later
            // re-renders don't move focus or reselect text the user is typing.
            if (_defaultFocusSet) return;
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), selectContent: true);
        }

        private void ConfirmDialog() {
            // Runs before validation, so it happens even when a validation step below stops the
            // save.
            Model.SaveRuleCompetenceSettings();

            if (!Validator.Context.Validate())
                return;

            // Comparing the nullable result to false means a missing panel counts as valid and
            // does not block saving.
            if (RulePanel?.Validate() == false)
                return;

            RulePanel?.SaveConfiguration();

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog() {
            // An unmodified form closes at once; otherwise the dialog closes only if the user
            // confirms discarding the changes.
            if (!Validator.Context.IsModified()) {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => { CloseAndNotify(DialogClosedResult.Cancel); });
        }

        private void HandleAddRequiredCompetenceButtonClicked() {
            // Stops when nothing is picked; otherwise captures the picked competence id from the
            // nullable.
            if (Model.IdSelectedRequiredCompetence is not { } idEmployeeCompetence)
                return;

            // Cleared before the duplicate check, so the picker resets even when the competence is
            // already listed.
            Model.IdSelectedRequiredCompetence = null;

            if (RequiredCompetencesGrid.Items.Any(o => o.Value == idEmployeeCompetence))
                return;

            // Single throws if no competence, or more than one, has this value.
            var id = Model.Competences.Where(o => o.Value == idEmployeeCompetence).Single();
            var old = Model.SelectedRequiredCompetences.ToList();
            old.Add(id);

            // Replaces the array rather than changing it, keeping labels sorted: with Alpha and
            // Gamma listed, adding Beta gives Alpha, Beta, Gamma.
            Model.SelectedRequiredCompetences = old.OrderBy(o => o.Label).ToArray();
        }

        /// <summary>
        /// Same steps as the required list, applied to the incompatible competences.
        /// </summary>
        private void HandleAddIncompatibleCompetenceButtonClicked() {
            if (Model.IdSelectedIncompatibleCompetence is not { } idEmployeeCompetence)
                return;

            Model.IdSelectedIncompatibleCompetence = null;

            if (IncompatibleCompetencesGrid.Items.Any(o => o.Value == idEmployeeCompetence))
                return;

            var id = Model.Competences.Where(o => o.Value == idEmployeeCompetence).Single();
            var old = Model.SelectedIncompatibleCompetences.ToList();
            old.Add(id);

            Model.SelectedIncompatibleCompetences = old.OrderBy(o => o.Label).ToArray();
        }

        private void HandleDeleteRequiredCompetenceButtonClicked() {
            // Does nothing when no grid row is selected.
            var selected = RequiredCompetencesGrid.SelectedItem;
            if (selected is not null) {
                RequiredCompetencesGrid.RemoveItem(selected);
            }
        }

        private void HandleDeleteIncompatibleCompetenceButtonClicked() {
            var selected = IncompatibleCompetencesGrid.SelectedItem;
            if (selected is not null) {
                IncompatibleCompetencesGrid.RemoveItem(selected);
            }
        }

        private void CloseAndNotify(DialogClosedResult result) {
            // Hides first, so the callback runs with the dialog already closed; both saved and
            // cancelled results pass the same rule object.
            Hide();

            _closedCallback?.Invoke(result, Model.PlanningRule);
        }

        private void Hide() {
            IsVisible = false;
            StateHasChanged();
        }

        private async Task LoadModelDataAsync(PlanningRule2 planningRule) {
            // Replacing Model with a new instance drops any edits left over from an earlier Show.
            var competences = await EmployeeCompetencesState.GetEntitiesAsync();

            Model = new PlanningRuleEditDialogModel(
                planningRule,
                competences.ToValueLabels()
            );
            Model.LoadRuleCompetenceSettings();
        }

        /// <summary>
        /// Callers cannot await this method, so it returns before the data is loaded; the callback
        /// and visibility are set only after the new model exists, so the dialog never appears over
        /// the previous model.
        /// </summary>
        public async void Show(
            PlanningRule2 planningRule,
            Action<DialogClosedResult, PlanningRule2> closedCallback = null
        ) {
            _defaultFocusSet = false;
            IdProvider.Reset();
            await LoadModelDataAsync(planningRule);

            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }
}
