/*
 * Wraps a clocking causal entity as a grid row, adding labels for its base voice, reclassification
 * schema and causal type. The two static label maps are shared by all rows and must be filled
 * before the labels are read.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of a clocking causal: the entity's own fields, copied from it.
/// </summary>
public class ClockingCausalDataView : ClockingCausal2
{
    public ClockingCausalDataView()
    {
    }

    public ClockingCausalDataView(ClockingCausal2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> BaseVoicesLabels { get; set; } = new();

    public static Dictionary<long, string> ReclassificationSchemasLabels { get; set; } = new();

    /// <summary>
    /// An id missing from the map falls back to the id as text, so 7 shows as 7.
    /// </summary>
    [LabelFor(nameof(IdBaseVoice))]
    public string BaseVoiceLabel => BaseVoicesLabels.GetValueOrDefault(IdBaseVoice, IdBaseVoice.ToString());

    [LabelFor(nameof(IdReclassificationSchema))]
    public string ReclassificationSchemaLabel => ReclassificationSchemasLabels.GetValueOrDefault(IdReclassificationSchema, IdReclassificationSchema.ToString());

    [LabelFor(nameof(CausalType))]
    public string CausalTypeLabel => CausalType.GetEnumLabel();
}
