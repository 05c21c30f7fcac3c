/*
 * Holds one editable grid row for a payment batch item. The row copies the employee's names, IBAN
 * and display name together with the item's remarks and amount. Only Amount and Remarks go back to
 * the item, through CommitChangesToSourceItem. Edits to any other field stay on the row.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.Views.Components.HR.PaymentBatches.Editing;

public class PaymentItemData
{
    public PaymentItemData()
    {
    }

    public PaymentItemData(PaymentBatchItem item, Employee2 employee)
    {
        SourceItem = item;

        FirstName = employee.FirstName;
        LastName = employee.LastName;
        FullName = employee.GetLastFirstName();
        Iban = employee.BankIban;
        Remarks = item.Remarks;
        Amount = item.Amount;

        IdEmployee = employee.Id;
        IdPaymentBatchItem = item.Id;
    }

    public PaymentBatchItem SourceItem { get; }

    public long IdEmployee { get; set; }
    public long IdPaymentBatchItem { get; set; }

    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string FullName { get; set; } = string.Empty;
    public string Iban { get; set; } = string.Empty;
    public string Remarks { get; set; } = string.Empty;
    public decimal Amount { get; set; } = 0;

    public void CommitChangesToSourceItem()
    {
        // A row built with the parameterless constructor has no source item, and SourceItem has no
        // setter, so committing from such a row does nothing.
        if(SourceItem is null)
        {
            return;
        }

        SourceItem.Amount = Amount;
        SourceItem.Remarks = Remarks;
    }
}
