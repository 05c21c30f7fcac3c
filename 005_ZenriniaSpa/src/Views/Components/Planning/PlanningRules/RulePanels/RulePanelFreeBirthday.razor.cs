/*
 * A rule panel with no settings: saving changes nothing and validation always passes.
 */
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels;

public partial class RulePanelFreeBirthday : IPlanningRulePanel
{
    public void SaveConfiguration()
    {
    }

    public bool SupportCompetencesRestrictions => true;

    public bool Validate() => true;
}
