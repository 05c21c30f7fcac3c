/*
 * Payment batch for a company, holding a payment date, a description, remarks and a collection of
 * batch items.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// Distinta di pagamento.
    /// Presso un utente può esistere una sola distinta di pagamento aperta
    /// </summary>
    public class PaymentBatch : BaseEntity
    {
        /// <summary>
        /// Only Remarks and PaymentDate get defaults; Description and Items stay null until they
        /// are assigned.
        /// </summary>
        public PaymentBatch() 
        {
            this.Remarks = string.Empty;

            this.PaymentDate = UtilDateTime.Today;
        }

        public long IdDomain { get; set; }

        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }

        public string Description { get; set; }
        public DateTime PaymentDate { get; set; }

        public virtual ICollection<PaymentBatchItem> Items { get; set; }

        public string Remarks { get; set; }

        public override string GetEntityDescription()
        {
            // Returns null while Description is unset, since the constructor does not initialize
            // it.
            return Description;
        }

    } /* PaymentBatch */
    
} /* Gallerio.Zenrinia.DomainModel.HR */
