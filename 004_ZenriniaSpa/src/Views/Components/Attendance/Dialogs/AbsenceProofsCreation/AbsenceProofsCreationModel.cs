/*
 * Holds the state of a dialog that creates absence proofs. Dates come either from a start/end
 * interval or from an explicit list, picked by the selection mode; switching back to interval mode
 * empties the list. While the two dates are linked, moving the start date moves the end date too.
 * GetDatesToGenerate returns the dates for the current mode, and CreateAbsenceProof builds one
 * proof from the time, voice, limit and type fields.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;

#endregion

namespace Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsenceProofsCreation;

public class AbsenceProofsCreationModel
{
    public enum IntervalSelectionMode
    {
        DatesInterval = 0,
        DatesSelection = 1
    }

    #region Backing Fields

    private DateTime? _dateStart = UtilDateTime.Today;
    /// <summary>
    /// Starts true; the DateStart setter can only turn it off, and nothing shown turns it back on.
    /// </summary>
    private bool _datesLinked = true;
    private IntervalSelectionMode _selectedIntervalSelectionMode;

    #endregion

    public AbsenceProofsCreationModel()
    {
        // The options are ordered by their localized label, so the display order follows the text,
        // not the enum values.
        IntervalSelectionModes = new ValueLabelItem[]
        {
            new(IntervalSelectionMode.DatesInterval, AppStrings.AbsenceProofsCreationDialog_DatesInterval),
            new(IntervalSelectionMode.DatesSelection, AppStrings.AbsenceProofsCreationDialog_DatesSelection)
        }.OrderBy(o => o.Label);
    }

    public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<StringValueLabel> FamilyMembers { get; set; } = Enumerable.Empty<StringValueLabel>();
    public List<DateTime> SelectedDates { get; } = new();

    public AbsenceProofType2 AbsenceProofType { get; set; } = AbsenceProofType2.LicenceWithBilContribution;
    public DateTime? DateEnd { get; set; } = UtilDateTime.Today;
    public DateTime TimeStart { get; set; } = UtilDateTime.Today;
    public DateTime TimeEnd { get; set; } = UtilDateTime.Today;
    public string ParentalLeaveRef { get; set; } = string.Empty;
    public string Notes { get; set; } = string.Empty;

    public IEnumerable<ValueLabelItem> IntervalSelectionModes { get; set; }

    public bool IsIntervalSelectionEnabled => SelectedIntervalSelectionMode == IntervalSelectionMode.DatesInterval;
    public bool IsDatesSelectionEnabled => SelectedIntervalSelectionMode == IntervalSelectionMode.DatesSelection;
    public long? IdVoice { get; set; }

    /// <summary>
    /// Only these four types skip the time fields; every other type requires them.
    /// </summary>
    public bool TimeRequired => AbsenceProofType switch
    {
        AbsenceProofType2.NoPresence => false,
        AbsenceProofType2.ParentalLeave => false,
        AbsenceProofType2.ParentalLeaveWithContribution => false,
        AbsenceProofType2.LicenceWithBilContribution => false,
        _ => true
    };

    /// <summary>
    /// False when no voice is chosen, no entry matches, or the match carries no tag.
    /// SingleOrDefault throws if two entries share the same value.
    /// </summary>
    public bool IsForParentalLeave => IdVoice.HasValue &&
                                      BaseVoices.Where(o => o.Value == IdVoice.Value).SingleOrDefault()
                                          ?.GetTag<BaseVoice2>()?.ForParentalLeave == true;

    public DateTime? DateStart
    {
        get => _dateStart;

        set
        {
            // Example: start and end are both today; setting start to tomorrow also sets end to
            // tomorrow. If end had already been changed to another day, the link breaks for good
            // and end stays put.
            if (_datesLinked)
            {
                if (DateEnd == _dateStart)
                {
                    DateEnd = value;
                }
                else
                {
                    _datesLinked = false;
                }
            }

            _dateStart = value;
        }
    }

    public int MaximumTimeMinutes { get; set; }
    public bool OverwritePreceding { get; set; }

    public IntervalSelectionMode SelectedIntervalSelectionMode
    {
        get => _selectedIntervalSelectionMode;

        set
        {
            _selectedIntervalSelectionMode = value;
            if (_selectedIntervalSelectionMode == IntervalSelectionMode.DatesInterval)
            {
                // Stops dates picked in list mode from lingering after the switch.
                SelectedDates.Clear();
            }
        }
    }

    public IEnumerable<DateTime> GetDatesToGenerate()
    {
        // Interval mode needs both dates set, or reading .Value throws.
        return SelectedIntervalSelectionMode == IntervalSelectionMode.DatesInterval
            ? UtilDateTime.GetDatesInPeriod(DateStart!.Value, DateEnd!.Value)
            : SelectedDates;
    }

    public AbsenceProof2 CreateAbsenceProof()
    {
        // IdVoice must already be set. The proof carries only times, voice, limit, type and
        // reference, and no date.
        return new AbsenceProof2
        {
            BeginTime = TimeStart,
            EndTime = TimeEnd,
            IdVoice = IdVoice!.Value,
            MaxDuration = MaximumTimeMinutes,
            ProofType = AbsenceProofType,
            ParentalLeaveRef = ParentalLeaveRef
        };
    }
}
