/*
 * Describes a named table definition and exposes its field definitions through Fields, the inverse
 * of FieldDef2's TableDef link; Name starts empty.
 */
using Gallerio.Zenrinia.Model;
using System.Collections.Generic;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class TableDef2 : BaseEntity
    {
        #region Constructors and parameters

        public TableDef2()
        {
            Name = string.Empty;
        }

        #endregion Constructors and parameters
        
        #region Properties

        public string Name { get; set; }

        #region Referencias y colecciones

        public virtual ICollection<FieldDef2> Fields { get; set; }

        #endregion Referencias y colecciones
        #endregion Properties
    }
}
