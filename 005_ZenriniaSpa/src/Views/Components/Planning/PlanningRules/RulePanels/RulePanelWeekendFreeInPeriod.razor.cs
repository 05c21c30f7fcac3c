/*
 * Edits the minimum and maximum number of free weekends for a rule, stored as integers under
 * "freeWeekendsMin" and "freeWeekendsMax". Both values are read once, on the first parameter set,
 * and a missing key loads as 0. SaveConfiguration overwrites only these two keys, and Validate
 * performs no range check.
 */
using Zenrinia.Commons.Util;
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels {
    public partial class RulePanelWeekendFreeInPeriod: IPlanningRulePanel {

        private bool _parametersSet;

        [CascadingParameter]
        private RulePanelsCascadeData CascadeData { get; set; }


        private int FreeWeekendsMin { get; set; }
        
        private int FreeWeekendsMax { get; set; }


        protected override void OnParametersSet() {

            if (_parametersSet) return;
            // Loading happens only on the first parameter set, so re-renders keep what the user
            // typed.
            _parametersSet = true;
            
            LoadConfiguration();
        }

        private void LoadConfiguration() {

            var config = CascadeData.PlanningRule.GetConfiguration();

            config.TryGetValue("freeWeekendsMin", out var freeWeekendsMin);
            FreeWeekendsMin = freeWeekendsMin?.AsInt() ?? 0;

            config.TryGetValue("freeWeekendsMax", out var freeWeekendsMax);
            FreeWeekendsMax = freeWeekendsMax?.AsInt() ?? 0;
        }

        public void SaveConfiguration() {

            // Other configuration entries are written back unchanged together with the two keys
            // set below.
            var config = CascadeData.PlanningRule.GetConfiguration();

            config["freeWeekendsMin"] = new SimpleValue(FreeWeekendsMin);
            config["freeWeekendsMax"] = new SimpleValue(FreeWeekendsMax);

            CascadeData.PlanningRule.SetConfiguration(config);
        }


        public bool SupportCompetencesRestrictions => true;

        public bool Validate() {
            return true;
        }
    }
}
