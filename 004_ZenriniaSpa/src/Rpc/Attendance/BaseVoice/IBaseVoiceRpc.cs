/*
 * Declares CRUD calls for BaseVoice2 entities, which are listed per companies group id. Lookup and
 * delete are by id, and save returns a BaseVoice2.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;


namespace Zenrinia.Spa.Rpc.Attendance.BaseVoice
{
    public interface IBaseVoiceRpc
    {
        Task<IEnumerable<BaseVoice2>> GetBaseVoicesAsync(long idCompaniesGroup);
        Task<BaseVoice2> GetBaseVoiceAsync(long id);
        Task DeleteBaseVoiceAsync(long id);
        Task<BaseVoice2> SaveBaseVoiceAsync(BaseVoice2 baseVoice);
    }
}
