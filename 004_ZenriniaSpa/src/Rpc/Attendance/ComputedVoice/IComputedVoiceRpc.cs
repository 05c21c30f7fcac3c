/*
 * Declares the asynchronous contract for the computed voices of a companies group: listing them,
 * reading or deleting one by id, reading its items, and saving a voice together with its items.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.ComputedVoice
{
    public interface IComputedVoiceRpc
    {
        Task<IEnumerable<ComputedVoice2>> GetComputedVoicesAsync(long idCompaniesGroup);

        Task<ComputedVoice2> GetComputedVoiceAsync(long id);

        Task<IEnumerable<ComputedVoiceItem2>> GetComputedVoiceItemsAsync(long idComputedVoice);

        Task DeleteComputedVoiceAsync(long id);

        /// <summary>
        /// The header and its items go in one call. GetComputedVoiceItemsAsync reads the items back
        /// using the voice id.
        /// </summary>
        Task<ComputedVoice2> SaveComputedVoiceAsync(ComputedVoice2 entity, IEnumerable<ComputedVoiceItem2> computedVoiceItems);
    }
}
