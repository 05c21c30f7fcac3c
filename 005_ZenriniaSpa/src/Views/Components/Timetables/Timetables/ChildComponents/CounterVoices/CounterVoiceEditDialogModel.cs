/*
 * Holds the dialog's edit state: the counter voice being edited, the option lists for its combo
 * box and dropdowns, and time properties that convert between stored values and picker values
 * through DataModelHelper. A FluentValidation validator requires a voice to generate.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Collections;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;
using DomainModel = Gallerio.Zenrinia.DomainModel;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.CounterVoices;

public class CounterVoiceEditDialogModel
{
    public Gallerio.Zenrinia.DomainModel.Timetables.CounterVoice2 CounterVoice { get; set; }

    public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

    public IEnumerable<TypedValueLabelItem<CounterVoiceType2>> CounterVoiceTypes { get; set; } =
        UtilAppLocalization.GetEnumTranslationLabels<CounterVoiceType2>();
        
    public IEnumerable<TypedValueLabelItem<CounterVoiceIntervalType2>> CounterVoiceIntervalTypes { get; set; } =
        UtilAppLocalization.GetEnumTranslationLabels<CounterVoiceIntervalType2>();
        
    /// <summary>
    /// An Id of 0 or -1 means a new entity; 1 or above means an existing one.
    /// </summary>
    public bool IsNewEntity { get => CounterVoice.Id <= 0; }

    public CounterVoiceEditDialogModel()
    {
        CounterVoice = new();
    }

    /// <summary>
    /// The reference is stored without copying, so the dialog's edits change the caller's object.
    /// </summary>
    public CounterVoiceEditDialogModel(Gallerio.Zenrinia.DomainModel.Timetables.CounterVoice2 counterVoice)
    {
        CounterVoice = counterVoice;
    }

    /// <summary>
    /// Both accessors go through DataModelHelper, so the picker never reads or writes
    /// CounterVoice.BeginTime directly.
    /// </summary>
    public DateTime? BeginTimeValue
    {
        get => DataModelHelper.GetDateForTimeEditNullable(CounterVoice.BeginTime);
        set => CounterVoice.BeginTime = DataModelHelper.GetDateTimeFromTimeEditNullable(value);
    }

    public DateTime? EndTimeValue
    {
        get => DataModelHelper.GetDateForTimeEditNullable(CounterVoice.EndTime);
        set => CounterVoice.EndTime = DataModelHelper.GetDateTimeFromTimeEditNullable(value);
    }
}

public class CounterVoiceEditDialogModelValidator : AbstractValidator<CounterVoiceEditDialogModel>
{
    public CounterVoiceEditDialogModelValidator()
    {
        // NotEmpty on a long fails for its default of 0, so IdVoiceToGenerate 0 is rejected and 5
        // passes.
        RuleFor(data => data.CounterVoice.IdVoiceToGenerate)
            .NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
}
