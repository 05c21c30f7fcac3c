/*
 * A rule panel with nothing to edit: SaveConfiguration writes nothing, and Validate always
 * accepts.
 */
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels {
    public partial class RulePanelLimitHoursAsByContract : IPlanningRulePanel {

        public void SaveConfiguration() {
        }

        public bool SupportCompetencesRestrictions => true;

        public bool Validate() {
            return true;
        }
    }
}
