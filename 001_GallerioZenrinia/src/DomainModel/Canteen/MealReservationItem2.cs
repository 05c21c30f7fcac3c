/*
 * Attaches one meal voice to a reservation, optionally recording the clocking it came from.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Canteen
{
    public class MealReservationItem2 : BaseEntity
    {
        public MealReservationItem2()
        {
        }

        public long? IdSourceClocking { get; set; }
        public long IdMealReservation { get; set; }
        public virtual MealReservation2 MealReservation { get; set; }
        public long IdMealVoice { get; set; }
        public virtual MealVoice2 MealVoice { get; set; }

        public override string ToString()
        {
            // An unloaded MealVoice shows as an empty name, for example "3 - ".
            string s = this.MealVoice != null ? MealVoice.Name : string.Empty;

            return string.Format("{0} - {1}", this.Id, s);
        }
    }
}
