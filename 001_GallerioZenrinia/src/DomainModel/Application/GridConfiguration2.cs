/*
 * Saves the column setup of a grid, identified by GridGuid, under a name for a company of a
 * domain. IdUser is nullable, so a row may be tied to no user. GridGuid, Name and Columns start
 * empty.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class GridConfiguration2 : BaseEntity
    {
        #region Constructors and parameters

        public GridConfiguration2()
        {
            GridGuid = string.Empty;
            Name = string.Empty;
            Columns = string.Empty;
        }
        #endregion Constructors and parameters
        
        #region Properties

        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        public long IdCompany { get; set; }
        public virtual Companies.Company2 Company { get; set; }

        public long? IdUser { get; set; }
        public virtual User2 User { get; set; }

        public string GridGuid { get; set; }

        public string Name { get; set; }
        public string Columns { get; set; }

        #endregion
    }
}
