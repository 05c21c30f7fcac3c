/*
 * Records one renewal of an employee course, holding the expiry before and after the renewal
 * together with the date it happened.
 */
using System;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// Registra il rinnovo di un corso.
    /// </summary>
    public class EmployeeCourseRenewal2: BaseEntity
    {

        // FIELDS
        public long IdDomain { get; set; }
        
        public long IdEmployeeCourse { get; set; }
        public virtual EmployeeCourse2 EmployeeCourse { get; set; }

        public DateTime PreviousExpiry { get; set; }
        public DateTime RenewalDate { get; set; }
        public DateTime NewExpiry { get; set; }

        // PUBLIC METHODS
        public override string GetEntityDescription()
        {
            // ToShortDateString follows the current culture, so the text changes with it; the
            // dates appear in the order previous expiry, new expiry, renewal date.
            return string.Format("Prev. expiry {0}; New expiry {1}; Renewal date {2}",
                this.PreviousExpiry.ToShortDateString(), this.NewExpiry.ToShortDateString(), this.RenewalDate.ToShortDateString());
        }

    } /* EmployeeCourseRenewal */
    
} /* Gallerio.Zenrinia.DomainModel.HR */
