using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// Rappresenta una commessa lavorativa.
    /// </summary>
    public class Job2 : BaseEntity
    {
        /// <summary>
        /// Name, Code and ExternalReference start as empty strings; Notes does not and may be null.
        /// </summary>
        public Job2()
        {
            Name = string.Empty;
            Code = string.Empty;
            ExternalReference = string.Empty;
        }

        /// <summary>
        /// L'Id dell'azienda proprietaria della commessa.
        /// </summary>
        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }
        /// <summary>
        /// L'Id del primo cliente associato alla commessa.
        /// </summary>
        public long? IdCustomer { get; set; }
        public virtual Customer2 Customer { get; set; }
        /// <summary>
        /// L'Id di un eventuale cliente secondario associato alla commessa; richiede che il primo cliente sia valorizzato.
        /// </summary>
        public long? IdSecondaryCustomer { get; set; }
        public virtual Customer2 SecondaryCustomer { get; set; }
        /// <summary>
        /// L'Id dell'impiegato responsabile della commessa.
        /// </summary>
        public long? IdJobResponsible { get; set; }
        /// <summary>
        /// Il codice della commessa.
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Il nome della commessa.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// L'Id della commessa di livello superiore, se applicabile; in questo modo si gestisce una gerarchia
        /// di commesse.
        /// </summary>
        public long? IdParent { get; set; }
        /// <summary>
        /// Eventuali note sulla commessa.
        /// </summary>
        public string Notes { get; set; }
        /// <summary>
        /// Il livello nella gerarchia delle commesse.
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// Campo libero per collegamenti ad elementi esterni.
        /// </summary>
        public string ExternalReference { get; set; }
        /// <summary>
        /// Il valore di latitudine per il posizionamento della commessa su mappa.
        /// </summary>
        public double? Latitude { get; set; }
        /// <summary>
        /// Il valore di longitudine per il posizionamento della commessa su mappa.
        /// </summary>
        public double? Longitude { get; set; }
        /// <summary>
        /// Valore true indica che la commessa è chiusa e non può più essere utilizzata.
        /// </summary>
        public bool Closed { get; set; }
        /// <summary>
        /// Il valore della commessa.
        /// </summary>
        public decimal JobValue { get; set; }
        /// <summary>
        /// Il tipo di commessa.
        /// </summary>
        public long? IdJobType { get; set; }
        /// <summary>
        /// La zona della commessa.
        /// </summary>
        public long? IdJobArea { get; set; }
        /// <summary>
        /// Il primo campo valore.
        /// </summary>
        public decimal Value1 { get; set; }

        public override string ToString()
        {
            return "[" + Id.ToString() + "] " + Code + " - " + Name;
        }

        /// <summary>
        /// Restituisce l'etichetta del codice + nome della commessa.
        /// </summary>
        public string GetJobLabel()
        {
            string nm = this.Name;
            if (!string.IsNullOrWhiteSpace(this.Code) && this.Code != this.Name)
            {
                nm = this.Code + " - " + this.Name;
            }
            return nm;
        }

        public override string GetEntityDescription()
        {
            return Name;
        }

    }
}
