/*
 * One reservation line for a meal voice and category on a date; IdEmployee is nullable and
 * GuestName defaults to an empty string.
 */
using System;

namespace Gallerio.Zenrinia.Dto.Canteen
{
    public class MealReservationItemInfo
    {
        public long Id { get; set; }
        public long IdMealReservation { get; set; }
        public DateTime ReservationDate { get; set; }

        public string GuestName { get; set; } = string.Empty;

        public long? IdEmployee { get; set; }
        public long IdMealVoice { get; set; }
        public long IdMealCategory { get; set; }
    }
}
