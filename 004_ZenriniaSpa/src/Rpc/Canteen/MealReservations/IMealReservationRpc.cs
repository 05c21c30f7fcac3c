/*
 * Declares the asynchronous contract for canteen meal reservations: reading one and its items,
 * searching reservation items for employees in a date range, deleting several, and saving with or
 * without items.
 */
using Gallerio.Zenrinia.DomainModel.Canteen;
using Gallerio.Zenrinia.Dto.Canteen;

namespace Zenrinia.Spa.Rpc.Canteen.MealReservations
{
    public interface IMealReservationRpc
    {
        Task<MealReservation2> GetMealReservationAsync(long idMealReservation);

        Task<IEnumerable<MealReservationItemInfo>> SearchMealReservationsItemsAsync(long idCompany, IEnumerable<long> idEmployees, DateTime fromDate, DateTime toDate);

        Task DeleteMealReservationsAsync(IEnumerable<long> idMealReservations);

        Task<IEnumerable<MealReservationItem2>> GetMealReservationItemsAsync(long idMealReservation);

        Task<MealReservation2> SaveMealReservationAsync(MealReservation2 mealReservation);

        /// <summary>
        /// Overload of the single-argument save that also carries the reservation's items.
        /// </summary>
        Task<MealReservation2> SaveMealReservationAsync(MealReservation2 mealReservation, IEnumerable<MealReservationItem2> modelItems);
    }
}
