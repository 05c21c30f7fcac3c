/*
 * Describes the grid table for meal reservation item infos, named "mealReservationItemInfos": six
 * fields taken from MealReservationItemInfo, their column order and the default sort.
 */
using Gallerio.Zenrinia.Dto.Canteen;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Canteen;

namespace Zenrinia.Spa.Views.Components.Canteen.MealReservations;

public class MealReservationItemInfosTableDescriptor()
    : TableDescriptor<MealReservationItemInfoDataView>("mealReservationItemInfos")
{
    protected override void BuildFieldDescriptors()
    {
        base.AddFields<MealReservationItemInfo>(
            new FieldDescriptor("Id"),
            new FieldDescriptor("ReservationDate", FieldDataType.Date),
            new FieldDescriptor("IdEmployee"),
            new FieldDescriptor("GuestName"),
            new FieldDescriptor("IdMealCategory"),
            new FieldDescriptor("IdMealVoice")
        );

        base.SetFieldsOrder("Id", "ReservationDate", "IdEmployee", "GuestName", "IdMealCategory", "IdMealVoice");
        // Rows sort by reservation date, then by employee id within the same date.
        base.SetSortOrder(new FieldSort("ReservationDate"), new FieldSort("IdEmployee"));
    }
}
