using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Companies.Data
{
    /// <summary>
    /// Filter for the present and absent employee query. Present and Absent are independent flags.
    /// </summary>
    public class GetAbsentsPresentsArgs
    {
        /// <summary>Company's identifier</summary>
        public long IdCompany { get; set; }

        /// <summary>Data to obtain the information</summary>
        public DateTime DateTimeStart { get; set; }

        /// <summary>Final time</summary>
        public TimeSpan? TimeEnd { get; set; }

        /// <summary>Identifiers of the employees</summary>
        public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();

        /// <summary>
        /// Starts empty, as IdEmployees does.
        /// </summary>
        public string ClockingTerminalCode = string.Empty;

        /// <summary>Show presents</summary>
        public bool Present { get; set; }

        /// <summary>Show absences</summary>
        public bool Absent { get; set; }

        /// <summary>Source that generated the stamping</summary>
        public ClockingSourceType2? ClockingSourceType { get; set; }
    }
}
