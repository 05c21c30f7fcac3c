namespace Zenrinia.Spa.Model.HR.EmployeeHealthChecks;

/// <summary>
/// The health check date a query filters by.
/// </summary>
public enum EmployeeHealthCheckFilterDateType
{
    NextCheckDate,

    CheckDate
}
