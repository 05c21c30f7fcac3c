using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of an employee offered for a planning export: id, name and registration number.
/// </summary>
public class EmployeeForExportDataView
{
    public EmployeeForExportDataView()
    {
    }

    public EmployeeForExportDataView(Employee2 employee)
    {
        Id = employee.Id;
        EmployeeName = employee.GetLastFirstName();
        RegistrationNumber = employee.RegistrationNumber;
    }

    public long Id { get; set; }

    public string EmployeeName { get; set; } = string.Empty;

    public string RegistrationNumber { get; set; } = string.Empty;
}
