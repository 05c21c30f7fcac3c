/*
 * An event recorded for an employee on a given date, classed by an events category and carrying a
 * decimal quantity, described by its date and text.
 */
using System;
using System.ComponentModel;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// Rappresenta un evento capitato a un dipendente di un'azienda.
    /// </summary>
    public class EmployeeEvent2: BaseEntity
    {
        /// <summary>
        /// Defaults to today through UtilDateTime.Today and to an empty description, so a new event
        /// can be described before any field is set.
        /// </summary>
        public EmployeeEvent2()
        {
            this.Description = string.Empty;
            this.EventDate = UtilDateTime.Today;
        }

        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }

        public DateTime EventDate { get; set; }

        public long IdEmployeeEventsCategory { get; set; }
        public virtual EmployeeEventsCategory2 EmployeeEventsCategory { get; set; }

        public decimal Quantity { get; set; }

        public string Description { get; set; }
        public string Remarks { get; set; }

        public override string GetEntityDescription()
        {
            // With an empty Description the result ends with the dash, because TrimEnd removes
            // only the trailing space.
            return string.Format("{0:yyyy-MM-dd} - {1}", this.EventDate, this.Description).TrimEnd();
        }

    } /* EmployeeEvents */

} /* Gallerio.Zenrinia.DomainModel.HR */
