using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.Rpc.Jobs.Job.Data;

/// <summary>
/// Jobs an employee may clock on, after signing in with badge and password; the flags tell why
/// the list is empty when the sign-in was refused.
/// </summary>
public class GetEmployeeJobsForClockingResult
{
    public IEnumerable<Job2> Jobs { get; set; } = new List<Job2>();

    public bool AuthenticationFailed { get; set; }

    public bool PasswordExpired { get; set; }
}
