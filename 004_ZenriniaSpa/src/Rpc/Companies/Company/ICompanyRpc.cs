/*
 * Declares the asynchronous contract for companies and their settings. It lists all companies or
 * the current user's, reads and deletes one, and reads or saves three settings objects keyed by
 * company id: company, print and notification.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Dto.Company;

namespace Zenrinia.Spa.Rpc.Companies.Company
{
    public interface ICompanyRpc
    {
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.Company2>> GetCompaniesAsync();

        Task<Gallerio.Zenrinia.DomainModel.Companies.Company2> GetCompanyAsync(long id);

        Task<CompanySettingsDTO> GetCompanySettingsAsync(long idCompany);

        Task<PrintSettingsDTO> GetPrintSettingsAsync(long idCompany);

        Task<NotificationSettingsDTO> GetCompanyNotificationSettingsAsync(long idCompany);

        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.Company2>> GetCurrentUserCompaniesAsync();

        Task DeleteCompanyAsync(long id);

        Task<Gallerio.Zenrinia.DomainModel.Companies.Company2> SaveCompanyAsync(Gallerio.Zenrinia.DomainModel.Companies.Company2 company);

        Task SaveCompanyNotificationSettingsAsync(long idCompany, NotificationSettingsDTO settings);

        /// <summary>
        /// Saves a company and its CompanySettingsDTO in one call and returns only a Task, unlike
        /// SaveCompanyAsync, which returns a Company2.
        /// </summary>
        Task SaveCompanyWithSettingsAsync(Gallerio.Zenrinia.DomainModel.Companies.Company2 company, CompanySettingsDTO companySettingsDTO);

        Task SavePrintSettingsAsync(long idCompany, PrintSettingsDTO printSettingsDTO);
    }
}
