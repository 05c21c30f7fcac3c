/*
 * Edits a minimum and a maximum free-weekend frequency, stored as integers under
 * "freeWeekendFrequenceMin" and "freeWeekendFrequenceMax" in the rule configuration. Both are
 * loaded once, on the first parameter set, and a missing key loads as 0. SaveConfiguration
 * overwrites only these two keys, and Validate accepts any pair.
 */
using Zenrinia.Commons.Util;
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels {
    public partial class RulePanelWeekendFreeFrequence : IPlanningRulePanel {

        private bool _parametersSet;

        [CascadingParameter]
        private RulePanelsCascadeData CascadeData { get; set; }


        private int FreeWeekendFrequenceMax { get; set; }

        private int FreeWeekendFrequenceMin { get; set; }


        protected override void OnParametersSet() {

            if (_parametersSet) return;
            // Without the flag, each parameter update would reload the stored values over unsaved
            // edits.
            _parametersSet = true;

            LoadConfiguration();
        }

        private void LoadConfiguration() {

            var config = CascadeData.PlanningRule.GetConfiguration();
            config.TryGetValue("freeWeekendFrequenceMin", out var freeWeekendFrequenceMin);
            FreeWeekendFrequenceMin = freeWeekendFrequenceMin?.AsInt() ?? 0;

            config.TryGetValue("freeWeekendFrequenceMax", out var freeWeekendFrequenceMax);
            FreeWeekendFrequenceMax = freeWeekendFrequenceMax?.AsInt() ?? 0;
        }

        public void SaveConfiguration() {

            // The configuration is fetched again so that other keys survive the SetConfiguration
            // call.
            var config = CascadeData.PlanningRule.GetConfiguration();

            config["freeWeekendFrequenceMin"] = new SimpleValue(FreeWeekendFrequenceMin);
            config["freeWeekendFrequenceMax"] = new SimpleValue(FreeWeekendFrequenceMax);

            CascadeData.PlanningRule.SetConfiguration(config);
        }


        public bool SupportCompetencesRestrictions => true;

        public bool Validate() {
            return true;
        }
    }
}
