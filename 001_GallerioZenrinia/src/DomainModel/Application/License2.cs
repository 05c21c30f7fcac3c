using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// The module licence of a domain or a single companies group, with storage limits and portal
    /// accesses.
    /// </summary>
    public class License2 : BaseEntity
    {
        #region Constructors and parameters

        public License2()
        {
            Notes = string.Empty;
            // New licences default to a MaxStorageSize of 30.
            MaxStorageSize = 30;
        }

        #endregion Constructors and parameters
        
        #region Propiedades

        public long IdDomain { get; set; }
        public virtual DomainModel.Application.Domain2 Domain { get; set; }

        //Si no tiene valor significa que la licencia se aplica a todo el dominio
        public long? IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; }
        
        public string Notes { get; set; }
        /// <summary>
        /// The limit is stored as an int with no unit recorded here.
        /// </summary>
        public int MaxStorageSize { get; set; }

        //Módulos
        public bool HasJobModule { get; set; }
        public bool HasCanteenModule { get; set; }
        public bool HasStatsModule { get; set; }
        public bool HasDocsModule { get; set; }
        public bool HasPlanningModule { get; set; }
        public bool HasHRModule { get; set; }
        public int WebMobilePortalAccesses { get; set; }
        public bool HasWebApiAccess { get; set; }

        #endregion Propiedades
        
        #region Métodos públicos

        /// <summary>
        /// Copia los parametros de la licencia origen a esta empresa, pero excluye la copia de Id, Domain y EmployeesGroup
        /// </summary>
        /// <param name="source"></param>
        public void CopySettingsFromLicense(License2 source)
        {
            // Id, IdDomain and IdCompaniesGroup are saved before the shallow copy and put back
            // after it, so the target keeps its identity and owner. Adding another owning key
            // needs the same handling.
            long id = Id;
            long idDomain = IdDomain;
            long? idEmployeesGroup = IdCompaniesGroup;
            UtilReflection.ShallowCopy(source, this, false);
            Id = id;
            IdDomain = idDomain;
            IdCompaniesGroup = idEmployeesGroup;
        }

        /// <summary>
        /// Desactiva los módulos de la licencia que no son obligatorios para su funcionamiento
        /// </summary>
        public void RemoveLicenseRequiredModules()
        {
            // Clears the six optional module flags. WebMobilePortalAccesses, HasWebApiAccess and
            // MaxStorageSize are left unchanged.
            HasCanteenModule = false;
            HasDocsModule = false;
            HasHRModule = false;
            HasJobModule = false;
            HasPlanningModule = false;
            HasStatsModule = false;
        }

        #endregion Métodos públicos
    }
}
