using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// Rappresenta una causale di spesa.
    /// </summary>
    public class ExpenseCausal2 : BaseEntity
    {
        /// <summary>
        /// Name starts as an empty string.
        /// </summary>
        public ExpenseCausal2()
        {
            Name = string.Empty;
        }

        /// <summary>
        /// L'Id del gruppo di aziende a cui appartiene la causale.
        /// </summary>
        public long IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; }
        /// <summary>
        /// L'Id che indica la voce base a cui sono abbinati i valori delle spese con questa causale. 
        /// </summary>
        public long? IdBaseVoice { get; set; }
        public virtual BaseVoice2 BaseVoice { get; set; }
        /// <summary>
        /// Il nome della causale.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Indica il tipo di differenza di dato rispetto alle spese di sistema.
        /// </summary>
        public ExpenseCausalType2 CausalType { get; set; }
        /// <summary>
        /// Valore true indica se è obbligatorio associare un allegato alle spese con questa causale; 
        /// false indica non obbligatorio.
        /// </summary>
        public bool AttachmentRequired { get; set; }
        /// <summary>
        /// Se l'allegato è obbligatorio, viene richiesto solo per le spese con importo superiore a questo valore.
        /// </summary>
        public decimal AttachmentRequiredForAmountOver { get; set; }
        /// <summary>
        /// Valore true indica che la causale di spesa è chiusa, non utilizzabile.
        /// </summary>
        public bool Closed { get; set; }

        /// <summary>
        /// Restiruisce il valore boolean se una spesa richiede, in base alla causale, l'allegato.
        /// </summary>
        /// <param name="entry">La spesa che si sta verificando.</param>
        public bool IsAttachmentRequiredFor(ExpenseEntry2 entry)
        {
            if (entry.IdExpenseCausal != this.Id)
            {
                return false;
            }
            if (!this.AttachmentRequired)
            {
                return false;
            }
            // The limit is strict: with a limit of 50, an amount of exactly 50 needs no attachment
            // and 50.01 does. A limit of 0 requires one for every positive amount.
            if (this.AttachmentRequired && entry.Amount <= this.AttachmentRequiredForAmountOver)
            {
                return false;
            }
            return true;
        }

        public override string ToString()
        {
            return "[" + Id.ToString() + "] " + Name;
        }

        public override string GetEntityDescription()
        {
            return Name;
        }
    }
}
