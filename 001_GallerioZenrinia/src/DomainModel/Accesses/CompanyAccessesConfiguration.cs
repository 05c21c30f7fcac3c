/*
 * Stores per-company access settings: the domain and company ids and whether terminals reach the
 * system through a master on RS485.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Accesses
{
    /// <summary>
    /// Smart clock configuration data for each company
    /// </summary>
    public class CompanyAccessesConfiguration : BaseEntity
    {        
        public long IdDomain { get; set; }

        /// <summary>
        /// Id Company
        /// </summary>
        public long IdCompany { get; set; }

        public virtual Company2 Company { get; set; }

        /// <summary>
        /// Indicates if terminals HW are connected through a master terminal (rs485)
        /// </summary>
        public bool TmcTerminalsOnRS485 { get; set; }

        /// <summary>
        /// Prints only the id, as "[5] " with a trailing space, for Id 5.
        /// </summary>
        public override string ToString()
        {
            return "[" + Id.ToString() + "] ";
        }
    }
}
