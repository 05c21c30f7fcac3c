/*
 * Declares token calls with nullable annotations enabled. User and employee tokens come from
 * GetTokenArgs, a fast token comes from domain, company restriction, scope and token, and renewal
 * takes no argument.
 */
#nullable enable
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.Application.Data;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Rpc.Application
{
    public interface IAuthRpc
    {
        Task<GetTokenResult> GetUserTokenAsync(GetTokenArgs args);
        Task<GetTokenResult> GetEmployeeTokenAsync(GetTokenArgs args);
        Task<GetTokenResult> GetFastTokenAsync([Required]string domain, long idCompanyRestriction, string scope, [Required]string token);
        Task<GetTokenResult> RenewTokenAsync();
    }
}
