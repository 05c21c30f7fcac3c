/*
 * Records one changed field of an audited DataVariation as its field name, its old and new values
 * and their descriptions, and lets callers match the field by name.
 */
using Gallerio.Zenrinia.Model;
using System;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Cada propiedad cambiada de un entidad se guarda como un elemento de esta entidad
    /// </summary>
    public class DataVariationEntry : BaseEntity
    {
        #region Properties

        public long IdDomain { get; set; }
        public long IdDataVariation { get; set; }
        public virtual DataVariation DataVariation { get; set; }

        public string FieldName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }

        /// <summary>
        /// Both descriptions start empty and their setters ignore null, so readers never get null
        /// from them.
        /// </summary>
        private string _oldValueDescrption = string.Empty;
        private string _newValueDescription = string.Empty;

        public string OldValueDescription
        {
            get
            {
                return _oldValueDescrption;
            }
            set
            {
                if (value == null)
                    return;
                _oldValueDescrption = value;
            }
        }

        public string NewValueDescription
        {
            get
            {
                return _newValueDescription;
            }
            set
            {
                if (value == null)
                    return;
                _newValueDescription = value;
            }
        }
        #endregion

        #region Métodos públicos

        /// <summary>
        /// Compares with invariant culture ignoring case, so "Name" matches "NAME"; a null name
        /// returns false.
        /// </summary>
        public bool IsField(string name)
        {
            return FieldName.Equals(name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion
    }
}
