using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// Rappresenta un cliente.
    /// </summary>
    public class Customer2 : BaseEntity
    {
        /// <summary>
        /// Name and ExternalReference start as empty strings, never null.
        /// </summary>
        public Customer2()
        {
            Name = string.Empty;
            ExternalReference = string.Empty;
        }

        /// <summary>
        /// L'Id dell'azienda proprietaria del cliente.
        /// </summary>
        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }
        /// <summary>
        /// Il nome del cliente.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Campo libero per riferimenti.
        /// </summary>
        public string ExternalReference { get; set; }
        /// <summary>
        /// Valore true indica che il cliente non è più utilizzabile.
        /// </summary>
        public bool Closed { get; set; }

        /// <summary>
        /// Prints as "[id] name".
        /// </summary>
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
