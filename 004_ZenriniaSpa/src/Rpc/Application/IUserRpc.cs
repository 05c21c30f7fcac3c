/*
 * Declares user calls: the current user, the current employee user info for a portal scope, and
 * CRUD over User2 entities listed per domain id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Dto.Application;
using Zenrinia.Grpc.Services.Application.User;
using Zenrinia.Spa.Rpc.Application.Data;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Rpc.Application
{
    public interface IUserRpc
    {
        Task<User2> GetCurrentUserAsync();

        Task<GetCurrentEmployeeUserResult> GetCurrentEmployeeUserInfoAsync(PortalScope portalScope);

        Task<IEnumerable<User2>> GetUsersAsync(long idDomain);

        Task<User2> GetUserAsync(long id);

        Task DeleteUserAsync(long id);

        /// <summary>
        /// resetPassword defaults to null, so callers may save without giving one.
        /// </summary>
        Task<User2> SaveUserAsync(User2 entity, string resetPassword = null);
    }
}
