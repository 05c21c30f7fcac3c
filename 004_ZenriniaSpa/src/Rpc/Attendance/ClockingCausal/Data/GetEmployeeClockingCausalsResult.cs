using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.ClockingCausal.Data
{
    /// <summary>
    /// Causals an employee may clock with. When the badge and password are refused,
    /// AuthenticationFailed is set and the list is empty.
    /// </summary>
    public class GetEmployeeClockingCausalsResult
    {
        public bool AuthenticationFailed { get; set; } = false;

        public IEnumerable<ClockingCausal2> ClockingCausals { get; set; } = new List<ClockingCausal2>();
    }
}
