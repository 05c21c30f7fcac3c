namespace Gallerio.Zenrinia.Data.HR
{
    /// <summary>
    /// One health check of an employee as the health checks query returns it.
    /// </summary>
    public class EmployeeHealthCheckInfoData
    {
        public long Id { get; set; }
        public long IdEmployee { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? NextVisitDate { get; set; }
        public bool IsSuitable { get; set; }
        public bool HasLimitations { get; set; }
        public bool HasPrescriptions { get; set; }
        /// <summary>
        /// True when at least one attachment is stored for the health check.
        /// </summary>
        public bool HasAttachments { get; set; }
    }
}
