/*
 * Describes a named field of a table definition, linked to its TableDef2 by IdTableDef and
 * carrying a Deleted flag; Name starts empty.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class FieldDef2 : BaseEntity
    {
        #region Constructors and parameters

        public FieldDef2()
        {
            Name = string.Empty;
        }

        #endregion Constructors and parameters

        #region Properties

        public string Name { get; set; }
        public long IdTableDef { get; set; }
        public bool Deleted { get; set; }

        #region Referencias y colecciones

        public virtual TableDef2 TableDef { get; set; }

        #endregion Referencias y colecciones
        #endregion Properties
    }
}
