using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Cada cambio realizado en las tablas auditadas genera un elemento de esta entidad
    /// </summary>
    public class DataVariation : BaseEntity
    {
        #region Constructors and parameters

        /// <summary>
        /// The variation time is set when the object is constructed.
        /// </summary>
        public DataVariation()
        {
            VariationDateTime = UtilDateTime.Now;
        }

        #endregion Constructors and parameters

        #region Properties

        /// <summary>
        /// Company group and company are optional, so a variation can belong to the domain alone.
        /// </summary>
        public long IdDomain { get; set; }
        public long? IdCompaniesGroup { get; set; }
        public long? IdCompany { get; set; }

        public long IdUser { get; set; }
        public virtual User2 User { get; set; }

        public DateTime VariationDateTime { get; set; }

        public AuditVariationType VariationType { get; set; }

        /// <summary>
        /// Para identificar el objeto sobre el que se ha realizado la variación.
        /// </summary>
        public string TargetObjectDescription { get; set; }

        /// <summary>
        /// Ámbito del objeto que ha sufrido la variación
        /// </summary>
        public AuditObjectType TargetObjectType { get; set; }

        /// <summary>
        /// Id del objeto sobre el que se ha realizado la variación
        /// </summary>
        public long IdTargetObject { get; set; }

        /// <summary>
        /// Ámbito del objeto padre de TargetObject
        /// </summary>
        public AuditObjectType? ParentObjectType { get; set; }

        /// <summary>
        /// Id de la entidad padre de TargetObject
        /// </summary>
        public long? IdParentObject { get; set; }

        /// <summary>
        /// Ámbito de la entidad del a que pertenece TargetObject
        /// </summary>
        public AuditObjectType? OwnerObjectType { get; set; }

        /// <summary>
        /// Id de la entidad del a que pertenece TargetObject
        /// </summary>
        public long? IdOwnerObject { get; set; }

        public string UserComment { get; set; }

        public virtual ICollection<DataVariationEntry> Entries { get; set; }

        #endregion

        /// <summary>
        /// Uses the invariant culture so the "g" date format does not depend on the server locale,
        /// for example "Employee (id 15) - 03/14/2023 09:30".
        /// </summary>
        public override string GetEntityDescription()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} (id {1}) - {2:g}", TargetObjectType, IdTargetObject, VariationDateTime);
        }
    }
}
