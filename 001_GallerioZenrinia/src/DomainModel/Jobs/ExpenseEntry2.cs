using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// Rappresenta una spesa di un impiegato.
    /// </summary>
    public class ExpenseEntry2 : BaseEntity
    {
        /// <summary>
        /// Created and Updated share a single timestamp, so a new entry starts with both values
        /// equal.
        /// </summary>
        public ExpenseEntry2()
        {
            Description = string.Empty;
            DateTime now = UtilDateTime.Now;
            Created = now;
            Updated = now;
        }

        /// <summary>
        /// L'Id dell'impiegato che ha sostenuto la spesa.
        /// </summary>
        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }
        /// <summary>
        /// L'Id del cliente associato alla spesa.
        /// </summary>
        public long IdCustomer { get; set; }
        public virtual Customer2 Customer { get; set; }
        /// <summary>
        /// L'Id della causale della spesa.
        /// </summary>
        public long IdExpenseCausal { get; set; }
        public virtual ExpenseCausal2 ExpenseCausal { get; set; }
        /// <summary>
        /// La descrizione della spesa.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// La quantità (es: se la spesa è un rimborso km).
        /// </summary>
        public decimal Quantity { get; set; }
        /// <summary>
        /// L'importo della spesa.
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// La data della spesa.
        /// </summary>
        public DateTime EntryDate { get; set; }
        /// <summary>
        /// Lo stato di approvazione della spesa.
        /// </summary>
        public ExpenseApprovalState2 ApprovalState { get; set; }
        /// <summary>
        /// L'Id dell'utente che ha creato il record.
        /// </summary>
        public long? IdUserCreated { get; set; }
        /// <summary>
        /// L'Id dell'utente che ha upadato il record.
        /// </summary>
        public long? IdUserUpdated { get; set; }
        /// <summary>
        /// La data-ora di creazione del record.
        /// </summary>
        public DateTime? Created { get; set; }
        /// <summary>
        /// La data-ora di aggiornamento del record.
        /// </summary>
        public DateTime? Updated { get; set; }
        /// <summary>
        /// La data-ora di aggiornamento dello stato di approvazione della spesa.
        /// </summary>
        public DateTime? ApprovalDateTime { get; set; }

        public override string ToString()
        {
            // Prints as "[id] amount", using the current culture.
            return "[" + Id.ToString() + "] " + Amount.ToString();
        }

    }
}
