/*
 * One row of active-employee statistics: the employee id plus one integer for each calendar month,
 * January through December.
 */
namespace Gallerio.Zenrinia.Data.Stats.ActiveEmployees
{
    public class ActiveEmployeeData
    {
        public long IdEmployee { get; set; }

        /// <summary>
        /// Each month is its own property rather than an array slot, so code that reads a month by
        /// its number must map that number to the property explicitly.
        /// </summary>
        public int January { get; set; }
        public int February { get; set; }
        public int March { get; set; }
        public int April { get; set; }
        public int May { get; set; }
        public int June { get; set; }
        public int July { get; set; }
        public int August { get; set; }
        public int September { get; set; }
        public int October { get; set; }
        public int November { get; set; }
        public int December { get; set; }
    }
}
