using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of a reclassification schema: the entity's own fields, copied from it.
/// </summary>
public class ReclassificationSchemaDataView : ReclassificationSchema2
{
    public ReclassificationSchemaDataView()
    {
    }

    public ReclassificationSchemaDataView(ReclassificationSchema2 entity)
    {
        entity.CopyTo(this);
    }
}
