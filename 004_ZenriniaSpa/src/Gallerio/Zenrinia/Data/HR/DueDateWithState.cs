using System;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Gallerio.Zenrinia.Data.HR
{
    /// <summary>
    /// One row of the due dates search: a due date of any kind (contract term, course validity,
    /// health check, employee due date...) with the state it has at search time.
    /// </summary>
    public class DueDateWithState
    {
        public long Id { get; set; }

        public long IdEmployee { get; set; }

        public DateTime Date { get; set; }

        public DueDateTypeForSearch DueDateType { get; set; }

        /// <summary>
        /// Set only for employee due dates, which have a user defined type.
        /// </summary>
        public long? IdDueDateType { get; set; }

        public DueDateState DueDateState { get; set; }

        public bool IsArchived { get; set; }

        public DateTime? ArchivedDateTime { get; set; }

        public string EntityDescription { get; set; }

        /// <summary>
        /// Duration of the course for course validity due dates, else zero.
        /// </summary>
        public int CourseMinutes { get; set; }

        /// <summary>
        /// Id of the employee due date record behind the row, null for rows that have none.
        /// </summary>
        public long? IdDueDate { get; set; }

        /// <summary>
        /// Id of the row's source entity (the employee course, the employee health check...).
        /// </summary>
        public long IdEntity { get; set; }
    }
}
