/*
 * Declares CRUD calls for AccessDayModel2 entities and their AccessDayBand2 bands. Bands are read
 * separately by day model id, and a save sends the model together with its bands in one call.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Accesses.AccessDayModel
{
    public interface IAccessDayModelRpc
    {
        Task<IEnumerable<AccessDayBand2>> GetAccessDayBandsAsync(long idAccessDayModel);
        Task<IEnumerable<AccessDayModel2>> GetAccessDayModelsAsync(long idCompany);
        Task<AccessDayModel2> GetAccessDayModelAsync(long id);
        Task DeleteAccessDayModelAsync(long id);
        Task<AccessDayModel2> SaveAccessDayModelAsync(AccessDayModel2 entity, IEnumerable<AccessDayBand2> dayBands);
    }
}
