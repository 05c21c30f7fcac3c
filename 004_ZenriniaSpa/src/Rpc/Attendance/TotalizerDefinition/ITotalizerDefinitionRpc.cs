/*
 * Declares the asynchronous contract for totalizer definitions of a companies group: listing,
 * reading one, reading its voices, deleting, and saving a definition with its voices in one call.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.TotalizerDefinition
{
    public interface ITotalizerDefinitionRpc
    {
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Attendance.TotalizerDefinition2>> GetTotalizerDefinitionsAsync(long idCompaniesGroup);

        Task<Gallerio.Zenrinia.DomainModel.Attendance.TotalizerDefinition2> GetTotalizerDefinitionAsync(long id);

        /// <summary>
        /// The parameter name is plural, but it is a single definition id.
        /// </summary>
        Task<IEnumerable<TotalizerVoice2>> GetTotalizerVoicesAsync(long idTotalizerDefinitions);

        Task DeleteTotalizerDefinitionAsync(long id);

        Task<Gallerio.Zenrinia.DomainModel.Attendance.TotalizerDefinition2> SaveTotalizerDefinitionAsync(
            Gallerio.Zenrinia.DomainModel.Attendance.TotalizerDefinition2 entity,
            IEnumerable<TotalizerVoice2> voices);
    }
}
