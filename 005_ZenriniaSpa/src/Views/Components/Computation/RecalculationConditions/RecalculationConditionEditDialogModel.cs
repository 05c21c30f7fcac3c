/*
 * Holds the recalculation condition being edited in a dialog, along with localized labels for its
 * binding types, and validates it with FluentValidation. The model wraps either a fresh condition
 * or one passed in by the caller. The validator checks the wrapped condition's priority and
 * description.
 */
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
    /// <summary>
    /// Built once per model instance from the enum's translations, so a dialog can offer
    /// binding-type choices.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<RecalculationConditionBindingType2>> Bindings { get; } =
                            UtilAppLocalization.GetEnumTranslationLabels<RecalculationConditionBindingType2>();


    /// <summary>
    /// A fresh condition keeps Id 0, so IsNewEntity starts out true.
    /// </summary>
    public RecalculationConditionEditDialogModel()
    {
        RecalculationCondition = new RecalculationCondition2();
    }

    public RecalculationConditionEditDialogModel(RecalculationCondition2 recalculationCondition)
    {
        RecalculationCondition = recalculationCondition;
    }

    public RecalculationCondition2 RecalculationCondition { get; set; }

    /// <summary>
    /// Id 0 marks an unsaved condition; an existing one such as Id 5 gives false.
    /// </summary>
    public bool IsNewEntity => RecalculationCondition.Id == 0L;
}

/// <summary>
/// The rules of the recalculation's formulas: a priority of at least 1 and a description.
/// </summary>
public class RecalculationConditionEditDialogModelValidator : AbstractValidator<RecalculationConditionEditDialogModel>
{
    public RecalculationConditionEditDialogModelValidator()
    {
        // Priority 0 or below fails, and the message puts the minimum 1 into the localized text.
        RuleFor(data => data.RecalculationCondition.Priority).GreaterThan(0)
                        .WithMessage(string.Format(Localizer.Validation_MinimumValue, 1));

        // Description checks go through the AddValidateString extension with arguments true and
        // 100.
        RuleFor(data => data.RecalculationCondition.Description).AddValidateString(true, 100);
    }
}
