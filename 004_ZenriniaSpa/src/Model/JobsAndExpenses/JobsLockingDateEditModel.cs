/*
 * Pairs the previous locking date, fixed at construction, with a new one that stays
 * DateTime.MinValue until it is assigned.
 */
namespace Zenrinia.Spa.Model.JobsAndExpenses
{
    public class JobsLockingDateEditModel
    {
        public JobsLockingDateEditModel(DateTime oldDate)
        {
            OldJobsLockingDate = oldDate;
        }

        public DateTime OldJobsLockingDate { get; }
        public DateTime NewJobsLockingDate { get; set; }
    }
}
