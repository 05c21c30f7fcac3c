using System.Collections.Generic;

using FluentValidation;

using Localizer = Zenrinia.Spa.Resources.AppStrings;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.Util;
using Zenrinia.Commons.Collections;

using Gallerio.Zenrinia.DomainModel.Recalculations;

namespace Zenrinia.Spa.Views.Components.Computation.RecalculationConditions;

public class RecalculationConditionEditDialogModel
{
    public IEnumerable<TypedValueLabelItem<RecalculationConditionBindingType2>> Bindings { get; } =
                            UtilAppLocalization.GetEnumTranslationLabels<RecalculationConditionBindingType2>();


    public RecalculationConditionEditDialogModel()
    {
        RecalculationCondition = new RecalculationCondition2();
    }

    public RecalculationConditionEditDialogModel(RecalculationCondition2 recalculationCondition)
    {
        RecalculationCondition = recalculationCondition;
    }

    public RecalculationCondition2 RecalculationCondition { get; set; }

    public bool IsNewEntity => RecalculationCondition.Id == 0L;
}
