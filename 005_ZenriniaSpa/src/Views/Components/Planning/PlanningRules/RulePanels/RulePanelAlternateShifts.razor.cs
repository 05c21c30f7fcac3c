/*
 * Edits the minimum distance in minutes between different shifts, kept as one integer in the rule
 * configuration reached through the cascaded RulePanelsCascadeData. The value loads once, on the
 * first parameter set. It goes back to the rule only when SaveConfiguration is called.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels;

public partial class RulePanelAlternateShifts : IPlanningRulePanel
{
    private bool _parametersSet;

    [CascadingParameter]
    private RulePanelsCascadeData CascadeData { get; set; }

    private int DifferentShiftsMinimumDistanceAsMinutes { get; set; }

    protected override void OnParametersSet()
    {
        // Loading only on the first pass keeps later parameter updates from overwriting values the
        // user has changed.
        if (_parametersSet)
        {
            return;
        }

        _parametersSet = true;

        LoadConfiguration();
    }

    private void LoadConfiguration()
    {
        CascadeData.PlanningRule.GetConfiguration().TryGetValue("differentShiftsMinimumDistanceAsMinutes", out var valueAsMinutes);
        // A missing key leaves the value null, which becomes 0.
        DifferentShiftsMinimumDistanceAsMinutes = valueAsMinutes?.AsInt() ?? 0;
    }

    public void SaveConfiguration()
    {
        var ruleConfiguration = CascadeData.PlanningRule.GetConfiguration();

        ruleConfiguration["differentShiftsMinimumDistanceAsMinutes"] = new(DifferentShiftsMinimumDistanceAsMinutes);

        CascadeData.PlanningRule.SetConfiguration(ruleConfiguration);
    }

    public bool SupportCompetencesRestrictions => true;

    public bool Validate() => true;
}
