/*
 * Declares the asynchronous contract to list a companies group's meal voices, read or delete one
 * by id, and save one.
 */
using Gallerio.Zenrinia.DomainModel.Canteen;

namespace Zenrinia.Spa.Rpc.Canteen.MealVoices
{
    public interface IMealVoiceRpc
    {
        Task<IEnumerable<MealVoice2>> GetMealVoicesAsync(long idCompaniesGroup);

        Task<MealVoice2> GetMealVoiceAsync(long id);

        Task DeleteMealVoiceAsync(long id);

        Task<MealVoice2> SaveMealVoiceAsync(MealVoice2 entity);
    }
}
