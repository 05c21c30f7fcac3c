using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// Associazione di una rischio al dipendente presente 
    /// nell'organico di una certa azienda.
    /// Nell'attualità non è corretto dire che il rischio è
    /// associato ad un dipendente tuttavia per avere una 
    /// apostazione logica univoca nel nominare la tabella, i 
    /// rischi sono sempre associai ad un dipendente.
    /// Ci sarà tutta una casistica da fare per definire
    /// il ruolo che può avere un rischio.
    /// </summary>
    public class EmployeeWorkRisk2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }

        /// <summary>
        /// Pairs with IdEmployee. This entity carries no other data about the link.
        /// </summary>
        public long IdWorkRisk { get; set; }
        public virtual WorkRisk2 WorkRisk { get; set; }

        public override string GetEntityDescription()
        {
            return this.WorkRisk?.Name ?? string.Empty;
        }

    } /* EmployeeWorkRisk */
} /* Gallerio.Zenrinia.DomainModel.HR */
