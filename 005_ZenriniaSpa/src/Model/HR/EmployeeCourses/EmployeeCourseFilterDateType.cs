namespace Zenrinia.Spa.Model.HR.EmployeeCourses;

/// <summary>
/// The employee course date a query filters by.
/// </summary>
public enum EmployeeCourseFilterDateType
{
    ExpiryDate,

    CompletionDate
}
