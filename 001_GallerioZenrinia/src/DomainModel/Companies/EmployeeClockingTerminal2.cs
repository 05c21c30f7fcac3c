/*
 * Links one employee to one clocking terminal, by id and navigation property.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Companies
{
    public class EmployeeClockingTerminal2 : BaseEntity
    {
        public EmployeeClockingTerminal2()
        {
        }

        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }
        public long IdClockingTerminal { get; set; }
        public virtual ClockingTerminal2 ClockingTerminal { get; set; }
    }
}
