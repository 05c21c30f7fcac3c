/*
 * Declares user assigned company calls: an argumentless list, lookup, delete and save by id, and a
 * bulk save that takes a user id with a sequence of assignments.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Rpc.Application.UserAssignedCompany
{
    public interface IUserAssignedCompanyRpc
    {
        Task<IEnumerable<UserAssignedCompany2>> GetUserAssignedCompaniesAsync();

        Task<UserAssignedCompany2> GetUserAssignedCompanyAsync(long id);

        Task DeleteUserAssignedCompanyAsync(long id);

        Task<UserAssignedCompany2> SaveUserAssignedCompanyAsync(UserAssignedCompany2 entity);

        Task SaveUserAssignedCompaniesAsync(long idUser, IEnumerable<UserAssignedCompany2> assignedCompanies);
    }
}
