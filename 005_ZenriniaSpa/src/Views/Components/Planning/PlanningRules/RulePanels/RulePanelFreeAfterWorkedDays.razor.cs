/*
 * Edits two integer settings, freeDaysCount and frequence, stored in the rule configuration
 * reached through the cascaded RulePanelsCascadeData. Both load once, on the first parameter set,
 * and return to the rule only through SaveConfiguration.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels;

public partial class RulePanelFreeAfterWorkedDays : IPlanningRulePanel
{
    private bool _parametersSet;

    [CascadingParameter]
    private RulePanelsCascadeData CascadeData { get; set; }
    public int FreeDaysCount { get; set; }
    public int Frequence { get; set; }

    protected override void OnParametersSet()
    {
        // This flag stops re-renders with new parameters from reloading the values and discarding
        // the user's edits.
        if (_parametersSet)
        {
            return;
        }

        _parametersSet = true;

        LoadConfiguration();
    }

    private void LoadConfiguration()
    {
        var ruleConfiguration = CascadeData.PlanningRule.GetConfiguration();

        // Each key is read on its own, so a missing key becomes 0 without affecting the other key.
        ruleConfiguration.TryGetValue("freeDaysCount", out var valueAsFreeDaysCount);
        FreeDaysCount = valueAsFreeDaysCount?.AsInt() ?? 0;

        ruleConfiguration.TryGetValue("frequence", out var valueAsFrequence);
        Frequence = valueAsFrequence?.AsInt() ?? 0;
    }

    public void SaveConfiguration()
    {
        var ruleConfiguration = CascadeData.PlanningRule.GetConfiguration();

        ruleConfiguration["freeDaysCount"] = new(FreeDaysCount);
        ruleConfiguration["frequence"] = new(Frequence);

        // Hands the updated dictionary back to the rule, which then holds both values.
        CascadeData.PlanningRule.SetConfiguration(ruleConfiguration);
    }

    public bool SupportCompetencesRestrictions => true;

    public bool Validate() => true;
}
