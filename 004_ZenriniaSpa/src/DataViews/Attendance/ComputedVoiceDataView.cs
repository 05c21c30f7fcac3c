using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of a computed voice: the entity's own fields, copied from it.
/// </summary>
public class ComputedVoiceDataView : ComputedVoice2
{
    public ComputedVoiceDataView()
    {
    }

    public ComputedVoiceDataView(ComputedVoice2 entity)
    {
        entity.CopyTo(this);
    }
}
