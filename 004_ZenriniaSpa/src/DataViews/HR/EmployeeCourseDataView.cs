using System;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of an employee course: the entity's own fields, copied from it.
/// </summary>
public class EmployeeCourseDataView : EmployeeCourse2
{
    public EmployeeCourseDataView()
    {
    }

    public EmployeeCourseDataView(EmployeeCourse2 entity)
    {
        entity.CopyTo(this);
    }

    public DateTime? CompletionDateValue => CompletionDate;
}
