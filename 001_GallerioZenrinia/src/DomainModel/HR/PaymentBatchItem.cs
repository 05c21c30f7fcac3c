/*
 * Entity for one line of a payment batch: the employee it pays, a decimal Amount and Remarks,
 * which start empty, plus the batch and domain ids it belongs to.
 */
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System.ComponentModel.DataAnnotations;

namespace Gallerio.Zenrinia.DomainModel.HR;

public class PaymentBatchItem : BaseEntity
{
    public PaymentBatchItem() 
    {
        Remarks = string.Empty;
    }

    public long IdPaymentBatch { get; set; }
    public virtual PaymentBatch Batch { get; set; } = null!;
    public long IdDomain { get; set; }
    
    public long IdEmployee { get; set; }
    public virtual Employee2 Employee { get; set; } = null!;
    
    public decimal Amount { get; set; }    
    public string Remarks { get; set; }
}
