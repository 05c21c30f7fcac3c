/*
 * Holds the translated labels of every rule type value and the currently selected one. The
 * selection is null unless a value is given to the constructor.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningRuleTypeSelection;

public class PlanningRuleTypeSelectionDialogModel
{
    /// <summary>
    /// Every instance builds this list again from the enum's translations.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<PlanningRuleType>> Items { get; set; } = 
        UtilAppLocalization.GetEnumTranslationLabels<PlanningRuleType>();

    public PlanningRuleTypeSelectionDialogModel()
    { }
    
    public PlanningRuleTypeSelectionDialogModel(PlanningRuleType? selectedValue)
    {
        SelectedValue = selectedValue;
    }

    public PlanningRuleType? SelectedValue { get; set; }
}
