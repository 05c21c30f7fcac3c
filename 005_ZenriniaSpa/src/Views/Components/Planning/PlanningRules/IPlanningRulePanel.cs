namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules;

/// <summary>
/// A panel that edits the settings of one planning rule type inside the planning rule dialog.
/// </summary>
public interface IPlanningRulePanel
{
    /// <summary>
    /// Whether the rule can be restricted to employees with given competences.
    /// </summary>
    bool SupportCompetencesRestrictions { get; }

    /// <summary>
    /// Checks the panel's input; false keeps the dialog open.
    /// </summary>
    bool Validate();

    /// <summary>
    /// Writes the panel's input into the rule being edited.
    /// </summary>
    void SaveConfiguration();
}
