using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Gallerio.Zenrinia.Data.Jobs
{
    /// <summary>
    /// One job entry of an employee as the job totals search returns it: the hours booked on a job
    /// in a day, with their costs and approval state.
    /// </summary>
    public class JobEntryInfoData
    {
        public long Id { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
        public DateTime EntryDate { get; set; }
        public long IdEmployee { get; set; }
        public long IdJob { get; set; }
        public long? IdJobArea { get; set; }
        public long? IdJobType { get; set; }
        public long? IdCustomer { get; set; }
        public long? IdSecondaryCustomer { get; set; }
        /// <summary>
        /// Booked minutes and the same time as text.
        /// </summary>
        public int Minutes { get; set; }
        public string Time { get; set; } = string.Empty;
        /// <summary>
        /// Overtime minutes and the same time as text.
        /// </summary>
        public int OvertimeMinutes { get; set; }
        public string OvertimeTime { get; set; } = string.Empty;
        public decimal HourlyCost { get; set; }
        public decimal TotalCost { get; set; }
        public decimal JobValue { get; set; }
        public string Notes { get; set; } = string.Empty;
        public JobApprovalState2 ApprovalState { get; set; }
        public JobApprovalActor ApprovalActor { get; set; }
    }
}
