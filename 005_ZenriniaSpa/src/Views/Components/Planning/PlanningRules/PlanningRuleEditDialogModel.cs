/*
 * Holds the state of the planning rule edit dialog: the rule being edited, the competences that
 * can be picked, and the required and incompatible competence selections. The rule and the
 * competence list are also passed to a RulePanelsCascadeData object, so the rule panels work on
 * the same rule instance. LoadRuleCompetenceSettings turns the rule's stored id sequences into
 * selections, and SaveRuleCompetenceSettings writes the selections back. The selections start
 * empty, so calling save without an earlier load replaces the stored sequences with empty ones.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using static Gallerio.Zenrinia.Data.DataStrings;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules;

public class PlanningRuleEditDialogModel
{
    public PlanningRuleEditDialogModel()
    {
        PlanningRule = new PlanningRule2();
        Competences = Enumerable.Empty<LongValueLabel>();
        RulePanelCascadeData = new();
    }

    public PlanningRuleEditDialogModel(PlanningRule2 planningRule, IEnumerable<LongValueLabel> competences)
    {
        this.PlanningRule = planningRule;
        this.Competences = competences;
        // The panels get the same rule reference as this model. Because RulePanelCascadeData is
        // init-only, assigning a new PlanningRule later does not update it.
        RulePanelCascadeData = new(planningRule, competences);
    }

    public RulePanelsCascadeData RulePanelCascadeData { get; init; }

    public PlanningRule2 PlanningRule { get; set; }
    /// <summary>
    /// An id of zero or below counts as unsaved: Id 0 gives true and Id 5 gives false.
    /// </summary>
    public bool IsNewEntity => PlanningRule.Id <= 0;

    public IEnumerable<LongValueLabel> Competences { get; init; }

    public IEnumerable<LongValueLabel> SelectedRequiredCompetences { get; set; } = Enumerable.Empty<LongValueLabel>();

    public IEnumerable<LongValueLabel> SelectedIncompatibleCompetences { get; set; } = Enumerable.Empty<LongValueLabel>();

    public long? IdSelectedRequiredCompetence { get; set; }

    public long? IdSelectedIncompatibleCompetence { get; set; }

    public IEnumerable<AsSimpleColumn> RequiredCompetencesGridColumns = new AsSimpleColumn[]
    {
            new(EmployeeCompetence)
    };

    public IEnumerable<AsSimpleColumn> IncompatibleCompetencesGridColumns = new AsSimpleColumn[]
    {
            new(EmployeeCompetence)
    };

    public void SaveRuleCompetenceSettings()
    {
        // Only each selection's Value is stored and its label is dropped.
        // LoadRuleCompetenceSettings gets the labels back from Competences.
        PlanningRule.CompetencesForInclusion = SelectedRequiredCompetences.Select(o
                => o.Value).ToArray().ValuesToSequence2();
        PlanningRule.CompetencesForExclusion = SelectedIncompatibleCompetences.Select(o
                => o.Value).ToArray().ValuesToSequence2();
    }

    public void LoadRuleCompetenceSettings()
    {
        // Each stored item must parse as a long, or long.Parse throws.
        var idCompetencesForInclusion = PlanningRule.CompetencesForInclusion.ValuesFromSequence2(s
                => long.Parse(s));

        var idCompetencesForExclusion = PlanningRule.CompetencesForExclusion.ValuesFromSequence2(s
                => long.Parse(s));

        // Selections are rebuilt from Competences, so they follow its order and drop any stored id
        // it lacks. For example, stored ids 3 and 7 with only 7 available select just 7. A
        // competence whose Value is null throws here.
        SelectedRequiredCompetences = Competences.Where(o => idCompetencesForInclusion.Contains(o.Value!.Value)).ToArray();
        SelectedIncompatibleCompetences = Competences.Where(o => idCompetencesForExclusion.Contains(o.Value!.Value)).ToArray();
    }
}

/// <summary>
/// Carries the rule and the competence list to the panels, which receive it as a cascading
/// parameter and read and write the rule configuration through it.
/// </summary>
public class RulePanelsCascadeData
{
    public RulePanelsCascadeData()
    {
        PlanningRule = new PlanningRule2();
        Competences = Enumerable.Empty<LongValueLabel>();
    }

    public RulePanelsCascadeData(PlanningRule2 planningRule, IEnumerable<LongValueLabel> competences)
    {
        Competences = competences;
        PlanningRule = planningRule;
    }

    public PlanningRule2 PlanningRule { get; init; }

    public IEnumerable<LongValueLabel> Competences { get; init; }
}
