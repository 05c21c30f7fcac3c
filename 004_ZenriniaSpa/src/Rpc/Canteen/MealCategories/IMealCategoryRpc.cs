/*
 * Declares the asynchronous contract to list a companies group's meal categories, read or delete
 * one by id, and save one.
 */
using Gallerio.Zenrinia.DomainModel.Canteen;

namespace Zenrinia.Spa.Rpc.Canteen.MealCategories
{
    public interface IMealCategoryRpc
    {
        Task<IEnumerable<MealCategory2>> GetMealCategoriesAsync(long idCompaniesGroup);

        Task<MealCategory2> GetMealCategoryAsync(long id);

        Task DeleteMealCategoryAsync(long id);

        Task<MealCategory2> SaveMealCategoryAsync(MealCategory2 entity);
    }
}
