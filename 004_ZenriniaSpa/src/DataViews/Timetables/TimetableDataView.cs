/*
 * Shows a timetable as a grid row: the entity's values are copied in, the custom computation
 * profile and four voice ids become text through two static tables, and the timetable type goes
 * through GetEnumLabel.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Timetables;

/// <summary>
/// Grid row of a timetable: the entity's own fields, copied from it.
/// </summary>
public class TimetableDataView : Timetable2
{
    public TimetableDataView()
    {
    }

    public TimetableDataView(Timetable2 entity)
    {
        entity.CopyTo(this);
    }

    /// <summary>
    /// Serves all four voice labels below: absence, absence for clockings in the rigid band,
    /// overtime and compensable overtime.
    /// </summary>
    public static Dictionary<long, string> BaseVoiceLabels { get; set; } = new();

    public static Dictionary<long, string> CustomComputationProfileLabels { get; set; } = new();

    [LabelFor(nameof(IdCustomComputationProfile))]
    public string CustomComputationProfileLabel => CustomComputationProfileLabels.GetValueOrDefault(IdCustomComputationProfile ?? 0, IdCustomComputationProfile.ToString());

    [LabelFor(nameof(IdAbsenceVoice))]
    public string AbsenceVoiceLabel => BaseVoiceLabels.GetValueOrDefault(IdAbsenceVoice, IdAbsenceVoice.ToString());

    /// <summary>
    /// Only this voice id is nullable; null looks up key 0 and, with no entry there, shows empty
    /// text.
    /// </summary>
    [LabelFor(nameof(IdAbsenceVoiceForClockingsInRigidBand))]
    public string AbsenceVoiceForClockingsInRigidBandLabel => BaseVoiceLabels.GetValueOrDefault(IdAbsenceVoiceForClockingsInRigidBand ?? 0, IdAbsenceVoiceForClockingsInRigidBand.ToString());

    [LabelFor(nameof(IdOvertimeVoice))]
    public string OvertimeVoiceLabel => BaseVoiceLabels.GetValueOrDefault(IdOvertimeVoice, IdOvertimeVoice.ToString());

    [LabelFor(nameof(IdCompensableOvertimeVoice))]
    public string CompensableOvertimeVoiceLabel => BaseVoiceLabels.GetValueOrDefault(IdCompensableOvertimeVoice, IdCompensableOvertimeVoice.ToString());

    [LabelFor(nameof(TimetableType))]
    public string TimetableTypeLabel => TimetableType.GetEnumLabel();
}
