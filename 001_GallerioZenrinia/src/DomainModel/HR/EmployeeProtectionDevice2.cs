using Gallerio.Zenrinia.DomainModel.Application;
using System;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// Consegna di un DPI ad un dipendente.
    /// </summary>
    public class EmployeeProtectionDevice2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }

        public long IdProtectionDevice { get; set; }
        public virtual ProtectionDevice2 ProtectionDevice { get; set; }

        /// <summary>
        /// Se nullo indica che il DPI è stato assegnato ma al 
        /// momento non divulgato
        /// </summary>
        public DateTime? Delivered { get; set; }

        public override string GetEntityDescription()
        {
            // Returns empty when the ProtectionDevice navigation is not loaded.
            return this.ProtectionDevice?.Name ?? string.Empty;
        }

    } /* EmployeeProtectionDevice */
} /* Gallerio.Zenrinia.DomainModel.HR */
