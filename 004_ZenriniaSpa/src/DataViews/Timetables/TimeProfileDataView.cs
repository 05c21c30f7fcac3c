/*
 * Shows a time profile as a grid row: the entity's values are copied in, the custom computation
 * profile and worked-holiday timetable ids become text through two static tables, and the profile
 * type and night time detection mode go through GetEnumLabel.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Timetables;

/// <summary>
/// Grid row of a time profile: the entity's own fields, copied from it.
/// </summary>
public class TimeProfileDataView : TimeProfile2
{
    public TimeProfileDataView()
    {
    }

    public TimeProfileDataView(TimeProfile2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> CustomComputationProfileLabels { get; set; } = new();

    public static Dictionary<long, string> TimetableLabels { get; set; } = new();

    /// <summary>
    /// A null profile id looks up key 0 and, with no entry there, shows empty text.
    /// </summary>
    [LabelFor(nameof(IdCustomComputationProfile))]
    public string CustomComputationProfileLabel => CustomComputationProfileLabels.GetValueOrDefault(IdCustomComputationProfile ?? 0, IdCustomComputationProfile.ToString());

    /// <summary>
    /// The worked-holiday timetable id is not nullable and is looked up as is; an unlisted id 5
    /// shows "5".
    /// </summary>
    [LabelFor(nameof(IdWorkedHolidayTimetable))]
    public string WorkedHolidayTimetableLabel => TimetableLabels.GetValueOrDefault(IdWorkedHolidayTimetable, IdWorkedHolidayTimetable.ToString());

    [LabelFor(nameof(ProfileType))]
    public string ProfileTypeLabel => ProfileType.GetEnumLabel();

    [LabelFor(nameof(NightTimeDetectionMode))]
    public string NightTimeDetectionModeLabel => NightTimeDetectionMode.GetEnumLabel();
}
