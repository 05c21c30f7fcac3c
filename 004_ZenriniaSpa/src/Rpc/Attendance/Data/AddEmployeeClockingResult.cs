using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// Whether the clocking was created, for which employee, and the clocking itself when it was.
/// </summary>
public class AddEmployeeClockingResult
{
    public bool ClockingCreated { get; set; }

    public string EmployeeFirstName { get; set; }

    public string EmployeeLastName { get; set; }

    public Clocking2 Clocking { get; set; }

    public string WithClockingCausalDescription { get; set; }

    public string WithJobName { get; set; }
}
