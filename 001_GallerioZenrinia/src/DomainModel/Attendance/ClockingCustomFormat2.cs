/*
 * Holds, per domain, a named clocking format string together with the characters that mark enter
 * and exit directions, and separate canteen clocking format, selector and meals format strings.
 * The constructor sets every string to empty, so none starts out null. ToString shows the
 * description with the main format, while GetEntityDescription returns only the description.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class ClockingCustomFormat2 : BaseEntity
    {
        public ClockingCustomFormat2()
        {
            Description = string.Empty;
            ClockingFormat = string.Empty;
            EnterDirectionChars = string.Empty;
            ExitDirectionChars = string.Empty;
            CanteenClockingFormat = string.Empty;
            CanteenClockingSelector = string.Empty;
            CanteenMealsFormat = string.Empty;
        }

        public long IdDomain { get; set; }

        public virtual Domain2 Domain { get; set; }

        public string Description { get; set; }

        public string ClockingFormat { get; set; }

        public string EnterDirectionChars { get; set; }

        public string ExitDirectionChars { get; set; }

        public string CanteenClockingSelector { get; set; }

        public string CanteenClockingFormat { get; set; }

        public string CanteenMealsFormat { get; set; }

        public override string ToString()
        {
            return Description + ": " + ClockingFormat;
        }

        public override string GetEntityDescription()
        {
            return Description;
        }
    }
}
