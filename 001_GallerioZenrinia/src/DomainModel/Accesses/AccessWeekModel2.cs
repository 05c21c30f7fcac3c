/*
 * Holds a company's week model: one access day model id per weekday plus one for holidays. Each id
 * has a matching navigation property. SetDayModel picks which id to write from an AccessDayType.
 * It writes only the Id property; the navigation property for that day is left as it is, so the
 * two can disagree until the navigation is set or reloaded.
 */
using System;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Accesses
{
    public class AccessWeekModel2 : BaseEntity
    {
        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }

        /// <summary>
        /// Model identifier
        /// </summary>
        public string Description { get; set; } = String.Empty;

        /// <summary>
        /// ID of the model assigned to Monday
        /// </summary>
        public long IdMondayModel { get; set; }
        public virtual AccessDayModel2 MondayModel { get; set; }

        /// <summary>
        /// ID of the model assigned on Tuesday
        /// </summary>
        public long IdTuesdayModel { get; set; }
        public virtual AccessDayModel2 TuesdayModel { get; set; }

        /// <summary>
        /// ID of the template assigned to Wednesday
        /// </summary>
        public long IdWednesdayModel { get; set; }
        public virtual AccessDayModel2 WednesdayModel { get; set; }

        /// <summary>
        /// ID of the template assigned to Thursday
        /// </summary>
        public long IdThursdayModel { get; set; }
        public virtual AccessDayModel2 ThursdayModel { get; set; }

        /// <summary>
        /// ID of the template assigned to Friday
        /// </summary>
        public long IdFridayModel { get; set; }
        public virtual AccessDayModel2 FridayModel { get; set; }

        /// <summary>
        /// ID of the template assigned to Saturday
        /// </summary>
        public long IdSaturdayModel { get; set; }
        public virtual AccessDayModel2 SaturdayModel { get; set; }
        /// <summary>
        /// ID of the template assigned to Sunday
        /// </summary>
        public long IdSundayModel { get; set; }
        public virtual AccessDayModel2 SundayModel { get; set; }

        /// <summary>
        /// ID of the template assigned to Holiday
        /// </summary>
        public long IdHolidayModel { get; set; }
        public virtual AccessDayModel2 HolidayModel { get; set; }

        /// <summary>
        /// Assigns a day model id to exactly one slot. For example,
        /// SetDayModel(AccessDayType.Holiday, 12) sets IdHolidayModel to 12 and leaves every other
        /// day unchanged.
        /// </summary>
        public void SetDayModel(AccessDayType dayType, long idDayModel)
        {
            // Each case writes one Id property and exits. No value is checked, so 0 or an id that
            // does not exist is stored as given.
            switch (dayType)
            {
                case AccessDayType.Monday:
                    IdMondayModel = idDayModel;
                    break;

                case AccessDayType.Tuesday:
                    IdTuesdayModel = idDayModel;
                    break;

                case AccessDayType.Wednesday:
                    IdWednesdayModel = idDayModel;
                    break;

                case AccessDayType.Thursday:
                    IdThursdayModel = idDayModel;
                    break;

                case AccessDayType.Friday:
                    IdFridayModel = idDayModel;
                    break;

                case AccessDayType.Saturday:
                    IdSaturdayModel = idDayModel;
                    break;

                case AccessDayType.Sunday:
                    IdSundayModel = idDayModel;
                    break;

                case AccessDayType.Holiday:
                    IdHolidayModel = idDayModel;
                    break;

                // Any AccessDayType value not listed above, including a value cast from an
                // undefined integer, throws ArgumentOutOfRangeException.
                default:
                    throw new ArgumentOutOfRangeException(nameof(dayType));
            }
        }

        public override string GetEntityDescription()
        {
            return Description;
        }
    }
}
