/*
 * Two carriers for a working day. The read model wraps a WorkingDay2 with its results, proofs,
 * planned times, approved overtime requests, anomalies and remarks. The write model fixes its
 * identity fields at construction and keeps manual results, the timetable choice and remarks
 * editable.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Gallerio.Zenrinia.FacadeServices.Attendance.Data
{
    public class WorkingDayExtendedReadData
    {
        public WorkingDayExtendedReadData(WorkingDay2 workingDay)
        {
            WorkingDay = workingDay;
        }

        public IEnumerable<CurrentResult2> CurrentResults { get; set; } = Enumerable.Empty<CurrentResult2>();
        public IEnumerable<AbsenceProof2> AbsenceProofs { get; set; } = Enumerable.Empty<AbsenceProof2>();
        public IEnumerable<PlannedTime2> PlannedTimes { get; set; } = Enumerable.Empty<PlannedTime2>();
        public IEnumerable<EmployeeRequest2> ApprovedOvertimeRequests { get; set; } = Enumerable.Empty<EmployeeRequest2>();
        public IEnumerable<WorkingDayAnomalyType2> Anomalies { get; set; } = Enumerable.Empty<WorkingDayAnomalyType2>();
        public WorkingDay2 WorkingDay { get; set; }
        public string? WorkingDayRemarks { get; set; }
    }

    public class WorkingDayExtendedWriteData
    {
        /// <summary>
        /// The first three parameters are all long, and their order differs from the property order
        /// below. Callers passing them by position must give company, then modifying user, then
        /// working day; the compiler cannot catch a swap.
        /// </summary>
        public WorkingDayExtendedWriteData(
            long idCompany,
            long idUserModifiedBy,
            long idWorkingDay,
            long idEmployee,
            DateTime dayDate
        )
        {
            IdCompany = idCompany;
            IdWorkingDay = idWorkingDay;
            IdUserModifiedBy = idUserModifiedBy;
            IdEmployee = idEmployee;
            DayDate = dayDate;
        }

        public long IdUserModifiedBy { get; }
        public long IdWorkingDay { get; }
        public long IdCompany { get; }
        public long IdEmployee { get; }
        public DateTime DayDate { get; }

        /// <summary>
        /// Get-only, so the dictionary itself cannot be replaced, but entries can be added or
        /// removed; it starts empty.
        /// </summary>
        public Dictionary<long, decimal> ManualResults { get; } = new();
        public long? IdUserTimetable { get; set; }
        /// <summary>
        /// Defaults to an empty string, unlike the nullable remarks on the read model.
        /// </summary>
        public string WorkingDayRemarks { get; set; } = string.Empty;
    }
}
