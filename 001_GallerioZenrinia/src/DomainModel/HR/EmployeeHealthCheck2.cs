using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// Health examination for an employee.
    /// </summary>
    public class EmployeeHealthCheck2: BaseEntity
    {
        public EmployeeHealthCheck2()
            : base()
        {
            // A new check defaults to today. The Date setter strips the time part.
            this.Date = UtilDateTime.Today;
        }

        /// <summary>
        /// Identifier of the parent domain.
        /// </summary>
        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }

        /// <summary>
        /// Se il dipendente è idoneo alle proprie mansioni
        /// </summary>
        public bool IsSuitable { get; set; }

        /// <summary>
        /// Se sono state dettate delle prescrizioni
        /// </summary>
        public bool HasPrescriptions { get; set; }

        /// <summary>
        /// Se esistono delle limitazioni
        /// </summary>
        public bool HasLimitations { get; set; }

        public virtual ICollection<EmployeeHealthCheckAttribute2> Attributes { get; set; }

        /// <summary>
        /// Date and NextVisitDate drop any time of day on assignment, so the comparisons and the
        /// yyyy-MM-dd description work on whole days.
        /// </summary>
        private DateTime? _date;
        public DateTime? Date
        {
            get => this._date;
            set => this._date = UtilDateTime.GetDateOnly(value);
        }

        private DateTime? _nextVisitDate;
        public DateTime? NextVisitDate
        {
            get => this._nextVisitDate;
            set => this._nextVisitDate = UtilDateTime.GetDateOnly(value);
        }

        public string Remarks { get; set; }

        /// <summary>
        /// Only the check date is shown. A null Date gives an empty string.
        /// </summary>
        public override string GetEntityDescription()
        {
            return $"{Date:yyyy-MM-dd}";
        }

    } /* EmployeeHealthCheck */
    
} /* Gallerio.Zenrinia.DomainModel.HR */
