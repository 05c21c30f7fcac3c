using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of a course: the entity's own fields, copied from it.
/// </summary>
public class CourseDataView : Course2
{
    public CourseDataView()
    {
    }

    public CourseDataView(Course2 entity)
    {
        entity.CopyTo(this);
    }
}
