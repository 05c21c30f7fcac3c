/*
 * Edits a planning rule's configuration that holds a set of incompatible competences and a
 * tolerance in minutes. On the first parameter set it reads the rule's configuration, turns the
 * "competences" entry into long ids, matches them against the cascaded competence list and reads
 * "toleranceMinutes". The add and delete handlers change the listed competences through the grid
 * and the selection. SaveConfiguration writes both keys back, and Validate accepts any state.
 */
using System.Linq;
using Zenrinia.Spa.Util;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using System.Collections.Generic;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels {

    public partial class RulePanelIncompatibleWorkers: IPlanningRulePanel {

        private bool _parametersSet;

        [CascadingParameter] 
        private RulePanelsCascadeData CascadeData { get; set; }

        private long? IdSelectedCompetenceForAdding { get; set; }

        public IEnumerable<LongValueLabel> SelectedIncompatibleCompetences { get; set; } = Enumerable.Empty<LongValueLabel>();

        private int ToleranceMinutes { get; set; }

        private AsSimpleGrid<LongValueLabel> IncompatibleCompetencesGrid { get; set; }

        public IEnumerable<AsSimpleColumn> IncompatibleCompetencesGridColumns = new[] {
            new AsSimpleColumn(DataStrings.EmployeeCompetence)
        };

        protected override void OnParametersSet() {
            
            // Loading runs only once, so later parameter updates do not overwrite the user's edits
            // with the stored configuration.
            if (_parametersSet) return;
            _parametersSet = true;
            
            LoadConfiguration();
        }

        private void HandleAddRequiredCompetenceButtonClicked() {

            if (IdSelectedCompetenceForAdding is not { } idEmployeeCompetence) {
                return;
            }

            // The picker is cleared before the duplicate check, so it resets even when the
            // competence is already listed.
            IdSelectedCompetenceForAdding = null;

            if (IncompatibleCompetencesGrid.Items.Any(o =>
                    o.Value == idEmployeeCompetence)) {
                return;
            }

            // Single throws unless exactly one cascaded competence has this id.
            var item = CascadeData.Competences
                .Where(o => o.Value == idEmployeeCompetence)
                .Single();

            var items = SelectedIncompatibleCompetences.ToList();
            items.Add(item);

            // The list is rebuilt and sorted by label, so adding "B" to ["A", "C"] gives ["A",
            // "B", "C"].
            SelectedIncompatibleCompetences = items
                .OrderBy(o => o.Label)
                .ToArray();
        }

        private void HandleDeleteRequiredCompetenceButtonClicked() {

            // Nothing happens when no grid row is selected.
            if (IncompatibleCompetencesGrid.SelectedItem is not { } item) return;

            IncompatibleCompetencesGrid.RemoveItem(item);
        }


        private void LoadConfiguration() {

            var config = CascadeData.PlanningRule.GetConfiguration();

            config.TryGetValue("competences", out var competencesValue);
            // A missing or null entry becomes an empty string before parsing.
            var competences = competencesValue?.AsString() ?? string.Empty;

            var idCompetences = UtilSimpleSerializer
                .ValuesFromSequence2<long>(competences, s => long.Parse(s), false);

            // Stored ids with no matching competence are dropped, and the result keeps the order
            // of CascadeData.Competences rather than sorting by label.
            SelectedIncompatibleCompetences = CascadeData.Competences
                .Where(o => idCompetences.Contains(o.Value!.Value))
                .ToArray();

            config.TryGetValue("toleranceMinutes", out var toleranceMinutesValue);
            // A missing tolerance loads as 0.
            ToleranceMinutes = toleranceMinutesValue?.AsInt() ?? 0;
        }

        public void SaveConfiguration() {
            // Only the two keys below are overwritten, so other entries returned by
            // GetConfiguration are written back unchanged.
            var config = CascadeData.PlanningRule.GetConfiguration();

            var competences = UtilSimpleSerializer
                .ValuesToSequence2(SelectedIncompatibleCompetences, o => o.Value!.Value.ToString()) ?? string.Empty;

            config["competences"] = new SimpleValue(competences);
            config["toleranceMinutes"] = new SimpleValue(ToleranceMinutes);

            CascadeData.PlanningRule.SetConfiguration(config);
        }

        public bool SupportCompetencesRestrictions => true;

        public bool Validate() {
            return true;
        }
    }
}
