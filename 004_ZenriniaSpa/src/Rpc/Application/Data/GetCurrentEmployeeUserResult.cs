/*
 * Bundles the data returned about the current employee user: the user, employee info, company and
 * settings, license, approval and responsibility flags, substituted responsibles and linked
 * employees grouped by company.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Dto.Company;
using System.Collections.Generic;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Spa.Rpc.Application.Data
{
    public class GetCurrentEmployeeUserResult
    {
        public Gallerio.Zenrinia.DomainModel.Application.User2 User { get; set; }

        public PortalEmployeeInfoDto EmployeeInfo { get; set; }

        public Gallerio.Zenrinia.DomainModel.Companies.Company2 Company { get; set; }

        public CompanySettingsDTO CompanySettings { get; set; }

        public bool HasRequestsToApprove { get; set; }

        public bool IsResponsible { get; set; }

        /// <summary>
        /// Starts as an empty dictionary keyed by long ids; it has a setter, so a caller may swap
        /// in another dictionary.
        /// </summary>
        public Dictionary<long, string> SubstitutedResponsibles { get; set; } = new Dictionary<long, string>();

        public Gallerio.Zenrinia.DomainModel.Application.License2 License { get; set; }

        /// <summary>
        /// Get-only and created empty, so entries are added in place; keys are Company2 instances,
        /// so lookups depend on that type's equality.
        /// </summary>
        public Dictionary<Gallerio.Zenrinia.DomainModel.Companies.Company2, Gallerio.Zenrinia.DomainModel.Companies.Employee2[]> LinkedEmployeesByCompany { get; } = new Dictionary<Gallerio.Zenrinia.DomainModel.Companies.Company2, Gallerio.Zenrinia.DomainModel.Companies.Employee2[]>();
    }
}
