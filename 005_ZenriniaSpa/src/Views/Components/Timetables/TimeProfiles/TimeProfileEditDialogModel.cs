/*
 * Holds the state of the time profile edit dialog: the profile being edited, its stored items,
 * option lists for the dropdowns, and one editable row per day of the profile's cycle. The
 * ProfileType and TurnDays setters write through to TimeProfile and then resize
 * ProfileItemsDataRows through UpdateProfileRowItemsByTurnDays, so weekly profiles get seven rows
 * and other types get TurnDays rows. GetNewProfileItems turns the rows back into TimeProfileItem2
 * entities by looking up each selected id in TimeItems and reading whether its Tag is a timetable
 * group or a single timetable. TimeProfile must be set before any of these members are used.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Timetables.TimeProfiles;

public class TimeProfileEditDialogModel
{
    public IEnumerable<LongValueLabel>
        CustomComputationProfiles = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// Lookup source for GetNewProfileItems: each entry's ValueAsLong is matched against a row's
    /// selected ids, and its Tag carries the TimetablesGroup2 or Timetable2 that the selection
    /// stands for.
    /// </summary>
    public IEnumerable<ValueLabelItem>
        TimeItems { set; get; } = Enumerable.Empty<ValueLabelItem>();

    public IEnumerable<LongValueLabel>
        Timetables = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// Rows are numbered from 1 in list order, and UpdateProfileRowItemsByTurnDays keeps that
    /// numbering when it adds or removes rows at the end.
    /// </summary>
    public List<ProfileItemDataRow>
        ProfileItemsDataRows { get; set; } = new();

    public IEnumerable<TypedValueLabelItem<TimeProfileType2>> TimeProfileTypes =
        UtilAppLocalization.GetEnumTranslationLabels<TimeProfileType2>();

    public IEnumerable<TypedValueLabelItem<NightTimeDetectionMode2>> NightTimeDetectionModes =
        UtilAppLocalization.GetEnumTranslationLabels<NightTimeDetectionMode2>();

    public TimeProfileEditDialogModel()
    {
        TimeProfile = new();
        TimeProfileItems = Enumerable.Empty<TimeProfileItem2>();
    }

    public TimeProfileEditDialogModel(
        TimeProfile2 timeProfile,
        IEnumerable<TimeProfileItem2> profileItems)
    {
        TimeProfile = timeProfile;
        TimeProfileItems = profileItems;
    }

    public TimeProfile2 TimeProfile { init; get; }
    public IEnumerable<TimeProfileItem2> TimeProfileItems { init; get; }

    /// <summary>
    /// An Id of 0 marks a profile that has not been stored yet.
    /// </summary>
    public bool IsNewEntity => TimeProfile.Id == 0;

    /// <summary>
    /// The validator attaches the night-time ordering rules to this property so their messages
    /// appear under one field, and it never reads the value.
    /// </summary>
    public int ValidateNightTimesSequence { get; set; }

    public TimeProfileType2 ProfileType
    {
        get => TimeProfile.ProfileType;
        set
        {
            // Returning on an unchanged type keeps TurnDays and the rows from being reset.
            if (TimeProfile.ProfileType == value)
            {
                return;
            }

            TimeProfile.ProfileType = value;

            // Switching to weekly stores 0 turn days; the row count is then forced to seven by the
            // row update, run here too since TurnDays skips it when the turn days were 0 already.
            if (value == TimeProfileType2.Weekly)
            {
                TurnDays = 0;
                UpdateProfileRowItemsByTurnDays();
                return;
            }

            // Non-weekly types take the current row count as the cycle length; for example,
            // switching from weekly with seven rows gives TurnDays 7 and keeps all seven rows.
            TurnDays = ProfileItemsDataRows.Count;
        }
    }

    public int TurnDays
    {
        get => TimeProfile.TurnDays;
        set
        {
            // An unchanged value leaves the rows as they are.
            if (TimeProfile.TurnDays == value)
            {
                return;
            }

            TimeProfile.TurnDays = value;
            UpdateProfileRowItemsByTurnDays();
        }
    }

    public void UpdateProfileRowItemsByTurnDays()
    {
        // Example: a non-weekly profile with TurnDays 3 and five rows loses rows 4 and 5, while
        // TurnDays 0 or a negative value empties the list.
        var requiredRows = TimeProfile.ProfileType == TimeProfileType2.Weekly ? 7 : TurnDays;

        while (ProfileItemsDataRows.Count > requiredRows)
        {
            // Removing from the end keeps the numbers and selections of the rows that stay.
            ProfileItemsDataRows.Remove(ProfileItemsDataRows.Last());
        }

        while (ProfileItemsDataRows.Count < requiredRows)
        {
            var row = new ProfileItemDataRow
            {
                Number = ProfileItemsDataRows.Count + 1
            };
            ProfileItemsDataRows.Add(row);
        }
    }

    /// <summary>
    /// Builds one new item per row, carrying the row's Number and the profile Id; the row's
    /// IdTimeProfileItem is not copied.
    /// </summary>
    public List<TimeProfileItem2> GetNewProfileItems()
    {
        var items = new List<TimeProfileItem2>();

        foreach (var row in ProfileItemsDataRows)
        {
            var item = new TimeProfileItem2
            {
                IdTimeProfile = TimeProfile.Id,
                Number = row.Number
            };
            items.Add(item);

            // SingleOrDefault throws if two TimeItems share the same value; if nothing matches, or
            // the Tag is neither type, the item's working-day ids stay unset.
            var timeItemWorkingDay = TimeItems
                .Where(o => o.ValueAsLong == row.IdTimeItemWorkingDay).
                SingleOrDefault();
            if (timeItemWorkingDay != null)
            {
                // The group is tested first, so a tag is stored as either a group id or a
                // timetable id, never both.
                if (timeItemWorkingDay.Tag is TimetablesGroup2 ts)
                {
                    item.IdTimetablesGroupWorkingDay = ts.Id;
                }
                else if (timeItemWorkingDay.Tag is Timetable2 t)
                {
                    item.IdTimetableWorkingDay = t.Id;
                }
            }

            var timeItemBeforeHoliday = TimeItems
                .Where(o => o.ValueAsLong == row.IdTimeItemBeforeHoliday).
                SingleOrDefault();
            if (timeItemBeforeHoliday != null)
            {
                if (timeItemBeforeHoliday.Tag is TimetablesGroup2 ts)
                {
                    item.IdTimetablesGroupBeforeHoliday = ts.Id;
                }
                else if (timeItemBeforeHoliday.Tag is Timetable2 t)
                {
                    item.IdTimetableBeforeHoliday = t.Id;
                }
            }

            var timeItemHoliday = TimeItems
                .Where(o => o.ValueAsLong == row.IdTimeItemHoliday)
                .SingleOrDefault();
            if (timeItemHoliday != null)
            {
                if (timeItemHoliday.Tag is TimetablesGroup2 ts)
                {
                    item.IdTimetablesGroupHoliday = ts.Id;
                }
                else if (timeItemHoliday.Tag is Timetable2 t)
                {
                    item.IdTimetableHoliday = t.Id;
                }
            }
        }

        return items;
    }

    /// <summary>
    /// One editable row per day of the cycle; the three ids are the TimeItems values chosen for a
    /// working day, a day before a holiday and a holiday.
    /// </summary>
    public class ProfileItemDataRow
    {
        public long? IdTimeProfileItem { get; set; }
        public int Number { get; set; }
        public long? IdTimeItemWorkingDay { set; get; }
        public long? IdTimeItemBeforeHoliday { set; get; }
        public long? IdTimeItemHoliday { set; get; }
    }
}
