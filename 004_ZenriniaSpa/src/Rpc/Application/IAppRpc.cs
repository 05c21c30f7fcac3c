/*
 * Declares general application calls: a country dictionary, an employee portal token, a customer
 * page URL, a server-side time, password renewals for employees and for users, a test email, and a
 * server-side encrypt and decrypt pair over strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Dto.Application;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Rpc.Application.Data;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Rpc.Application
{
    public interface IAppRpc
    {
        Task<IDictionary<string, string>> GetCountriesAsync();

        Task<string> GetEmployeePortalAuthTokenAsync(long idEmployee);

        Task<string> GetCustomerPageUrlAsync(long idDomain);

        Task<DateTime> GetZenriniaTimeAsync();

        /// <summary>
        /// Employees are identified by domain id and badge, while RenewUserPasswordAsync takes a
        /// username instead.
        /// </summary>
        Task<RenewEmployeePasswordResult> RenewEmployeePasswordAsync(long idDomain, string badge, string oldPassword,
            string newPassword);

        Task<RenewUserPasswordResult> RenewUserPasswordAsync(string username, string oldPassword, string newPassword);

        Task SendTestEmailAsync(long idCompany, IEnumerable<string> recipients);

        Task<string> ServerEncryptAsync(string clearTextToken);

        Task<string> ServerDecryptAsync(string encryptedToken);
    }
}
