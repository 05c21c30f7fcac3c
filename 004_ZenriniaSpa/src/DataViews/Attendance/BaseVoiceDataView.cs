/*
 * Wraps a base voice entity as a grid row and adds display labels for its voice and totalizer ids
 * and for its enum fields. The id labels come from two static maps shared by all rows, which must
 * be filled before the labels are read.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of a base voice: the entity's own fields, copied from it.
/// </summary>
public class BaseVoiceDataView : BaseVoice2
{
    public BaseVoiceDataView()
    {
    }

    public BaseVoiceDataView(BaseVoice2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> BaseVoicesLabels { get; set; } = new();

    public static Dictionary<long, string> TotalizersLabels { get; set; } = new();

    [LabelFor(nameof(IdVoiceForOvertimeCompensation))]
    public string VoiceForOvertimeCompensationLabel => BaseVoicesLabels.GetValueOrDefault(IdVoiceForOvertimeCompensation, IdVoiceForOvertimeCompensation.ToString());

    [LabelFor(nameof(IdVoiceForOvertimeNotAuthorized))]
    public string VoiceForOvertimeNotAuthorizedLabel => BaseVoicesLabels.GetValueOrDefault(IdVoiceForOvertimeNotAuthorized, IdVoiceForOvertimeNotAuthorized.ToString());

    /// <summary>
    /// A null totalizer id looks up key 0, and when that key is absent the fallback is the null's
    /// ToString, an empty string, so an unset totalizer shows blank; a set id missing from the map
    /// shows as its number.
    /// </summary>
    [LabelFor(nameof(IdTotalizerDefinitionToLimitAbsenceRequests))]
    public string TotalizerDefinitionToLimitAbsenceRequestsLabel => TotalizersLabels.GetValueOrDefault(IdTotalizerDefinitionToLimitAbsenceRequests ?? 0, IdTotalizerDefinitionToLimitAbsenceRequests.ToString());

    [LabelFor(nameof(VoiceType))]
    public string VoiceTypeLabel => VoiceType.GetEnumLabel();

    [LabelFor(nameof(ComputingType))]
    public string ComputingTypeLabel => ComputingType.GetEnumLabel();

    [LabelFor(nameof(ExportUnitType))]
    public string ExportUnitTypeLabel => ExportUnitType.GetEnumLabel();
}
