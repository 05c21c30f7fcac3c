/*
 * Describes one canteen booking for a company, made for an employee, a guest, or both; its
 * MealReservationItem2 entries list the meals booked. The booking time is kept to whole minutes,
 * and its text form prefers the employee's full name over the raw id.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Canteen
{
    public class MealReservation2 : BaseEntity
    {
        public MealReservation2()
        {
        }

        /// <summary>
        /// Defaults to today, so a new reservation without an explicit date books the current day.
        /// </summary>
        private DateTime _reservationDate = UtilDateTime.Today;

        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }
        public long? IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }
        public string GuestName { get; set; } = string.Empty;

        public DateTime ReservationDate
        {
            get { return _reservationDate; }
            set
            {
                // Drops seconds and milliseconds, so 12:30:45.500 is stored as 12:30:00; the
                // rebuilt value has DateTimeKind.Unspecified.
                _reservationDate = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0);
            }
        }

        public virtual ICollection<MealReservationItem2> Items { get; set; }

        public override string ToString()
        {
            return this.GetEntityDescription();
        }

        public override string GetEntityDescription()
        {
            return GetEntityString();
        }

        private string GetEntityString()
        {
            string s = string.Empty;

            if (IdEmployee.HasValue)
            {
                s = IdEmployee.Value.ToString();
            }

            // A loaded Employee overrides the id text; if neither is present, the string starts
            // empty.
            if (Employee != null)
            {
                s = Employee.GetFullName();
            }

            // The guest name always follows after a space, so a guest-only booking with Id 7 and
            // guest G gives "7 -  G".
            s = s + " " + GuestName;

            return string.Format("{0} - {1}", this.Id, s);
        }
    }
}
