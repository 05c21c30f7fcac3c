/*
 * Keeps remarks, starting empty, for one employee's day.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class WorkingDayInfo2 : BaseEntity
    {
        #region Constructors and parameters

        public WorkingDayInfo2()
        {
            Remarks = string.Empty;
        }

        #endregion Constructors and parameters
        
        #region Properties

        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }

        private DateTime _dayDate;
        public DateTime DayDate
        {
            get => _dayDate;
            // Like WorkingDay2.DayDate, the setter keeps only the date part and drops the time of
            // day.
            set => _dayDate = value.Date;
        }

        public string Remarks { get; set; }

        #endregion Properties
    }
}
