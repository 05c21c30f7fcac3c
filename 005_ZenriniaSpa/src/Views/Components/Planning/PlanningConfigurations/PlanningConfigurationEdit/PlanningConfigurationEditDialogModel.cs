/*
 * Holds the planning configuration being edited in the dialog, along with its rules. It also
 * carries the column set for the rules grid, the translated rule type options and a chosen rule
 * type. The parameterless constructor starts from a new, empty configuration.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.SimpleGrid;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningConfigurations.PlanningConfigurationEdit;

public class PlanningConfigurationEditDialogModel
{
    public IEnumerable<PlanningRule2> PlanningRules { get; set; } = Enumerable.Empty<PlanningRule2>();
    /// <summary>
    /// A public field, not a property, defining a grid with a single column.
    /// </summary>
    public IEnumerable<AsSimpleColumn> PlanningRulesGridColumns = new AsSimpleColumn[]
    {
        new(Gallerio.Zenrinia.Data.DataStrings.PlanningRules)
    };
    public IEnumerable<Zenrinia.Commons.Collections.TypedValueLabelItem<PlanningRuleType>> PlanningRuleTypes { get; set; } = 
        UtilAppLocalization.GetEnumTranslationLabels<PlanningRuleType>();

    
    public PlanningConfigurationEditDialogModel()
    {
        PlanningConfiguration = new PlanningConfiguration2();
    }

    public PlanningConfigurationEditDialogModel(PlanningConfiguration2 planningConfiguration)
    {
        PlanningConfiguration = planningConfiguration;
    }

    public PlanningConfiguration2 PlanningConfiguration { get; init; }
    /// <summary>
    /// A configuration counts as new while its Id is 0. For example, the one built by the
    /// parameterless constructor is new until it gets an Id.
    /// </summary>
    public bool IsNewEntity => PlanningConfiguration.Id == 0;
    public PlanningRuleType? SelectedPlanningRuleType { get; set; }
}
