using Gallerio.Zenrinia.DomainModel.Attendance;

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
}
