using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of an employee offered for a pay export: id, name and registration number.
/// </summary>
public class PayExportDataView
{
    public PayExportDataView()
    {
    }

    public PayExportDataView(Employee2 employee)
    {
        Id = employee.Id;
        EmployeeName = employee.GetLastFirstName();
        RegistrationNumber = employee.RegistrationNumber;
    }

    public long Id { get; set; }

    public string EmployeeName { get; set; } = string.Empty;

    public string RegistrationNumber { get; set; } = string.Empty;
}
