/*
 * Blazor panel that loads the minimum and maximum weekly worked-day limits from the cascaded
 * planning rule's configuration into two properties, then writes them back when SaveConfiguration
 * is called. Loading happens only on the first parameter set.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels
{
    public partial class RulePanelWorkedDays : IPlanningRulePanel
    {

        private bool _parametersSet;

        int MaximumWeekWorkedDays { get; set; }

        int MinimumWeekWorkedDays { get; set; }

        [CascadingParameter]
        RulePanelsCascadeData CascadeData { get; set; }

        protected override void OnParametersSet()
        {

            // OnParametersSet runs on every parent re-render, so without this flag later renders
            // would reset edited values to the stored ones.
            if (_parametersSet)
                return;

            _parametersSet = true;

            LoadConfiguration();

        }

        void LoadConfiguration()
        {
            var conf = CascadeData.PlanningRule.GetConfiguration();
            conf.TryGetValue("minWeekWorkedDays", out var minWeekWorkedDays);
            conf.TryGetValue("maxWeekWorkedDays", out var maxWeekWorkedDays);
            // A missing key leaves the out value null, so the limit falls back to 0.
            MinimumWeekWorkedDays = minWeekWorkedDays?.AsInt() ?? 0;
            MaximumWeekWorkedDays = maxWeekWorkedDays?.AsInt() ?? 0;
        }

        public void SaveConfiguration()
        {
            var configuration = CascadeData.PlanningRule.GetConfiguration();
            // Only these two keys are overwritten before the dictionary is passed back, so any
            // other entries read from the configuration are kept.
            configuration["maxWeekWorkedDays"] = new SimpleValue(MaximumWeekWorkedDays);
            configuration["minWeekWorkedDays"] = new SimpleValue(MinimumWeekWorkedDays);
            CascadeData.PlanningRule.SetConfiguration(configuration);

        }

        public bool SupportCompetencesRestrictions => true;
        
        public bool Validate()
        {
            return true;
        }

    }

}
