/*
 * Represents one employee's working day: its date, computation state, timetables, totals, holiday
 * flag, stored category and cost center, and its anomalies, current results and computation steps.
 * DayDate keeps only the date part, and DayState drives the IsRecalculated flag.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class WorkingDay2 : BaseEntity
    {
        #region Constructors and parameters

        public WorkingDay2()
        {
        }

        #endregion Constructors and parameters

        #region Properties
        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }

        private WorkingDayState2 _dayState;
        private DateTime _dayDate;

        public DateTime DayDate
        {
            get => _dayDate;
            // Drops the time of day, so a value at 14:30 is stored as midnight of the same day.
            set => _dayDate = value.Date;
        }
        public WorkingDayState2 DayState
        {
            get => _dayState;
            set
            {
                // Any state other than Computed or Manual clears IsRecalculated, while those two
                // leave it unchanged. When both are assigned, set DayState first, or its setter
                // may reset IsRecalculated.
                _dayState = value;
                switch (value)
                {
                    case WorkingDayState2.Computed:
                    case WorkingDayState2.Manual:
                        break;

                    default:
                        IsRecalculated = false;
                        break;
                }
            }
        }

        public bool IsRecalculated { get; set; }
        public bool IsPrecompiled { get; set; }

        public long IdTimetable { get; set; }
        public virtual Timetable2 Timetable { get; set; }

        /// <summary>
        /// Timetable and UserTimetable are two separate references to Timetable2.
        /// </summary>
        public long IdUserTimetable { get; set; }
        public virtual Timetable2 UserTimetable { get; set; }

        public int TimetableTime { get; set; }

        public int OvertimeUnauthorized { get; set; }

        public bool IsHoliday { get; set; }

        public long StoredIdEmployeeCategory { get; set; }
        public virtual EmployeeCategory2 StoredEmployeeCategory { get; set; }

        public long StoredIdCostCenter { get; set; }
        public virtual CostCenter2 StoredCostCenter { get; set; }

        public virtual ICollection<WorkingDayAnomaly2> Anomalies { get; set; }

        public virtual ICollection<CurrentResult2> CurrentResults { get; set; }
        public virtual ICollection<ComputationStep2> ComputationSteps { get; set; }

        public long IdUserUpdated { get; set; }

        #endregion
    }
}
