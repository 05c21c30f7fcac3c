/*
 * Edits one minutes value stored under the rule configuration's "distanceMinutes" key. The value
 * is loaded once, on the first parameter set, and SaveConfiguration writes it back to the same
 * key. Other configuration entries pass through unchanged, and Validate accepts any value.
 */
using Zenrinia.Commons.Util;
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels {
    public partial class RulePanelMinimumShiftsDistanceMinutes : IPlanningRulePanel {

        private bool _parametersSet;

        [CascadingParameter]
        private RulePanelsCascadeData CascadeData { get; set; }


        private int MinimumHoursAsMinutes { get; set; }

        protected override void OnParametersSet() {

            // The flag stops later parameter updates from reloading the stored value over the
            // user's edit.
            if (_parametersSet) return;
            _parametersSet = true;

            LoadConfiguration();
        }

        private void LoadConfiguration() {

            var config = CascadeData.PlanningRule.GetConfiguration();

            config.TryGetValue("distanceMinutes", out var distanceMinutesValue);
            // The property holds minutes despite its name, and a missing key loads as 0.
            MinimumHoursAsMinutes = distanceMinutesValue?.AsInt() ?? 0;
        }

        public void SaveConfiguration() {

            // The configuration is fetched again so that only this key changes before
            // SetConfiguration.
            var config = CascadeData.PlanningRule.GetConfiguration();

            config["distanceMinutes"] = new SimpleValue(MinimumHoursAsMinutes);

            CascadeData.PlanningRule.SetConfiguration(config);
        }

        public bool SupportCompetencesRestrictions => true;

        public bool Validate() {
            return true;
        }
    }
}
