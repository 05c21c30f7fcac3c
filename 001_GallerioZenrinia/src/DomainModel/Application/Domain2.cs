using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// A tenant domain: account data, portal IP restrictions, culture, state and owned companies.
    /// </summary>
    public class Domain2 : BaseEntity
    {
        #region Constructors and parameters

        public Domain2()
        {
            Name = string.Empty;
            DisplayName = string.Empty;
            FirstName = string.Empty;
            LastName = string.Empty;
            CompanyName = string.Empty;
            EMail = string.Empty;
            CreditCardNumber = string.Empty;
            PasswordHash = string.Empty;
            
            // new Guid() is the empty GUID, not a random one, so every new domain starts with the
            // same Guid string until it is assigned.
            Guid guid = new Guid();
            Guid = guid.ToString();
            DomainPortalIPAddressesWhiteList = string.Empty;
            Culture = string.Empty;
        }

        #endregion Constructors and parameters
        
        #region Properties

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string EMail { get; set; }
        public string CreditCardNumber { get; set; }
        public string PasswordHash { get; set; }
        
        /// <summary>
        /// DomainPortalIPAddressesWhiteList is read by the whitelist methods below.
        /// </summary>
        public bool EnableDomainLevelPortal { get; set; }
        public string DomainPortalIPAddressesWhiteList { get; set; }

        public string Guid { get; set; }

        // True si se deben ejecutar los cálculos de extensiones del tipo DomainCustomComputation para este dominio
        public bool HasCustomComputations { get; set; }

        /// <summary>
        /// Cultura de los datos del dominio
        /// </summary>
        public string Culture { get; set; }

        public virtual ICollection<Companies.Company2> Companies { get; set; }
        /// <summary>
        /// Not virtual, unlike Companies, so lazy loading does not apply to it.
        /// </summary>
        public ICollection<CompaniesGroup2> CompaniesGroups { get; set; }

        public DomainState State { get; set; }

        /// <summary>
        /// Restrinje el acceso al portal a nivel de dominio mediante una lista de ips
        /// </summary>
        public bool RestrictedAccessForUnauthorizedIpEnabled { get; set; }
        /// <summary>
        /// Portal settings applied when access is restricted for an unauthorised IP.
        /// </summary>
        public EmployeePortalSetting2 UnauthorizedIpPortalSettings { get; set; }

        /// <summary>
        /// Cadena de texto que describe las Feature Toggles habilitadas para este dominio. Esta cadena
        /// es la que se escribirá en el portapapeles al pulsar el botón Feature Toggles de la aplicación.
        /// </summary>
        public string FeatureToggles { get; set; }

        #endregion
        
        #region Métodos públicos

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Devuelve una lista de strings con las direcciones IP que tienen acceso al portal de administración de este dominio
        /// </summary>
        /// <returns></returns>
        public List<string> GetDomainPortalIPAddressesWhiteList()
        {
            // Splits the whitelist on ';' and drops empty entries. Entries are trimmed, so "a;
            // b" yields "b" without a leading space.
            if(string.IsNullOrWhiteSpace(DomainPortalIPAddressesWhiteList))
            {
                return new List<string>();
            }
            return DomainPortalIPAddressesWhiteList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(ip => ip.Trim()).ToList();
        }

        /// <summary>
        /// Evalua si para este dominio una ip puede acceder a los portales de administración
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public bool IsIPAddressAuthorizedForDomainPortalAccess(string ipAddress)
        {
            // An empty whitelist authorises every address.
            var authorizedIPs = GetDomainPortalIPAddressesWhiteList();

            if(authorizedIPs.Count == 0)
            {
                return true;
            }

            // Only the candidate address is trimmed, and the match is exact and case-sensitive; a
            // null address throws.
            return authorizedIPs.Contains(ipAddress.Trim());
        }

        #endregion
    }
}
