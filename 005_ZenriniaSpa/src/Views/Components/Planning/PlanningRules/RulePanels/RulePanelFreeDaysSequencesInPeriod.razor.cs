/*
 * Edits two integers, freeDaysCount and occurrences, in the rule configuration reached through the
 * cascaded RulePanelsCascadeData. They load once, on the first parameter set, and go back only
 * through SaveConfiguration. The freeDaysCount key is the same one RulePanelFreeAfterWorkedDays
 * uses.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels;

public partial class RulePanelFreeDaysSequencesInPeriod : IPlanningRulePanel
{
    private bool _parametersSet;

    [CascadingParameter]
    private RulePanelsCascadeData CascadeData { get; set; }

    private int FreeDaysCount { get; set; }
    private int Occurrences { get; set; }

    protected override void OnParametersSet()
    {
        // Skipping later passes keeps the user's edits from being reloaded over.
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

        // The keys are read independently, so either one may be missing and becomes 0.
        ruleConfiguration.TryGetValue("freeDaysCount", out var valueAsFreeDaysCount);
        FreeDaysCount = valueAsFreeDaysCount?.AsInt() ?? 0;

        ruleConfiguration.TryGetValue("occurrences", out var valueAsOccurrences);
        Occurrences = valueAsOccurrences?.AsInt() ?? 0;
    }

    public void SaveConfiguration()
    {
        var ruleConfiguration = CascadeData.PlanningRule.GetConfiguration();

        ruleConfiguration["freeDaysCount"] = new(FreeDaysCount);
        ruleConfiguration["occurrences"] = new(Occurrences);

        // Writes both values back into the rule in a single SetConfiguration call.
        CascadeData.PlanningRule.SetConfiguration(ruleConfiguration);
    }

    public bool SupportCompetencesRestrictions => true;

    /// <summary>
    /// Validation always passes, so any integers, including 0 or negative ones, are saved as
    /// entered.
    /// </summary>
    public bool Validate() => true;
}
