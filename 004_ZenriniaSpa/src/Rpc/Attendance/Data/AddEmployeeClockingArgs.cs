using System;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// A clocking made by an employee who signs in with badge and password of the domain. A zero id
/// leaves the causal or the job out.
/// </summary>
public class AddEmployeeClockingArgs
{
    public long IdDomain { get; set; }

    public string Badge { get; set; }

    public string Password { get; set; }

    public ClockingDirectionType2 Direction { get; set; }

    public DateTime ClockingTimeUtc { get; set; }

    public long IdClockingCausal { get; set; }

    public long IdJob { get; set; }

    public double? Latitude { get; set; }

    public double? Longitude { get; set; }

    public long IdCompanyRestriction { get; set; }
}
