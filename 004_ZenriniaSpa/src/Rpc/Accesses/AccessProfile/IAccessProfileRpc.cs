/*
 * Declares CRUD calls for AccessProfile2 entities. Their AssignedWeekModel2 entries are read
 * separately by profile id but are saved together with the profile in one call.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Accesses.AccessProfile
{
    public interface IAccessProfileRpc
    {
        Task<IEnumerable<AssignedWeekModel2>> GetAssignedWeekModelsAsync(long idAccessProfile);
        Task<IEnumerable<AccessProfile2>> GetAccessProfilesAsync(long idCompany);
        Task<AccessProfile2> GetAccessProfileAsync(long id);
        Task DeleteAccessProfileAsync(long id);
        Task<AccessProfile2> SaveAccessProfileAsync(AccessProfile2 entity, IEnumerable<AssignedWeekModel2> assignedWeekModels);
    }
}
