/*
 * Edits the minimum free day frequency, one integer kept in the rule configuration under
 * minFreeDayFrequence and reached through the cascaded RulePanelsCascadeData. It loads once and is
 * written back only by SaveConfiguration.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels;

public partial class RulePanelFreeDayFrequence : IPlanningRulePanel
{
    private bool _parametersSet;

    [CascadingParameter]
    private RulePanelsCascadeData CascadeData { get; set; }

    private int MinFreeDayFrequence { get; set; }

    protected override void OnParametersSet()
    {
        // Loading only once lets later parameter passes keep the user's edits.
        if (_parametersSet)
        {
            return;
        }

        _parametersSet = true;

        LoadConfiguration();
    }

    private void LoadConfiguration()
    {
        CascadeData.PlanningRule.GetConfiguration().TryGetValue("minFreeDayFrequence", out var valueAsMinFreeDayFrequence);
        // An absent key gives null, so the field shows 0.
        MinFreeDayFrequence = valueAsMinFreeDayFrequence?.AsInt() ?? 0;
    }

    public void SaveConfiguration()
    {
        var ruleConfiguration = CascadeData.PlanningRule.GetConfiguration();

        // Replaces any earlier value for this key and leaves the other keys in the configuration
        // as they are.
        ruleConfiguration["minFreeDayFrequence"] = new(MinFreeDayFrequence);

        CascadeData.PlanningRule.SetConfiguration(ruleConfiguration);
    }

    public bool SupportCompetencesRestrictions => true;

    public bool Validate() => true;
}
