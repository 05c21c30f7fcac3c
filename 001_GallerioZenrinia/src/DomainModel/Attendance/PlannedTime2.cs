/*
 * Holds a planned time span for an employee within a domain: planning type, begin and end times,
 * notes, a cancellation flag and an optional link to the employee request behind it. Notes has no
 * default, so it can be null.
 */
using System;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class PlannedTime2 : BaseEntity
    {
        public long IdDomain { get; set; }

        public long IdEmployee { get; set; }

        public long? IdEmployeeRequest { get; set; }

        public PlanningType PlanningType { get; set; }

        public DateTime BeginTime { get; set; }

        public DateTime EndTime { get; set; }

        public string Notes { get; set; }

        public bool Canceled { get; set; }
    }
}
