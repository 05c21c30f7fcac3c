/*
 * Holds the inputs for creating planned times on several days at once, either over a from–to date
 * range or on individually picked dates. The chosen mode decides which inputs GetDatesToGenerate
 * reads, and the validator checks only the inputs that belong to that mode, except the date-order
 * rule. CreatePlannedTime builds one template entry from the shared times and notes.
 */
using FluentValidation;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Validation;

namespace Zenrinia.Spa.Views.Components.Attendance.PlannedTimes.PlannedTimesCreation;

public class PlannedTimesCreationModel
{
    /// <summary>
    /// Defaults to DatesInterval, the enum's first member, so a new model starts in range mode.
    /// </summary>
    private IntervalSelectionMode _selectedIntervalSelectionMode;
    private DateTime? _dateStart = UtilDateTime.Today;
    /// <summary>
    /// While true, changing the start date also moves the end date; once the link is off, it stays
    /// off for the life of the model.
    /// </summary>
    private bool _datesLinked = true;

    public List<DateTime> SelectedDates { get; } = new();
    public DateTime? DateEnd { get; set; } = UtilDateTime.Today;

    public DateTime TimeStart { get; set; } = UtilDateTime.Today;
    public DateTime TimeEnd { get; set; } = UtilDateTime.Today;
    public string Notes { get; set; } = string.Empty;

    public PlannedTimesCreationModel()
    {
        // Sorted by label, so the order the modes appear in depends on the localized strings and
        // not on the enum order.
        IntervalSelectionModes = new ValueLabelItem[]
        {
            new(IntervalSelectionMode.DatesInterval, MainStrings.PlannedTimesCreationDialog_DatesInterval),
            new(IntervalSelectionMode.DatesSelection, MainStrings.PlannedTimesCreationDialog_DatesSelection),
        }.OrderBy(o => o.Label);
    }

    public IEnumerable<ValueLabelItem> IntervalSelectionModes { get; set; }

    public bool IsIntervalSelectionEnabled => SelectedIntervalSelectionMode == IntervalSelectionMode.DatesInterval;
    public bool IsDatesSelectionEnabled => SelectedIntervalSelectionMode == IntervalSelectionMode.DatesSelection;

    public DateTime? DateStart
    {
        get { return _dateStart; }
        set
        {
            if (_datesLinked)
            {
                // If start and end are both day D and start is set to D+2, end follows to D+2. If
                // the user has already moved end to D+5, the link is dropped instead and end keeps
                // D+5.
                if (DateEnd == _dateStart)
                    DateEnd = value;
                else
                    _datesLinked = false;
            }

            _dateStart = value;
        }
    }

    public IntervalSelectionMode SelectedIntervalSelectionMode
    {
        get { return _selectedIntervalSelectionMode; }
        set
        {
            _selectedIntervalSelectionMode = value;

            // Switching to range mode discards any picked dates; switching to selection mode
            // leaves DateStart and DateEnd as they were.
            if (_selectedIntervalSelectionMode == IntervalSelectionMode.DatesInterval)
                SelectedDates.Clear();
        }
    }

    public IEnumerable<DateTime> GetDatesToGenerate()
    {
        if (SelectedIntervalSelectionMode == IntervalSelectionMode.DatesInterval)
            return UtilDateTime.GetDatesInPeriod(DateStart!.Value, DateEnd!.Value);

        return SelectedDates;
    }

    public PlannedTime2 CreatePlannedTime()
    {
        // Copies TimeStart and TimeEnd whole, date part included, and leaves every other field of
        // the new entry at its default.
        return new PlannedTime2
        {
            BeginTime = TimeStart,
            EndTime = TimeEnd,
            Notes = Notes
        };
    }

    public enum IntervalSelectionMode
    {
        DatesInterval,
        DatesSelection,
    }
}

public class PlannedTimesCreationModelValidator : AbstractValidator<PlannedTimesCreationModel>
{
    public PlannedTimesCreationModelValidator()
    {
        RuleFor(o => o.DateStart)
            .NotNull()
            .When(o => o.IsIntervalSelectionEnabled)
            .WithMessage(AppStrings.Validation_EnterDate);

        RuleFor(o => o.DateEnd)
            .NotNull()
            .When(o => o.IsIntervalSelectionEnabled)
            .WithMessage(AppStrings.Validation_EnterDate);
        
        // This rule does not check the mode, so an end date before the start date also fails
        // validation while selection mode is active.
        RuleFor(o => o.DateEnd)
            .GreaterThanOrEqualTo(o => o.DateStart)
            .When(o => o is { DateStart: not null, DateEnd: not null })
            .WithMessage(AppStrings.Validation_InvalidDatesSequence);
        
        // In selection mode, at least one picked date is required; an empty list fails with the
        // select-dates message.
        RuleFor(o => o.SelectedDates)
            .NotEmpty()
            .When(o => o.IsDatesSelectionEnabled)
            .WithMessage(AppStrings.Validation_SelectOneOrMoreDates);
    }
}
