/*
 * Edits a rule that pairs one week day with a minimum and a maximum free-day frequency, stored as
 * integers under "weekDay", "freeDayFrequenceMin" and "freeDayFrequenceMax". The week day choices
 * come from UtilLocalization and are built when the component is created. The three values are
 * read once, on the first parameter set, and SaveConfiguration writes all three back into the
 * configuration it fetches. Validate does not relate min to max, so a pair such as min 3 and max 1
 * is kept as entered.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels {
    public partial class RulePanelWeekDayFreeFrequence: IPlanningRulePanel {

        private bool _parametersSet;

        [CascadingParameter]
        private RulePanelsCascadeData CascadeData { get; set; }

        /// <summary>
        /// The list is built once per component instance and is never rebuilt on re-render.
        /// </summary>
        private IEnumerable<ValueLabelItem> WeekDays { get; } = UtilLocalization
            .GetWeekDays()
            .ToValueLabels();

        private int WeekDay { get; set; }

        private int FreeDayFrequenceMin { get; set; }
        
        private int FreeDayFrequenceMax { get; set; }


        protected override void OnParametersSet() {

            if (_parametersSet) return;
            // Later parameter updates are ignored, which keeps unsaved edits in place.
            _parametersSet = true;
            
            LoadConfiguration();
        }

        private void LoadConfiguration() {

            var config = CascadeData.PlanningRule.GetConfiguration();

            config.TryGetValue("weekDay", out var weekDayValue);
            // Each key that is missing loads as 0, independently of the other two keys.
            WeekDay = weekDayValue?.AsInt() ?? 0;

            config.TryGetValue("freeDayFrequenceMax", out var freeDayFrequenceMaxValue);
            FreeDayFrequenceMax = freeDayFrequenceMaxValue?.AsInt() ?? 0;

            config.TryGetValue("freeDayFrequenceMin", out var freeDayFrequenceMinValue);
            FreeDayFrequenceMin = freeDayFrequenceMinValue?.AsInt() ?? 0;
        }

        public void SaveConfiguration() {

            // Keys other than the three below are written back as GetConfiguration returned them.
            var config = CascadeData.PlanningRule.GetConfiguration();

            config["weekDay"] = new SimpleValue(WeekDay);
            config["freeDayFrequenceMax"] = new SimpleValue(FreeDayFrequenceMax);
            config["freeDayFrequenceMin"] = new SimpleValue(FreeDayFrequenceMin);

            CascadeData.PlanningRule.SetConfiguration(config);
        }


        public bool SupportCompetencesRestrictions => true;

        public bool Validate() {
            return true;
        }
    }
}
