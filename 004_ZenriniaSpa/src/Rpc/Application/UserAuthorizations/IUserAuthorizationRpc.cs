/*
 * Declares a read and a bulk save of UserAuthorization entries. Both calls are keyed on the same
 * user id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Spa.Model.Application;

namespace Zenrinia.Spa.Rpc.Application.UserAuthorizations
{
    public interface IUserAuthorizationRpc
    {
        Task<IEnumerable<UserAuthorization>> GetUserAuthorizationsAsync(long idUser);

        Task SaveUserAuthorizationsAsync(long idUser, IEnumerable<UserAuthorization> authorizationsDenied);
    }
}
