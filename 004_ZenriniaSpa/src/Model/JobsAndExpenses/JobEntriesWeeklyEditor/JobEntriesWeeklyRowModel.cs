/*
 * Groups one job id with a set of seven day entries. It offers indexed access, a deep copy, and
 * value equality that defers to each entry's own Equals.
 */
namespace Zenrinia.Spa.Model.JobsAndExpenses.JobEntriesWeeklyEditor
{
    public class JobEntriesWeeklyRowModel
    {
        /// <summary>
        /// Every new row starts with seven blank entries, so indexes 0 to 6 resolve.
        /// </summary>
        public JobEntriesWeeklyRowModel()
        {
            JobEntriesDaysData = new JobEntriesDayData[] 
            {
                new JobEntriesDayData(),
                new JobEntriesDayData(),
                new JobEntriesDayData(),
                new JobEntriesDayData(),
                new JobEntriesDayData(),
                new JobEntriesDayData(),
                new JobEntriesDayData(),
            };
        }
        
        public long IdJob { get; set; }
        public IEnumerable<JobEntriesDayData> JobEntriesDaysData { get; private set; }

        /// <summary>
        /// Walks the sequence, counting positions, and returns the entry at index. It returns null
        /// when index is negative or past the end; with seven entries, index 7 gives null.
        /// </summary>
        public JobEntriesDayData? GetJobEntriesDayData(int index)
        {
            int idx = -1;
            foreach(JobEntriesDayData o in JobEntriesDaysData)
            {
                idx++;
                if(idx == index)
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies each day entry, so editing the copy leaves this row's entries untouched. The
        /// seven blank entries made by the constructor are replaced by the copies.
        /// </summary>
        public JobEntriesWeeklyRowModel Clone()
        {
            return new JobEntriesWeeklyRowModel
            {
                IdJob = IdJob,
                JobEntriesDaysData = JobEntriesDaysData.Select(o => o.Clone()).ToArray()
            };
        }

        public override bool Equals(object? obj)
        {
            JobEntriesWeeklyRowModel? that = obj as JobEntriesWeeklyRowModel;
            if(that == null)
            {
                return false;
            }

            if(that.IdJob != IdJob)
            {
                return false;
            }

            // Rows with different entry counts are unequal before any per-day comparison runs.
            if(that.JobEntriesDaysData.Count() != this.JobEntriesDaysData.Count())
            {
                return false;
            }

            for(int i=0; i<this.JobEntriesDaysData.Count(); i++)
            {
                JobEntriesDayData thisData = this.JobEntriesDaysData.ElementAt(i);
                JobEntriesDayData thatData = that.JobEntriesDaysData.ElementAt(i);

                if (!thisData.Equals(thatData))
                {
                    return false;
                }
            }
            
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
